/*
 * Two wrapper classes, each holding one settable string Value that its constructor fills, with no
 * other behavior.
 */
using EvdaLor.Mvvm;

namespace EvdaLor.ViewModels.Main
{
    internal class BigFontString
    {
        public string Value { get; set; }

        public BigFontString(string value)
        {
            Value = value;
        }
    }

    internal class SmallFontString
    {
        public string Value { get; set; }

        public SmallFontString(string value)
        {
            Value = value;
        }
    }
}
