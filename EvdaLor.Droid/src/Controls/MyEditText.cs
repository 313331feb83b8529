/*
 * EditText subclass that adds an AutohideByXamarinForms flag, set to false on construction.
 */
using Android.Content;
using Android.Widget;

namespace EvdaLor.Droid.Controls
{
    class MyEditText : EditText
    {
        public MyEditText(Context context) : base(context)
        {
            AutohideByXamarinForms = false;
        }

        public bool AutohideByXamarinForms { get; set; }
    }
}
