namespace EvdaLor.Droid.Widgets.Reader
{
    /// <summary>
    /// The font and spacing multipliers of the end-of-comic promotion block: the tablet layout
    /// draws it at twice the phone's size.
    /// </summary>
    internal static class PromotedType
    {
        public const int Phone = 1;
        public const int Tablet = 2;
    }
}
