/*
 * Drives the About, card Information, Settings and Discover dialogs through the main window, and
 * checks the device comparer that sorts the Discover list. Each test starts the window with
 * Ui.Run, opens a dialog by clicking a menu item or button inside Ui.Dialogs, and checks or fills
 * the dialog's controls in the handler that Dialogs calls. The Settings test rewrites Sfp.config
 * in the test folder and puts the old text back in its finally block. The Discover test overwrites
 * Chassis.xml, as Chassis does in the Information test.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Obnotra.Lxi.Communication;
using Obnotra.SoftFrontPanel.Utility;
using Xunit;
using static ProgrammableResistorSFP.Tests.CardTests;
using static ProgrammableResistorSFP.Tests.Ui;

namespace ProgrammableResistorSFP.Tests
{
    public class DialogTests
    {
        [Fact]
        public void AboutShowsTheProductAndItsVersion()
        {
            Run(form =>
            {
                // Dialogs returns the caption of each modal window it saw, because the About
                // window has no msgbox_text field to read.
                var captions = Dialogs(() => Menu(form, "mnuAbout").PerformClick(), about =>
                {
                    Assert.NotEmpty(Get<Label>(about, "lblProduct").Text);
                    Assert.Matches(@"^Version \d+\.\d+", Get<Label>(about, "lblVersion").Text);
                    Get<Button>(about, "btnOK").PerformClick();
                });
                // Exactly one modal window opened, and it carried this caption.
                Assert.Equal(new[] { "About Programable resistor" }, captions);
            });
        }

        [Fact]
        public void InformationWithoutAnOpenedCardShowsTheUnknownTypeWithoutDescription()
        {
            // Chassis writes Chassis.xml with this card in its first chassis, followed by an LXI
            // chassis at 127.0.0.1.
            Chassis(Card("40-290-121", 10, 1, 2, 8, true));
            Run(form =>
            {
                // Cards are searched in PXI mode but none is opened, so Information has no card
                // type to report.
                Get<RadioButton>(form, "radPXI").PerformClick();
                Get<Button>(form, "btnFindCards").PerformClick();
                Dialogs(() => Get<Button>(form, "btnInfo").PerformClick(), info =>
                {
                    Assert.Equal("Card type: Unknown card type", Get<Label>(info, "lblCardType").Text);
                    Assert.Equal("", Get<TextBox>(info, "txtDescription").Text);
                });
            });
        }

        [Fact]
        public void SettingsRefuseBadValuesThenSaveTheGoodOnesToTheConfigurationFile()
        {
            // The dialog writes to this file, so its text is kept here and written back in
            // finally, even when an assertion fails.
            var config = Path.Combine(Folder, "Sfp.config");
            var original = File.ReadAllText(config);
            try
            {
                Run(form =>
                {
                    // Collects the text of each message box that an OK click raises.
                    var messages = new System.Collections.Generic.List<string>();
                    Dialogs(() => Menu(form, "mnuSettings").PerformClick(), options =>
                    {
                        void Set(string box, string text) => Get<TextBox>(options, box).Text = text;
                        // A nested Dialogs call around the click captures the message box's text
                        // and closes the box, so the options dialog stays open for the next try.
                        void Ok() => messages.AddRange(Dialogs(() => Get<Button>(options, "btnOK").PerformClick()));
                        // 70000 is above 65535, so the first OK is refused with the port message.
                        Set("txtDirectEchoPort", "70000");
                        Ok();
                        Set("txtDirectEchoPort", "9998");
                        // With the port now valid, a timeout of 0 is refused because it is not
                        // positive.
                        Set("txtBroadcastEchoTimeout", "0");
                        Ok();
                        Set("txtBroadcastEchoTimeout", "1500");
                        // A broadcast address with only three parts is refused.
                        Set("txtBroadcastAddress", "10.0.0");
                        Ok();
                        // The refused clicks have left the file still holding 255.255.255.255.
                        Assert.Contains("255.255.255.255", File.ReadAllText(config));
                        Set("txtBroadcastAddress", "127.255.255.255");
                        // All three values are now valid, so this click raises no message and
                        // closes the dialog with OK.
                        Ok();
                        Assert.Equal(DialogResult.OK, options.DialogResult);
                    });
                    // Three refusals give three messages, in the order of the clicks.
                    Assert.Equal(new[] { "It is not a valid port (0 to 65535).", "It is not a valid timeout (a positive number of milliseconds).",
                        "It is not a valid broadcast address." }, messages);
                });
                // The first child of the root holds the settings, and their values are read in
                // document order.
                var settings = XDocument.Load(config).Root.Elements().First();
                Assert.Equal(new[] { "0", "1500", "9999", "127.255.255.255", "2000", "9998" }, settings.Elements().Select(e => e.Value));
                // The save keeps all four cards elements that hold a simulation child.
                Assert.Equal(4, XDocument.Load(config).Root.Elements().Count(e => e.Name.LocalName == "cards" && e.Elements().Any(s => s.Name.LocalName == "simulation")));
            }
            finally
            {
                // Runs even after a failed assertion, so later tests read the original
                // configuration.
                File.WriteAllText(config, original);
            }
        }

        [Fact]
        public void DiscoverListsTheLxiDevicesSortsByColumnAndPutsTheChosenHostIntoTheAddressBox()
        {
            File.WriteAllText(Path.Combine(Folder, "Chassis.xml"), "<chassis-list><chassis />"
                + "<chassis host=\"127.0.0.3\" name=\"B\" serial=\"10\" model=\"m\" firmware=\"f\" description=\"d\" lxi-class=\"C\" version=\"1\" rpc-port=\"1\">"
                + Card("40-291-121", 1, 1, 2, 8, true) + "</chassis>"
                + "<chassis host=\"127.0.0.1\" name=\"A\" serial=\"9\" model=\"m\" firmware=\"f\" description=\"d\" lxi-class=\"C\" version=\"1\" rpc-port=\"1\" /></chassis-list>");
            Run(form =>
            {
                Dialogs(() => Get<Button>(form, "btnExploreIP").PerformClick(), discover =>
                {
                    var list = Get<ListView>(discover, "lstDevices");
                    // The host sits in the second column, at subitem 1.
                    string Hosts() => string.Join(",", list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                    Assert.Equal("127.0.0.3,127.0.0.1", Hosts());
                    Raise(list, "OnColumnClick", new ColumnClickEventArgs(0));
                    Assert.Equal("127.0.0.1,127.0.0.3", Hosts());
                    Raise(list, "OnColumnClick", new ColumnClickEventArgs(0));
                    Assert.Equal("127.0.0.3,127.0.0.1", Hosts());
                    // A click on a different column index (10) gives the ascending order again.
                    Raise(list, "OnColumnClick", new ColumnClickEventArgs(10));
                    Assert.Equal("127.0.0.1,127.0.0.3", Hosts());
                    // After the last sort, item 1 is 127.0.0.3. OK copies that host into the
                    // address box, which enables Find.
                    list.Items[1].Selected = true;
                    Get<Button>(discover, "btnOK").PerformClick();
                });
                Assert.Equal("127.0.0.3", Get<TextBox>(form, "txtIPAddress").Text);
                Assert.True(Get<Button>(form, "btnFindCards").Enabled);
            });
        }

        [Fact]
        public void DeviceComparerOrdersNumbersByValueTextByTextAndReversesOnRequest()
        {
            // The two devices differ in name, client count and LXI class, so each property gives
            // its own order.
            var nine = new DeviceInfo { Name = "b", ClientsCount = 9, LxiClass = LxiClass.C };
            var ten = new DeviceInfo { Name = "a", ClientsCount = 10, LxiClass = LxiClass.A };
            // Counts compare as numbers: 9 comes before 10, although the text "9" sorts after
            // "10".
            Assert.True(new PiDeviceComparer("ClientsCount").Compare(nine, ten) < 0);
            // The property name matches in any letter case, and "b" sorts after "a".
            Assert.True(new PiDeviceComparer("name").Compare(nine, ten) > 0);
            // The enum class C sorts after A.
            Assert.True(new PiDeviceComparer("LxiClass").Compare(nine, ten) > 0);
            // In descending order the comparer returns exactly 1 here, not just a positive number.
            Assert.Equal(1, new PiDeviceComparer("ClientsCount") { SortAscDirection = false }.Compare(nine, ten));
            // An unknown property name makes the two devices compare as equal.
            Assert.Equal(0, new PiDeviceComparer("nothing").Compare(nine, ten));
        }
    }
}
