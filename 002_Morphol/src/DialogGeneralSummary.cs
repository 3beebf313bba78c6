/*
 * Edits the project's summary in a rich text box. The constructor loads project.Abstract, OK
 * writes the text back and closes, and Cancel closes without writing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Morphol
{
    /// <summary>
    /// Edits the general summary of the project (saved with it and written in the report)
    /// </summary>
    public class DialogGeneralSummary : CopyrightedForm
    {
        private Project _project;
        private System.Windows.Forms.RichTextBox textBoxAbstract;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        public DialogGeneralSummary(Project project)
        {
            _project = project;
            InitializeComponent();
            // Replace strips the ampersand that marks the menu label's access key, so it does not
            // show in the title bar.
            Text = XmlLabelHandler.GetMsg("Morphol.Menu.Workgroup.Abstract").Replace("&", "");
            buttonOk.Text = XmlLabelHandler.GetMsg("OK");
            buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
            textBoxAbstract.Text = project.Abstract;
            InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Morphol.Menu.Workgroup.Abstract"));
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The property is assigned only when the text differs, so an unchanged summary leaves
            // it untouched.
            if (_project.Abstract != textBoxAbstract.Text)
                _project.Abstract = textBoxAbstract.Text;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.textBoxAbstract = new System.Windows.Forms.RichTextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.labelCopyright.Location = new System.Drawing.Point(0, 334);
            this.labelCopyright.Size = new System.Drawing.Size(430, 16);

            this.textBoxAbstract.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAbstract.Location = new System.Drawing.Point(10, 10);
            this.textBoxAbstract.Name = "textBoxAbstract";
            this.textBoxAbstract.Size = new System.Drawing.Size(410, 280);
            this.textBoxAbstract.TabIndex = 0;

            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(268, 300);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(72, 24);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);

            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(348, 300);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(72, 24);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);

            this.ClientSize = new System.Drawing.Size(430, 350);
            this.Controls.Add(this.textBoxAbstract);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Name = "DialogGeneralSummary";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
