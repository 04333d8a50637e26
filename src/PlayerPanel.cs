using System.Windows.Forms;

namespace renroFen
{
    /// <summary>
    /// The control strip below the screen, with the seek bar (0-100) across its top.
    /// </summary>
    public class PlayerPanel : Panel
    {
        public SkinTrackbar SkinTrackBar;

        public PlayerPanel()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SkinTrackBar = new renroFen.SkinTrackbar();
            this.SuspendLayout();
            // 
            // SkinTrackBar
            // 
            this.SkinTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SkinTrackBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(29)))), ((int)(((byte)(41)))));
            this.SkinTrackBar.Location = new System.Drawing.Point(0, 0);
            this.SkinTrackBar.Maximum = 100;
            this.SkinTrackBar.Minimum = 0;
            this.SkinTrackBar.Name = "SkinTrackBar";
            this.SkinTrackBar.Size = new System.Drawing.Size(320, 8);
            this.SkinTrackBar.TabIndex = 0;
            // 
            // PlayerPanel
            // 
            this.Controls.Add(this.SkinTrackBar);
            this.Size = new System.Drawing.Size(320, 69);
            this.ResumeLayout(false);
        }
    }
}
