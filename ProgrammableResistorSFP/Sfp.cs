/*
 * Runs a front panel for resistor channels on a card or in simulation, where each channel's
 * resistance comes from a chain of resistors shown as check boxes. The coarse and fine knobs add
 * up to the displayed resistance, which updateCheckedList turns into checked boxes; every knob
 * change restarts aTimer, whose ticks step _progressBar until OnTimedEvent, at 100, records the
 * value for the selected channel and, on a card, writes the chain bits and reads them back into
 * the boxes and display. Opening a card or simulation builds the channel slots and loads channel
 * 1, and the channel buttons commit the current channel before moving. _sendCommand is cleared
 * whenever code rather than the user sets the knobs, so loading never triggers a write. Saved
 * state carries each channel's resistance and, when the switch group is enabled, sixteen switch
 * states that are read from and operated on the card's last output subunit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using Obnotra.SoftFrontPanel.Forms;
using Obnotra.SoftFrontPanel.Data;
using Obnotra.Lxi;
using Obnotra.Lxi.Communication;
using Obnotra.Lxi.Piplx;
using PerpetuumSoft.Instrumentation.Windows.Forms;

namespace ProgrammableResistorSFP
{
    public partial class Sfp : global::Obnotra.SoftFrontPanel.Forms.Sfp
    {
        
        /// <summary>
        /// Debounce timer for writes. Each knob change restarts it, and the hardware write happens
        /// only once the progress bar has been stepped up to 100.
        /// </summary>
        private System.Timers.Timer aTimer = new System.Timers.Timer();
        /// <summary>
        /// Ticks every 100 ms while the pointer hovers. ShowToolTip counts the ticks and shows the
        /// tip after 1000 ms.
        /// </summary>
        private System.Timers.Timer aToolTipTimer = new System.Timers.Timer();

        /// <summary>
        /// Panel state shared with the base panel through SfpStateObject. A new one is made on each
        /// card open, sfp_SavingState fills it and sfp_LoadedState replaces it with the loaded
        /// object, so saving needs an open card first.
        /// </summary>
        private State _state;
        /// <summary>
        /// Text the next tooltip shows. The hover handler sets it from the control name and keeps
        /// the previous text when the name has neither "switch" nor "Knob".
        /// </summary>
        private string _tooltipMessage = "";

        /// <summary>
        /// The opened card, taken from the base Card on open in every mode. It is opened and closed
        /// only when _simulation is false.
        /// </summary>
        private PiplxCard _card;
        /// <summary>
        /// Output subunit of the selected channel, set by loadSubunit on a card. OnTimedEvent
        /// writes and reads through it, so it must match _selectedChannel when a write happens.
        /// </summary>
        private ResistorSubunit _resistorSubunit;
        /// <summary>
        /// Stays null unless the card's type code matches in sfp_CardConnected. Every switch
        /// operation checks it, so in simulation switch clicks change only the widgets and
        /// settings.
        /// </summary>
        private SwitchSubunit _switchSubunit;
        /// <summary>
        /// Milliseconds of hover counted by ShowToolTip in steps of 100.
        /// </summary>
        private int _hoverTime = 0;
        /// <summary>
        /// Set once a tip is shown. It blocks new hover timers until the mouse leaves.
        /// </summary>
        private bool _tooltipDisplayed = false;
        /// <summary>
        /// Chooses between card I/O and settings-only behaviour. It is set on open and read by
        /// loading, writing and closing.
        /// </summary>
        private bool _simulation = false;
        /// <summary>
        /// fillResistorList reads its Resolution, so it must be set before that call.
        /// </summary>
        private ChannelInfo _demoResistorInfo = null;
        /// <summary>
        /// Chain resistor values, where entry i matches check-box item i and bit i of the subunit
        /// data. It stays null between a close and the next fill.
        /// </summary>
        private double[] _resistorList = null;
        /// <summary>
        /// Positions in _resistorList from the largest value to the smallest, used by
        /// updateCheckedList.
        /// </summary>
        private int[] _indexList = null;
        /// <summary>
        /// Number of channels: the resistor subunits on a card, or the entries in the simulation
        /// description.
        /// </summary>
        private int _channelsCount = 0;
        /// <summary>
        /// Resistance last committed for the selected channel. Chain check-box clicks add to or
        /// subtract from this value.
        /// </summary>
        private double _currentResistance = 0;
        /// <summary>
        /// Last word array read back from the card after a write. The parameterless
        /// getResistanceFromData decodes it.
        /// </summary>
        private int[] _resistanceData = null;
        /// <summary>
        /// Upper limit for coarse + fine in both knob handlers, and the span of the coarse scale
        /// labels.
        /// </summary>
        private double _maximumResistance = 0;

        /// <summary>
        /// Per-channel settings indexed by channel - 1, plus the switch array. The channel list is
        /// cleared on close and refilled lazily with empty slots.
        /// </summary>
        private ChannelsStates _currentSettings = new ChannelsStates();
        /// <summary>
        /// While false, knob changes update the display but never start the write timer.
        /// Programmatic refreshes clear it so that loading values does not write them back to the
        /// card.
        /// </summary>
        private bool _sendCommand = true;
        /// <summary>
        /// Simulation description of the open card type. Its channel list gives the channel count
        /// in simulation.
        /// </summary>
        private SimulationsXML _demo = new SimulationsXML();
        /// <summary>
        /// One-based channel number. Channel lists and output subunits are indexed with
        /// _selectedChannel - 1.
        /// </summary>
        private int _selectedChannel = 1;
        /// <summary>
        /// New state of the switch being clicked: true for on.
        /// </summary>
        private bool _newValue = true;

        public Sfp() 
        {
            // Controls must be built before anything below touches the knobs or attaches handlers
            // to them.
            InitializeComponent();
            // Controls stay disabled until a card or simulation is opened.
            enableControls(false);
            // The interval is set later by the knob handlers, not here.
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            // The write reads and sets controls, so its ticks are raised on the window's thread.
            aTimer.SynchronizingObject = this;
            // This timer has no synchronizing object, so its ticks arrive on another thread and
            // OnToolTipTimeEvent has to marshal them.
            aToolTipTimer.Elapsed += new ElapsedEventHandler(OnToolTipTimeEvent);
            SfpHelpFile = Properties.Resources.HELP_FILE_NAME;
            // Open and close drive the whole panel life cycle: open builds channels and loads the
            // first one, and close releases them.
            CardOpenned += new EventHandler(sfp_CardOpenned);
            CardClosed += new EventHandler(sfp_CardClosed);
            DeviceManagerType = typeof(PiplxManager);
            // These two fill dictionaries that the base panel asks for by key.
            CardIdentity += new CardEventHandler(sfp_CardIdentity);
            CardStatus += new CardEventHandler(sfp_CardStatus);
            // Saving and loading go through the shared state object set up on open.
            SavingState += new EventHandler(sfp_SavingState);
            LoadedState += new EventHandler(sfp_LoadedState);
            
            // Both knobs share the same key and focus handlers. The focus state matters in
            // checkedListChain_ItemCheck, which leaves a focused knob alone.
            this.indicatorWidgetKnobCoarse.PreviewKeyDown += new PreviewKeyDownEventHandler(previewKeyDown);
            this.indicatorWidgetKnobFine.PreviewKeyDown += new PreviewKeyDownEventHandler(previewKeyDown);
            this.indicatorWidgetKnobFine.GotFocus += new EventHandler(knobFocusGained);
            this.indicatorWidgetKnobCoarse.GotFocus += new EventHandler(knobFocusGained);
            this.indicatorWidgetKnobFine.LostFocus += new EventHandler(knobFocusLost);
            this.indicatorWidgetKnobCoarse.LostFocus += new EventHandler(knobFocusLost);
        }
        
        private void sfp_LoadedState(object sender, EventArgs e)
        {
            // Restores a saved panel. Each saved channel resistance is split back into chain
            // resistors and, on a card, written straight to its output subunit.
            _state = (State)SfpStateObject;

            // A state saved for a different card modification is rejected, so its channel count
            // and chain layout are never applied here.
            if (_state.CardType == CardModification)
            {
                // Slots are assigned by index, so the channel list must already hold at least as
                // many entries as the saved state. _resistorList must also be filled, because the
                // split below reads it.
                for (int i = 0; i < _state.Channels.Channels.Count; i++)
                {
                    _currentSettings.Channels[i] = (ChannelSettings)_state.Channels.Channels[i];
                    // Starts from the saved resistance of channel i.
                    double _remainder = ((ChannelSettings)_currentSettings.Channels[i]).CurrentResistance;
                    // One bit per chain resistor. Bit j belongs to _resistorList[j], because the
                    // mask starts at the top bit and moves down one place for each j.
                    int _bits = 0;
                    // Mask bit for the largest chain resistor. The loop walks downward from it,
                    // one bit per resistor.
                    int _mask = (int)Math.Pow(2, _resistorList.Length - 1);

                    // Greedy split from the largest resistor down. With a chain of 1, 2, 4, 8 and
                    // a stored value of 11, it takes 8, 2 and 1, so _bits = 0b1011.
                    for (int j = _resistorList.Length - 1; j >= 0; j--)
                    {
                        // The _remainder != 0 test stops taking resistors once the value is used
                        // up. Any remainder smaller than the smallest resistor is dropped.
                        if ((_resistorList[j] <= _remainder) && (_remainder != 0))
                        {
                            // The chosen resistor's value leaves the remainder, and its bit is set
                            // below.
                            _remainder -= _resistorList[j];
                            _bits |= _mask;
                            _mask >>= 1;
                        }
                        else
                        {
                            // The mask moves even when the resistor is skipped, so bit positions
                            // stay aligned with j.
                            _mask >>= 1;
                        }
                    }

                    // The bits are inverted before the write because on the card a cleared bit
                    // puts a resistor in the chain, the same convention getResistanceFromData
                    // decodes. Simulation keeps only the stored settings.
                    if (!_simulation)
                    {
                        ((ResistorSubunit)_card.OutputSubunits[i]).WriteSubunit(new int[] { ~_bits });
                    }
                }

                // Switch states apply only when the switch group is enabled, because only then
                // does the switch array exist.
                if (groupBoxSwitches.Enabled)
                {
                    _currentSettings.SwitchesSettings = _state.Channels.SwitchesSettings;

                    // One pass per saved switch. Widget k + 1 and bit k + 1 of the switch subunit
                    // are both set from element k.
                    for (int k = 0; k < _currentSettings.SwitchesSettings.Length; k++)
                    {
                        // Find searches nested controls by name and returns an array. Taking
                        // element 0 throws if no widget has that name.
                        IndicatorWidget _switch = (IndicatorWidget)tableLayoutPanel3.Controls.Find("switch" + (k + 1).ToString(), true)[0];
                        _switch.Value = (_currentSettings.SwitchesSettings[k] ? 1 : 0);
                        // With no switch subunit, as in simulation, only the widgets and settings
                        // change.
                        if (_switchSubunit != null)
                        {
                            ((GeneralSwitchSubunit)_switchSubunit).OperateBit(k + 1, _currentSettings.SwitchesSettings[k]);
                        }
                    }

                    // Repaints the group so the new widget values show at once.
                    groupBoxSwitches.Update();
                }

                // Writing the knobs here must not restart the debounce timer, because the channels
                // were already written above.
                this._sendCommand = false;
                // Fine goes to zero first, so the coarse knob alone carries the selected channel's
                // value.
                indicatorWidgetKnobFine.Value = 0;
                indicatorWidgetKnobCoarse.Value =((ChannelSettings)_currentSettings.Channels[_selectedChannel - 1]).CurrentResistance;
                indicatorWidgetResistanceDigit.Value = ((ChannelSettings)_currentSettings.Channels[_selectedChannel - 1]).CurrentResistance;
                this._sendCommand = true;
                // Setting the bar to 100 and calling OnTimedEvent directly commits the displayed
                // value at once instead of waiting for the timer.
                _progressBar.Value = 100;

                // With the bar at 100 this call stops aTimer, records the displayed value for the
                // selected channel and, on a card, writes it from the check boxes and reads it
                // back.
                OnTimedEvent(aTimer, null);
            }
            else
            {
                // The loaded state is left unapplied and the panel keeps its current settings.
                MessageBox.Show(Properties.Resources.InvalidCardType, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the shared state just before the base panel saves it.
        /// </summary>
        private void sfp_SavingState(object sender, EventArgs e)
        {
            // The card modification is recorded so sfp_LoadedState can reject the state on a
            // different card.
            _state.CardType = CardModification;
            // Clearing first means a second save does not append the channels twice.
            _state.Channels.Channels.Clear();
            ((ChannelSettings)_currentSettings.Channels[_selectedChannel - 1]).CurrentResistance = indicatorWidgetResistanceDigit.Value;

            // The displayed value was just stored for the selected channel, so it is saved even if
            // it was never committed by the timer.
            for (int i = 0; i < _channelsCount; i++)
            {
                // The same settings objects are added, not copies.
                _state.Channels.Channels.Add(_currentSettings.Channels[i]);
            }

            // Null when the switch group was disabled, and sfp_LoadedState then skips switches.
            _state.Channels.SwitchesSettings = _currentSettings.SwitchesSettings;
        }
        
        private void sfp_CardStatus(Card card, ref IDictionary<string, object> data)
        {
            // Simulation has no card to query, so a fixed status is reported.
            if (Mode != SfpMode.Simulation) 
            {
                // Text takes the form "diagnostic (status)" from the two card info calls.
                data["Status"] = ((PiplxCardInfo)card.Info).Diagnostic() + " (" + ((PiplxCardInfo)card.Info).Status() + ")";
            } 
            else 
            {
                data["Status"] = "OK";
            }
        }

        private void sfp_CardIdentity(Card card, ref IDictionary<string, object> data)
        {
            // The type code is stored first because the caption below reads it back from the
            // dictionary.
            data["CardType"] = ((PiplxCardInfo)card.Info).TypeCode;
            // For a type code T on bus 3, device 12 this gives "T [Bus: 3, Device: 12]".
            data["CardCaption"] = string.Format("{0} [Bus: {1}, Device: {2}]", data["CardType"], ((PiplxCardInfo)card.Info).Bus, ((PiplxCardInfo)card.Info).Device);
        }              

        void sfp_CardClosed(object sender, EventArgs e)
        {
            // Stops any pending debounced write before the card and the chain lists are released
            // below.
            aTimer.Enabled = false;
            // Resets the cursor in case the frame hover set it to a hand.
            this.Cursor = Cursors.Default;
            
            if (!_simulation)
            {
                // Only a real card was opened, so only a real card is closed.
                _card.Close();
            }

            // Channel slots are emptied, so the next open or channel change creates fresh ones.
            _currentSettings.Channels.Clear();
            _currentSettings.SwitchesSettings = null;
            // The closed card's switches must not be operated by a later session.
            _switchSubunit = null;
            // _resistorList is rebuilt lazily by fillResistorList only while it is null, so it
            // must be cleared here for a different card's chain length to take effect.
            _resistorList = null;
            // Rebuilt by getIndexList whenever the chain is filled again.
            _indexList = null;
            // Leaves the panel in the same disabled state as after construction.
            enableControls(false);
        }

        void sfp_CardOpenned(object sender, EventArgs e)
        {
            // Any failure while loading the description or opening the card is shown in a message
            // box, and the panel may be left partly set up.
            try
            {
                // The same new object becomes both the local state and the base panel's state
                // object.
                SfpStateObject = _state = new State();

                // The base card is cast here, so the panel works only with cards of this type.
                _card = (PiplxCard)Card;

                // For a real card the simulation description is still loaded for the matching card
                // type, because _demo is read later even when hardware is present.
                if ((Mode == SfpMode.Pxi) || (Mode == SfpMode.Lxi))
                {
                    // The first definition whose card type equals the modification wins. If none
                    // matches, _demo keeps its previous value.
                    for (int i = 0; i < Config.CardsDefinition.Count; i++)
                    {
                        if (Config.CardsDefinition[i].CardType.Equals(CardModification))
                        {
                            string _simulationXml = Config.CardsDefinition[i].Simulation.InnerXml;
                            // The definition's inner XML is parsed into the simulation
                            // description.
                            _demo = (SimulationsXML)ConfigurationManager.LoadDataStr(_simulationXml, typeof(SimulationsXML));
                            break;
                        }
                    }

                    _simulation = false;
                    // Continues with the card path, which opens the card and counts its channels.
                    sfp_CardConnected(sender, e);
                }
                else
                {
                    // In simulation mode the card definition is chosen by the combo-box index, not
                    // by the card modification.
                    string _simulationXml = Config.CardsDefinition[this.cmbCards.SelectedIndex].Simulation.InnerXml;
                    // An index with no definition throws, and the catch below reports it.
                    _demo = (SimulationsXML)ConfigurationManager.LoadDataStr(_simulationXml, typeof(SimulationsXML));
                    _simulation = true;
                    // Continues with the simulation path, which takes the channel count from
                    // _demo.
                    sfp_SimulationOpen(sender, e);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }            
        }
        
        /// <summary>
        /// Sets up the panel with no card access.
        /// </summary>
        private void sfp_SimulationOpen(object sender, EventArgs e)
        {
            enableControls(true);
            // Every new session starts at channel 1, the first output subunit.
            _selectedChannel = 1;
            // In simulation the channel count is the number of channels in the description.
            _channelsCount = _demo.ChannelsInformation.Channels.Count;

            if (groupBoxSwitches.Enabled)
            {
                // The switch settings array exists only when the switch group is enabled.
                // switch_MouseClick writes into it without checking.
                _currentSettings.SwitchesSettings = new bool[16];
            }

            // All sixteen widgets are cleared, whether or not the switch group is enabled.
            for (int i = 0; i < 16; i++)
            {
                IndicatorWidget _switch = (IndicatorWidget)tableLayoutPanel3.Controls.Find("switch" + (i + 1).ToString(), true)[0];
                _switch.Value = 0;
            }

            // Loads channel 1 from its stored settings, which are empty on a new session.
            loadSubunit();
        }
        
        /// <summary>
        /// Opens the card and counts its channels before loading channel 1.
        /// </summary>
        private void sfp_CardConnected(object sender, EventArgs e)
        {
            // Cached access. Subunit reads below come from the card's output state.
            _card.Open(AccessType.Cached);
            
            // Controls are enabled before loading, so loadSubunit can set them.
            enableControls(true);
            _selectedChannel = 1;
            // Reset so a reopened card is counted from zero.
            _channelsCount = 0;
            
            // The channel count is the number of resistor output subunits. Channel n maps to
            // OutputSubunits[n - 1], so resistor subunits are expected first.
            for (int i = 0; i < _card.OutputSubunits.Count; i++)
            {
                // Only resistor subunits count, so any other subunit, such as the switch bank, is
                // left out of the channel range.
                if (_card.OutputSubunits[i].SubunitType == SubunitType.Resistor)
                {
                    _channelsCount++;
                }
            }

            // A switch-bank failure is reported, but loading the resistor channel below still
            // runs.
            try
            {
                // Only these type codes have the independent switch bank, and it is taken to be
                // the last output subunit.
                if ((((PiplxCardInfo)_card.Info).TypeCode.Contains("290-121")) || (((PiplxCardInfo)_card.Info).TypeCode.Contains("291-121")))
                {
                    // A last subunit that is not a switch subunit makes the cast throw, and the
                    // catch reports it.
                    _switchSubunit = (SwitchSubunit)_card.OutputSubunits[_card.OutputSubunits.Count - 1];
                    // Reads the bank's current state into the widgets and the settings array.
                    loadSwitchSubunit();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            // Reads channel 1 from the card into the knobs, display and check boxes.
            loadSubunit();
        }

        /// <summary>
        /// Replaces the designer captions with texts from the resources when the form loads.
        /// </summary>
        private void sfp_Load(object sender, EventArgs e)
        {                       
            labelResCount.Text = Properties.Resources.MinimumResistance;
            labelSteps.Text = Properties.Resources.MaximumResistance;
            labelStep.Text = Properties.Resources.Resolution;
            labelResidual.Text = Properties.Resources.Offset;
            labelTotal.Text = Properties.Resources.TotalResistance;
            labelCoarseSett.Text = Properties.Resources.CoarseSettings;
            labelFineSett.Text = Properties.Resources.FineSettings;
        }

        /// <summary>
        /// Shows a hand cursor over instrument elements whose name contains "Frame" and the default
        /// cursor elsewhere.
        /// </summary>
        private void indicatorWidgetResistor_MouseMove(object sender, MouseEventArgs e)
        {
            IndicatorWidget _indicatorWidget = sender as IndicatorWidget;
            // Looks up the instrument element under the mouse position.
            PerpetuumSoft.Instrumentation.Model.Element _element = _indicatorWidget.GetElementAt(e.X, e.Y);
            string _name = _element.Name;

            try
            {
                if (_name.Contains("Frame"))
                {
                    this.Cursor = System.Windows.Forms.Cursors.Hand;
                }
                else
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }

            }
            catch (FormatException)
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }        

        /// <summary>
        /// Moves the selection up by one channel, writing the current channel first.
        /// </summary>
        private void buttonNextChannel_Click(object sender, EventArgs e)
        {
            // Channel slots are created lazily, one per channel, the first time any of them is
            // needed.
            if (_currentSettings.Channels.Count == 0)
            {
                // One empty settings slot per channel, so the indexed writes below cannot go out
                // of range.
                for(int i = 0; i < _channelsCount; i++)
                {
                    _currentSettings.Channels.Add(new ChannelSettings());
                }
            }

            // At the last channel nothing is committed and the selection does not move. The
            // display and subunit are still reloaded below.
            if (_selectedChannel + 1 <= _channelsCount)
            {
                // A new settings object replaces the slot, holding only the resistance.
                ChannelSettings _channelSettings = new ChannelSettings();
                _channelSettings.CurrentResistance = indicatorWidgetResistanceDigit.Value;
                // The displayed value is stored for the channel being left. Forcing the bar to 100
                // makes OnTimedEvent write it to the card before the selection changes.
                _currentSettings.Channels[_selectedChannel - 1] = _channelSettings;                
                _progressBar.Value = 100;

                // Runs before the increment because OnTimedEvent indexes the settings and writes
                // through _resistorSubunit, both of which still belong to the channel being left.
                OnTimedEvent(aTimer, null);
                
                // The index advances only after the write.
                _selectedChannel++;
            }
            // The selector shows the one-based channel number.
            indicatorWidgetSelectorDigit.Value = _selectedChannel;
            // Reloads the channel now selected, from the card or from its stored settings.
            loadSubunit();
        }

        /// <summary>
        /// Moves the selection down by one channel, writing the current channel first.
        /// </summary>
        private void buttonPreviousChannel_Click(object sender, EventArgs e)
        {
            // Same lazy creation of channel slots as the next-channel handler.
            if (_currentSettings.Channels.Count == 0)
            {
                for (int i = 0; i < _channelsCount; i++)
                {
                    _currentSettings.Channels.Add(new ChannelSettings());
                }
            }

            // Mirror of the next-channel handler. Channel 1 is the lower bound.
            if (_selectedChannel - 1 >= 1)
            {
                ChannelSettings _channelSettings = new ChannelSettings();
                _channelSettings.CurrentResistance = indicatorWidgetResistanceDigit.Value;
                _currentSettings.Channels[_selectedChannel - 1] = _channelSettings;
                
                _progressBar.Value = 100;

                // Again the write runs before the index changes.
                OnTimedEvent(aTimer, null);
           
                // The index goes down only after the write.
                _selectedChannel--;
            }
            // Display and reload follow, as in the next-channel handler.
            indicatorWidgetSelectorDigit.Value = _selectedChannel;
            loadSubunit();
        }

        /// <summary>
        /// Copies the card's switch bank state into the sixteen widgets and a fresh settings array.
        /// </summary>
        private void loadSwitchSubunit()
        {
            // Declared outside the try so the loop can reuse it.
            IndicatorWidget _switch = null;

            try
            {
                // Does nothing without a switch subunit, leaving the settings array as it was.
                if (_switchSubunit != null)
                {
                    // The test mask starts at bit 0 and moves left once per switch.
                    int flag = 1;
                    // Only the first word is read. Bit i reflects the state of switch i+1, so bit
                    // 0 is switch1 and bit 15 is switch16.
                    int[] outputData = ((GeneralSwitchSubunit)_switchSubunit).ViewSubunit();
                    // A fresh array, so switches off on the card stay false by default.
                    _currentSettings.SwitchesSettings = new bool[16];

                    for (int i = 0; i < 16; i++)
                    {
                        _switch = (IndicatorWidget)tableLayoutPanel3.Controls.Find("switch" + (i + 1).ToString(), true)[0];

                        // For a reading of 5, bits 0 and 2 are set, so switch1 and switch3 show on
                        // and the rest off.
                        if ((outputData[0] & flag) != 0)
                        {
                            _switch.Value = 1;
                            _currentSettings.SwitchesSettings[i] = true;
                        }
                        else
                        {
                            _switch.Value = 0;
                        }

                        // Moves the mask to the next switch's bit.
                        flag = flag << 1;
                    }

                }
            }
            catch (Exception ex)
            {
                // A read failure is reported, and widgets already set keep their values.
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the selected channel into the knobs, display and check boxes without writing
        /// anything.
        /// </summary>
        private void loadSubunit()
        {
            // Commands are suppressed while the knobs are set to the loaded value, so reloading
            // never writes the value back.
            this._sendCommand = false;

            // Channel slots are created here too, so the index below is valid on the first load.
            if (_currentSettings.Channels.Count == 0)
            {
                for (int i = 0; i < _channelsCount; i++)
                {
                    _currentSettings.Channels.Add(new ChannelSettings());
                }
            }

            if (_simulation)
            {
                // Simulation passes a bit count of 0 to setKnobsETC and takes the value from the
                // stored channel settings instead of reading the card.
                setKnobsETC(0);
                // Simulation shows the stored resistance, which is 0 for a new slot.
                _currentResistance = ((ChannelSettings)_currentSettings.Channels[_selectedChannel - 1]).CurrentResistance;
                
            }
            else
            {
                try
                {
                    // Channel n maps to output subunit n - 1.
                    _resistorSubunit = (ResistorSubunit)_card.OutputSubunits[_selectedChannel - 1];
                    // The subunit's bit count is handed to setKnobsETC before the readback.
                    setKnobsETC(_resistorSubunit.BitsCount);
                    // Reading the hardware also sets the chain check boxes to match the card.
                    _currentResistance = getResistanceFromData(_resistorSubunit.ViewSubunit());
                }
                catch (Exception ex)
                {
                    // On a failure the knobs below show the previous _currentResistance.
                    MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            
            // Fine is zeroed so that the coarse knob alone carries the full value and coarse +
            // fine equals the reading.
            indicatorWidgetKnobFine.Value = 0;
            // Setting the knobs raises their change handlers, which is why _sendCommand is cleared
            // above.
            indicatorWidgetKnobCoarse.Value = _currentResistance;
            indicatorWidgetResistanceDigit.Value = _currentResistance;
            // User changes after this point write to the card again.
            this._sendCommand = true;
        }

        /// <summary>
        /// Rebuilds the coarse knob's scale labels from _maximumResistance.
        /// </summary>
        private void setCustomLabels()
        {
            // Holds the value of the label being added.
            double _labelValue = 0;
            // Eleven labels are placed evenly from 0 to the maximum. For a maximum of 1000 they
            // fall at 0, 100, 200 and so on up to 1000.
            double _step = _maximumResistance / 10;

            ((PerpetuumSoft.Instrumentation.Model.CustomLabels)indicatorWidgetKnobCoarse.Instrument.GetByName("CustomLabels")).Labels.Clear();

            // Inclusive bound, so eleven labels span the whole range.
            for (int i = 0; i <= 10; i++)
            {
                // Each label sits at its own value, and its text comes from
                // getFormatedResistorValue.
                _labelValue = _step * i;
                ((PerpetuumSoft.Instrumentation.Model.CustomLabels)indicatorWidgetKnobCoarse.Instrument.GetByName("CustomLabels")).Labels
                    .Add(new PerpetuumSoft.Instrumentation.Model.TextItem(_labelValue, getFormatedResistorValue(_labelValue)));
            }
        }

        /// <summary>
        /// Short scale text. 2500 first becomes "2k500" and is then cut to one digit after the
        /// suffix, giving "2k5". Remainders under 100 become 0, so 2050 gives "2k0", which is then
        /// cut to "2k".
        /// </summary>
        private string getFormatedResistorValue(double _value)
        {
            // Stays empty unless a range below matches.
            string _text = "";

            if (_value < -1000000)
            {
                _text = (int)_value / 1000000 + "M" + (((int)_value % 1000000) < 100 ? 0 : ((int)_value % 1000000));
            }
            else if ((_value > -1000000) && (_value < -1000))
            {
                // Cast to int first, so fractions are dropped before the thousands are split.
                _text = (int)_value / 1000 + "k" + ((int)_value % 1000 < 100 ? 0 : ((int)_value % 1000));
            }
            else if ((_value > -1000) && (_value < 0))
            {
                _text = "" + _value;
            }
            else if ((_value >= 0) && (_value < 1000))
            {
                // Values from 0 up to 999 keep the default double text, such as "500" or "0.5".
                _text = "" + _value;
            }
            else if ((_value >= 1000) && (_value < 1000000))
            {
                // 1500 first gives "1k500", which is cut below to "1k5".
                _text = (int)_value / 1000 + "k" + ((int)_value % 1000 < 100 ? 0 : ((int)_value % 1000));
            }
            else if ((_value >= 1000000) && (_value < 1000000000))
            {
                // 1000000 gives "1M0", and the zero part is dropped below, leaving "1M".
                _text = (int)_value / 1000000 + "M" + (((int)_value % 1000000) < 100 ? 0 : ((int)_value % 1000000));
            }
            else if (_value >= 1000000000)
            {
                _text = (int)_value / 1000000000 + "G" + (((int)_value % 1000000000) < 100 ? 0 : ((int)_value % 1000000000));
            }
            // Splits at the suffix letter. Text with no suffix gives one part and is returned
            // unchanged.
            string[] _parts = _text.Split(new char[]{ 'k', 'M', 'G' });

            // Only suffixed text is trimmed.
            if (_parts.Length > 1 )
            {
                // A zero part after the suffix is dropped together with its digits, leaving the
                // letter.
                if ((int.Parse(_parts[1]) == 0))
                {
                    // Removes the whole zero part, so "1k0" becomes "1k".
                    _text = _text.Substring(0, _text.Length - _parts[1].Length);
                }
                else if (_parts[1].Length > 1)
                {
                    // Keeps only the first digit after the suffix.
                    _text = _text.Substring(0, _text.Length - (_parts[1].Length - 1));
                }
            }
            
            return _text;
        }

        /// <summary>
        /// Fills the chain check boxes and _resistorList with powers of two, then builds the sorted
        /// index list.
        /// </summary>
        private void fillResistorList()
        {
            // Items are cleared first so that item i always matches resistor i.
            this.checkedListChain.Items.Clear();
            // The chain length is parsed from the label text, so that label must hold a whole
            // number before this runs.
            int _listlenght = int.Parse(this.labelResistorsCount.Text);

            // Allocated only while null; close clears it so a new card gets a new array.
            if (_resistorList == null)
            {
                _resistorList = new double[_listlenght];
            }

            // A length of 4 gives 1, 2, 4 and 8, or 0.5, 1, 2 and 4 at a 0.5 resolution.
            for (int i = 0; i < _listlenght; i++)
            {
                // With a 0.5 resolution the chain starts at 2^-1, giving 0.5, 1, 2, 4 and so on.
                // Otherwise it gives 1, 2, 4 and so on.
                if (this._demoResistorInfo.Resolution == 0.5)
                {
                    // Text and value come from the same power, because the item text is parsed
                    // back as the resistor value.
                    this.checkedListChain.Items.Add(Math.Pow(2, i - 1).ToString());
                    _resistorList[i] = Math.Pow(2, i - 1);
                }
                else
                {
                    this.checkedListChain.Items.Add(Math.Pow(2, i).ToString());
                    _resistorList[i] = Math.Pow(2, i);
                }
            }

            // Must follow the fill, because it sorts the values just written.
            getIndexList();
        }

        /// <summary>
        /// Builds _indexList, the chain indices ordered by resistor value from largest to smallest,
        /// for the greedy fill in updateCheckedList. Equal values keep their original order.
        /// </summary>
        private void getIndexList()
        {
            // A copy is sorted so that _resistorList keeps its bit order.
            double[] _values = new double[_resistorList.Length];
            // Starts as the identity order 0, 1, 2 and so on.
            _indexList = new int[_resistorList.Length];

            for (int i = 0; i < _resistorList.Length; i++)
            {
                _values[i] = _resistorList[i];
                _indexList[i] = i;
            }

            // One outer pass per element guarantees the sort completes.
            for (int j = 0; j < _resistorList.Length; j++)
            {
                for (int k = 0; k < _resistorList.Length - 1; k++)
                {
                    // Bubble sort in descending order. The index array is swapped in step with the
                    // values so that positions still point into _resistorList.
                    if (_values[k] < _values[k + 1])
                    {
                        // Swaps the two values.
                        double _tempDouble = _values[k];
                        _values[k] = _values[k + 1];
                        _values[k + 1] = _tempDouble;

                        // Swaps the matching positions. For an ascending chain of 1, 2, 4, 8 the
                        // result is 3, 2, 1, 0.
                        int _tempInt = _indexList[k];
                        _indexList[k] = _indexList[k + 1];
                        _indexList[k + 1] = _tempInt;
                    }
                }
            }
        }

        /// <summary>
        /// Handles every coarse knob change, whether from the user or from code.
        /// </summary>
        private void indicatorWidgetKnobCoarse_ValueChanged(object sender, EventArgs e)
        {           
            // Stops a pending write so that only the last change is sent.
            aTimer.Enabled = false;
            // The countdown starts again from zero.
            _progressBar.Value = 0;        

            // With coarse 300 and fine -20 the display shows 280.
            indicatorWidgetResistanceDigit.Value = indicatorWidgetKnobCoarse.Value + indicatorWidgetKnobFine.Value;
            
            // While the user is clicking chain items, the clamp and the check-box refresh are
            // skipped, so the clicked boxes are not overwritten.
            if (!checkedListChain.Focused)
            {
                // Clamps coarse + fine to the range from 0 to _maximumResistance by moving the
                // coarse knob and leaving fine as it is.
                if (indicatorWidgetResistanceDigit.Value <= 0)
                {
                    // With fine at 30 this sets coarse to -30, so the sum is 0.
                    indicatorWidgetKnobCoarse.Value = -indicatorWidgetKnobFine.Value;
                }

                if (indicatorWidgetResistanceDigit.Value >= _maximumResistance)
                {
                    // With a maximum of 1000 and fine at 50 this sets coarse to 950.
                    indicatorWidgetKnobCoarse.Value = _maximumResistance - indicatorWidgetKnobFine.Value;
                }

                // The boxes follow the displayed value, which the ItemCheck handler then sees.
                updateCheckedList(indicatorWidgetResistanceDigit.Value);
            }

            // The timer runs every 2 ms. Each tick adds 20 to the bar, so a write follows about
            // five ticks after the last knob change.
            aTimer.Interval = 2;
            // Code that loads values clears _sendCommand, so the countdown starts only for user
            // changes.
            if (_sendCommand)
            {
                aTimer.Enabled = true;       
            }
        }

        /// <summary>
        /// Advances the debounce bar by one step, or resets it after a commit.
        /// </summary>
        private void setValue()
        {
            if (_progressBar.Value == 100)
            {
                // After a commit the bar goes back to 0, ready for the next change.
                _progressBar.Value = 0;
            }
            else
            {
                // The extra step down and up sets the same value again. It only changes what the
                // control shows.
                _progressBar.Value += 20;
                _progressBar.Value--;
                _progressBar.Value++;
            }
        }

        /// <summary>
        /// Parameterless delegate used with Invoke for setValue, getResistanceFromData and
        /// ShowToolTip.
        /// </summary>
        private delegate void SetValueCallback();
        /// <summary>
        /// Runs on the window's thread, raised there by the timer or called directly. A write
        /// happens only once the bar reaches 100.
        /// </summary>
        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            // Below 100 each tick only advances the bar, so five ticks pass before a write.
            if (_progressBar.Value != 100 )
            {
                // Invoke runs setValue on the window's thread and waits for it.
                Invoke(new SetValueCallback(setValue));
            }
            else
            {
                ((System.Timers.Timer)source).Enabled = false;

                // The displayed value is first recorded as the channel's setting, then written. In
                // simulation, recording it is the only effect.
                double _resistance = indicatorWidgetResistanceDigit.Value;
                ((ChannelSettings)_currentSettings.Channels[_selectedChannel - 1]).CurrentResistance = _resistance;
                // The displayed value also becomes the base for check-box additions and removals.
                _currentResistance = _resistance;

                // Simulation stops here with the value recorded.
                if (!_simulation)
                {
                    // A failed write or readback is reported, and the bar stays at 100 until the
                    // next change resets it.
                    try
                    {
                        // The bits come from the chain check boxes, not from the resistance
                        // argument, so the check boxes must already reflect the value.
                        _resistorSubunit.WriteSubunit(getDataFromResistace(_resistance));
                        // The card is read back after the write so that the display shows what the
                        // card actually holds.
                        _resistanceData = _resistorSubunit.ViewSubunit();

                        // The delegate's signature selects the parameterless overload, which
                        // decodes _resistanceData into the boxes and _currentResistance.
                        Invoke(new SetValueCallback(getResistanceFromData));

                        // The resistance rebuilt from the readback replaces the requested value in
                        // the display.
                        indicatorWidgetResistanceDigit.Value = _currentResistance;
                        
                        // The bar is at 100, so this resets it to 0.
                        Invoke(new SetValueCallback(setValue));
                    }
                    catch (Exception ex)
                    {
                        // The settings already hold the new value even if the card write failed.
                        MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the coarse handler for the fine knob.
        /// </summary>
        private void indicatorWidgetKnobFine_ValueChanged(object sender, EventArgs e)
        {            
            // A fine change also cancels any pending write.
            aTimer.Enabled = false;
            _progressBar.Value = 0;

            // The display always shows coarse + fine.
            indicatorWidgetResistanceDigit.Value = indicatorWidgetKnobCoarse.Value + indicatorWidgetKnobFine.Value;

            // Same clamp and refresh as on the coarse knob, skipped too while chain items are
            // clicked, but here the fine knob is moved.
            if (!checkedListChain.Focused)
            {
                if (indicatorWidgetResistanceDigit.Value <= 0)
                {
                    // With coarse at 200 and the sum at or below 0, fine becomes -200.
                    indicatorWidgetKnobFine.Value = -indicatorWidgetKnobCoarse.Value;
                }

                if (indicatorWidgetResistanceDigit.Value >= _maximumResistance)
                {
                    // With a maximum of 1000 and coarse at 980, fine becomes 20.
                    indicatorWidgetKnobFine.Value = _maximumResistance - indicatorWidgetKnobCoarse.Value;
                }

                // The boxes are refreshed from the new sum.
                updateCheckedList(indicatorWidgetResistanceDigit.Value);
            }
           
            // Same 2 ms interval as the coarse knob.
            aTimer.Interval = 2;
            // Only user changes restart the write countdown.
            if (_sendCommand)
            {
                aTimer.Enabled = true;			
            }
        }

        /// <summary>
        /// Checks chain boxes so their values add up to the given resistance, largest resistor
        /// first.
        /// </summary>
        private void updateCheckedList(double resistance)
        {
            // Zero clears every box directly, because the greedy loop below would not run.
            if (resistance == 0)
            {
                // Every item is cleared, one per chain resistor.
                for(int i = 0; i < _resistorList.Length; i++)
                {
                    checkedListChain.SetItemChecked(i, false);
                }
                // Nothing else to do for zero.
                return;
            }

            // Greedy fill from the largest resistor down. Each box is checked if its value still
            // fits in the remainder. With 1, 2, 4, 8 and 6, the boxes for 4 and 2 are checked. A
            // remainder smaller than the smallest resistor is dropped, as when a state is loaded.
            while (resistance > 0)
            {
                // Visits resistors in _indexList order, from largest to smallest.
                for (int i = 0; i < _resistorList.Length; i++)
                {
                    // A resistor is used when it fits in the remainder.
                    if (resistance >= _resistorList[_indexList[i]])
                    {
                        // Its value leaves the remainder.
                        resistance -= _resistorList[_indexList[i]];
                        // SetItemChecked raises ItemCheck for boxes whose state changes, so
                        // checkedListChain_ItemCheck sees these changes whenever _sendCommand is
                        // true.
                        checkedListChain.SetItemChecked(_indexList[i], true);
                    }
                    else
                    {
                        // A resistor that does not fit is taken out of the chain.
                        checkedListChain.SetItemChecked(_indexList[i], false);
                    }
                }

                // The last entry of _indexList is the smallest resistor, and the loop stops once
                // the remainder is below it.
                if (resistance < _resistorList[_indexList[_resistorList.Length - 1]])
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Keeps _currentResistance in step with box changes and moves the coarse knob when no knob
        /// has focus.
        /// </summary>
        private void checkedListChain_ItemCheck(object sender, ItemCheckEventArgs e)
        {           
            // Check changes caused by loading or readback are ignored. Only user clicks while
            // commands are enabled adjust the running total.
            if(_sendCommand)
            {
                // The item text is the resistor value, so it must stay a parsable number.
                double _resistorValue = double.Parse(checkedListChain.Items[e.Index].ToString());
            
                // ItemCheck fires before the change, and NewValue is the state being entered. With
                // 7 and the 8 box checked, the total becomes 15.
                if (e.NewValue == CheckState.Checked)
                {
                    _currentResistance += _resistorValue;
                }
                else
                {
                    // Unchecking takes the value back out.
                    _currentResistance -= _resistorValue;
                }

                // If a knob has focus, it is the source of the change and is not moved. Otherwise
                // the coarse knob takes the new total and fine is zeroed.
                if (!indicatorWidgetKnobCoarse.Focused && !indicatorWidgetKnobFine.Focused)
                {
                    // The coarse knob takes the whole total, which restarts the write countdown.
                    indicatorWidgetKnobCoarse.Value = _currentResistance;
                    // Fine is zeroed so that coarse + fine equals the total.
                    indicatorWidgetKnobFine.Value = 0;
                }
            }
        }

        /// <summary>
        /// Toggles one independent switch on the card, if present, and in the widget and the
        /// settings.
        /// </summary>
        private void switch_MouseClick(object sender, MouseEventArgs e)
        {
            // The clicked widget is the sender.
            IndicatorWidget _indicatorWidget = sender as IndicatorWidget;
            // Toggles the switch. A widget at 1 turns off, otherwise it turns on.
            _newValue = (_indicatorWidget.Value != 1);
            
            // The switch number is the text after the first 'h' in the name, so "switch12"
            // operates bit 12.
            if (_switchSubunit != null)
            {                
                ((GeneralSwitchSubunit)_switchSubunit).OperateBit(int.Parse(_indicatorWidget.Name.Substring(_indicatorWidget.Name.IndexOf('h') + 1)), _newValue);
            }

            // The widget shows the new state whether or not a card is present.
            _indicatorWidget.Value = (_newValue ? 1 : 0);
            // The same number minus one indexes the settings array, so switch1 maps to element 0.
            _currentSettings.SwitchesSettings[int.Parse(_indicatorWidget.Name.Substring(_indicatorWidget.Name.IndexOf('h') + 1)) - 1] = _newValue;
        }

        /// <summary>
        /// Encodes the chain check boxes into the single data word written to the subunit.
        /// </summary>
        private int[] getDataFromResistace(double resistance)
        {
            // All bits start clear, meaning every resistor is in the chain.
            int data = 0;
            // Bit 0 is item 0.
            int mask = 1;

            // Builds one bit per chain item, with bit i for item i. A set bit means the item is
            // unchecked, which removes that resistor from the chain.
            for (int i = 0; i < checkedListChain.Items.Count; i++)
            {
                // With 1, 2, 4, 8 and items 0 and 2 checked, bits 1 and 3 are set and the word is
                // 10.
                if (!checkedListChain.GetItemChecked(i))
                {
                    data |= mask;
                }
                // Moves the mask to the next item's bit.
                mask <<= 1;
            }

            // One data word covers the whole chain.
            return new int[] { data };
        }

        /// <summary>
        /// UI-thread overload used after a write. It rebuilds check boxes and _currentResistance
        /// from _resistanceData, and does nothing when no readback exists.
        /// </summary>
        private void getResistanceFromData()
        {
            // Without a reading, the boxes and _currentResistance keep their values.
            if (_resistanceData == null)
            {
                return;
            }

            // Total of the resistors found in the chain.
            double _resistance = 0;
            int mask = 1;

            // One bit per item, from bit 0 up.
            for (int i = 0; i < checkedListChain.Items.Count; i++)
            {
                // A cleared bit means the resistor is in the chain, the inverse of the written
                // convention. Its value is added to the total.
                if ((_resistanceData[0] & mask) == 0)
                {
                    // The item text is parsed as the resistor value added to the total.
                    checkedListChain.SetItemChecked(i, true);
                    // With 1, 2, 4, 8 and a reading of 10, items 0 and 2 are in the chain, giving
                    // 5.
                    _resistance += double.Parse(checkedListChain.Items[i].ToString());
                }
                else
                {
                    // A set bit means the resistor is out of the chain.
                    checkedListChain.SetItemChecked(i, false);
                }
                mask <<= 1;
            }

            // Assigned last, so it replaces anything ItemCheck added or took away while the boxes
            // were changing.
            _currentResistance = _resistance;
        }

        /// <summary>
        /// Same decoding as above, but for a given reading, and the total is returned instead of
        /// stored.
        /// </summary>
        private double getResistanceFromData(int[] data)
        {
            // Sum of in-chain resistors for this reading.
            double _resistance = 0;
            // Starts at bit 0, item 0.
            int mask = 1;

            // Walks every chain item.
            for (int i = 0; i < checkedListChain.Items.Count; i++)
            {
                // Only the first word of the reading is decoded.
                if ((data[0] & mask) == 0)
                {
                    // Selecting and then deselecting the item around the check leaves the
                    // selection unchanged afterwards.
                    checkedListChain.SetSelected(i, true);
                    checkedListChain.SetItemChecked(i, true);
                    // The item text is parsed as the resistor value.
                    _resistance += double.Parse(checkedListChain.Items[i].ToString());
                    checkedListChain.SetSelected(i, false);
                }
                else
                {
                    // Resistors outside the chain are unchecked.
                    checkedListChain.SetItemChecked(i, false);
                }
                // Moves the mask to the next bit.
                mask <<= 1;
            }

            // The caller stores the total.
            return _resistance;
        }

        /// <summary>
        /// Starts the hover countdown for a switch or knob tooltip.
        /// </summary>
        private void indicatorWidget_MouseHover(object sender, EventArgs e)
        {
            // After a tip has been shown, no new one starts until the pointer leaves the control
            // and the flag is reset.
            if(!_tooltipDisplayed)
            {
                // The sender's name selects the message.
                IndicatorWidget _indicatorWidget = sender as IndicatorWidget;
                string _name = _indicatorWidget.Name;

                // Switch names contain "switch", so all sixteen share one message.
                if(_name.Contains("switch"))
                {
                    _tooltipMessage = Properties.Resources.SwitchTooltip;
                }
                else if(_name.Contains("Knob"))
                {
                    // Both knobs share the knob message.
                    _tooltipMessage = Properties.Resources.KnobTooltip;
                }

                // The tooltip timer ticks every 100 ms, which ShowToolTip counts up to one second.
                aToolTipTimer.Interval = 100;
                // Enabling it again while it already runs does not reset the count.
                aToolTipTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Called on the timer's thread, so ShowToolTip is run on the window's thread.
        /// </summary>
        private void OnToolTipTimeEvent(Object source, ElapsedEventArgs e)
        {
            // Invoke waits until ShowToolTip has finished.
            Invoke(new SetValueCallback(ShowToolTip));
        }

        /// <summary>
        /// Counts hover time and shows the tip once it reaches one second.
        /// </summary>
        private void ShowToolTip() 
        {
            // Each tick adds the 100 ms interval.
            _hoverTime += 100;

            // Ten 100 ms ticks make one second of hover. The tip then shows for 3000 ms below the
            // pointer and the counter restarts.
            if (_hoverTime == 1000)
            {
                // The mouse's screen position minus the window's location gives the position used
                // for the tip, 20 pixels lower.
                toolTip.Show(_tooltipMessage, this, (Control.MousePosition.X - this.Location.X), (Control.MousePosition.Y - this.Location.Y + 20), 3000);
                // The timer stops once the tip is shown.
                aToolTipTimer.Enabled = false;
                _hoverTime = 0;
                _tooltipDisplayed = true;
            }    
        }

        /// <summary>
        /// Resets the hover state for any switch or knob.
        /// </summary>
        private void indicatorWidget_MouseLeave(object sender, EventArgs e)
        {                            
            // Leaving the control cancels a pending tip and lets the next hover show one again.
            aToolTipTimer.Enabled = false;
            // A new hover may start a tip again.
            _tooltipDisplayed = false;
            _hoverTime = 0;
            // Hides a tip that is still showing.
            toolTip.Hide(this);                                                                
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The component container holds the tooltip.
            if (disposing && (components != null))
            {
                // Disposing the container releases the tooltip with it.
                components.Dispose();
            }
            // The timers tick on threads of their own, so they are stopped with the window.
            if (disposing)
            {
                // Stops and releases the debounce timer.
                aTimer.Dispose();
                // The tooltip timer is released too, so no tick calls Invoke after the window is
                // gone.
                aToolTipTimer.Dispose();
            }
            // The base panel releases its own resources last.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Sfp));
            this.indicatorWidgetKnobFine = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.indicatorWidgetKnobCoarse = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.groupBoxSubInfo = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelTotalResistance = new System.Windows.Forms.Label();
            this.labelResidualResistance = new System.Windows.Forms.Label();
            this.labelStepSize = new System.Windows.Forms.Label();
            this.labelStepsCount = new System.Windows.Forms.Label();
            this.labelResistorsCount = new System.Windows.Forms.Label();
            this.labelTotal = new System.Windows.Forms.Label();
            this.labelResidual = new System.Windows.Forms.Label();
            this.labelStep = new System.Windows.Forms.Label();
            this.labelSteps = new System.Windows.Forms.Label();
            this.labelResCount = new System.Windows.Forms.Label();
            this.groupBoxChanSelector = new System.Windows.Forms.GroupBox();
            this.buttonNextChannel = new System.Windows.Forms.Button();
            this.buttonPreviousChannel = new System.Windows.Forms.Button();
            this.indicatorWidgetSelectorDigit = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.groupBoxResistance = new System.Windows.Forms.GroupBox();
            this._progressBar = new System.Windows.Forms.ProgressBar();
            this.indicatorWidgetResistanceDigit = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.labelCoarseSett = new System.Windows.Forms.Label();
            this.labelFineSett = new System.Windows.Forms.Label();
            this.groupBoxChain = new System.Windows.Forms.GroupBox();
            this.checkedListChain = new System.Windows.Forms.CheckedListBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.indicatorWidget6 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.indicatorWidget7 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.indicatorWidget10 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.indicatorWidget9 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.indicatorWidget8 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.indicatorWidget5 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.indicatorWidget4 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.indicatorWidget3 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.indicatorWidget2 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.indicatorWidget1 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.groupBoxSwitches = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.switch1 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.switch2 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.switch3 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.switch4 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.switch5 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.switch6 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.switch7 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.switch8 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.switch9 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.switch10 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.switch11 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.switch12 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.switch13 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.switch14 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.switch15 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.switch16 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlSfp.SuspendLayout();
            this.groupBoxSubInfo.SuspendLayout();
            this.groupBoxChanSelector.SuspendLayout();
            this.groupBoxResistance.SuspendLayout();
            this.groupBoxChain.SuspendLayout();
            this.groupBoxSwitches.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSfp
            // 
            this.pnlSfp.Controls.Add(this.groupBoxSwitches);
            this.pnlSfp.Controls.Add(this.groupBoxChanSelector);
            this.pnlSfp.Controls.Add(this.groupBoxSubInfo);
            this.pnlSfp.Size = new System.Drawing.Size(957, 389);
            // 
            // indicatorWidgetKnobFine
            // 
            this.indicatorWidgetKnobFine.Cursor = System.Windows.Forms.Cursors.Default;
            this.indicatorWidgetKnobFine.HideFocusRectangle = true;
            this.indicatorWidgetKnobFine.InstrumentationStream = resources.GetString("indicatorWidgetKnobFine.InstrumentationStream");
            this.indicatorWidgetKnobFine.Location = new System.Drawing.Point(263, 276);
            this.indicatorWidgetKnobFine.Maximum = 100;
            this.indicatorWidgetKnobFine.Minimum = -100;
            this.indicatorWidgetKnobFine.Name = "indicatorWidgetKnobFine";
            this.indicatorWidgetKnobFine.Size = new System.Drawing.Size(245, 210);
            this.indicatorWidgetKnobFine.SliderName = "Slider";
            this.indicatorWidgetKnobFine.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.indicatorWidgetKnobFine.TabIndex = 10;
            this.indicatorWidgetKnobFine.ValueChanged += new System.EventHandler(this.indicatorWidgetKnobFine_ValueChanged);
            this.indicatorWidgetKnobFine.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.indicatorWidgetKnobFine.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // indicatorWidgetKnobCoarse
            // 
            this.indicatorWidgetKnobCoarse.Cursor = System.Windows.Forms.Cursors.Default;
            this.indicatorWidgetKnobCoarse.HideFocusRectangle = true;
            this.indicatorWidgetKnobCoarse.InstrumentationStream = resources.GetString("indicatorWidgetKnobCoarse.InstrumentationStream");
            this.indicatorWidgetKnobCoarse.Location = new System.Drawing.Point(12, 276);
            this.indicatorWidgetKnobCoarse.Maximum = 1000;
            this.indicatorWidgetKnobCoarse.Minimum = 0;
            this.indicatorWidgetKnobCoarse.Name = "indicatorWidgetKnobCoarse";
            this.indicatorWidgetKnobCoarse.Size = new System.Drawing.Size(245, 210);
            this.indicatorWidgetKnobCoarse.SliderName = "Slider";
            this.indicatorWidgetKnobCoarse.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.indicatorWidgetKnobCoarse.TabIndex = 11;
            this.indicatorWidgetKnobCoarse.ValueChanged += new System.EventHandler(this.indicatorWidgetKnobCoarse_ValueChanged);
            this.indicatorWidgetKnobCoarse.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.indicatorWidgetKnobCoarse.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // groupBoxSubInfo
            // 
            this.groupBoxSubInfo.Controls.Add(this.label2);
            this.groupBoxSubInfo.Controls.Add(this.label1);
            this.groupBoxSubInfo.Controls.Add(this.label10);
            this.groupBoxSubInfo.Controls.Add(this.labelTotalResistance);
            this.groupBoxSubInfo.Controls.Add(this.labelResidualResistance);
            this.groupBoxSubInfo.Controls.Add(this.labelStepSize);
            this.groupBoxSubInfo.Controls.Add(this.labelStepsCount);
            this.groupBoxSubInfo.Controls.Add(this.labelResistorsCount);
            this.groupBoxSubInfo.Controls.Add(this.labelTotal);
            this.groupBoxSubInfo.Controls.Add(this.labelResidual);
            this.groupBoxSubInfo.Controls.Add(this.labelStep);
            this.groupBoxSubInfo.Controls.Add(this.labelSteps);
            this.groupBoxSubInfo.Controls.Add(this.labelResCount);
            this.groupBoxSubInfo.Location = new System.Drawing.Point(675, 96);
            this.groupBoxSubInfo.Name = "groupBoxSubInfo";
            this.groupBoxSubInfo.Size = new System.Drawing.Size(270, 153);
            this.groupBoxSubInfo.TabIndex = 13;
            this.groupBoxSubInfo.TabStop = false;
            this.groupBoxSubInfo.Text = "Subunit Info";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(234, 125);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Ohm";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(235, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Ohm";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(235, 100);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 13);
            this.label10.TabIndex = 5;
            this.label10.Text = "Ohm";
            // 
            // labelTotalResistance
            // 
            this.labelTotalResistance.Location = new System.Drawing.Point(148, 125);
            this.labelTotalResistance.Name = "labelTotalResistance";
            this.labelTotalResistance.Size = new System.Drawing.Size(80, 13);
            this.labelTotalResistance.TabIndex = 4;
            this.labelTotalResistance.Text = "0.0000";
            this.labelTotalResistance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelResidualResistance
            // 
            this.labelResidualResistance.Location = new System.Drawing.Point(148, 75);
            this.labelResidualResistance.Name = "labelResidualResistance";
            this.labelResidualResistance.Size = new System.Drawing.Size(80, 13);
            this.labelResidualResistance.TabIndex = 4;
            this.labelResidualResistance.Text = "0.0000";
            this.labelResidualResistance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelStepSize
            // 
            this.labelStepSize.Location = new System.Drawing.Point(148, 100);
            this.labelStepSize.Name = "labelStepSize";
            this.labelStepSize.Size = new System.Drawing.Size(80, 13);
            this.labelStepSize.TabIndex = 4;
            this.labelStepSize.Text = "0.0000";
            this.labelStepSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelStepsCount
            // 
            this.labelStepsCount.Location = new System.Drawing.Point(148, 50);
            this.labelStepsCount.Name = "labelStepsCount";
            this.labelStepsCount.Size = new System.Drawing.Size(80, 13);
            this.labelStepsCount.TabIndex = 4;
            this.labelStepsCount.Text = "0.0000";
            this.labelStepsCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelResistorsCount
            // 
            this.labelResistorsCount.Location = new System.Drawing.Point(148, 25);
            this.labelResistorsCount.Name = "labelResistorsCount";
            this.labelResistorsCount.Size = new System.Drawing.Size(80, 13);
            this.labelResistorsCount.TabIndex = 4;
            this.labelResistorsCount.Text = "0.0000";
            this.labelResistorsCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTotal
            // 
            this.labelTotal.AutoSize = true;
            this.labelTotal.Location = new System.Drawing.Point(5, 125);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new System.Drawing.Size(85, 13);
            this.labelTotal.TabIndex = 2;
            this.labelTotal.Text = "Total resistance:";
            // 
            // labelResidual
            // 
            this.labelResidual.AutoSize = true;
            this.labelResidual.Location = new System.Drawing.Point(5, 75);
            this.labelResidual.Name = "labelResidual";
            this.labelResidual.Size = new System.Drawing.Size(97, 13);
            this.labelResidual.TabIndex = 2;
            this.labelResidual.Text = "Residual resitance:";
            // 
            // labelStep
            // 
            this.labelStep.AutoSize = true;
            this.labelStep.Location = new System.Drawing.Point(5, 100);
            this.labelStep.Name = "labelStep";
            this.labelStep.Size = new System.Drawing.Size(53, 13);
            this.labelStep.TabIndex = 2;
            this.labelStep.Text = "Step size:";
            // 
            // labelSteps
            // 
            this.labelSteps.AutoSize = true;
            this.labelSteps.Location = new System.Drawing.Point(5, 50);
            this.labelSteps.Name = "labelSteps";
            this.labelSteps.Size = new System.Drawing.Size(87, 13);
            this.labelSteps.TabIndex = 1;
            this.labelSteps.Text = "Number of steps:";
            // 
            // labelResCount
            // 
            this.labelResCount.AutoSize = true;
            this.labelResCount.Location = new System.Drawing.Point(5, 25);
            this.labelResCount.Name = "labelResCount";
            this.labelResCount.Size = new System.Drawing.Size(100, 13);
            this.labelResCount.TabIndex = 0;
            this.labelResCount.Text = "Number of resistors:";
            // 
            // groupBoxChanSelector
            // 
            this.groupBoxChanSelector.Controls.Add(this.buttonNextChannel);
            this.groupBoxChanSelector.Controls.Add(this.buttonPreviousChannel);
            this.groupBoxChanSelector.Controls.Add(this.indicatorWidgetSelectorDigit);
            this.groupBoxChanSelector.Location = new System.Drawing.Point(675, 8);
            this.groupBoxChanSelector.Name = "groupBoxChanSelector";
            this.groupBoxChanSelector.Size = new System.Drawing.Size(270, 82);
            this.groupBoxChanSelector.TabIndex = 15;
            this.groupBoxChanSelector.TabStop = false;
            this.groupBoxChanSelector.Text = "Channel selector";
            // 
            // buttonNextChannel
            // 
            this.buttonNextChannel.Location = new System.Drawing.Point(234, 19);
            this.buttonNextChannel.Name = "buttonNextChannel";
            this.buttonNextChannel.Size = new System.Drawing.Size(30, 52);
            this.buttonNextChannel.TabIndex = 2;
            this.buttonNextChannel.Text = ">";
            this.buttonNextChannel.UseVisualStyleBackColor = true;
            this.buttonNextChannel.Click += new System.EventHandler(this.buttonNextChannel_Click);
            // 
            // buttonPreviousChannel
            // 
            this.buttonPreviousChannel.Location = new System.Drawing.Point(8, 19);
            this.buttonPreviousChannel.Name = "buttonPreviousChannel";
            this.buttonPreviousChannel.Size = new System.Drawing.Size(30, 52);
            this.buttonPreviousChannel.TabIndex = 1;
            this.buttonPreviousChannel.Text = "<";
            this.buttonPreviousChannel.UseVisualStyleBackColor = true;
            this.buttonPreviousChannel.Click += new System.EventHandler(this.buttonPreviousChannel_Click);
            // 
            // indicatorWidgetSelectorDigit
            // 
            this.indicatorWidgetSelectorDigit.Cursor = System.Windows.Forms.Cursors.Default;
            this.indicatorWidgetSelectorDigit.InstrumentationStream = resources.GetString("indicatorWidgetSelectorDigit.InstrumentationStream");
            this.indicatorWidgetSelectorDigit.Location = new System.Drawing.Point(44, 20);
            this.indicatorWidgetSelectorDigit.Maximum = 40;
            this.indicatorWidgetSelectorDigit.Minimum = 0;
            this.indicatorWidgetSelectorDigit.Name = "indicatorWidgetSelectorDigit";
            this.indicatorWidgetSelectorDigit.Size = new System.Drawing.Size(184, 50);
            this.indicatorWidgetSelectorDigit.SliderName = "DigitSlider";
            this.indicatorWidgetSelectorDigit.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.indicatorWidgetSelectorDigit.TabIndex = 0;
            this.indicatorWidgetSelectorDigit.Value = 1D;
            // 
            // groupBoxResistance
            // 
            this.groupBoxResistance.Controls.Add(this._progressBar);
            this.groupBoxResistance.Controls.Add(this.indicatorWidgetResistanceDigit);
            this.groupBoxResistance.Location = new System.Drawing.Point(30, 141);
            this.groupBoxResistance.Name = "groupBoxResistance";
            this.groupBoxResistance.Size = new System.Drawing.Size(450, 82);
            this.groupBoxResistance.TabIndex = 18;
            this.groupBoxResistance.TabStop = false;
            this.groupBoxResistance.Text = "Resistance:";
            // 
            // _progressBar
            // 
            this._progressBar.BackColor = System.Drawing.SystemColors.Control;
            this._progressBar.ForeColor = System.Drawing.Color.Lime;
            this._progressBar.Location = new System.Drawing.Point(20, 71);
            this._progressBar.Margin = new System.Windows.Forms.Padding(1);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(410, 5);
            this._progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this._progressBar.TabIndex = 14;
            // 
            // indicatorWidgetResistanceDigit
            // 
            this.indicatorWidgetResistanceDigit.Cursor = System.Windows.Forms.Cursors.Default;
            this.indicatorWidgetResistanceDigit.InstrumentationStream = resources.GetString("indicatorWidgetResistanceDigit.InstrumentationStream");
            this.indicatorWidgetResistanceDigit.Location = new System.Drawing.Point(20, 16);
            this.indicatorWidgetResistanceDigit.Maximum = 99999999D;
            this.indicatorWidgetResistanceDigit.Minimum = 0D;
            this.indicatorWidgetResistanceDigit.Name = "indicatorWidgetResistanceDigit";
            this.indicatorWidgetResistanceDigit.Size = new System.Drawing.Size(410, 50);
            this.indicatorWidgetResistanceDigit.SliderName = "DigitSlider";
            this.indicatorWidgetResistanceDigit.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.indicatorWidgetResistanceDigit.TabIndex = 13;
            // 
            // labelCoarseSett
            // 
            this.labelCoarseSett.AutoSize = true;
            this.labelCoarseSett.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCoarseSett.Location = new System.Drawing.Point(68, 254);
            this.labelCoarseSett.Name = "labelCoarseSett";
            this.labelCoarseSett.Size = new System.Drawing.Size(121, 17);
            this.labelCoarseSett.TabIndex = 20;
            this.labelCoarseSett.Text = "Coarse settings";
            // 
            // labelFineSett
            // 
            this.labelFineSett.AutoSize = true;
            this.labelFineSett.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFineSett.Location = new System.Drawing.Point(322, 254);
            this.labelFineSett.Name = "labelFineSett";
            this.labelFineSett.Size = new System.Drawing.Size(101, 17);
            this.labelFineSett.TabIndex = 21;
            this.labelFineSett.Text = "Fine settings";
            // 
            // groupBoxChain
            // 
            this.groupBoxChain.Controls.Add(this.checkedListChain);
            this.groupBoxChain.Location = new System.Drawing.Point(497, 141);
            this.groupBoxChain.Name = "groupBoxChain";
            this.groupBoxChain.Size = new System.Drawing.Size(160, 375);
            this.groupBoxChain.TabIndex = 23;
            this.groupBoxChain.TabStop = false;
            this.groupBoxChain.Text = "Resistor chain";
            // 
            // checkedListChain
            // 
            this.checkedListChain.CheckOnClick = true;
            this.checkedListChain.FormattingEnabled = true;
            this.checkedListChain.Location = new System.Drawing.Point(10, 20);
            this.checkedListChain.Name = "checkedListChain";
            this.checkedListChain.Size = new System.Drawing.Size(140, 334);
            this.checkedListChain.TabIndex = 0;
            this.toolTip.SetToolTip(this.checkedListChain, "Click to adjust the resistance.");
            this.checkedListChain.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListChain_ItemCheck);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // indicatorWidget6
            // 
            this.indicatorWidget6.InstrumentationStream = "";
            this.indicatorWidget6.Location = new System.Drawing.Point(0, 0);
            this.indicatorWidget6.Maximum = 0D;
            this.indicatorWidget6.Minimum = 0D;
            this.indicatorWidget6.Name = "indicatorWidget6";
            this.indicatorWidget6.Size = new System.Drawing.Size(150, 150);
            this.indicatorWidget6.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.indicatorWidget6.TabIndex = 0;
            // 
            // indicatorWidget7
            // 
            this.indicatorWidget7.InstrumentationStream = "";
            this.indicatorWidget7.Location = new System.Drawing.Point(0, 0);
            this.indicatorWidget7.Maximum = 0D;
            this.indicatorWidget7.Minimum = 0D;
            this.indicatorWidget7.Name = "indicatorWidget7";
            this.indicatorWidget7.Size = new System.Drawing.Size(150, 150);
            this.indicatorWidget7.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.indicatorWidget7.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // indicatorWidget10
            // 
            this.indicatorWidget10.InstrumentationStream = "";
            this.indicatorWidget10.Location = new System.Drawing.Point(0, 0);
            this.indicatorWidget10.Maximum = 0D;
            this.indicatorWidget10.Minimum = 0D;
            this.indicatorWidget10.Name = "indicatorWidget10";
            this.indicatorWidget10.Size = new System.Drawing.Size(150, 150);
            this.indicatorWidget10.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.indicatorWidget10.TabIndex = 0;
            // 
            // indicatorWidget9
            // 
            this.indicatorWidget9.InstrumentationStream = "";
            this.indicatorWidget9.Location = new System.Drawing.Point(0, 0);
            this.indicatorWidget9.Maximum = 0D;
            this.indicatorWidget9.Minimum = 0D;
            this.indicatorWidget9.Name = "indicatorWidget9";
            this.indicatorWidget9.Size = new System.Drawing.Size(150, 150);
            this.indicatorWidget9.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.indicatorWidget9.TabIndex = 0;
            // 
            // indicatorWidget8
            // 
            this.indicatorWidget8.InstrumentationStream = "";
            this.indicatorWidget8.Location = new System.Drawing.Point(0, 0);
            this.indicatorWidget8.Maximum = 0D;
            this.indicatorWidget8.Minimum = 0D;
            this.indicatorWidget8.Name = "indicatorWidget8";
            this.indicatorWidget8.Size = new System.Drawing.Size(150, 150);
            this.indicatorWidget8.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.indicatorWidget8.TabIndex = 0;
            // 
            // indicatorWidget5
            // 
            this.indicatorWidget5.InstrumentationStream = "";
            this.indicatorWidget5.Location = new System.Drawing.Point(0, 0);
            this.indicatorWidget5.Maximum = 0D;
            this.indicatorWidget5.Minimum = 0D;
            this.indicatorWidget5.Name = "indicatorWidget5";
            this.indicatorWidget5.Size = new System.Drawing.Size(150, 150);
            this.indicatorWidget5.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.indicatorWidget5.TabIndex = 0;
            // 
            // indicatorWidget4
            // 
            this.indicatorWidget4.InstrumentationStream = "";
            this.indicatorWidget4.Location = new System.Drawing.Point(0, 0);
            this.indicatorWidget4.Maximum = 0D;
            this.indicatorWidget4.Minimum = 0D;
            this.indicatorWidget4.Name = "indicatorWidget4";
            this.indicatorWidget4.Size = new System.Drawing.Size(150, 150);
            this.indicatorWidget4.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.indicatorWidget4.TabIndex = 0;
            // 
            // indicatorWidget3
            // 
            this.indicatorWidget3.InstrumentationStream = "";
            this.indicatorWidget3.Location = new System.Drawing.Point(0, 0);
            this.indicatorWidget3.Maximum = 0D;
            this.indicatorWidget3.Minimum = 0D;
            this.indicatorWidget3.Name = "indicatorWidget3";
            this.indicatorWidget3.Size = new System.Drawing.Size(150, 150);
            this.indicatorWidget3.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.indicatorWidget3.TabIndex = 0;
            // 
            // indicatorWidget2
            // 
            this.indicatorWidget2.InstrumentationStream = "";
            this.indicatorWidget2.Location = new System.Drawing.Point(0, 0);
            this.indicatorWidget2.Maximum = 0D;
            this.indicatorWidget2.Minimum = 0D;
            this.indicatorWidget2.Name = "indicatorWidget2";
            this.indicatorWidget2.Size = new System.Drawing.Size(150, 150);
            this.indicatorWidget2.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.indicatorWidget2.TabIndex = 0;
            // 
            // indicatorWidget1
            // 
            this.indicatorWidget1.InstrumentationStream = "";
            this.indicatorWidget1.Location = new System.Drawing.Point(0, 0);
            this.indicatorWidget1.Maximum = 0D;
            this.indicatorWidget1.Minimum = 0D;
            this.indicatorWidget1.Name = "indicatorWidget1";
            this.indicatorWidget1.Size = new System.Drawing.Size(150, 150);
            this.indicatorWidget1.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.indicatorWidget1.TabIndex = 0;
            // 
            // groupBoxSwitches
            // 
            this.groupBoxSwitches.Controls.Add(this.tableLayoutPanel3);
            this.groupBoxSwitches.Location = new System.Drawing.Point(675, 275);
            this.groupBoxSwitches.Name = "groupBoxSwitches";
            this.groupBoxSwitches.Size = new System.Drawing.Size(270, 87);
            this.groupBoxSwitches.TabIndex = 0;
            this.groupBoxSwitches.TabStop = false;
            this.groupBoxSwitches.Text = "Independent switches:";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 8;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel3.Controls.Add(this.switch1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.switch2, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.switch3, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.switch4, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.switch5, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.switch6, 5, 0);
            this.tableLayoutPanel3.Controls.Add(this.switch7, 6, 0);
            this.tableLayoutPanel3.Controls.Add(this.switch8, 7, 0);
            this.tableLayoutPanel3.Controls.Add(this.switch9, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.switch10, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.switch11, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.switch12, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.switch13, 4, 1);
            this.tableLayoutPanel3.Controls.Add(this.switch14, 5, 1);
            this.tableLayoutPanel3.Controls.Add(this.switch15, 6, 1);
            this.tableLayoutPanel3.Controls.Add(this.switch16, 7, 1);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(8, 16);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(256, 64);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // switch1
            // 
            this.switch1.Cursor = System.Windows.Forms.Cursors.Default;
            this.switch1.InstrumentationStream = resources.GetString("switch1.InstrumentationStream");
            this.switch1.Location = new System.Drawing.Point(0, 0);
            this.switch1.Margin = new System.Windows.Forms.Padding(0);
            this.switch1.Maximum = 1;
            this.switch1.Minimum = 0;
            this.switch1.Name = "switch1";
            this.switch1.Size = new System.Drawing.Size(32, 32);
            this.switch1.SliderName = "Slider";
            this.switch1.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.switch1.TabIndex = 0;
            this.switch1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.switch_MouseClick);
            this.switch1.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.switch1.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // switch2
            // 
            this.switch2.Cursor = System.Windows.Forms.Cursors.Default;
            this.switch2.InstrumentationStream = resources.GetString("switch2.InstrumentationStream");
            this.switch2.Location = new System.Drawing.Point(32, 0);
            this.switch2.Margin = new System.Windows.Forms.Padding(0);
            this.switch2.Maximum = 1;
            this.switch2.Minimum = 0;
            this.switch2.Name = "switch2";
            this.switch2.Size = new System.Drawing.Size(32, 32);
            this.switch2.SliderName = "Slider";
            this.switch2.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.switch2.TabIndex = 0;
            this.switch2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.switch_MouseClick);
            this.switch2.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.switch2.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // switch3
            // 
            this.switch3.Cursor = System.Windows.Forms.Cursors.Default;
            this.switch3.InstrumentationStream = resources.GetString("switch3.InstrumentationStream");
            this.switch3.Location = new System.Drawing.Point(64, 0);
            this.switch3.Margin = new System.Windows.Forms.Padding(0);
            this.switch3.Maximum = 1;
            this.switch3.Minimum = 0;
            this.switch3.Name = "switch3";
            this.switch3.Size = new System.Drawing.Size(32, 32);
            this.switch3.SliderName = "Slider";
            this.switch3.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.switch3.TabIndex = 0;
            this.switch3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.switch_MouseClick);
            this.switch3.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.switch3.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // switch4
            // 
            this.switch4.Cursor = System.Windows.Forms.Cursors.Default;
            this.switch4.InstrumentationStream = resources.GetString("switch4.InstrumentationStream");
            this.switch4.Location = new System.Drawing.Point(96, 0);
            this.switch4.Margin = new System.Windows.Forms.Padding(0);
            this.switch4.Maximum = 1;
            this.switch4.Minimum = 0;
            this.switch4.Name = "switch4";
            this.switch4.Size = new System.Drawing.Size(32, 32);
            this.switch4.SliderName = "Slider";
            this.switch4.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.switch4.TabIndex = 0;
            this.switch4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.switch_MouseClick);
            this.switch4.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.switch4.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // switch5
            // 
            this.switch5.Cursor = System.Windows.Forms.Cursors.Default;
            this.switch5.InstrumentationStream = resources.GetString("switch5.InstrumentationStream");
            this.switch5.Location = new System.Drawing.Point(128, 0);
            this.switch5.Margin = new System.Windows.Forms.Padding(0);
            this.switch5.Maximum = 1;
            this.switch5.Minimum = 0;
            this.switch5.Name = "switch5";
            this.switch5.Size = new System.Drawing.Size(32, 32);
            this.switch5.SliderName = "Slider";
            this.switch5.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.switch5.TabIndex = 0;
            this.switch5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.switch_MouseClick);
            this.switch5.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.switch5.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // switch6
            // 
            this.switch6.Cursor = System.Windows.Forms.Cursors.Default;
            this.switch6.InstrumentationStream = resources.GetString("switch6.InstrumentationStream");
            this.switch6.Location = new System.Drawing.Point(160, 0);
            this.switch6.Margin = new System.Windows.Forms.Padding(0);
            this.switch6.Maximum = 1;
            this.switch6.Minimum = 0;
            this.switch6.Name = "switch6";
            this.switch6.Size = new System.Drawing.Size(32, 32);
            this.switch6.SliderName = "Slider";
            this.switch6.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.switch6.TabIndex = 0;
            this.switch6.MouseClick += new System.Windows.Forms.MouseEventHandler(this.switch_MouseClick);
            this.switch6.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.switch6.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // switch7
            // 
            this.switch7.Cursor = System.Windows.Forms.Cursors.Default;
            this.switch7.InstrumentationStream = resources.GetString("switch7.InstrumentationStream");
            this.switch7.Location = new System.Drawing.Point(192, 0);
            this.switch7.Margin = new System.Windows.Forms.Padding(0);
            this.switch7.Maximum = 1;
            this.switch7.Minimum = 0;
            this.switch7.Name = "switch7";
            this.switch7.Size = new System.Drawing.Size(32, 32);
            this.switch7.SliderName = "Slider";
            this.switch7.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.switch7.TabIndex = 0;
            this.switch7.MouseClick += new System.Windows.Forms.MouseEventHandler(this.switch_MouseClick);
            this.switch7.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.switch7.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // switch8
            // 
            this.switch8.Cursor = System.Windows.Forms.Cursors.Default;
            this.switch8.InstrumentationStream = resources.GetString("switch8.InstrumentationStream");
            this.switch8.Location = new System.Drawing.Point(224, 0);
            this.switch8.Margin = new System.Windows.Forms.Padding(0);
            this.switch8.Maximum = 1;
            this.switch8.Minimum = 0;
            this.switch8.Name = "switch8";
            this.switch8.Size = new System.Drawing.Size(32, 32);
            this.switch8.SliderName = "Slider";
            this.switch8.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.switch8.TabIndex = 0;
            this.switch8.MouseClick += new System.Windows.Forms.MouseEventHandler(this.switch_MouseClick);
            this.switch8.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.switch8.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // switch9
            // 
            this.switch9.Cursor = System.Windows.Forms.Cursors.Default;
            this.switch9.InstrumentationStream = resources.GetString("switch9.InstrumentationStream");
            this.switch9.Location = new System.Drawing.Point(0, 32);
            this.switch9.Margin = new System.Windows.Forms.Padding(0);
            this.switch9.Maximum = 1;
            this.switch9.Minimum = 0;
            this.switch9.Name = "switch9";
            this.switch9.Size = new System.Drawing.Size(32, 32);
            this.switch9.SliderName = "Slider";
            this.switch9.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.switch9.TabIndex = 0;
            this.switch9.MouseClick += new System.Windows.Forms.MouseEventHandler(this.switch_MouseClick);
            this.switch9.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.switch9.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // switch10
            // 
            this.switch10.Cursor = System.Windows.Forms.Cursors.Default;
            this.switch10.InstrumentationStream = resources.GetString("switch10.InstrumentationStream");
            this.switch10.Location = new System.Drawing.Point(32, 32);
            this.switch10.Margin = new System.Windows.Forms.Padding(0);
            this.switch10.Maximum = 1;
            this.switch10.Minimum = 0;
            this.switch10.Name = "switch10";
            this.switch10.Size = new System.Drawing.Size(32, 32);
            this.switch10.SliderName = "Slider";
            this.switch10.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.switch10.TabIndex = 0;
            this.switch10.MouseClick += new System.Windows.Forms.MouseEventHandler(this.switch_MouseClick);
            this.switch10.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.switch10.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // switch11
            // 
            this.switch11.Cursor = System.Windows.Forms.Cursors.Default;
            this.switch11.InstrumentationStream = resources.GetString("switch11.InstrumentationStream");
            this.switch11.Location = new System.Drawing.Point(64, 32);
            this.switch11.Margin = new System.Windows.Forms.Padding(0);
            this.switch11.Maximum = 1;
            this.switch11.Minimum = 0;
            this.switch11.Name = "switch11";
            this.switch11.Size = new System.Drawing.Size(32, 32);
            this.switch11.SliderName = "Slider";
            this.switch11.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.switch11.TabIndex = 0;
            this.switch11.MouseClick += new System.Windows.Forms.MouseEventHandler(this.switch_MouseClick);
            this.switch11.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.switch11.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // switch12
            // 
            this.switch12.Cursor = System.Windows.Forms.Cursors.Default;
            this.switch12.InstrumentationStream = resources.GetString("switch12.InstrumentationStream");
            this.switch12.Location = new System.Drawing.Point(96, 32);
            this.switch12.Margin = new System.Windows.Forms.Padding(0);
            this.switch12.Maximum = 1;
            this.switch12.Minimum = 0;
            this.switch12.Name = "switch12";
            this.switch12.Size = new System.Drawing.Size(32, 32);
            this.switch12.SliderName = "Slider";
            this.switch12.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.switch12.TabIndex = 0;
            this.switch12.MouseClick += new System.Windows.Forms.MouseEventHandler(this.switch_MouseClick);
            this.switch12.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.switch12.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // switch13
            // 
            this.switch13.Cursor = System.Windows.Forms.Cursors.Default;
            this.switch13.InstrumentationStream = resources.GetString("switch13.InstrumentationStream");
            this.switch13.Location = new System.Drawing.Point(128, 32);
            this.switch13.Margin = new System.Windows.Forms.Padding(0);
            this.switch13.Maximum = 1;
            this.switch13.Minimum = 0;
            this.switch13.Name = "switch13";
            this.switch13.Size = new System.Drawing.Size(32, 32);
            this.switch13.SliderName = "Slider";
            this.switch13.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.switch13.TabIndex = 0;
            this.switch13.MouseClick += new System.Windows.Forms.MouseEventHandler(this.switch_MouseClick);
            this.switch13.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.switch13.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // switch14
            // 
            this.switch14.Cursor = System.Windows.Forms.Cursors.Default;
            this.switch14.InstrumentationStream = resources.GetString("switch14.InstrumentationStream");
            this.switch14.Location = new System.Drawing.Point(160, 32);
            this.switch14.Margin = new System.Windows.Forms.Padding(0);
            this.switch14.Maximum = 1;
            this.switch14.Minimum = 0;
            this.switch14.Name = "switch14";
            this.switch14.Size = new System.Drawing.Size(32, 32);
            this.switch14.SliderName = "Slider";
            this.switch14.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.switch14.TabIndex = 0;
            this.switch14.MouseClick += new System.Windows.Forms.MouseEventHandler(this.switch_MouseClick);
            this.switch14.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.switch14.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // switch15
            // 
            this.switch15.Cursor = System.Windows.Forms.Cursors.Default;
            this.switch15.InstrumentationStream = resources.GetString("switch15.InstrumentationStream");
            this.switch15.Location = new System.Drawing.Point(192, 32);
            this.switch15.Margin = new System.Windows.Forms.Padding(0);
            this.switch15.Maximum = 1;
            this.switch15.Minimum = 0;
            this.switch15.Name = "switch15";
            this.switch15.Size = new System.Drawing.Size(32, 32);
            this.switch15.SliderName = "Slider";
            this.switch15.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.switch15.TabIndex = 0;
            this.switch15.MouseClick += new System.Windows.Forms.MouseEventHandler(this.switch_MouseClick);
            this.switch15.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.switch15.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // switch16
            // 
            this.switch16.Cursor = System.Windows.Forms.Cursors.Default;
            this.switch16.InstrumentationStream = resources.GetString("switch16.InstrumentationStream");
            this.switch16.Location = new System.Drawing.Point(224, 32);
            this.switch16.Margin = new System.Windows.Forms.Padding(0);
            this.switch16.Maximum = 1;
            this.switch16.Minimum = 0;
            this.switch16.Name = "switch16";
            this.switch16.Size = new System.Drawing.Size(32, 32);
            this.switch16.SliderName = "Slider";
            this.switch16.StringRegKey = "{CIAAC7AAC1AAC9AAC3AADGAAC7AADCAAC5AAA6AACBAADCAADIAAC3AADGAAC4AACZAAC1AAC3AADH" +
    "AAA6AACEAAC7AADBAAC7AADIAAC3AAC2AAAKAAB5AACSAABJAACCAAB3AACKAACHAACLAACEAAB3AACO" +
    "AA}";
            this.switch16.TabIndex = 0;
            this.switch16.MouseClick += new System.Windows.Forms.MouseEventHandler(this.switch_MouseClick);
            this.switch16.MouseLeave += new System.EventHandler(this.indicatorWidget_MouseLeave);
            this.switch16.MouseHover += new System.EventHandler(this.indicatorWidget_MouseHover);
            // 
            // Sfp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(957, 545);
            this.Controls.Add(this.groupBoxChain);
            this.Controls.Add(this.labelFineSett);
            this.Controls.Add(this.labelCoarseSett);
            this.Controls.Add(this.groupBoxResistance);
            this.Controls.Add(this.indicatorWidgetKnobCoarse);
            this.Controls.Add(this.indicatorWidgetKnobFine);
            this.Name = "Sfp";
            this.Text = "Programable resistor";
            this.Controls.SetChildIndex(this.pnlSfp, 0);
            this.Controls.SetChildIndex(this.indicatorWidgetKnobFine, 0);
            this.Controls.SetChildIndex(this.indicatorWidgetKnobCoarse, 0);
            this.Controls.SetChildIndex(this.groupBoxResistance, 0);
            this.Controls.SetChildIndex(this.labelCoarseSett, 0);
            this.Controls.SetChildIndex(this.labelFineSett, 0);
            this.Controls.SetChildIndex(this.groupBoxChain, 0);
            this.pnlSfp.ResumeLayout(false);
            this.groupBoxSubInfo.ResumeLayout(false);
            this.groupBoxSubInfo.PerformLayout();
            this.groupBoxChanSelector.ResumeLayout(false);
            this.groupBoxResistance.ResumeLayout(false);
            this.groupBoxChain.ResumeLayout(false);
            this.groupBoxSwitches.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Owns the tooltip, which is created with this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Fine knob, from -100 to 100, added to the coarse value.
        /// </summary>
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget indicatorWidgetKnobFine;
        /// <summary>
        /// Coarse knob, starting from 0 to 1000, carrying the main part of the resistance.
        /// </summary>
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget indicatorWidgetKnobCoarse;
        private System.Windows.Forms.GroupBox groupBoxSubInfo;
        private System.Windows.Forms.GroupBox groupBoxChanSelector;
        /// <summary>
        /// Shows the one-based selected channel and is set after each channel change.
        /// </summary>
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget indicatorWidgetSelectorDigit;
        private System.Windows.Forms.Label labelStep;
        private System.Windows.Forms.Label labelSteps;
        private System.Windows.Forms.Label labelResCount;
        private System.Windows.Forms.Button buttonPreviousChannel;
        private System.Windows.Forms.Button buttonNextChannel;
        private System.Windows.Forms.GroupBox groupBoxResistance;
        /// <summary>
        /// Displayed resistance: coarse + fine while turning, and the read-back value after a
        /// write. OnTimedEvent and sfp_SavingState read it.
        /// </summary>
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget indicatorWidgetResistanceDigit;
        private System.Windows.Forms.Label labelCoarseSett;
        private System.Windows.Forms.Label labelFineSett;
        /// <summary>
        /// Its text is parsed by fillResistorList as the chain length.
        /// </summary>
        private System.Windows.Forms.Label labelResistorsCount;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labelStepSize;
        private System.Windows.Forms.Label labelStepsCount;
        /// <summary>
        /// Debounce counter: stepped 20 per tick, a write at 100, then reset to 0.
        /// </summary>
        private System.Windows.Forms.ProgressBar _progressBar;
        private System.Windows.Forms.GroupBox groupBoxChain;
        private System.Windows.Forms.Label labelTotal;
        private System.Windows.Forms.Label labelResidual;
        private System.Windows.Forms.Label labelTotalResistance;
        private System.Windows.Forms.Label labelResidualResistance;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Chain check boxes. Item i's text is the resistor value, and item i maps to bit i of the
        /// subunit data.
        /// </summary>
        private System.Windows.Forms.CheckedListBox checkedListChain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget indicatorWidget6;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget indicatorWidget7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget indicatorWidget1;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget indicatorWidget2;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget indicatorWidget3;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget indicatorWidget4;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget indicatorWidget5;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget indicatorWidget8;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget indicatorWidget9;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget indicatorWidget10;
        /// <summary>
        /// Its Enabled state decides whether switch settings are created, saved and restored.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxSwitches;
        /// <summary>
        /// Searched by name to find switch widgets "switch1" to "switch16".
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        /// <summary>
        /// Switch widgets hold 0 or 1, and the number after "switch" is the bit operated on the
        /// card.
        /// </summary>
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget switch1;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget switch2;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget switch3;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget switch4;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget switch5;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget switch6;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget switch7;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget switch8;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget switch9;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget switch10;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget switch11;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget switch12;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget switch13;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget switch14;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget switch15;
        private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget switch16;
        /// <summary>
        /// Shared by the hover tips and the chain list's fixed tip.
        /// </summary>
        private ToolTip toolTip;
    }
}
