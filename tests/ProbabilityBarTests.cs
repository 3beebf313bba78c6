using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Morphol.Tests
{
    public class ProbabilityBarTests
    {
        static void Mouse(Control control, string handler, int x, int y)
        {
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void DraggingASplitterKeepsTheSumAtOne()
        {
            Form form = new Form();
            ProbabilityBar.ProbabilityBar bar = new ProbabilityBar.ProbabilityBar();
            bar.ElementAdd("H1", "", 0.2f, System.Drawing.Color.White, System.Drawing.Color.Black);
            bar.ElementAdd("H2", "", 0.3f, System.Drawing.Color.White, System.Drawing.Color.Black);
            bar.ElementAdd("H3", "", 0.9f, System.Drawing.Color.White, System.Drawing.Color.Black);
            form.Controls.Add(bar);
            form.Show();
            Assert.Equal(0.5f, bar["H3"], 2);

            Control panel = bar.Controls[0];
            int splitterX = panel.Controls[0].Right + 1;
            Mouse(panel, "OnMouseDown", splitterX, 5);
            Mouse(panel, "OnMouseMove", splitterX + 60, 5);
            Mouse(panel, "OnMouseUp", splitterX + 60, 5);

            Assert.True(bar[0] > 0.25f);
            Assert.Equal(0.5f, bar[2], 2);
            Assert.Equal(1f, bar[0] + bar[1] + bar[2], 2);
            form.Close();
        }

        [Fact]
        public void ABarResizedBeforeItsLoadDragsItsLastSplitter()
        {
            Form form = new Form();
            ProbabilityBar.ProbabilityBar bar = new ProbabilityBar.ProbabilityBar();
            bar.ElementAdd("H1", "", 0.2f, System.Drawing.Color.White, System.Drawing.Color.Black);
            bar.ElementAdd("H2", "", 0.3f, System.Drawing.Color.White, System.Drawing.Color.Black);
            bar.ElementAdd("H3", "", 0.5f, System.Drawing.Color.White, System.Drawing.Color.Black);
            bar.Width = 400;
            form.Controls.Add(bar);
            form.Show();

            Control panel = bar.Controls[0];
            int splitterX = panel.Controls[1].Right + 1;
            Mouse(panel, "OnMouseDown", splitterX, 5);
            Mouse(panel, "OnMouseMove", splitterX + 20, 5);
            Mouse(panel, "OnMouseUp", splitterX + 20, 5);

            Assert.True(bar[1] > 0.3f);
            Assert.Equal(1f, bar[0] + bar[1] + bar[2], 2);
            form.Close();
        }
    }
}
