// Stand-in for Android's TextView family (TextView, EditText, Button, CompoundButton, Switch): text, hint, style and check state, with Android's text and check events.
using System;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public partial class TextView : View
    {
        string _text = "";
        Java.Lang.ICharSequence _formatted;

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Only the text and hint attributes are read, whereas Android's TextView also applies
            // textColor, textSize, gravity, textAllCaps and more from the layout.
            _text = Attr(attrs, "text") ?? "";
            Hint = Attr(attrs, "hint");
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        /// <summary>Setting the text raises TextChanged and AfterTextChanged, as Android's text watchers see it.</summary>
        public string Text
        {
            get => _formatted?.ToString() ?? _text;
            set => SetText(value ?? "", null);
        }

        public Java.Lang.ICharSequence TextFormatted
        {
            get => _formatted ?? new Java.Lang.String(_text);
            set => SetText(value?.ToString() ?? "", value);
        }

        /// <summary>
        /// The buffer type is ignored here, whereas Android copies the text into a spannable or
        /// editable buffer when asked.
        /// </summary>
        public void SetText(Java.Lang.ICharSequence text, BufferType type) => TextFormatted = text;

        void SetText(string text, Java.Lang.ICharSequence formatted)
        {
            int before = Text.Length;
            _text = text;
            _formatted = formatted;
            TextChanged?.Invoke(this, new TextChangedEventArgs(text, 0, before, text.Length));
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
        }

        public string Hint { get; set; }

        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;

        public Typeface Typeface { get; private set; }

        internal TypefaceStyle TypefaceStyle { get; private set; }

        internal Color TextColor { get; private set; } = Color.Black;

        internal Color HintTextColor { get; private set; } = Color.Gray;

        /// <summary>Read in pixels, set in sp (as Android's getTextSize and setTextSize(float) do).</summary>
        public float TextSize
        {
            get => _textSizePx;
            set => SetTextSize(ComplexUnitType.Sp, value);
        }

        float _textSizePx = 28;

        public PaintFlags PaintFlags { get; set; } = PaintFlags.AntiAlias;

        public IMovementMethod MovementMethod { get; set; }

        public ITransformationMethod TransformationMethod { get; set; }

        internal bool AllCaps { get; private set; }

        public void SetTextColor(Color color) => TextColor = color;

        public void SetHintTextColor(Color color) => HintTextColor = color;

        public void SetTypeface(Typeface tf) => SetTypeface(tf, tf?.Style ?? TypefaceStyle.Normal);

        public void SetTypeface(Typeface tf, TypefaceStyle style)
        {
            Typeface = tf;
            TypefaceStyle = style;
        }

        public void SetTextSize(ComplexUnitType unit, float size)
        {
            var metrics = Resources.Current.DisplayMetrics;
            // Any unit other than sp and dp counts as pixels here, whereas Android also converts
            // pt, in and mm by the screen's dpi. For example, SetTextSize(Sp, 14) with a scaled
            // density of 3 gives 42 px.
            _textSizePx = size * (unit == ComplexUnitType.Sp ? metrics.ScaledDensity : unit == ComplexUnitType.Dip ? metrics.Density : 1);
        }

        /// <summary>
        /// This is only a flag, read by Shown, whereas Android installs an all-caps transformation
        /// method, so here TransformationMethod keeps its value.
        /// </summary>
        public void SetAllCaps(bool allCaps) => AllCaps = allCaps;

        /// <summary>The text as the screen shows it.</summary>
        string Shown => AllCaps ? Text.ToUpperInvariant() : Text;

        /// <summary>The text in quotes (a hint when empty); an empty plain text view shows nothing.</summary>
        internal override string Describe()
        {
            var text = "\"" + Shown.Replace("\n", "\\n") + "\"";
            if (Text.Length > 0) return text;
            return !string.IsNullOrEmpty(Hint) ? text + " hint \"" + Hint + "\"" : this is EditText ? text : null;
        }

        internal override bool ShowsText(string text, StringComparison comparison) =>
            string.Equals(Shown, text, comparison) || string.Equals(Text, text, comparison) || Text.Length == 0 && string.Equals(Hint, text, comparison) || Links.Any(l => string.Equals(l.Text, text, comparison));

        System.Collections.Generic.IEnumerable<(ClickableSpan Span, string Text)> Links =>
            MovementMethod is LinkMovementMethod && _formatted is SpannableBase spanned ? spanned.Links : Enumerable.Empty<(ClickableSpan, string)>();

        /// <summary>Taps the link whose text is given; false when the text has no such link.</summary>
        internal bool ClickLink(string text)
        {
            var link = Links.FirstOrDefault(l => l.Text == text);
            if (link.Span == null) link = Links.FirstOrDefault(l => string.Equals(l.Text, text, StringComparison.OrdinalIgnoreCase));
            link.Span?.OnClick(this);
            return link.Span != null;
        }

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1
        }
    }

    public partial class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
            Focusable = FocusableInTouchMode = Clickable = true;
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Focusable = FocusableInTouchMode = Clickable = true;
        }

        /// <summary>The user puts the cursor in the field (the keyboard comes up) and types the text over what was there.</summary>
        internal override bool Type(string text)
        {
            if (!Enabled) return false;
            RequestFocus();
            InputMethodManager.KeyboardShown = true;
            Text = text;
            return true;
        }

        internal override string Describe() => base.Describe() + (IsFocused ? " (focused)" : "");
    }

    public partial class Button : TextView
    {
        public Button(Context context) : base(context)
        {
            Clickable = Focusable = true;
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Clickable = Focusable = true;
        }
    }

    public abstract partial class CompoundButton : Button
    {
        bool _checked;

        protected CompoundButton(Context context) : base(context)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _checked = Attr(attrs, "checked") == "true";
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>A change raises CheckedChange.</summary>
        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value) return;
                _checked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        /// <summary>A click toggles the check first, as on Android.</summary>
        public override bool PerformClick()
        {
            Checked = !Checked;
            return base.PerformClick();
        }

        internal override string Describe() => base.Describe() + (Checked ? " [on]" : " [off]");

        public partial class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    public partial class Switch : CompoundButton
    {
        public Switch(Context context) : base(context)
        {
        }

        public Switch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ColorStateList ThumbTintList { get; set; }
    }
}
