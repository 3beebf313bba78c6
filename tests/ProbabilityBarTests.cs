/*
 * Drives ProbabilityBar.ProbabilityBar with synthetic mouse events. Bar adds one element per
 * probability given. Drag presses, moves and releases the mouse on the splitter just right of a
 * button in the bar's first child panel, calling the protected Control handlers through
 * reflection. The tests check that the probabilities sum to one, both as set and after a drag,
 * including on a bar resized before it is shown.
 */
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

        // a bar of the hypotheses H1, H2... with the probabilities given
        static ProbabilityBar.ProbabilityBar Bar(params float[] probabilities)
        {
            ProbabilityBar.ProbabilityBar bar = new ProbabilityBar.ProbabilityBar();
            for (int i = 0; i < probabilities.Length; i++)
                bar.ElementAdd("H" + (i + 1), "", probabilities[i], System.Drawing.Color.White, System.Drawing.Color.Black);
            return bar;
        }

        // the splitter right of the bar's n-th button, dragged dx pixels
        static void Drag(ProbabilityBar.ProbabilityBar bar, int n, int dx)
        {
            Control panel = bar.Controls[0];
            // The splitter is taken to start one pixel right of the n-th button.
            int splitterX = panel.Controls[n].Right + 1;
            Mouse(panel, "OnMouseDown", splitterX, 5);
            Mouse(panel, "OnMouseMove", splitterX + dx, 5);
            Mouse(panel, "OnMouseUp", splitterX + dx, 5);
        }

        [Fact]
        public void DraggingASplitterKeepsTheSumAtOne()
        {
            Form form = new Form();
            ProbabilityBar.ProbabilityBar bar = Bar(0.2f, 0.3f, 0.9f);
            form.Controls.Add(bar);
            form.Show();
            // 0.2 and 0.3 leave 0.5, so the 0.9 given to H3 comes back as 0.5.
            Assert.Equal(0.5f, bar["H3"], 2);

            Drag(bar, 0, 60);

            // H1 grows while H3 keeps its 0.5, so the sum can stay at one only if H2 gives up what
            // H1 took.
            Assert.True(bar[0] > 0.25f);
            Assert.Equal(0.5f, bar[2], 2);
            Assert.Equal(1f, bar[0] + bar[1] + bar[2], 2);
            form.Close();
        }

        [Fact]
        public void ABarResizedBeforeItsLoadDragsItsLastSplitter()
        {
            Form form = new Form();
            ProbabilityBar.ProbabilityBar bar = Bar(0.2f, 0.3f, 0.5f);
            bar.Width = 400;
            form.Controls.Add(bar);
            form.Show();

            Drag(bar, 1, 20);

            Assert.True(bar[1] > 0.3f);
            Assert.Equal(1f, bar[0] + bar[1] + bar[2], 2);
            form.Close();
        }
    }
}
