/*
 * Collects typed characters into a search buffer that empties one second after the last keystroke,
 * and reports whether every character so far was the same. AddCharacter restarts the timer on each
 * call, and the owner reads Text and SeriesCharacter after each call.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ElveBex.Components.AutoCompleteListDropDown
{
    public class AutoComplete : Component
    {
        private char _seriesCharacter;
        private bool _isSeriesCharacter;

        private IContainer components;
        private Timer timer;

        public AutoComplete()
        {
            // InitializeComponent has to run first, because Reset stops the timer it creates.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Yields the repeated character while every typed key matched it, as with "a" or "aaa",
        /// and '\0' once the run breaks, as with "ab".
        /// </summary>
        public char SeriesCharacter => _isSeriesCharacter ? _seriesCharacter : '\0';
        public string Text { get; private set; }

        public bool IsAutoCompleting => !string.IsNullOrEmpty(Text);

        public AutoComplete(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
            Init();
        }

        private void Init()
        {
            Reset();
        }

        public void Reset()
        {
            timer.Stop();

            _seriesCharacter = '\0';
            _isSeriesCharacter = false;

            Text = string.Empty;
        }

        public void AddCharacter(char character)
        {
            timer.Stop();

            if (Text == string.Empty)
            {
                _seriesCharacter = character;
                _isSeriesCharacter = true;
            }
            else if (character != _seriesCharacter)
            {
                _isSeriesCharacter = false;
            }

            // The buffer stops growing at 255 characters, but each call still restarts the
            // one-second timer.
            if (Text.Length < 255) Text += character;

            timer.Start();
        }

        private void Timer_Tick(object sender, System.EventArgs e)
        {
            Reset();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new Container();
            timer = new Timer(components);

            timer.Interval = 1000;
            timer.Tick += Timer_Tick;
        }

        #endregion Component Designer generated code
    }
}
