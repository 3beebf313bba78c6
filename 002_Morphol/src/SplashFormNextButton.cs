/*
 * Shows a picture above a manual link and a button. The button closes the form with
 * DialogResult.OK, and Enter does the same through AcceptButton. TextButton and LinkPdf only store
 * values: the button shows its text once SetTextButton is called, and clicking the link opens
 * LinkPdf through the shell.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace HandleThreadScreen
{
    /// <summary>
    /// Start-up screen: the picture, a link to the method's manual and the button that goes on to the program
    /// </summary>
    public class SplashFormNextButton : Form
    {
        private string _textButton = "";
        private string _linkPdf = "";
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.LinkLabel linkLabelPdf;
        private System.Windows.Forms.Button buttonNext;

        public SplashFormNextButton(Bitmap bitmap)
        {
            InitializeComponent();
            pictureBox.Image = bitmap;
            // Keeps the width at least 300 so the bottom-anchored link and button fit, and adds 40
            // below the picture for them: a 200×150 picture gives a 300×190 client area.
            ClientSize = new Size(Math.Max(bitmap.Width, 300), bitmap.Height + 40);
        }

        public string TextButton
        {
            set { _textButton = value; }
        }

        public string LinkPdf
        {
            set { _linkPdf = value; }
        }

        public void SetTextLink(string text)
        {
            linkLabelPdf.Text = text;
        }

        public void SetTextButton()
        {
            buttonNext.Text = _textButton;
        }

        private void linkLabelPdf_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(_linkPdf);
            }
            catch (Exception ex)
            {
                // A path that cannot be opened is reported in a message box rather than thrown out
                // of the click handler.
                MessageBox.Show(_linkPdf + "\r\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.linkLabelPdf = new System.Windows.Forms.LinkLabel();
            this.buttonNext = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox.TabStop = false;

            this.linkLabelPdf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelPdf.Location = new System.Drawing.Point(8, 14);
            this.linkLabelPdf.Name = "linkLabelPdf";
            this.linkLabelPdf.Size = new System.Drawing.Size(220, 18);
            this.linkLabelPdf.TabIndex = 1;
            this.linkLabelPdf.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPdf_LinkClicked);

            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNext.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonNext.Location = new System.Drawing.Point(92, 8);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(200, 26);
            this.buttonNext.TabIndex = 0;

            this.AcceptButton = this.buttonNext;
            this.ClientSize = new System.Drawing.Size(300, 40);
            this.Controls.Add(this.linkLabelPdf);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.pictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashFormNextButton";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Morphol";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
