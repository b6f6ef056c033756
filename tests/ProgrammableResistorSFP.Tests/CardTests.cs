using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Obnotra.Lxi;
using Obnotra.Lxi.Communication;
using Obnotra.Lxi.Piplx;
using Xunit;
using static ProgrammableResistorSFP.Tests.DemoTests;
using static ProgrammableResistorSFP.Tests.Ui;

namespace ProgrammableResistorSFP.Tests
{
    public class CardTests
    {
        public static string Card(string type, int bus, int device, int channels, int bits, bool switches)
        {
            return $"<card type=\"{type}\" bus=\"{bus}\" device=\"{device}\">"
                + string.Concat(Enumerable.Repeat($"<resistor bits=\"{bits}\" />", channels))
                + (switches ? "<switch bits=\"16\" />" : "") + "</card>";
        }

        /// <summary>
        /// Opens a card of the local chassis, or of the one at the address, as another client would
        /// and hands it to the action.
        /// </summary>
        public static void OnCard(int bus, int device, System.Action<PiplxCard> action, string address = "")
        {
            var manager = new PiplxManager();
            manager.Connect(address, 0);
            try
            {
                var card = (PiplxCard)manager.Cards.First(c => ((PiplxCardInfo)c.Info).Bus == bus && ((PiplxCardInfo)c.Info).Device == device);
                card.Open(AccessType.Exclusive);
                action(card);
            }
            finally
            {
                manager.Disconnect();
            }
        }

        public static int Data(int bus, int device, int subunit)
        {
            var data = 0;
            OnCard(bus, device, card => data = card.OutputSubunits[subunit].ViewSubunit()[0]);
            return data;
        }

        public static void FindAndOpen(Sfp form, string mode, int index, params System.Action<Form>[] dialogs)
        {
            Get<RadioButton>(form, mode).PerformClick();
            Get<Button>(form, "btnFindCards").PerformClick();
            Get<ComboBox>(form, "cmbCards").SelectedIndex = index;
            Dialogs(() => Get<Button>(form, "btnOpen").PerformClick(), dialogs);
        }

        [Fact]
        public void PxiFindListsTheDefinedCardsOrSaysThereAreNone()
        {
            Chassis(Card("40-290-121", 5, 1, 2, 8, true) + Card("41-999-001", 5, 2, 1, 8, false) + Card("40-295-001", 5, 3, 2, 10, false));
            Run(form =>
            {
                Get<RadioButton>(form, "radPXI").PerformClick();
                Get<Button>(form, "btnFindCards").PerformClick();
                Assert.Equal(new[] { "40-290-121 [Bus: 5, Device: 1]", "40-295-001 [Bus: 5, Device: 3]" }, Get<ComboBox>(form, "cmbCards").Items.Cast<string>());
                Assert.Equal("2 card(s) found", Get<TextBox>(form, "txtStatus").Text);
                Assert.True(Get<Button>(form, "btnOpen").Enabled);

                Chassis(Card("41-999-001", 5, 2, 1, 8, false));
                Assert.Equal(new[] { "No cards found." }, Dialogs(() => Get<Button>(form, "btnFindCards").PerformClick()));
                Assert.Empty(Get<ComboBox>(form, "cmbCards").Items);
            });
        }

        [Fact]
        public void LxiFindSearchesTheTypedAddressOnEnterAndReportsOneThatDoesNotAnswer()
        {
            Chassis("", Card("40-291-121", 1, 4, 2, 8, true));
            Run(form =>
            {
                var address = Get<TextBox>(form, "txtIPAddress");
                address.Text = "127.0.0.2";
                var messages = Dialogs(() => Key(address, Keys.Return));
                Assert.Equal(new[] { "No device answers at 127.0.0.2." }, messages);
                Assert.Empty(Get<ComboBox>(form, "cmbCards").Items);

                address.Text = "127.0.0.1";
                Key(address, Keys.Return);
                Assert.Equal(new[] { "40-291-121 [Bus: 1, Device: 4]" }, Get<ComboBox>(form, "cmbCards").Items.Cast<string>());
            });
        }

        [Fact]
        public void OpenPicksAmongSeveralDefinitionsReadsTheCardAndShowsItsStatus()
        {
            Chassis(Card("40-295-001", 6, 1, 2, 10, false), Card("40-290-121", 1, 1, 2, 8, true));
            OnCard(6, 1, card => card.OutputSubunits[0].WriteSubunit(new[] { ~5 }));
            Run(form =>
            {
                // A card in use elsewhere is refused each time, and no connection is left open.
                Get<TextBox>(form, "txtIPAddress").Text = "127.0.0.1";
                Get<Button>(form, "btnFindCards").PerformClick();
                OnCard(1, 1, card =>
                {
                    var open = Get<Button>(form, "btnOpen");
                    Assert.Equal(new[] { "The card is in use by another client.", "The card is in use by another client." },
                        Dialogs(() => { open.PerformClick(); open.PerformClick(); }));
                    Assert.Equal(1, Discovery.Discover("", 0, 0, 0).Single().ClientsCount);
                }, "127.0.0.1");

                FindAndOpen(form, "radPXI", 0, picker =>
                {
                    Get<ListBox>(picker, "lstCardTypes").SelectedItem = "40-295-001-HR";
                    Get<Button>(picker, "btnOK").PerformClick();
                });
                Assert.Equal("No faults (Open, exclusive access)", Get<TextBox>(form, "txtStatus").Text);
                Assert.Equal(2.5, Digits(form));
                Dialogs(() => Get<Button>(form, "btnInfo").PerformClick(), info =>
                {
                    Assert.Equal("Card type: 40-295-001-HR", Get<Label>(info, "lblCardType").Text);
                    Assert.Contains("0.5 ohm steps", Get<TextBox>(info, "txtDescription").Text);
                });
                Get<Button>(form, "btnStatus").PerformClick();
                Assert.Equal("No faults (Open, cached access)", Get<TextBox>(form, "txtStatus").Text);
            });
        }

        [Fact]
        public void SettingAValueWritesTheChainToTheCardChannelsAndSwitchesFollowTheCard()
        {
            Chassis(Card("40-290-121", 7, 1, 2, 8, true));
            OnCard(7, 1, card =>
            {
                card.OutputSubunits[1].WriteSubunit(new[] { ~9 });
                ((GeneralSwitchSubunit)card.OutputSubunits[2]).OperateBit(2, true);
            });
            Run(form =>
            {
                FindAndOpen(form, "radPXI", 0);
                Assert.Equal(new double[] { 0, 1 }, Enumerable.Range(1, 2).Select(i => Widget(form, "switch" + i).Value));
                var setters = new List<Thread>();
                Widget(form, "indicatorWidgetResistanceDigit").ValueChanged += (s, e) => setters.Add(Thread.CurrentThread);
                Turn(form, 100.25);
                // The display then shows what the card holds, and only the window's thread sets it.
                Assert.Equal(100, Digits(form));
                Assert.All(setters, thread => Assert.Same(Thread.CurrentThread, thread));
                Get<Button>(form, "buttonNextChannel").PerformClick();
                Assert.Equal(9, Digits(form));
                Click(Widget(form, "switch5"));
                Get<Button>(form, "btnClose").PerformClick();
            });
            Assert.Equal(~100 & 0xFF, Data(7, 1, 0));
            Assert.Equal(0x12, Data(7, 1, 2));
        }

        [Fact]
        public void CloseFreesTheCardAndALaterDemoLeavesItAlone()
        {
            Chassis(Card("40-290-121", 8, 1, 2, 8, true));
            Run(form =>
            {
                FindAndOpen(form, "radPXI", 0);
                Get<Button>(form, "btnClose").PerformClick();
                Assert.Equal("Disconnected", Get<TextBox>(form, "txtStatus").Text);
                Assert.False(Get<GroupBox>(form, "groupBoxChanSelector").Enabled);
                Assert.Equal(0, Data(8, 1, 2));

                OpenDemo(form);
                Click(Widget(form, "switch1"));
                Assert.Equal(1, Widget(form, "switch1").Value);
            });
            Assert.Equal(0, Data(8, 1, 2));
        }
    }
}
