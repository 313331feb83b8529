/*
 * Label with two extra bindable properties, MaxLines and IsTruncated, for the line limit and the
 * truncation state. This class only stores them.
 */
using Xamarin.Forms;

namespace EvdaLor.Controls
{
    public class WrappedTruncatedLabel : Label
    {
        /// <summary>
        /// The default of 0 comes from the property registration.
        /// </summary>
        public static readonly BindableProperty MaxLinesProperty =
            BindableProperty.Create("MaxLines", typeof(int), typeof(WrappedTruncatedLabel), 0);

        public int MaxLines
        {
            get { return (int)GetValue(MaxLinesProperty); }
            set { SetValue(MaxLinesProperty, value); }
        }

        /// <summary>
        /// OneWayToSource makes the value flow from the label out to the bound source, never back.
        /// The initial value is true.
        /// </summary>
        public static readonly BindableProperty IsTruncatedProperty =
            BindableProperty.Create("IsTruncated", typeof(bool), typeof(WrappedTruncatedLabel), true,
                BindingMode.OneWayToSource);
        public bool IsTruncated
        {
            get { return (bool)GetValue(IsTruncatedProperty); }
            set { SetValue(IsTruncatedProperty, value); }
        }
    }
}
