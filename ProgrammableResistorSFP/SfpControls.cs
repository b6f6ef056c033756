using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProgrammableResistorSFP
{
    public partial class Sfp
    {
        /// <summary>
        /// Enables or disables the resistor panel. The switch bank is enabled only for the card
        /// types that have it.
        /// </summary>
        private void enableControls(bool enable)
        {
            groupBoxChanSelector.Enabled = enable;
            groupBoxSubInfo.Enabled = enable;
            groupBoxResistance.Enabled = enable;
            groupBoxChain.Enabled = enable;
            indicatorWidgetKnobCoarse.Enabled = enable;
            indicatorWidgetKnobFine.Enabled = enable;
            groupBoxSwitches.Enabled = enable && (CardModification.Contains("290-121") || CardModification.Contains("291-121"));
        }

        /// <summary>
        /// Shows the selected channel's subunit: its information labels, its chain and the coarse
        /// knob's range. A bit count of 0 takes the simulation's.
        /// </summary>
        private void setKnobsETC(int bits)
        {
            _demoResistorInfo = (ChannelInfo)_demo.ChannelsInformation.Channels[_selectedChannel - 1];
            if (bits == 0)
            {
                bits = _demoResistorInfo.BitsCount;
            }
            indicatorWidgetSelectorDigit.Value = _selectedChannel;
            labelResistorsCount.Text = bits.ToString();
            labelStepsCount.Text = Math.Pow(2, bits).ToString();
            labelStepSize.Text = _demoResistorInfo.Resolution.ToString("0.0000");
            labelResidualResistance.Text = _demoResistorInfo.ResidualResistance.ToString("0.0000");
            fillResistorList();

            // The maximum is the whole chain, so every value up to it can be split into resistors.
            _maximumResistance = 0;
            foreach (double resistor in _resistorList)
            {
                _maximumResistance += resistor;
            }
            labelTotalResistance.Text = (_demoResistorInfo.ResidualResistance + _maximumResistance).ToString("0.0000");
            indicatorWidgetKnobCoarse.Minimum = 0;
            indicatorWidgetKnobCoarse.Maximum = _maximumResistance;
            setCustomLabels();
        }

        /// <summary>
        /// Lets the arrow keys turn the knob instead of moving the focus.
        /// </summary>
        private void previewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// The knobs hide their focus rectangle, so the caption of the focused knob is highlighted.
        /// </summary>
        private void knobFocusGained(object sender, EventArgs e)
        {
            (sender == indicatorWidgetKnobCoarse ? labelCoarseSett : labelFineSett).ForeColor = SystemColors.HotTrack;
        }

        private void knobFocusLost(object sender, EventArgs e)
        {
            (sender == indicatorWidgetKnobCoarse ? labelCoarseSett : labelFineSett).ForeColor = Color.Empty;
        }
    }
}
