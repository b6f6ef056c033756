/*
 * Saves the panel's state to an XML file and loads it back, for the demo card and for an opened
 * PXI card, and refuses a state saved for another card type. NewFile gives each test a clean path
 * in the temp folder. Load clicks the Load menu and fills the open-file dialog, then hands any
 * later windows to the extra handlers.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using static ProgrammableResistorSFP.Tests.CardTests;
using static ProgrammableResistorSFP.Tests.DemoTests;
using static ProgrammableResistorSFP.Tests.Ui;

namespace ProgrammableResistorSFP.Tests
{
    public class StateFileTests
    {
        /// <summary>
        /// Removes any earlier file, so a later File.Exists check proves that this run wrote it.
        /// </summary>
        static string NewFile(string name)
        {
            var path = Path.Combine(Path.GetTempPath(), name + ".state");
            File.Delete(path);
            return path;
        }

        static void Load(Sfp form, string path, params System.Action<Form>[] more)
        {
            // The open-file dialog is the first modal window. The extra handlers take the windows
            // that follow it, such as a confirmation or an error box.
            var handlers = new System.Collections.Generic.List<System.Action<Form>> { Choose(Field<OpenFileDialog>(form, "openFileDialog"), path) };
            handlers.AddRange(more);
            Dialogs(() => Menu(form, "mnuLoad").PerformClick(), handlers.ToArray());
        }

        [Fact]
        public void DemoStateSavesBothChannelsAndSwitchesAndLoadsBack()
        {
            var path = NewFile("demo");
            Run(form =>
            {
                OpenDemo(form);
                // Sets 100 on the first channel and 7 on the next, and toggles switch3.
                Turn(form, 100);
                Get<Button>(form, "buttonNextChannel").PerformClick();
                Turn(form, 7);
                Click(Widget(form, "switch3"));
                // Save is clicked outside Dialogs, so the path is set on the dialog beforehand.
                Field<SaveFileDialog>(form, "saveFileDialog").FileName = path;
                Menu(form, "mnuSave").PerformClick();

                var state = XDocument.Load(path).Root;
                Assert.Equal("state", state.Name.LocalName);
                // The card type is read in the root's namespace, so this looks for cardtype in the
                // state element's own namespace.
                Assert.Equal("40-290-121", (string)state.Element(state.Name.Namespace + "cardtype"));

                // Closing and reopening the demo resets its values, so what follows must come from
                // the file.
                Get<Button>(form, "btnClose").PerformClick();
                OpenDemo(form);
                Load(form, path);
                // The first channel reads 100 and switch3 is on again. The second channel reads 7.
                Assert.Equal(100, Digits(form));
                Assert.Equal(1, Widget(form, "switch3").Value);
                Get<Button>(form, "buttonNextChannel").PerformClick();
                Assert.Equal(7, Digits(form));
            });
        }

        [Fact]
        public void CardStateSavesAsAndLoadsOntoTheCardAfterConfirmation()
        {
            var path = NewFile("card");
            Chassis(Card("40-290-121", 9, 1, 2, 8, true));
            // Before the window starts, bit 4 of output subunit 2 on the card at 9, 1 is operated.
            OnCard(9, 1, card => ((Obnotra.Lxi.Piplx.GeneralSwitchSubunit)card.OutputSubunits[2]).OperateBit(4, true));
            Run(form =>
            {
                FindAndOpen(form, "radPXI", 0);
                Turn(form, 33);
                // Save As shows the save dialog, and Choose types the path into it and accepts.
                Dialogs(() => Menu(form, "mnuSaveAs").PerformClick(), Choose(Field<SaveFileDialog>(form, "saveFileDialog"), path));
                Assert.True(File.Exists(path));

                // Values are changed after saving, so the load has something to restore.
                Turn(form, 200);
                Click(Widget(form, "switch4"));
                var messages = new System.Collections.Generic.List<string>();
                // The box that follows the file dialog is recorded and answered Yes, which lets
                // the load go ahead.
                Load(form, path, box => { messages.Add(Field<string>(box, "msgbox_text")); Answer("Yes")(box); });
                Assert.Equal(new[] { "This operation can change the card's outputs. Do you want to continue?" }, messages);
                Assert.Equal(33, Digits(form));
                Assert.Equal(1, Widget(form, "switch4").Value);
                Get<Button>(form, "btnClose").PerformClick();
            });
            // After the window closes, Data(9, 1, 0) must equal ~33 & 0xFF, which is 222, and
            // Data(9, 1, 2) must equal 0x8.
            Assert.Equal(~33 & 0xFF, Data(9, 1, 0));
            Assert.Equal(0x8, Data(9, 1, 2));
        }

        [Fact]
        public void AStateOfAnotherCardTypeIsRefused()
        {
            var path = NewFile("other");
            // The file names card type 40-295-001, while the demo card saves as 40-290-121.
            File.WriteAllText(path, "<state xmlns=\"www.vendor.example/state/programable-resistor-sfp\"><cardtype>40-295-001</cardtype>"
                + "<channels><channel currentResistance=\"12\" /><channel currentResistance=\"3\" /></channels></state>");
            Run(form =>
            {
                OpenDemo(form);
                Turn(form, 50);
                var messages = new System.Collections.Generic.List<string>();
                // The error box is only recorded, and Dialogs closes it because it is still open.
                Load(form, path, box => messages.Add(Field<string>(box, "msgbox_text")));
                Assert.Equal(new[] { "The state was saved for another card type." }, messages);
                // The refused load leaves the value that was set before it.
                Assert.Equal(50, Digits(form));
            });
        }
    }
}
