/*
 * Exercises the Help, address-box context menu, tooltip and Exit features of the main window. The
 * address box test opens the context menu anew before each command by sending the box a
 * right-button message through WndProc. The hover test raises mouse events on widgets of the demo
 * card that OpenDemo opens.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static ProgrammableResistorSFP.Tests.DemoTests;
using static ProgrammableResistorSFP.Tests.Ui;

namespace ProgrammableResistorSFP.Tests
{
    public class MenuTests
    {
        [Fact]
        public void HelpContentsNamesAMissingHelpFile()
        {
            Run(form =>
            {
                // The help file exists in the test folder, so the message can only come from the
                // working directory changing to the temp folder.
                Assert.True(File.Exists(Path.Combine(Folder, "ProgrammableResistorSFP.html")));
                Environment.CurrentDirectory = Path.GetTempPath();
                try
                {
                    var messages = Dialogs(() => Menu(form, "mnuContents").PerformClick());
                    Assert.Equal(new[] { "The help file ProgrammableResistorSFP.html doesn't exist." }, messages);
                }
                finally
                {
                    // Run sets the working directory to Folder, and other tests read files
                    // relative to it.
                    Environment.CurrentDirectory = Folder;
                }
            });
        }

        [Fact]
        public void AddressBoxEditMenuCutsCopiesPastesDeletesSelectsAndUndoes()
        {
            Run(form =>
            {
                var address = Get<TextBox>(form, "txtIPAddress");
                var menu = Field<ContextMenuStrip>(form, "cmsIpAddress");
                // Each use opens the menu anew by a right-click, which decides what is enabled.
                // Mono's own text box menu, if it came instead, would hold the click until closed.
                ToolStripItem Open(string name)
                {
                    // Ticks after 500 ms and hides Mono's own text box menu by calling its
                    // non-public Hide method.
                    using (var timer = new Timer { Interval = 500, Enabled = true })
                    {
                        var own = Field<Menu>(address, "menu");
                        timer.Tick += (s, e) => own.GetType().GetMethod("Hide", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(own, null);
                        // The lParam packs the point (5, 5), with x in the low 16 bits and y in
                        // the high 16 bits.
                        var click = Message.Create(address.Handle, 0x205, IntPtr.Zero, (IntPtr)(5 + (5 << 16)));
                        // Calling WndProc directly handles the click at once, on this thread.
                        address.GetType().GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(address, new object[] { click });
                    }
                    Assert.True(menu.Visible);
                    return menu.Items[name];
                }
                address.Text = "127.0.0.1";
                // Setting Text selects nothing, so Copy is off, while Open web page is on for an
                // address.
                Assert.False(Open("cmiCopy").Enabled);
                Assert.True(Open("cmiOpenWWWPage").Enabled);

                Open("cmiSelectAll").PerformClick();
                Assert.Equal("127.0.0.1", address.SelectedText);
                // Copy puts the selection on the clipboard. Delete then empties the box, and Paste
                // brings the text back from the clipboard.
                Open("cmiCopy").PerformClick();
                Open("cmiDelete").PerformClick();
                Assert.Equal("", address.Text);
                Open("cmiPaste").PerformClick();
                Assert.Equal("127.0.0.1", address.Text);
                address.Select(8, 1);
                Open("cmiCut").PerformClick();
                Assert.Equal("127.0.0.", address.Text);
                Assert.Equal("1", Clipboard.GetText());
                // Undo reverses the cut and restores the full address.
                Open("cmiUndo").PerformClick();
                Assert.Equal("127.0.0.1", address.Text);
            });
        }

        [Fact]
        public void HoveringASwitchOrAKnobForASecondShowsItsTooltipAndLeavingHidesIt()
        {
            Run(form =>
            {
                OpenDemo(form);
                foreach (var widget in new[] { "switch2", "indicatorWidgetKnobFine" })
                {
                    // After the hover the tooltip is still hidden 500 ms later. It must then
                    // appear within the default 5 seconds that WaitFor allows.
                    Raise(Widget(form, widget), "OnMouseHover", EventArgs.Empty);
                    Pump(500);
                    Assert.False(Field<bool>(form, "_tooltipDisplayed"));
                    WaitFor(() => Field<bool>(form, "_tooltipDisplayed"));
                    Assert.Equal(widget == "switch2" ? "Click to toggle the switch." : "Drag the knob or use the arrow keys to turn it.",
                        Field<string>(form, "_tooltipMessage"));
                    // Leaving hides the tooltip at once, with no pumping in between.
                    Raise(Widget(form, widget), "OnMouseLeave", EventArgs.Empty);
                    Assert.False(Field<bool>(form, "_tooltipDisplayed"));
                }
            });
        }

        [Fact]
        public void FileExitClosesTheProgram()
        {
            // Captured so it can be checked after Run returns, once the message loop has ended and
            // the form has been disposed.
            Sfp window = null;
            Run(form =>
            {
                window = form;
                Menu(form, "mnuExit").PerformClick();
            });
            Assert.True(window.IsDisposed);
        }
    }
}
