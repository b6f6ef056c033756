/*
 * Base window for soft front panel programs that find, open and drive one instrument card in PXI,
 * LXI or Demo mode. The radio buttons set Mode, and EnableDisableControls then applies a fixed
 * pattern of enabled and visible controls for each step. Find and Open each build a DeviceManager
 * by reflection from DeviceManagerType and connect it. Find disconnects and drops its manager when
 * done, while Open keeps its manager and Card until Close. Derived forms hook the protected events
 * to supply card identity and status, and set SfpStateObject so the File menu can load and save a
 * .state file. Config is read in the Load handler, and every search, demo list and dialog reads it
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Obnotra.Lxi;
using Obnotra.Lxi.Communication;
using Obnotra.SoftFrontPanel.Data;
using Obnotra.SoftFrontPanel.Properties;

namespace Obnotra.SoftFrontPanel.Forms
{
    /// <summary>
    /// Represents a base class for all 
    /// SoftFrontPanel applications(<see cref="System.Windows.Forms.Form"/>).
    /// </summary>
    public class Sfp : Form
    {
        #region Designer fields

        private IContainer components;
        private ToolStripMenuItem mnuAbout;
        private GroupBox grpFind;
        private Button btnOpen;
        private Button btnFindCards;
        private Panel picLogoCurve;
        private RadioButton radPXI;
        private TextBox txtIPAddress;
        private RadioButton radLXI;
        private Button btnExploreIP;
        private Panel pnlStatus;
        private ContextMenuStrip cmsIpAddress;
        private ToolStripMenuItem cmiOpenWWWPage;
        /// <summary>
        /// Protected so derived forms can change the filter or start folder; Load reads the chosen
        /// FileName from it.
        /// </summary>
        protected OpenFileDialog openFileDialog;
        protected SaveFileDialog saveFileDialog;
        private ToolStripMenuItem mnuLoad;
        private ToolStripMenuItem mnuSave;
        private ToolStripMenuItem mnuSaveAs;
        private ToolStripMenuItem mnuExit;
        private ToolStripMenuItem mnuContents;
        private ToolStripMenuItem mnuSettings;
        private ToolTip toolTip;
        /// <summary>
        /// Shows one caption per usable card. Its SelectedIndex maps to a manager index through
        /// indexesOfAvailableCards, and in Demo mode it holds definition captions instead.
        /// </summary>
        protected ComboBox cmbCards;
        protected RadioButton radSimulation;
        private TextBox txtStatus;
        protected MenuStrip mainMenu;
        protected ToolStripMenuItem mnuEdit;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem cmiCut;
        private ToolStripMenuItem cmiCopy;
        private ToolStripMenuItem cmiPaste;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem cmiSelectAll;
        private ToolStripMenuItem cmiDelete;
        private ToolStripMenuItem cmiUndo;
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Docked to Fill between the search bar and the status bar, so it is the area left for a
        /// derived form's own controls.
        /// </summary>
        public Panel pnlSfp;
        protected ToolStripMenuItem mnuHelp;
        protected ToolStripMenuItem mnuFile;
        protected ToolStripMenuItem mnuOptions;
        protected Button btnClose;
        protected Button btnStatus;
        protected Button btnInfo;
        #endregion

        #region Private fields

        /// <summary>
        /// Holds 'application idle' event handler.
        /// </summary>
        private readonly EventHandler appIdle;

        /// <summary>
        /// Holds indexes of available cards.
        /// </summary>
        private List<Int32> indexesOfAvailableCards;

        /// <summary>
        /// Holds 'DeviceManager' type.
        /// </summary>
        private Type deviceManagerType;

        /// <summary>
        /// Holds a help file's name.
        /// </summary>
        private string helpFile;

        /// <summary>
        /// Holds a state object.
        /// </summary>
        private object stateObject;

        /// <summary>
        /// Holds card types and their modifications correspondent allowed by default.
        /// </summary>
        private Dictionary<String, List<String>> cardModifications;
        #endregion

        #region Protected fields

        /// <summary>
        /// Holds configuration data
        /// </summary>
        protected Configuration Config;

        /// <summary>
        /// Holds devices manager.
        /// </summary>
        protected DeviceManager Manager;

        /// <summary>
        /// Holds a card object.
        /// </summary>
        protected Card Card;

        /// <summary>
        /// Holds a current mode.
        /// </summary>
        protected SfpMode Mode;

        /// <summary>
        /// Holds a opened card modification.
        /// </summary>
        protected string CardModification;
        #endregion

        #region Private protected and public routines

        /// <summary>
        /// Sets the focus to the form.
        /// </summary>
        private void OnSetFocus()
        {
            Focus();
        }
        #endregion

        #region Protected events

        /// <summary>
        /// Occurs after state is loaded.
        /// </summary>
        protected event EventHandler LoadedState;

        /// <summary>
        /// Occurs before state saving.
        /// </summary>
        protected event EventHandler SavingState;

        /// <summary>
        /// Occurs before card opening.
        /// </summary>
        protected event EventHandler CardOpenning;

        /// <summary>
        /// Occurs after card opening.
        /// </summary>
        protected event EventHandler CardOpenned;

        /// <summary>
        /// Occurs after card closing.
        /// </summary>
        protected event EventHandler CardClosed;

        /// <summary>
        /// Occurs after card identity is found.
        /// </summary>
        protected event CardEventHandler CardIdentity;

        /// <summary>
        /// Occurs after card status is found.
        /// </summary>
        protected event CardEventHandler CardStatus;

        /// <summary>
        /// Occurs after 'Device Manager's creation.
        /// </summary>
        protected event EventHandler ManagerCreated;
        #endregion

        #region Protected properties

        /// <summary>
        /// Gets or sets the help file.
        /// </summary>
        protected String SfpHelpFile
        {
            // Passed as is to Process.Start by Help > Contents. A null or missing file is reported
            // with its name in a message box.
            get { return helpFile; }
            set { helpFile = value; }
        }

        /// <summary>
        /// Gets or sets the 'Device Manager' type.
        /// </summary>
        protected Type DeviceManagerType
        {
            // Must name a type that derives from DeviceManager and has a public parameterless
            // constructor, because Find and Open build it with Activator.CreateInstance and cast
            // the result.
            get { return deviceManagerType; }
            set { deviceManagerType = value; }
        }
        
        /// <summary>
        /// Gets or sets a state object.
        /// </summary>
        protected Object SfpStateObject
        {
            // Its runtime type picks the type to deserialize in Load, and Load replaces it with
            // the new instance. Handlers should therefore read it again in LoadedState rather than
            // keep an earlier reference. It must be set before Load or Save, or GetType throws
            // into their catch blocks.
            get { return stateObject; }
            set { stateObject = value; }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Applies the control pattern for one step of the find, open and close cycle. A case sets
        /// only the controls it names and leaves every other control as it was.
        /// </summary>
        private void EnableDisableControls(SfpAction action)
        {
            switch (action)
            {
                case SfpAction.PxiSelected:
                    radPXI.Enabled = true;
                    radLXI.Enabled = true;
                    radSimulation.Enabled = true;
                    txtIPAddress.Enabled = false;
                    btnExploreIP.Enabled = false;
                    btnFindCards.Enabled = true;
                    cmbCards.Enabled = false;
                    // Switching to PXI or LXI discards any cards already found, so Open has
                    // nothing to act on until the next search.
                    cmbCards.Items.Clear();
                    btnStatus.Enabled = false;
                    btnInfo.Enabled = false;
                    btnOpen.Enabled = false;
                    btnClose.Visible = false;
                    break;

                case SfpAction.LxiSelected:
                    radPXI.Enabled = true;
                    radLXI.Enabled = true;
                    radSimulation.Enabled = true;
                    txtIPAddress.Enabled = true;
                    btnExploreIP.Enabled = true;
                    // In LXI mode a search needs an address, so Find stays disabled while the
                    // address box is empty.
                    btnFindCards.Enabled = !txtIPAddress.Text.Equals(string.Empty);
                    cmbCards.Enabled = false;
                    cmbCards.Items.Clear();
                    btnStatus.Enabled = false;
                    btnInfo.Enabled = false;
                    btnOpen.Enabled = false;
                    btnClose.Visible = false;
                    break;

                case SfpAction.FindPxiCard:
                    radPXI.Enabled = true;
                    radLXI.Enabled = true;
                    radSimulation.Enabled = true;
                    txtIPAddress.Enabled = false;
                    btnExploreIP.Enabled = false;
                    btnFindCards.Enabled = true;
                    cmbCards.Enabled = true;
                    btnStatus.Enabled = false;
                    btnInfo.Enabled = true;
                    btnOpen.Enabled = true;
                    btnClose.Visible = false;
                    break;

                case SfpAction.FindLxiCard:
                    radPXI.Enabled = true;
                    radLXI.Enabled = true;
                    radSimulation.Enabled = true;
                    txtIPAddress.Enabled = true;
                    btnExploreIP.Enabled = true;
                    btnFindCards.Enabled = true;
                    cmbCards.Enabled = true;
                    btnStatus.Enabled = false;
                    btnInfo.Enabled = true;
                    btnOpen.Enabled = true;
                    btnClose.Visible = false;
                    break;

                // While a card is open, mode, address and search are locked, and the state menus
                // become available. Open and Close share one position and only Close's visibility
                // changes.
                case SfpAction.CardOpenned:
                    radPXI.Enabled = false;
                    radLXI.Enabled = false;
                    radSimulation.Enabled = false;
                    txtIPAddress.Enabled = false;
                    btnExploreIP.Enabled = false;
                    btnFindCards.Enabled = false;
                    cmbCards.Enabled = false;
                    btnStatus.Enabled = true;
                    btnInfo.Enabled = true;
                    btnOpen.Enabled = false;
                    btnClose.Enabled = true;
                    btnClose.Visible = true;
                    // The state menus are enabled only here and disabled only in the three closed
                    // cases. Mode changes leave them as they are.
                    mnuLoad.Enabled = true;
                    mnuSave.Enabled = true;
                    mnuSaveAs.Enabled = true;
                    break;

                case SfpAction.CardPxiClosed:
                    radPXI.Enabled = true;
                    radLXI.Enabled = true;
                    radSimulation.Enabled = true;
                    txtIPAddress.Enabled = false;
                    btnExploreIP.Enabled = false;
                    btnFindCards.Enabled = true;
                    cmbCards.Enabled = true;
                    btnStatus.Enabled = false;
                    btnInfo.Enabled = true;
                    btnOpen.Enabled = true;
                    btnClose.Visible = false;
                    mnuLoad.Enabled = false;
                    mnuSave.Enabled = false;
                    mnuSaveAs.Enabled = false;
                    break;
                case SfpAction.CardLxiClosed:
                    radPXI.Enabled = true;
                    radLXI.Enabled = true;
                    radSimulation.Enabled = true;
                    txtIPAddress.Enabled = true;
                    btnExploreIP.Enabled = true;
                    btnFindCards.Enabled = true;
                    cmbCards.Enabled = true;
                    btnStatus.Enabled = false;
                    btnInfo.Enabled = true;
                    btnOpen.Enabled = true;
                    btnClose.Visible = false;
                    mnuLoad.Enabled = false;
                    mnuSave.Enabled = false;
                    mnuSaveAs.Enabled = false;
                    break;
                // Touches only the address, search, list and Open controls. rad_CheckedChanged
                // fills the list from the demo definitions right after this clears it, so repeated
                // calls do not duplicate entries.
                case SfpAction.SimulationSelected:
                    txtIPAddress.Enabled = false;
                    btnExploreIP.Enabled = false;
                    cmbCards.Enabled = true;
                    btnFindCards.Enabled = false;
                    cmbCards.Items.Clear();
                    btnOpen.Enabled = true;
                    break;

                // Demo mode has no search, so Find stays disabled after closing. btnInfo is set
                // twice here and ends disabled.
                case SfpAction.CardSimulationClosed:
                    radPXI.Enabled = true;
                    radLXI.Enabled = true;
                    radSimulation.Enabled = true;
                    txtIPAddress.Enabled = false;
                    btnExploreIP.Enabled = false;
                    btnFindCards.Enabled = false;
                    cmbCards.Enabled = true;
                    btnStatus.Enabled = false;
                    btnInfo.Enabled = true;
                    btnOpen.Enabled = true;
                    btnClose.Visible = false;
                    btnInfo.Enabled = false;
                    mnuLoad.Enabled = false;
                    mnuSave.Enabled = false;
                    mnuSaveAs.Enabled = false;
                    break;
            }
        }
        #endregion

        #region .ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="Sfp"/> class.
        /// </summary>
        public Sfp()
        {
            // Kept in a field so the same delegate instance can later be removed from
            // Application.Idle.
            appIdle = Application_Idle;

            // Run splash screen.
            SplashScreen.StartSplashScreen();
            // Stop the splash screen once the application becomes idle.
            System.Windows.Forms.Application.Idle += appIdle;
            // Runs after the splash screen starts. The two collections are created here and are
            // only cleared and refilled later.
            InitializeComponent();
            indexesOfAvailableCards = new List<Int32>();
            cardModifications = new Dictionary<String, List<String>>();
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the context menu strip and the tooltip, which were created with it
            // as their container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the menu, the logo strip, the search bar, the status bar and the fill panel, and
        /// wires every handler. The Load, Save and Save As menus and the Close button start
        /// disabled. radLXI is checked before its CheckedChanged handler is attached, so the LXI
        /// pattern is only applied when sfp_Load calls rad_CheckedChanged. Both file dialogs filter
        /// *.state files.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(Sfp));
            this.mainMenu = new MenuStrip();
            this.mnuFile = new ToolStripMenuItem();
            this.mnuLoad = new ToolStripMenuItem();
            this.mnuSave = new ToolStripMenuItem();
            this.mnuSaveAs = new ToolStripMenuItem();
            this.mnuExit = new ToolStripMenuItem();
            this.mnuEdit = new ToolStripMenuItem();
            this.mnuOptions = new ToolStripMenuItem();
            this.mnuSettings = new ToolStripMenuItem();
            this.mnuHelp = new ToolStripMenuItem();
            this.mnuContents = new ToolStripMenuItem();
            this.mnuAbout = new ToolStripMenuItem();
            this.grpFind = new GroupBox();
            this.btnClose = new Button();
            this.radSimulation = new RadioButton();
            this.btnOpen = new Button();
            this.cmbCards = new ComboBox();
            this.btnExploreIP = new Button();
            this.txtIPAddress = new TextBox();
            this.cmsIpAddress = new ContextMenuStrip(this.components);
            this.cmiUndo = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.cmiCut = new ToolStripMenuItem();
            this.cmiCopy = new ToolStripMenuItem();
            this.cmiDelete = new ToolStripMenuItem();
            this.cmiPaste = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.cmiSelectAll = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.cmiOpenWWWPage = new ToolStripMenuItem();
            this.radLXI = new RadioButton();
            this.btnFindCards = new Button();
            this.radPXI = new RadioButton();
            this.picLogoCurve = new Panel();
            this.pnlStatus = new Panel();
            this.txtStatus = new TextBox();
            this.btnStatus = new Button();
            this.btnInfo = new Button();
            this.openFileDialog = new OpenFileDialog();
            this.saveFileDialog = new SaveFileDialog();
            this.toolTip = new ToolTip(this.components);
            this.pnlSfp = new Panel();
            this.mainMenu.SuspendLayout();
            this.grpFind.SuspendLayout();
            this.cmsIpAddress.SuspendLayout();
            this.pnlStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new ToolStripItem[] {
                this.mnuFile,
                this.mnuEdit,
                this.mnuOptions,
                this.mnuHelp});
            this.mainMenu.Location = new Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new Size(842, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuLoad,
                this.mnuSave,
                this.mnuSaveAs,
                this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new Size(35, 20);
            this.mnuFile.Text = "&File";
            // 
            // mnuLoad
            // 
            this.mnuLoad.Enabled = false;
            this.mnuLoad.Image = ((Image)(resources.GetObject("mnuLoad.Image")));
            this.mnuLoad.Name = "mnuLoad";
            this.mnuLoad.ShortcutKeys = Keys.Control | Keys.L;
            this.mnuLoad.Size = new Size(147, 22);
            this.mnuLoad.Text = "&Load";
            this.mnuLoad.Click += new EventHandler(this.mnuLoad_Click);
            // 
            // mnuSave
            // 
            this.mnuSave.Enabled = false;
            this.mnuSave.Image = ((Image)(resources.GetObject("mnuSave.Image")));
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.ShortcutKeys = Keys.Control | Keys.S;
            this.mnuSave.Size = new Size(147, 22);
            this.mnuSave.Text = "&Save";
            this.mnuSave.Click += new EventHandler(this.mnuSave_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.Enabled = false;
            this.mnuSaveAs.Name = "mnuSaveAs";
            this.mnuSaveAs.Size = new Size(147, 22);
            this.mnuSaveAs.Text = "Save As...";
            this.mnuSaveAs.Click += new EventHandler(this.mnuSaveAs_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Image = ((Image)(resources.GetObject("mnuExit.Image")));
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new Size(147, 22);
            this.mnuExit.Text = "&Exit";
            this.mnuExit.Click += new EventHandler(this.mnuExit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Enabled = false;
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new Size(37, 20);
            this.mnuEdit.Text = "&Edit";
            // 
            // mnuOptions
            // 
            this.mnuOptions.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuSettings});
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Size = new Size(56, 20);
            this.mnuOptions.Text = "Options";
            // 
            // mnuSettings
            // 
            this.mnuSettings.Image = ((Image)(resources.GetObject("mnuSettings.Image")));
            this.mnuSettings.Name = "mnuSettings";
            this.mnuSettings.Size = new Size(124, 22);
            this.mnuSettings.Text = "Settings";
            this.mnuSettings.Click += new EventHandler(this.mnuSettings_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuContents,
                this.mnuAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new Size(40, 20);
            this.mnuHelp.Text = "&Help";
            // 
            // mnuContents
            // 
            this.mnuContents.Image = ((Image)(resources.GetObject("mnuContents.Image")));
            this.mnuContents.Name = "mnuContents";
            this.mnuContents.ShortcutKeys = Keys.F1;
            this.mnuContents.Size = new Size(148, 22);
            this.mnuContents.Text = "&Contents";
            this.mnuContents.Click += new EventHandler(this.mnuContents_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new Size(148, 22);
            this.mnuAbout.Text = "About";
            this.mnuAbout.Click += new EventHandler(this.mnuAbout_Click);
            // 
            // grpFind
            // 
            this.grpFind.Controls.Add(this.btnClose);
            this.grpFind.Controls.Add(this.radSimulation);
            this.grpFind.Controls.Add(this.btnOpen);
            this.grpFind.Controls.Add(this.cmbCards);
            this.grpFind.Controls.Add(this.btnExploreIP);
            this.grpFind.Controls.Add(this.txtIPAddress);
            this.grpFind.Controls.Add(this.radLXI);
            this.grpFind.Controls.Add(this.btnFindCards);
            this.grpFind.Controls.Add(this.radPXI);
            this.grpFind.Dock = DockStyle.Top;
            this.grpFind.Location = new Point(0, 88);
            this.grpFind.Name = "grpFind";
            this.grpFind.Size = new Size(842, 45);
            this.grpFind.TabIndex = 1;
            this.grpFind.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Enabled = false;
            this.btnClose.ForeColor = Color.FromArgb(0, 0, 64);
            this.btnClose.Image = ((Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnClose.Location = new Point(669, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(97, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.toolTip.SetToolTip(this.btnClose, "Close the card");
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Visible = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // radSimulation
            // 
            this.radSimulation.AutoSize = true;
            this.radSimulation.Location = new Point(6, 18);
            this.radSimulation.Name = "radSimulation";
            this.radSimulation.Size = new Size(53, 17);
            this.radSimulation.TabIndex = 0;
            this.radSimulation.Text = "Demo";
            this.toolTip.SetToolTip(this.radSimulation, "Demo mode");
            this.radSimulation.UseVisualStyleBackColor = true;
            this.radSimulation.CheckedChanged += new EventHandler(this.rad_CheckedChanged);
            // 
            // btnOpen
            // 
            this.btnOpen.ForeColor = Color.FromArgb(0, 0, 64);
            this.btnOpen.Image = ((Image)(resources.GetObject("btnOpen.Image")));
            this.btnOpen.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnOpen.Location = new Point(669, 12);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new Size(97, 23);
            this.btnOpen.TabIndex = 2;
            this.btnOpen.Text = "Open";
            this.toolTip.SetToolTip(this.btnOpen, "Open selected card");
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            // 
            // cmbCards
            // 
            this.cmbCards.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCards.FormattingEnabled = true;
            this.cmbCards.Location = new Point(473, 14);
            this.cmbCards.Name = "cmbCards";
            this.cmbCards.Size = new Size(190, 21);
            this.cmbCards.TabIndex = 4;
            this.toolTip.SetToolTip(this.cmbCards, "Selected card");
            // 
            // btnExploreIP
            // 
            this.btnExploreIP.Location = new Point(336, 12);
            this.btnExploreIP.Name = "btnExploreIP";
            this.btnExploreIP.Size = new Size(28, 23);
            this.btnExploreIP.TabIndex = 4;
            this.btnExploreIP.Text = "...";
            this.toolTip.SetToolTip(this.btnExploreIP, "Discovery network for LXI devices");
            this.btnExploreIP.UseVisualStyleBackColor = true;
            this.btnExploreIP.Click += new EventHandler(this.btnExploreIP_Click);
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.ContextMenuStrip = this.cmsIpAddress;
            // Mono gives a text box a menu of its own, which it shows in place of the strip.
            this.txtIPAddress.ContextMenu = null;
            this.txtIPAddress.Location = new Point(160, 15);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new Size(170, 20);
            this.txtIPAddress.TabIndex = 3;
            this.toolTip.SetToolTip(this.txtIPAddress, "Network address");
            this.txtIPAddress.TextChanged += new EventHandler(this.txtIPAdress_TextChanged);
            this.txtIPAddress.KeyDown += new KeyEventHandler(this.txtIPAddress_KeyDown);
            // 
            // cmsIpAddress
            // 
            this.cmsIpAddress.Items.AddRange(new ToolStripItem[] {
                this.cmiUndo,
                this.toolStripSeparator3,
                this.cmiCut,
                this.cmiCopy,
                this.cmiDelete,
                this.cmiPaste,
                this.toolStripSeparator2,
                this.cmiSelectAll,
                this.toolStripSeparator1,
                this.cmiOpenWWWPage});
            this.cmsIpAddress.Name = "contextMenuStrip1";
            this.cmsIpAddress.Size = new Size(209, 176);
            this.cmsIpAddress.Opening += new CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // cmiUndo
            // 
            this.cmiUndo.Enabled = false;
            this.cmiUndo.Image = ((Image)(resources.GetObject("cmiUndo.Image")));
            this.cmiUndo.Name = "cmiUndo";
            this.cmiUndo.ShortcutKeys = Keys.Control | Keys.Z;
            this.cmiUndo.Size = new Size(208, 22);
            this.cmiUndo.Text = "Undo";
            this.cmiUndo.Click += new EventHandler(this.cmiUndo_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(205, 6);
            // 
            // cmiCut
            // 
            this.cmiCut.Enabled = false;
            this.cmiCut.Image = ((Image)(resources.GetObject("cmiCut.Image")));
            this.cmiCut.Name = "cmiCut";
            this.cmiCut.ShortcutKeys = Keys.Control | Keys.X;
            this.cmiCut.Size = new Size(208, 22);
            this.cmiCut.Text = "Cut";
            this.cmiCut.Click += new EventHandler(this.cmiCut_Click);
            // 
            // cmiCopy
            // 
            this.cmiCopy.Enabled = false;
            this.cmiCopy.Image = ((Image)(resources.GetObject("cmiCopy.Image")));
            this.cmiCopy.Name = "cmiCopy";
            this.cmiCopy.ShortcutKeys = Keys.Control | Keys.C;
            this.cmiCopy.Size = new Size(208, 22);
            this.cmiCopy.Text = "Copy";
            this.cmiCopy.Click += new EventHandler(this.cmiCopy_Click);
            // 
            // cmiDelete
            // 
            this.cmiDelete.Enabled = false;
            this.cmiDelete.Image = ((Image)(resources.GetObject("cmiDelete.Image")));
            this.cmiDelete.Name = "cmiDelete";
            this.cmiDelete.ShortcutKeys = Keys.Delete;
            this.cmiDelete.Size = new Size(208, 22);
            this.cmiDelete.Text = "Delete";
            this.cmiDelete.Click += new EventHandler(this.cmiDelete_Click);
            // 
            // cmiPaste
            // 
            this.cmiPaste.Image = ((Image)(resources.GetObject("cmiPaste.Image")));
            this.cmiPaste.Name = "cmiPaste";
            this.cmiPaste.ShortcutKeyDisplayString = "";
            this.cmiPaste.ShortcutKeys = Keys.Control | Keys.V;
            this.cmiPaste.Size = new Size(208, 22);
            this.cmiPaste.Text = "Paste";
            this.cmiPaste.Click += new EventHandler(this.cmiPaste_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(205, 6);
            // 
            // cmiSelectAll
            // 
            this.cmiSelectAll.Enabled = false;
            this.cmiSelectAll.Name = "cmiSelectAll";
            this.cmiSelectAll.ShortcutKeys = Keys.Control | Keys.A;
            this.cmiSelectAll.Size = new Size(208, 22);
            this.cmiSelectAll.Text = "Select All";
            this.cmiSelectAll.Click += new EventHandler(this.cmiSelectAll_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(205, 6);
            // 
            // cmiOpenWWWPage
            // 
            this.cmiOpenWWWPage.Enabled = false;
            this.cmiOpenWWWPage.Image = ((Image)(resources.GetObject("cmiOpenWWWPage.Image")));
            this.cmiOpenWWWPage.Name = "cmiOpenWWWPage";
            this.cmiOpenWWWPage.Size = new Size(208, 22);
            this.cmiOpenWWWPage.Text = "Open device's home page";
            this.cmiOpenWWWPage.Click += new EventHandler(this.cmiOpenWWWPage_Click);
            // 
            // radLXI
            // 
            this.radLXI.AutoSize = true;
            this.radLXI.Checked = true;
            this.radLXI.Location = new Point(113, 18);
            this.radLXI.Name = "radLXI";
            this.radLXI.Size = new Size(41, 17);
            this.radLXI.TabIndex = 2;
            this.radLXI.TabStop = true;
            this.radLXI.Text = "LXI";
            this.toolTip.SetToolTip(this.radLXI, "LXI mode");
            this.radLXI.UseVisualStyleBackColor = true;
            this.radLXI.CheckedChanged += new EventHandler(this.rad_CheckedChanged);
            // 
            // btnFindCards
            // 
            this.btnFindCards.ForeColor = Color.FromArgb(0, 0, 64);
            this.btnFindCards.Image = ((Image)(resources.GetObject("btnFindCards.Image")));
            this.btnFindCards.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnFindCards.Location = new Point(370, 12);
            this.btnFindCards.Name = "btnFindCards";
            this.btnFindCards.Size = new Size(97, 23);
            this.btnFindCards.TabIndex = 1;
            this.btnFindCards.Tag = "";
            this.btnFindCards.Text = "Find cards";
            this.toolTip.SetToolTip(this.btnFindCards, "Find all suitable cards");
            this.btnFindCards.UseVisualStyleBackColor = true;
            this.btnFindCards.Click += new EventHandler(this.btnFind_Click);
            // 
            // radPXI
            // 
            this.radPXI.AutoSize = true;
            this.radPXI.Location = new Point(65, 18);
            this.radPXI.Name = "radPXI";
            this.radPXI.Size = new Size(42, 17);
            this.radPXI.TabIndex = 0;
            this.radPXI.Text = "PXI";
            this.toolTip.SetToolTip(this.radPXI, "PXI mode");
            this.radPXI.UseVisualStyleBackColor = true;
            this.radPXI.CheckedChanged += new EventHandler(this.rad_CheckedChanged);
            // 
            // picLogoCurve
            // 
            this.picLogoCurve.BackgroundImage = ((Image)(resources.GetObject("picLogoCurve.BackgroundImage")));
            this.picLogoCurve.BackgroundImageLayout = ImageLayout.Center;
            this.picLogoCurve.Dock = DockStyle.Top;
            this.picLogoCurve.Location = new Point(0, 24);
            this.picLogoCurve.Name = "picLogoCurve";
            this.picLogoCurve.Size = new Size(842, 64);
            this.picLogoCurve.TabIndex = 2;
            // 
            // pnlStatus
            // 
            this.pnlStatus.Controls.Add(this.txtStatus);
            this.pnlStatus.Controls.Add(this.btnStatus);
            this.pnlStatus.Controls.Add(this.btnInfo);
            this.pnlStatus.Dock = DockStyle.Bottom;
            this.pnlStatus.Location = new Point(0, 462);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new Size(842, 23);
            this.pnlStatus.TabIndex = 9;
            // 
            // txtStatus
            // 
            this.txtStatus.Dock = DockStyle.Fill;
            this.txtStatus.Location = new Point(196, 0);
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new Size(646, 23);
            this.txtStatus.TabIndex = 2;
            // 
            // btnStatus
            // 
            this.btnStatus.Dock = DockStyle.Left;
            this.btnStatus.Enabled = false;
            this.btnStatus.Image = ((Image)(resources.GetObject("btnStatus.Image")));
            this.btnStatus.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnStatus.Location = new Point(98, 0);
            this.btnStatus.Name = "btnStatus";
            this.btnStatus.Size = new Size(98, 23);
            this.btnStatus.TabIndex = 0;
            this.btnStatus.Text = "Status";
            this.toolTip.SetToolTip(this.btnStatus, "Status of the opened card");
            this.btnStatus.UseVisualStyleBackColor = true;
            this.btnStatus.Click += new EventHandler(this.btnStatus_Click);
            // 
            // btnInfo
            // 
            this.btnInfo.Dock = DockStyle.Left;
            this.btnInfo.Image = ((Image)(resources.GetObject("btnInfo.Image")));
            this.btnInfo.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnInfo.Location = new Point(0, 0);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new Size(98, 23);
            this.btnInfo.TabIndex = 1;
            this.btnInfo.Text = "Information";
            this.toolTip.SetToolTip(this.btnInfo, "Information about opened card");
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new EventHandler(this.btnInfo_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "SFP State (*.state)|*.state";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "SFP State (*.state)|*.state";
            // 
            // pnlSfp
            // 
            this.pnlSfp.Dock = DockStyle.Fill;
            this.pnlSfp.Location = new Point(0, 133);
            this.pnlSfp.Name = "pnlSfp";
            this.pnlSfp.Size = new Size(842, 329);
            this.pnlSfp.TabIndex = 10;
            // 
            // Sfp
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(842, 485);
            this.Controls.Add(this.pnlSfp);
            this.Controls.Add(this.grpFind);
            this.Controls.Add(this.picLogoCurve);
            this.Controls.Add(this.pnlStatus);
            this.Controls.Add(this.mainMenu);
            this.ForeColor = SystemColors.ControlText;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenu;
            this.MaximizeBox = false;
            this.MinimumSize = new Size(775, 34);
            this.Name = "Sfp";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SFP";
            this.Load += new EventHandler(this.sfp_Load);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.grpFind.ResumeLayout(false);
            this.grpFind.PerformLayout();
            this.cmsIpAddress.ResumeLayout(false);
            this.pnlStatus.ResumeLayout(false);
            this.pnlStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Event handlers (asynchronous)

        /// <summary>
        /// Handles Application.Idle until the form is ready, then stops the splash screen once.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            // Mono raises Idle on every thread's message loop, the splash screen's too; only the
            // form's own thread, once the form has its window, may stop the splash screen.
            if (!IsHandleCreated || InvokeRequired)
            {
                // Returning keeps the handler attached, so a later idle event on the right thread
                // tries again.
                return;
            }
            // Bring the form to the top.
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                // SetForegroundWindow is a user32 import, so it is called only where the platform
                // is not Unix.
                SetForegroundWindow(Handle);
            }

            // Stop splash screen.
            SplashScreen.StopSplashScreen();
            // Detaching here makes the splash screen stop exactly once.
            System.Windows.Forms.Application.Idle -= appIdle;
        }
        #endregion

        #region Form event handlers

        /// <summary>
        /// Handles the <see cref="Sfp.Load"/> event of the current form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance 
        /// containing the event data.</param>
        private void sfp_Load(object sender, EventArgs e)
        {
            // Reads settings and card definitions from Sfp.config.
            try
            {
                Config = (Configuration)ConfigurationManager.LoadData("Sfp.config", typeof(Configuration));
            }
            catch (Exception)
            {
                // Any read or parse failure falls back to a default Configuration, so Config is
                // never null after Load.
                Config = new Configuration();
            }
            // Applies the initial mode pattern, because the designer checked LXI before the
            // handler was attached. It runs after Config is set because Demo mode reads
            // Config.CardsDefinition.
            rad_CheckedChanged(sender, e);
        }
        #endregion

        #region Menu event handlers

        /// <summary>
        /// Shows the About dialog modally and disposes it when it closes.
        /// </summary>
        private void mnuAbout_Click(object sender, EventArgs e)
        {
            var about = new SfpAbout(Config, Icon, Text);
            about.ShowDialog();
            about.Dispose();
        }

        /// <summary>
        /// Replaces the state object from a chosen file. The menu is enabled only while a card is
        /// open.
        /// </summary>
        private void mnuLoad_Click(object sender, EventArgs e)
        {
            try
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // With real hardware the user must confirm first. Any answer other than Yes
                    // cancels, and Demo mode skips the question.
                    if (Mode != SfpMode.Simulation)
                    {
                        if (MessageBox.Show(Resources.ThisOperationCan, Text, MessageBoxButtons.YesNo,
                            MessageBoxIcon.Exclamation) != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                    // Deserializes as the current state object's type, so a file holding another
                    // type fails into the catch below.
                    stateObject = ConfigurationManager.LoadData(openFileDialog.FileName, stateObject.GetType());
                    if (LoadedState != null)
                    {
                        // The sender passed to handlers is the LoadedState delegate, not the form.
                        LoadedState(LoadedState, e);
                    }
                }
            }
            catch (Exception exc)
            {
                // Covers dialog, read and handler failures alike, showing the exception message
                // after the loading error text.
                MessageBox.Show(Resources.LoadingError + ": " + exc.Message, Text, MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the state object to the last used file and asks for a name only when there is
        /// none. Close clears the name, so the first save after each open prompts.
        /// </summary>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(saveFileDialog.FileName))
                {
                    if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                if (SavingState != null)
                {
                    // Raised before serializing so derived forms can copy control values into the
                    // state object.
                    SavingState(sender, e);
                }
                ConfigurationManager.SaveData(saveFileDialog.FileName, stateObject.GetType(), stateObject);
            }
            catch
            {
                // Every failure, including one thrown by a SavingState handler, ends here with the
                // same generic message.
                MessageBox.Show(Resources.SaveError, Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Always asks for a file. The chosen name stays in saveFileDialog.FileName, so later Save
        /// clicks write there without asking.
        /// </summary>
        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            try
            {
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (SavingState != null)
                    {
                        SavingState(sender, e);
                    }
                    ConfigurationManager.SaveData(saveFileDialog.FileName, stateObject.GetType(), stateObject);
                }
            }
            catch
            {
                MessageBox.Show(Resources.SaveError, Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Close raises the form's closing events, and an exception from them is shown instead of
        /// ending the program.
        /// </summary>
        private void mnuExit_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the help file with the program the system associates with it.
        /// </summary>
        private void mnuContents_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(helpFile);
            }
            catch
            {
                MessageBox.Show(string.Format(Resources.HelpFileDoesntExist, helpFile), Text, 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Controls event handlers

        /// <summary>
        /// Searches for cards and fills the list with those that match a card definition, recording
        /// for each entry its index in the manager.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            IDictionary<String, Object> cardInfo = new Dictionary<string, object>();
            String cardName;
            Int32 i;

            //Clear cards' list
            cmbCards.Items.Clear();
            //Clear old values.
            indexesOfAvailableCards.Clear();
            // The type-to-modifications map is rebuilt on each search, and any modification chosen
            // earlier is dropped.
            cardModifications.Clear();
            CardModification = string.Empty;

            try
            {
                Cursor = Cursors.WaitCursor;

                // Demo mode searches nothing, so the list stays empty and the no-cards message is
                // shown.
                if (Mode != SfpMode.Simulation)
                {
                    //Find Cards
                    Manager = (DeviceManager)Activator.CreateInstance(deviceManagerType);
                    // Raised after the manager is built but before Connect, so subscribers can
                    // configure it first.
                    if (ManagerCreated != null)
                    {
                        ManagerCreated(this, new EventArgs());
                    }
                    // LXI connects to the typed address and PXI passes an empty string. The echo
                    // timeout comes from the settings.
                    Manager.Connect((Mode == SfpMode.Lxi) ? txtIPAddress.Text : string.Empty,
                        Config.Settings.DirectEchoTimeout);
                    if (Manager.CardsCount != 0)
                    {
                        for (i = 0; i < Manager.CardsCount; i += 1)
                        {
                            // The handler must put "CardType" and "CardCaption" into cardInfo. The
                            // same dictionary is reused for each card, so keys it does not
                            // overwrite keep the previous card's values.
                            CardIdentity((Card)(Manager.Cards[i]), ref cardInfo);
                            cardName = ((string)cardInfo["CardType"]).Trim();
                            // Definitions are matched once per card type, so several cards of one
                            // type share one list.
                            if (!cardModifications.ContainsKey(cardName))
                            {
                                cardModifications.Add(cardName, new List<String>());
                                for (var k = 0; k < Config.CardsDefinition.Count; k += 1)
                                {
                                    // Substring match on the definition's type. A found type "ABC"
                                    // collects both "ABC" and "ABC-2" definitions, and two or more
                                    // matches later make Open ask which one to use.
                                    if (Config.CardsDefinition[k].CardType.Contains(cardName))
                                    {
                                        cardModifications[cardName].Add(Config.CardsDefinition[k].CardType);
                                    }
                                }
                            }
                            // Cards with no matching definition are skipped. With manager cards 0,
                            // 1 and 2 where card 1 has no match, the list shows two entries and
                            // the indexes are [0, 2].
                            if (cardModifications[cardName].Count > 0)
                            {
                                cmbCards.Items.Add((String)cardInfo["CardCaption"]);
                                indexesOfAvailableCards.Add(i);
                            }
                        }
                    }
                }

                if (cmbCards.Items.Count == 0)
                {
                    MessageBox.Show(Resources.NoCardsFound, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    cmbCards.SelectedIndex = 0;
                    // The count is placed before the resource text, for example 2 followed by
                    // Resources.CardsFound.
                    txtStatus.Text = cmbCards.Items.Count + Resources.CardsFound;
                    if (Mode == SfpMode.Pxi)
                    {
                        EnableDisableControls(SfpAction.FindPxiCard);
                    }
                    else
                    {
                        EnableDisableControls(SfpAction.FindLxiCard);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Whatever the outcome, the search connection is closed and dropped, and Open
                // connects again. Disconnect errors are ignored so the cursor is still reset.
                if (Manager != null)
                {
                    try
                    {
                        Manager.Disconnect();
                    }
                    catch
                    {
                    }
                    Manager = null;
                }
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks the CardStatus handler for the open card's status and shows the "Status" entry. A
        /// missing entry clears the status text, and with no handler nothing changes.
        /// </summary>
        private void btnStatus_Click(object sender, EventArgs e)
        {
            IDictionary<String, Object> cardStatus = new Dictionary<string, object>();

            try
            {
                Cursor = Cursors.WaitCursor;
                if (CardStatus != null)
                {
                    CardStatus(Card, ref cardStatus);
                    txtStatus.Text = cardStatus.ContainsKey("Status") ? (string)cardStatus["Status"] : string.Empty;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads the checked state of the radio buttons instead of the sender, with PXI tested
        /// first, then LXI, then Demo. That lets sfp_Load and the address box call it with null
        /// arguments.
        /// </summary>
        private void rad_CheckedChanged(object sender, EventArgs e)
        {
            if (radPXI.Checked)
            {
                EnableDisableControls(SfpAction.PxiSelected);
                Mode = SfpMode.Pxi;
            }
            else
            {
                if (radLXI.Checked)
                {
                    EnableDisableControls(SfpAction.LxiSelected);
                    Mode = SfpMode.Lxi;
                }
                else
                {
                    if (radSimulation.Checked)
                    {
                        EnableDisableControls(SfpAction.SimulationSelected);
                        Mode = SfpMode.Simulation;
                        // The demo list holds only definitions whose Simulation XML is non-empty.
                        // Each caption is the card type followed by the demo caption.
                        for (var i = 0; i < Config.CardsDefinition.Count; i += 1)
                        {
                            if (Config.CardsDefinition[i].Simulation.InnerXml != "")
                            {
                                cmbCards.Items.Add(
                                    $"{Config.CardsDefinition[i].CardType} {Resources.DemoCaption}");
                            }
                        }
                        if (cmbCards.Items.Count > 0)
                        {
                            cmbCards.SelectedIndex = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the selected entry. Demo mode only records the card type, while PXI and LXI
        /// connect, choose a modification, open the card and raise the open events.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            String caption;
            String cardName;

            try
            {
                Cursor = Cursors.WaitCursor;

                caption = cmbCards.Text.Trim();
                // The key is the first space-separated word of the caption. For hardware this
                // first word must equal the trimmed CardType, or the lookup below throws into the
                // catch.
                cardName = caption.Split(new char[] { ' ' })[0].Trim();

                if (Mode == SfpMode.Simulation)
                {
                    // No manager or card is created in Demo mode. CardModification becomes the
                    // first word of the definition's type.
                    EnableDisableControls(SfpAction.CardOpenned);
                    CardModification = cardName;
                }
                else
                {
                    // A new connection is needed because Find dropped its manager.
                    Manager = (DeviceManager)Activator.CreateInstance(deviceManagerType);
                    if (ManagerCreated != null)
                    {
                        ManagerCreated(this, new EventArgs());
                    }
                    Manager.Connect((Mode == SfpMode.Lxi) ? txtIPAddress.Text : string.Empty,
                        Config.Settings.DirectEchoTimeout);
                    // One matching definition is used directly and several are offered in a
                    // chooser dialog. None leaves CardModification empty, so Info later shows the
                    // unknown-type text.
                    switch (cardModifications[cardName].Count)
                    {
                        case 1:
                            CardModification = cardModifications[cardName][0];
                            break;
                        case 0:
                            //the card isn't in allowed list
                            break;
                        default:
                            var sfpCardType = new SFPCardType(cardModifications[cardName]);
                            sfpCardType.ShowDialog();
                            CardModification = sfpCardType.SelectedCardType;
                            sfpCardType.Dispose();
                            break;
                    }

                    // Raised after the modification is chosen and before the card opens, so
                    // handlers can act on CardModification.
                    if (CardOpenning != null)
                    {
                        CardOpenning(sender, e);
                    }

                    // Only when this check passes do the controls switch to the open pattern.
                    // Otherwise Open stays enabled, and the catch below uses that to tell that no
                    // card opened.
                    if (Manager.CardsCount > cmbCards.SelectedIndex)
                    {
                        Card = Manager.Cards[indexesOfAvailableCards[cmbCards.SelectedIndex]];
                        // Exclusive access is requested for the card.
                        Card.Open(AccessType.Exclusive);
                        EnableDisableControls(SfpAction.CardOpenned);
                    }
                }
                // Refreshes the status before CardOpenned is raised, in Demo mode as well, where
                // Card is whatever value it last held.
                btnStatus_Click(null, null);

                if (CardOpenned != null)
                {
                    CardOpenned(sender, e);
                }
            }
            catch (Exception exc)
            {
                // Shows any failure, from connecting, the modification lookup or Card.Open.
                MessageBox.Show(exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Open stays enabled while no card has opened. The manager connected above is then
                // disconnected and dropped as after a search, and the next Open connects anew.
                if (Manager != null && btnOpen.Enabled)
                {
                    try
                    {
                        Manager.Disconnect();
                    }
                    catch
                    {
                    }
                    Manager = null;
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Resets file, card and connection state, then restores the pattern for the current mode.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing the name makes the next Save ask for a file.
                saveFileDialog.FileName = string.Empty;
                CardModification = string.Empty;
                // The card is closed before its manager disconnects. Any failure is swallowed so
                // the manager still disconnects, the controls are still reset and CardClosed is
                // still raised.
                if (Card != null)
                {
                    try
                    {
                        Card.Close();
                    }
                    catch (Exception)
                    {
                    }
                    Card = null;
                }
                if (Manager != null)
                {
                    // Reached only after the card itself has been closed and released.
                    Manager.Disconnect();
                    Manager = null;
                }
            }
            catch (Exception)
            {
            }

            // Mode still holds the value from before the card opened, because the radio buttons
            // were locked while it was open.
            if (Mode == SfpMode.Pxi)
            {
                EnableDisableControls(SfpAction.CardPxiClosed);
            }
            else
                if (Mode == SfpMode.Lxi)
                {
                    EnableDisableControls(SfpAction.CardLxiClosed);
                }
                else
                    if (Mode == SfpMode.Simulation)
                    {
                        EnableDisableControls(SfpAction.CardSimulationClosed);
                    }
            // Raised after the controls are reset, whether or not closing succeeded.
            if (CardClosed != null)
            {
                CardClosed(sender, e);
            }
            txtStatus.Text = Resources.Disconnected;
        }

        /// <summary>
        /// Lets the user pick an LXI device found on the network.
        /// </summary>
        private void btnExploreIP_Click(object sender, EventArgs e)
        {
            var discover = new SfpDiscover(Config, Icon);

            Cursor = Cursors.WaitCursor;
            if (discover.ShowDialog() == DialogResult.OK)
            {
                // Setting the text raises TextChanged, which clears the card list and updates the
                // Find button.
                txtIPAddress.Text = discover.IPStr;
            }
            discover.Dispose();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Calls rad_CheckedChanged, which in LXI mode re-applies LxiSelected, so editing the
        /// address discards found cards and disables Open.
        /// </summary>
        private void txtIPAdress_TextChanged(object sender, EventArgs e)
        {
            rad_CheckedChanged(null, null);
            cmiUndo.Enabled = true;

            // Copy, Cut, Select All, Delete and Find follow whether there is any text at all. The
            // Opening handler recomputes the menu items from the selection.
            if (txtIPAddress.Text != String.Empty)
            {
                btnFindCards.Enabled = true;
                cmiCopy.Enabled = true;
                cmiCut.Enabled = true;
                cmiSelectAll.Enabled = true;
                cmiDelete.Enabled = true;
            }
            else
            {
                btnFindCards.Enabled = false;
                cmiCopy.Enabled = false;
                cmiCut.Enabled = false;
                cmiSelectAll.Enabled = false;
                cmiDelete.Enabled = false;
            }
        }

        private void cmiOpenWWWPage_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://" + txtIPAddress.Text);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            // Shows the definition for the chosen modification, or the unknown-type caption when
            // none is set.
            var info = new SfpDescription(Config, !string.IsNullOrEmpty(CardModification) ? CardModification : Resources.UnknownCardType, Icon);

            info.ShowDialog();
            info.Dispose();
        }

        /// <summary>
        /// Recomputes the menu items every time the menu opens, so they match the current text,
        /// selection and clipboard.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            cmiOpenWWWPage.Enabled = (txtIPAddress.Text != String.Empty);
            // Delete, Copy and Cut need a selection. This overrides the text-based state that
            // TextChanged set.
            cmiDelete.Enabled = cmiCopy.Enabled = cmiCut.Enabled = (txtIPAddress.SelectedText != string.Empty);
            cmiUndo.Enabled = txtIPAddress.CanUndo;
            cmiPaste.Enabled = Clipboard.ContainsText();
        }

        /// <summary>
        /// The settings dialog gets the shared Config instance.
        /// </summary>
        private void mnuSettings_Click(object sender, EventArgs e)
        {
            var sfpOptions = new SfpOptions(Config, Icon);
            sfpOptions.ShowDialog();
            sfpOptions.Dispose();
        }

        /// <summary>
        /// Copies the selection to the clipboard, then replaces it with an empty string.
        /// </summary>
        private void cmiCut_Click(object sender, EventArgs e)
        {
            if (txtIPAddress.SelectedText != String.Empty)
            {
                Clipboard.SetText(txtIPAddress.SelectedText);
                txtIPAddress.SelectedText = String.Empty;
            }
        }

        private void cmiCopy_Click(object sender, EventArgs e)
        {
            if (txtIPAddress.SelectedText != string.Empty)
            {
                Clipboard.SetText(txtIPAddress.SelectedText);
            }
        }

        private void cmiPaste_Click(object sender, EventArgs e)
        {
            // Replaces the selection with the clipboard text, and inserts it at the caret when
            // nothing is selected.
            txtIPAddress.SelectedText = Clipboard.GetText();
        }

        private void cmiSelectAll_Click(object sender, EventArgs e)
        {
            // Focus keeps the selection visible after the menu closes.
            txtIPAddress.SelectAll();
            txtIPAddress.Focus();
        }

        private void cmiDelete_Click(object sender, EventArgs e)
        {
            txtIPAddress.SelectedText = string.Empty;
        }

        private void cmiUndo_Click(object sender, EventArgs e)
        {
            // Undoes the last edit in the address box.
            txtIPAddress.Undo();
        }

        /// <summary>
        /// Enter in the address box runs the same search as the Find button. btnFind_Click does not
        /// read its arguments.
        /// </summary>
        private void txtIPAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnFind_Click(sender, null);
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Win32 call used only by Application_Idle, and only when the platform is not Unix.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        #endregion
    }
}
