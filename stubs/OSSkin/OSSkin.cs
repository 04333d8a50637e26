// Stand-in for SkinSoft.OSSkin, a licensed skinning library that no package registry serves.
// It skins nothing: forms keep the standard Windows Forms look. License and Style are only kept.
using System.ComponentModel;
using System.Windows.Forms;

namespace SkinSoft.OSSkin.Licensing
{
    public class OSSkinLicense
    {
    }
}

namespace SkinSoft.OSSkin
{
    public enum SkinStyle
    {
    }

    public class OSSkin : Component, ISupportInitialize
    {
        public OSSkin(IContainer container)
        {
            container.Add(this);
        }

        public Licensing.OSSkinLicense License { get; set; }

        public SkinStyle Style { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public static void ApplySkin(Control control, bool includeChildren)
        {
        }
    }
}
