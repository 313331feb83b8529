// Stand-in for Mono.Android's Android.Text: the text clipboard before API 11. The device's one clipboard
// holds the text in the process.
namespace Android.Text
{
    public class ClipboardManager : Java.Lang.Object
    {
        internal ClipboardManager()
        {
        }

        public virtual string Text { get; set; }
    }
}
