// Stand-in for Mono.Android's Android.Text: the text clipboard before API 11, spannable text,
// TextPaint, TextUtils' ellipsis places and the text-changed event, as the Android head calls them.
// The device's one clipboard holds the text in the process; a span is kept, never drawn.
using System;
using System.Collections.Generic;

namespace Android.Text
{
    public class ClipboardManager : Java.Lang.Object
    {
        internal ClipboardManager()
        {
        }

        public virtual string Text { get; set; }
    }

    [Flags]
    public enum SpanTypes
    {
        ExclusiveExclusive = 33,
    }

    public class SpannableString : Java.Lang.Object, Java.Lang.ICharSequence
    {
        private readonly string text;
        private readonly List<Java.Lang.Object> spans = new List<Java.Lang.Object>();

        public SpannableString(string source)
        {
            text = source ?? string.Empty;
        }

        public int Length()
        {
            return text.Length;
        }

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            spans.Add(what);
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class TextPaint : Android.Graphics.Paint
    {
    }

    public abstract class Layout : Java.Lang.Object
    {
        public abstract int LineCount { get; }

        public abstract int GetEllipsisCount(int line);

        public void Draw(Android.Graphics.Canvas c)
        {
        }
    }

    public static class TextUtils
    {
        public enum TruncateAt
        {
            Middle = 1,
            End = 2,
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text)
        {
            Text = text;
        }

        public IEnumerable<char> Text { get; }
    }
}
