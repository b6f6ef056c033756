/*
 * Checks how the program starts: the splash screen shows and goes away, the main window offers
 * Demo, PXI and LXI with LXI chosen, and Find is enabled only while the address box holds text. It
 * also checks that the splash's progress ring centres its status label.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obnotra.SoftFrontPanel.Utility;
using Xunit;
using static ProgrammableResistorSFP.Tests.Ui;

namespace ProgrammableResistorSFP.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartsWithTheSplashThenTheMainWindowInLxiMode()
        {
            Run(form =>
            {
                // Run has already captured the splash that this window started with.
                Assert.NotNull(Splash);
                // The splash's thread leaves its message loop once the splash closes.
                WaitFor(() => !Splash.Modal && Splash.IsDisposed);
                Assert.Equal(new[] { "Demo", "PXI", "LXI" }, new[] { "radSimulation", "radPXI", "radLXI" }.Select(n => Get<RadioButton>(form, n).Text));
                Assert.True(Get<RadioButton>(form, "radLXI").Checked);
                // Find follows the address box: it is off while the box is empty and on once text
                // is typed.
                var find = Get<Button>(form, "btnFindCards");
                Assert.False(find.Enabled);
                Get<TextBox>(form, "txtIPAddress").Text = "127.0.0.1";
                Assert.True(find.Enabled);
                Get<TextBox>(form, "txtIPAddress").Text = "";
                Assert.False(find.Enabled);

                // A status shows in the middle of the splash's ring, however often it is set.
                using (var ring = new PiProgressBar { Size = new Size(52, 52) })
                {
                    ring.StatusInfo = "50%";
                    // Setting the same status a second time must leave both the text and the
                    // position unchanged.
                    ring.StatusInfo = "50%";
                    var status = Field<Label>(ring, "lblStatus");
                    Assert.Equal("50%", status.Text);
                    // The ring is 52 by 52, so its centre is at (26, 26). The label's top-left is
                    // moved back by half the label's size from there.
                    Assert.Equal(new Point(26 - status.Width / 2, 26 - status.Height / 2), status.Location);
                }
            });
        }
    }
}
