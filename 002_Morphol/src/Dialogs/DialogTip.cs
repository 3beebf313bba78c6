/*
 * Builds a fixed-size dialog, centred on screen, that shows one localized tip with a close button;
 * the designer layout is built first, then the title, tip and button texts are looked up by
 * message key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Morphol.Dialogs
{
    /// <summary>
    /// Tip shown at start-up
    /// </summary>
    public class DialogTip : CopyrightedForm
    {
        private System.Windows.Forms.Label labelTip;
        private System.Windows.Forms.Button buttonClose;

        public DialogTip()
        {
            // Must run before the texts below are set, since it creates labelTip and buttonClose.
            InitializeComponent();
            Text = XmlLabelHandler.GetMsg("DialogTip.Title");
            labelTip.Text = XmlLabelHandler.GetMsg("DialogTip.Text");
            buttonClose.Text = XmlLabelHandler.GetMsg("Close");
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.labelTip = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.labelCopyright.Location = new System.Drawing.Point(0, 224);
            this.labelCopyright.Size = new System.Drawing.Size(370, 16);

            this.labelTip.Location = new System.Drawing.Point(12, 12);
            this.labelTip.Name = "labelTip";
            this.labelTip.Size = new System.Drawing.Size(346, 170);
            this.labelTip.TabIndex = 0;

            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(286, 192);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(72, 24);
            this.buttonClose.TabIndex = 1;

            this.AcceptButton = this.buttonClose;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(370, 240);
            this.Controls.Add(this.labelTip);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogTip";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
