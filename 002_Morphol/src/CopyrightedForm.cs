using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Morphol
{
	/// <summary>
	/// Base form that docks a small label along the bottom edge. Subclasses reach that label
	/// through the protected labelCopyright field.
	/// </summary>
	public class CopyrightedForm : System.Windows.Forms.Form
	{		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		protected System.Windows.Forms.Label labelCopyright;

		public CopyrightedForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose. The base call runs on
			// both paths.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelCopyright = new System.Windows.Forms.Label();
			this.SuspendLayout();

			// labelCopyright
			this.labelCopyright.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.labelCopyright.Location = new System.Drawing.Point(0, 141);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(186, 16);
			this.labelCopyright.TabIndex = 7;
			this.labelCopyright.Text = " © Example Lab - MORPHOL";

			// CopyrightedForm
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(186, 157);
			this.Controls.Add(this.labelCopyright);
			this.Name = "CopyrightedForm";
			this.Text = "CopyrightedForm";
			this.ResumeLayout(false);
		}
		#endregion
	
	}
}
