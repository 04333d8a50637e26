using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace renroFen
{
    /// <summary>
    /// Tells of a newer version: shows the server's message, and its Download button opens m_URL
    /// in the system's browser.
    /// </summary>
    public class UpdateForm : Form
    {
        public string m_URL;

        public UpdateForm()
        {
            InitializeComponent();
        }

        private void ButtonDownload_Click(object sender, EventArgs e)
        {
            // Mono opens no URL through the shell; xdg-open hands it to the desktop's browser.
            Process.Start("xdg-open", m_URL);
        }

        public RichTextBox richTextMessage;
        private Button ButtonDownload;
        private Button ButtonClose;

        private void InitializeComponent()
        {
            this.richTextMessage = new System.Windows.Forms.RichTextBox();
            this.ButtonDownload = new System.Windows.Forms.Button();
            this.ButtonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // richTextMessage
            // 
            this.richTextMessage.Location = new System.Drawing.Point(12, 12);
            this.richTextMessage.Name = "richTextMessage";
            this.richTextMessage.ReadOnly = true;
            this.richTextMessage.Size = new System.Drawing.Size(296, 120);
            this.richTextMessage.TabIndex = 0;
            // 
            // ButtonDownload
            // 
            this.ButtonDownload.Location = new System.Drawing.Point(152, 142);
            this.ButtonDownload.Name = "ButtonDownload";
            this.ButtonDownload.Size = new System.Drawing.Size(75, 23);
            this.ButtonDownload.TabIndex = 1;
            this.ButtonDownload.Text = "Download";
            this.ButtonDownload.Click += new System.EventHandler(this.ButtonDownload_Click);
            // 
            // ButtonClose
            // 
            this.ButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonClose.Location = new System.Drawing.Point(233, 142);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(75, 23);
            this.ButtonClose.TabIndex = 2;
            this.ButtonClose.Text = "Close";
            // 
            // UpdateForm
            // 
            this.CancelButton = this.ButtonClose;
            this.ClientSize = new System.Drawing.Size(320, 177);
            this.Controls.Add(this.richTextMessage);
            this.Controls.Add(this.ButtonDownload);
            this.Controls.Add(this.ButtonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "A new version of FLV Player";
            this.ResumeLayout(false);
        }
    }
}
