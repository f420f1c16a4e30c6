namespace ElveBex.Components.Header
{
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Plain TabControl with the designer container setup only.
	/// </summary>
	public class HeaderTabControl : TabControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="HeaderTabControl"/> class.
		/// </summary>
		public HeaderTabControl()
			: base()
		{
			InitializeComponent();
		}

		public HeaderTabControl(IContainer container) : base()
		{
			// Registering with the container lets it dispose this control along with its other
			// components.
			container.Add(this);
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
				if (components != null) components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    this.components = new System.ComponentModel.Container();
		}
	}
}
