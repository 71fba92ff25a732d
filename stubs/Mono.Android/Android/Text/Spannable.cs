// Stand-in for Android's spannable text: text with marked ranges (spans such as clickable links), built piece by piece.
using System.Collections.Generic;
using System.Linq;
using Android.Text.Style;
using Java.Lang;

namespace Android.Text
{
    /// <summary>Text with spans; the shared part of SpannableString and SpannableStringBuilder.</summary>
    public abstract partial class SpannableBase : Java.Lang.Object, ICharSequence
    {
        internal string Text = "";
        internal readonly List<(Java.Lang.Object What, int Start, int End)> Spans = new List<(Java.Lang.Object, int, int)>();

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) => Spans.Add((what, start, end));

        /// <summary>The clickable spans with the text each covers.</summary>
        internal IEnumerable<(ClickableSpan Span, string Text)> Links => Spans.Where(s => s.What is ClickableSpan).Select(s => ((ClickableSpan)s.What, Text.Substring(s.Start, s.End - s.Start)));

        public override string ToString() => Text;
    }

    public partial class SpannableString : SpannableBase
    {
        public SpannableString(string source)
        {
            Text = source ?? "";
        }
    }

    public partial class SpannableStringBuilder : SpannableBase
    {
        /// <summary>Appends the text, and its spans moved to where it lands.</summary>
        public SpannableStringBuilder Append(ICharSequence text)
        {
            int at = Text.Length;
            if (text is SpannableBase spanned)
                Spans.AddRange(spanned.Spans.Select(s => (s.What, s.Start + at, s.End + at)));
            Text += text?.ToString();
            return this;
        }
    }

    public enum SpanTypes
    {
        ExclusiveExclusive = 33
    }

    public partial class TextPaint : Graphics.Paint
    {
    }

    public partial class TextChangedEventArgs : System.EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount)
        {
            Text = text;
            Start = start;
            BeforeCount = beforeCount;
            AfterCount = afterCount;
        }

        public IEnumerable<char> Text { get; }

        public int Start { get; }

        public int BeforeCount { get; }

        public int AfterCount { get; }
    }

    public partial class AfterTextChangedEventArgs : System.EventArgs
    {
    }
}
