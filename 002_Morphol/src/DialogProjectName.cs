/*
 * Asks for a project name, prefilled with the project's current one; after an OK result the caller
 * reads the trimmed name from InputText.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Morphol
{
    /// <summary>
    /// Enters the name of a new project, or a new name for the open one
    /// </summary>
    public class DialogProjectName : CopyrightedForm
    {
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        public DialogProjectName(Project project)
        {
            InitializeComponent();
            Text = XmlLabelHandler.GetMsg("Morphol.Menu.Data.ProjectName").Replace("&", "");
            labelName.Text = XmlLabelHandler.GetMsg("DialogProjectName.Label");
            buttonOk.Text = XmlLabelHandler.GetMsg("OK");
            buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
            textBoxName.Text = project.ProjectName;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // A name that is empty after trimming shows an error and leaves the dialog open, since
            // the OK button has no DialogResult of its own; only a non-empty name sets OK, which
            // closes the modal dialog.
            if (InputText == "")
            {
                MessageBox.Show(XmlLabelHandler.GetMsg("DialogElement.LabelError"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        public string InputText
        {
            // Leading and trailing spaces are removed, so a name made only of spaces counts as
            // empty.
            get { return textBoxName.Text.Trim(); }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.labelCopyright.Location = new System.Drawing.Point(0, 104);
            this.labelCopyright.Size = new System.Drawing.Size(330, 16);

            this.labelName.Location = new System.Drawing.Point(12, 12);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(306, 18);
            this.labelName.TabIndex = 0;

            this.textBoxName.Location = new System.Drawing.Point(12, 34);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(306, 20);
            this.textBoxName.TabIndex = 1;

            this.buttonOk.Location = new System.Drawing.Point(164, 72);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(72, 24);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);

            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(244, 72);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(72, 24);
            this.buttonCancel.TabIndex = 3;

            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(330, 120);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogProjectName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
