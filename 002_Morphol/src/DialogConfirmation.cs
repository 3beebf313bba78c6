/*
 * Modal question box whose buttons set the dialog result to Yes, No or Cancel, with Enter choosing
 * Yes and Escape choosing Cancel. The caller supplies the title and the question, and the button
 * captions come from the label resources.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Morphol
{
    /// <summary>
    /// Asks a question answered by Yes, No or Cancel (the dialog result)
    /// </summary>
    public class DialogConfirmation : CopyrightedForm
    {
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Button buttonYes;
        private System.Windows.Forms.Button buttonNo;
        private System.Windows.Forms.Button buttonCancel;

        public DialogConfirmation(string title, string label)
        {
            InitializeComponent();
            Text = title;
            labelMessage.Text = label;
            // The captions are set after InitializeComponent, which creates the buttons.
            buttonYes.Text = XmlLabelHandler.GetMsg("DialogConfirmation.Yes");
            buttonNo.Text = XmlLabelHandler.GetMsg("DialogConfirmation.No");
            buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonYes = new System.Windows.Forms.Button();
            this.buttonNo = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.labelCopyright.Location = new System.Drawing.Point(0, 104);
            this.labelCopyright.Size = new System.Drawing.Size(330, 16);

            this.labelMessage.Location = new System.Drawing.Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(306, 50);
            this.labelMessage.TabIndex = 0;

            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonYes.Location = new System.Drawing.Point(84, 72);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size(72, 24);
            this.buttonYes.TabIndex = 1;

            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonNo.Location = new System.Drawing.Point(164, 72);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size(72, 24);
            this.buttonNo.TabIndex = 2;

            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(244, 72);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(72, 24);
            this.buttonCancel.TabIndex = 3;

            this.AcceptButton = this.buttonYes;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(330, 120);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.buttonNo);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogConfirmation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
