using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElveBex.Components.Custom;

namespace ElveBex.Components.LabelTextBox
{
	public partial class LabelTextBox : Custom.UserControl
	{
		public LabelTextBox()
		{
			this.InitializeComponent();
		}

		#region Properties

		/// <summary>
		/// The caption associated with the control.
		/// </summary>
		[Category("Text")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("The caption associated with the control.")]
		public string Caption
		{
			get { return label.Text; }
			set { label.Text = value; }
		}

		/// <summary>
		/// The text associated with the control.
		/// </summary>
		[Category("Text")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("The text associated with the control.")]
		public override string Text
		{
			get { return textBox.Text; }
			set { textBox.Text = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the text in the text box is read-only.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(false)]
		[Browsable(true)]
		[Description("Gets or sets a value indicating whether the text in the text box is read-only.")]
		public bool ReadOnly
		{
			get { return this.textBox.ReadOnly; }
			set { this.textBox.ReadOnly = value; }
		}

		/// <summary>
		/// Indicates whether the control is enabled. (ReadOnly is just the inverse.)
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(true)]
		[Browsable(true)]
		[Description("Indicates whether the control is enabled.")]
		public bool Enabled
		{
			// Hides Control.Enabled and maps to ReadOnly, so a disabled box stays focusable and
			// its text can still be selected.
			get { return !this.ReadOnly; }
			set { this.ReadOnly = !value; }
		}

		/// <summary>
		/// Gets a value indicating whether the text is set.
		/// </summary>
		[Browsable(false)]
		public bool IsSetText
		{
			// Whitespace-only text counts as set.
			get { return !String.IsNullOrEmpty(this.Text); }
		}

		#endregion

		#region Overridden Methods

		/// <summary>
		/// With height 22, box 20 and label 16: box Top = 2 / 2 = 1, label Top = 1 + (20 + 1 - 16)
		/// / 2 = 3.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			if (this.Height > textBox.Height) {
				textBox.Top = (this.Height - textBox.Height) / 2;
			}
			if (this.Width != textBox.Width + textBox.Left) {
				textBox.Width = this.Width - textBox.Left;
			}
			label.Top = textBox.Top + (textBox.Height + 1 - label.Height) / 2;
		}

		protected override void OnGotFocus(System.EventArgs e)
		{
			// Base is not called, so this control's own GotFocus event is not raised.
			this.textBox.Focus();
			this.textBox.SelectAll();
		}

		#endregion

		private void Label_MouseDown(object sender, MouseEventArgs e)
		{
			this.textBox.Focus();
			this.textBox.SelectAll();
		}

		private void TextBox_ReadOnlyChanged(object sender, System.EventArgs e)
		{
			// Repaints the whole control so the caption and box look consistent with the new
			// state.
			this.Refresh();
		}

		private void TextBox_EnabledChanged(object sender, System.EventArgs e)
		{
			this.Refresh();
		}
	}
}
