/*
 * Tests SkinTrackbar's pointer handling by calling its protected mouse handlers directly.
 */
using System.Windows.Forms;
using Xunit;

namespace renroFen.Tests
{
    public class SkinTrackbarTests : TestBase
    {
        internal static void Mouse(Control control, string handler, int x, MouseButtons button = MouseButtons.Left)
        {
            typeof(Control).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(button, 1, x, 4, 0) });
        }

        [Fact]
        public void PointerSetsTheValueWithinItsRange()
        {
            var bar = new SkinTrackbar { Width = 200, Minimum = 0, Maximum = 100 };
            int changes = 0;
            bar.ValueChanged += (s, e) => changes++;
            // On a 200-pixel bar with range 0–100, x=50 gives 25. A move with no button held
            // changes nothing, x=260 clamps to 100, and -5 clamps to 0.
            Mouse(bar, "OnMouseDown", 50);
            Assert.Equal(25, bar.Value);
            Mouse(bar, "OnMouseMove", 120, MouseButtons.None);
            Assert.Equal(25, bar.Value);
            Mouse(bar, "OnMouseMove", 260);
            Assert.Equal(100, bar.Value);
            bar.Value = -5;
            Assert.Equal(0, bar.Value);
            bar.Value = 0;
            // Setting 0 again raises no event, so the count is 3: 25, 100 and 0.
            Assert.Equal(3, changes);
        }
    }
}
