using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElveBex.Classes;

namespace ElveBex.Components.Find
{
    /// <summary>
    /// A find box that remembers the last valid entries, the most recent first, and shows
    /// text that does not parse in red.
    /// </summary>
    public abstract class FindDropDownBase : ComboBox
    {
        private int _maximumStackLength = Constants.DefaultFindLast;

        /// <summary>
        /// Whether the text is a valid entry.
        /// </summary>
        protected abstract bool IsValidText(string text);

        [Browsable(false)]
        public bool IsValid => IsValidText(Text);

        /// <summary>
        /// The number of remembered entries; the oldest ones are dropped beyond it.
        /// </summary>
        [Category("Find")]
        [DefaultValue(Constants.DefaultFindLast)]
        public int MaximumStackLength
        {
            get { return _maximumStackLength; }
            set
            {
                _maximumStackLength = Math.Max(0, value);
                while (Items.Count > _maximumStackLength) Items.RemoveAt(Items.Count - 1);
            }
        }

        /// <summary>
        /// The remembered entries, one a line; invalid lines and repeats are skipped when set.
        /// </summary>
        [Category("Find")]
        [DefaultValue("")]
        public string SerializedStack
        {
            get { return string.Join(Environment.NewLine, Items.Cast<string>()); }
            set
            {
                Items.Clear();
                foreach (var item in (value ?? string.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (Items.Count < MaximumStackLength && IsValidText(item) && FindStringExact(item) < 0) Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Puts a valid text on top of the remembered entries, moving an equal one up.
        /// </summary>
        public void PushCurrentToStack()
        {
            var text = Text;
            if (!IsValidText(text)) return;

            var index = FindStringExact(text);
            if (index == 0) return;
            if (index > 0) Items.RemoveAt(index);

            Items.Insert(0, text);
            while (Items.Count > MaximumStackLength) Items.RemoveAt(Items.Count - 1);
            Text = text;

            // Removing the entry raised TextChanged with an empty text, and under Mono setting the
            // text back raises none: the owner is told of the text again.
            if (index > 0) OnTextChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Empties the entered text; the remembered entries stay.
        /// </summary>
        public void Clear()
        {
            Text = string.Empty;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            ForeColor = IsValid ? SystemColors.WindowText : Color.Red;

            base.OnTextChanged(e);
        }
    }
}
