using System;
using System.Drawing;
using System.Windows.Forms;

namespace renroFen
{
    /// <summary>
    /// A picture used as a button: it shows NormalImage, HoverImage while the mouse is over it and
    /// DownImage while it is pressed.
    /// </summary>
    public class ImageButton : PictureBox
    {
        public bool m_bChanged = false;
        private Image m_NormalImage;
        private Image m_HoverImage;
        private Image m_DownImage;
        private bool m_bHover = false;
        private bool m_bDown = false;

        public DialogResult DialogResult { get; set; }

        public Image NormalImage
        {
            get { return m_NormalImage; }
            set { m_NormalImage = value; ShowImage(); }
        }

        public Image HoverImage
        {
            get { return m_HoverImage; }
            set { m_HoverImage = value; ShowImage(); }
        }

        public Image DownImage
        {
            get { return m_DownImage; }
            set { m_DownImage = value; ShowImage(); }
        }

        private void ShowImage()
        {
            Image = m_bDown ? m_DownImage : m_bHover ? m_HoverImage : m_NormalImage;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            m_bHover = true;
            ShowImage();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_bHover = false;
            ShowImage();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_bDown = true;
            ShowImage();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_bDown = false;
            ShowImage();
            base.OnMouseUp(e);
        }
    }
}
