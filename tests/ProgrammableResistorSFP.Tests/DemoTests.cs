using System.Linq;
using System.Windows.Forms;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using Xunit;
using static ProgrammableResistorSFP.Tests.Ui;

namespace ProgrammableResistorSFP.Tests
{
    public class DemoTests
    {
        /// <summary>
        /// Chooses Demo and opens the first definition, a 290-121 type with two channels of eight
        /// one-ohm steps.
        /// </summary>
        public static void OpenDemo(Sfp form)
        {
            Get<RadioButton>(form, "radSimulation").PerformClick();
            Get<Button>(form, "btnOpen").PerformClick();
            Pump(50);
        }

        /// <summary>
        /// Turns a knob, the coarse one unless named, as a user does, focused, and waits for the
        /// value to be committed.
        /// </summary>
        public static void Turn(Sfp form, double value, string knob = "indicatorWidgetKnobCoarse")
        {
            Widget(form, knob).Focus();
            Widget(form, knob).Value = value;
            WaitFor(() => !Field<System.Timers.Timer>(form, "aTimer").Enabled);
        }

        public static IndicatorWidget Widget(Sfp form, string name) => Get<IndicatorWidget>(form, name);

        public static double Digits(Sfp form) => Widget(form, "indicatorWidgetResistanceDigit").Value;

        public static int[] Checked(Sfp form) => Get<CheckedListBox>(form, "checkedListChain").CheckedItems.Cast<string>().Select(int.Parse).ToArray();

        [Fact]
        public void DemoListsTheDefinitionsOpensChannelOneAndCloses()
        {
            Run(form =>
            {
                Get<RadioButton>(form, "radSimulation").PerformClick();
                Assert.Equal(new[] { "40-290-121 Demo", "40-291-121 Demo", "40-295-001 Demo", "40-295-001-HR Demo" },
                    Get<ComboBox>(form, "cmbCards").Items.Cast<string>());
                Get<Button>(form, "btnOpen").PerformClick();
                Assert.Equal("OK", Get<TextBox>(form, "txtStatus").Text);
                Assert.True(Get<GroupBox>(form, "groupBoxChain").Enabled);
                Assert.True(Get<GroupBox>(form, "groupBoxSwitches").Enabled);
                Assert.Equal(1, Widget(form, "indicatorWidgetSelectorDigit").Value);
                Assert.Equal("8", Get<Label>(form, "labelResistorsCount").Text);
                Assert.Equal("256", Get<Label>(form, "labelStepsCount").Text);
                Assert.Equal("255.5000", Get<Label>(form, "labelTotalResistance").Text);
                Assert.Equal(new[] { "1", "2", "4", "8", "16", "32", "64", "128" }, Get<CheckedListBox>(form, "checkedListChain").Items.Cast<string>());
                Assert.Equal(255, Widget(form, "indicatorWidgetKnobCoarse").Maximum);

                Get<Button>(form, "btnClose").PerformClick();
                Assert.Equal("Disconnected", Get<TextBox>(form, "txtStatus").Text);
                Assert.False(Get<GroupBox>(form, "groupBoxChain").Enabled);
                Assert.True(Get<Button>(form, "btnOpen").Visible);
            });
        }

        [Fact]
        public void HalfOhmResolutionStartsTheChainAtHalfAnOhm()
        {
            Run(form =>
            {
                Get<RadioButton>(form, "radSimulation").PerformClick();
                Get<ComboBox>(form, "cmbCards").SelectedIndex = 3;
                Get<Button>(form, "btnOpen").PerformClick();
                Assert.Equal("0.5", Get<CheckedListBox>(form, "checkedListChain").Items[0]);
                Assert.Equal(511.5, Widget(form, "indicatorWidgetKnobCoarse").Maximum);
                Assert.False(Get<GroupBox>(form, "groupBoxSwitches").Enabled);
            });
        }

        [Fact]
        public void KnobsSetTheDigitsWithinTheRangeAndTheChainAndCommitAfterTheDebounce()
        {
            Run(form =>
            {
                OpenDemo(form);
                // A user turning a knob gives it the focus.
                var coarse = Widget(form, "indicatorWidgetKnobCoarse");
                var fine = Widget(form, "indicatorWidgetKnobFine");
                coarse.Focus();
                coarse.Value = 100;
                fine.Focus();
                fine.Value = 5;
                Assert.Equal(105, Digits(form));
                Assert.Equal(new[] { 1, 8, 32, 64 }, Checked(form));
                WaitFor(() => ((ChannelSettings)Field<ChannelsStates>(form, "_currentSettings").Channels[0]).CurrentResistance == 105);

                coarse.Focus();
                coarse.Value = 300;
                Assert.Equal(255, Digits(form));
                Assert.Equal(new[] { 1, 2, 4, 8, 16, 32, 64, 128 }, Checked(form));
                coarse.Value = 0;
                fine.Focus();
                fine.Value = -20;
                Assert.Equal(0, Digits(form));
                Assert.Empty(Checked(form));

                // The arrow keys turn the focused knob by one.
                fine.Value = 0;
                coarse.Focus();
                Assert.True(Raise(coarse, Keys.Right));
                Key(coarse, Keys.Right);
                Key(coarse, Keys.Right);
                Assert.Equal(2, Digits(form));

                // A part of an ohm that no resistor takes is left out of the chain.
                coarse.Value = 100.25;
                Assert.Equal(100.25, Digits(form));
                Assert.Equal(new[] { 4, 32, 64 }, Checked(form));
            });
        }

        static bool Raise(Control control, Keys key)
        {
            var e = new PreviewKeyDownEventArgs(key);
            Ui.Raise(control, "OnPreviewKeyDown", e);
            return e.IsInputKey;
        }

        [Fact]
        public void ChainBoxesAddOrRemoveTheirResistor()
        {
            Run(form =>
            {
                OpenDemo(form);
                Turn(form, 10);
                var chain = Get<CheckedListBox>(form, "checkedListChain");
                chain.Focus();
                chain.SetItemChecked(5, true);
                Assert.Equal(42, Widget(form, "indicatorWidgetKnobCoarse").Value);
                Assert.Equal(42, Digits(form));
                chain.SetItemChecked(1, false);
                Assert.Equal(40, Digits(form));
                Turn(form, 3, "indicatorWidgetKnobFine");
                chain.Focus();
                chain.SetItemChecked(4, true);
                Assert.Equal(59, Digits(form));
                Assert.Equal(59, Widget(form, "indicatorWidgetKnobCoarse").Value);
                Assert.Equal(new[] { 1, 2, 8, 16, 32 }, Checked(form));
            });
        }

        [Fact]
        public void ChannelSelectorMovesWithinTheChannelsAndKeepsEachValue()
        {
            Run(form =>
            {
                OpenDemo(form);
                var next = Get<Button>(form, "buttonNextChannel");
                var previous = Get<Button>(form, "buttonPreviousChannel");
                var selector = Widget(form, "indicatorWidgetSelectorDigit");
                previous.PerformClick();
                Assert.Equal(1, selector.Value);
                Turn(form, 77);
                next.PerformClick();
                Assert.Equal(2, selector.Value);
                Assert.Equal(0, Digits(form));
                Turn(form, 12);
                next.PerformClick();
                Assert.Equal(2, selector.Value);
                previous.PerformClick();
                Assert.Equal(1, selector.Value);
                Assert.Equal(77, Digits(form));
                next.PerformClick();
                Assert.Equal(12, Digits(form));
            });
        }

        [Fact]
        public void SwitchClickToggles()
        {
            Run(form =>
            {
                OpenDemo(form);
                var sw = Widget(form, "switch3");
                Click(sw);
                Assert.Equal(1, sw.Value);
                Click(sw);
                Assert.Equal(0, sw.Value);
            });
        }
    }
}
