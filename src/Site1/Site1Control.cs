/*
 * Shows a site panel with 8 analog slots, 4 dial slots, 4 switches, 4 input lamps, a thermometer
 * and a voltmeter, placed by home points on an 800 by 600 reference grid that are scaled to the
 * control's real size. While offline, context menus let the user show, hide, move and configure
 * widgets, and LoadSite reads the whole layout and its settings from a text stream. Setting Online
 * to true removes those menus and starts polling: three timers decide when to raise
 * OutputsChanged, and each reply string passed to DisplayData updates the widgets and the status
 * level. If the site does not answer ten resends in a row, the control goes offline again through
 * the Online setter.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NineRays.Win.Widgets;
using System.IO;

namespace Site1 {
    /// <summary>
    /// DefaultEvent makes OutputsChanged the event the forms designer wires when the control is
    /// double-clicked.
    /// </summary>
    [ToolboxBitmap("C:\\Documents and Settings\\Alex Sample\\My Documents\\Visual Studio Projects\\Site\\Site.bmp"),
     DefaultEvent("OutputsChanged")]

    public class Site1Control : System.Windows.Forms.UserControl {
        /// <summary>
        /// Widget being dragged. menuItemMove_Click sets it from the right-clicked control, and
        /// controlMouseMove and controlMouseDown read it until a left click ends the move.
        /// </summary>
        Control   controlPointer = null;
        /// <summary>
        /// Home points are kept in the 800 by 600 reference frame and multiplied by Width/800 and
        /// Height/600 when placed. The thermometer and voltmeter homes are top-left corners, not
        /// centres.
        /// </summary>
        Point     thermometerHome = new Point(645, 195);
        Point     voltmeterHome   = new Point(617, 380);
        /// <summary>
        /// Centre points of the 8 analog slots. All four styles of a slot (gauge, meter, level,
        /// rotary) share one point, so a slot keeps its place when its style changes.
        /// </summary>
        Point[]   gaugeHome       = new Point[]
        {
            new Point(682, 330),
            new Point(561, 520),
            new Point(618, 515),
            new Point(616, 124),
            new Point(650, 124),
            new Point(684, 124),
            new Point(731, 116),
            new Point(683, 40)
        };
        /// <summary>
        /// Each analog slot has one widget of each of these four arrays with the same index.
        /// LoadSite, configureGauge and menuItemAnalog_Click leave at most one of them visible and
        /// enabled.
        /// </summary>
        MyGauge[] myGauge = null;
        MyMeter[] myMeter = null;
        MyLevel[] myLevel = null;
        MyRotary[] myRotary = null;
        /// <summary>
        /// Centre points of the 4 dial slots, shared by the dial and the knob of each slot.
        /// </summary>
        Point[] dialHome = new Point[]
        {
            new Point(748,508),
            new Point(954,474),
            new Point(963,304),
            new Point(748,403)
        };
        /// <summary>
        /// Dial and knob of a slot are two looks for one output. The DACn properties read whichever
        /// of the two is enabled.
        /// </summary>
        MyDial[] myDial = null;
        MyKnob[] myKnob = null;
        /// <summary>
        /// Top-left corners of the 4 input lamps, in reference coordinates.
        /// </summary>
        Point[] ledHome = new Point[]
        {
            new Point(948,491),
            new Point(955,314),
            new Point(405, 70),
            new Point(685, 571)
        };
        Led[] led = null;
        /// <summary>
        /// Top-left corners of the 4 rocker switches, in reference coordinates.
        /// </summary>
        Point[] rockerHome = new Point[]
        {
            new Point(27,289),
            new Point(27,323),
            new Point(748,424),
            new Point(748,528)
        };
        Rocker[] rocker = null;
        Thermometer thermometer = null;
        NineRays.Win.Widgets.MyMeter voltmeter   = null;
        /// <summary>
        /// Only stored and returned by the Size property; nothing here uses it for layout.
        /// </summary>
        protected int       m_size;
        /// <summary>
        /// 0 while offline, 1 when just put online, then 1, 2 or 3 as computed by DisplayData from
        /// the analog thresholds.
        /// </summary>
        protected int       m_status;
        protected bool      m_online = false;
        /// <summary>
        /// Resends left before the retry timer gives up. Each poll, debounce or empty reply resets
        /// it to 10.
        /// </summary>
        int       retry_counter;
        /// <summary>
        /// Written together with timerUpdate.Interval, in milliseconds.
        /// </summary>
        int       update_interval;
        /// <summary>
        /// Password, callsign, remote and vias are only held for the host. LoadSite fills callsign
        /// and vias.
        /// </summary>
        string    m_password;
        string    m_callsign;
        string    m_remote;
        string    m_vias;

        /// <summary>
        /// Shown on the background while offline. Its checked items track which slots are shown,
        /// and each slot's item is found by its offset from the first item of its group.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextMenuForm;

        private System.Windows.Forms.MenuItem menuItemAnalog1;
        private System.Windows.Forms.MenuItem menuItemAnalog2;
        private System.Windows.Forms.MenuItem menuItemAnalog3;
        private System.Windows.Forms.MenuItem menuItemAnalog4;
        private System.Windows.Forms.MenuItem menuItemAnalog5;
        private System.Windows.Forms.MenuItem menuItemAnalog6;
        private System.Windows.Forms.MenuItem menuItemAnalog7;
        private System.Windows.Forms.MenuItem menuItemAnalog8;
        private System.Windows.Forms.MenuItem menuItemSeperator1;

        private System.Windows.Forms.MenuItem menuItemDial1;
        private System.Windows.Forms.MenuItem menuItemDial2;
        private System.Windows.Forms.MenuItem menuItemDial3;
        private System.Windows.Forms.MenuItem menuItemDial4;
        private System.Windows.Forms.MenuItem menuItemSeperator2;

        private System.Windows.Forms.MenuItem menuItemOutput1;
        private System.Windows.Forms.MenuItem menuItemOutput2;
        private System.Windows.Forms.MenuItem menuItemOutput3;
        private System.Windows.Forms.MenuItem menuItemOutput4;
        private System.Windows.Forms.MenuItem menuItemSeperator3;

        private System.Windows.Forms.MenuItem menuItemInput1;
        private System.Windows.Forms.MenuItem menuItemInput2;
        private System.Windows.Forms.MenuItem menuItemInput3;
        private System.Windows.Forms.MenuItem menuItemInput4;
        private System.Windows.Forms.MenuItem menuItemSeperator4;

        private System.Windows.Forms.MenuItem menuItemTemperature;
        private System.Windows.Forms.MenuItem menuItemVoltage;


        /// <summary>
        /// Each widget type has its own offline menu. All of their Move items share
        /// menuItemMove_Click, which finds the widget through the menu's SourceControl.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextMenuGauge;
        private System.Windows.Forms.MenuItem menuItemGaugeMove;
        private System.Windows.Forms.MenuItem menuItemGaugeHide;
        private System.Windows.Forms.MenuItem menuItemGaugeConfigure;


        private System.Windows.Forms.ContextMenu contextMenuMeter;
        private System.Windows.Forms.MenuItem menuItemMeterMove;
        private System.Windows.Forms.MenuItem menuItemMeterHide;
        private System.Windows.Forms.MenuItem menuItemMeterConfigure;

        private System.Windows.Forms.ContextMenu contextMenuLevel;
        private System.Windows.Forms.MenuItem menuItemBargraphMove;
        private System.Windows.Forms.MenuItem menuItemBargraphHide;
        private System.Windows.Forms.MenuItem menuItemBargraphConfigure;

        private System.Windows.Forms.ContextMenu contextMenuRotary;
        private System.Windows.Forms.MenuItem menuItemRotaryMove;
        private System.Windows.Forms.MenuItem menuItemRotaryHide;
        private System.Windows.Forms.MenuItem menuItemRotaryConfigure;


        private System.Windows.Forms.ContextMenu contextMenuSwitch;
        private System.Windows.Forms.MenuItem menuItemSwitchMove;
        private System.Windows.Forms.MenuItem menuItemSwitchHide;
        private System.Windows.Forms.MenuItem menuItemSwitchConfigure;

        private System.Windows.Forms.ContextMenu contextMenuLed;
        private System.Windows.Forms.MenuItem menuItemLedMove;
        private System.Windows.Forms.MenuItem menuItemLedHide;
        private System.Windows.Forms.MenuItem menuItemLedConfigure;

        private System.Windows.Forms.ContextMenu contextMenuDial;
        private System.Windows.Forms.MenuItem menuItemDialMove;
        private System.Windows.Forms.MenuItem menuItemDialHide;
        private System.Windows.Forms.MenuItem menuItemDialConfigure;

        private System.Windows.Forms.ContextMenu contextMenuKnob;
        private System.Windows.Forms.MenuItem menuItemKnobMove;
        private System.Windows.Forms.MenuItem menuItemKnobHide;
        private System.Windows.Forms.MenuItem menuItemKnobConfigure;

        private System.Windows.Forms.ContextMenu contextMenuThermometer;
        private System.Windows.Forms.MenuItem menuItemThermometerMove;
        private System.Windows.Forms.MenuItem menuItemThermometerHide;

        private System.Windows.Forms.ContextMenu contextMenuVoltmeter;
        private System.Windows.Forms.MenuItem menuItemVoltmeterMove;
        private System.Windows.Forms.MenuItem menuItemVoltmeterHide;


        /// <summary>
        /// Raised with null EventArgs when Online changes value and when DisplayData moves a
        /// nonzero status to a new level.
        /// </summary>
        public event EventHandler StatusChanged;
        /// <summary>
        /// Raised by send_data_packet; the control sends nothing itself, it only signals that a
        /// packet is due.
        /// </summary>
        public event EventHandler OutputsChanged;


        /// <summary>
        /// The three timers have SynchronizingObject set to this control, so their Elapsed handlers
        /// run on the UI thread and may touch widgets directly.
        /// </summary>
        private System.Timers.Timer timerUpdate;
        private System.Timers.Timer timerDebounce;
        private System.Timers.Timer timerRetry;
        /// <summary>
        /// Holds the three timers so that Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public Site1Control() {
            // This call is required by the Windows.Forms designer.
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary>
        /// Every widget is named as controlMouseDown recognises it, its Tag holds its slot, and it
        /// starts with its offline context menu. Each analog slot starts as a gauge and each dial
        /// slot as a dial. Setting the client size raises Resize, which places every widget at its
        /// home point.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.menuItemAnalog1 = new System.Windows.Forms.MenuItem("Analog 1", new System.EventHandler(this.menuItemAnalog_Click));
            this.menuItemAnalog2 = new System.Windows.Forms.MenuItem("Analog 2", new System.EventHandler(this.menuItemAnalog_Click));
            this.menuItemAnalog3 = new System.Windows.Forms.MenuItem("Analog 3", new System.EventHandler(this.menuItemAnalog_Click));
            this.menuItemAnalog4 = new System.Windows.Forms.MenuItem("Analog 4", new System.EventHandler(this.menuItemAnalog_Click));
            this.menuItemAnalog5 = new System.Windows.Forms.MenuItem("Analog 5", new System.EventHandler(this.menuItemAnalog_Click));
            this.menuItemAnalog6 = new System.Windows.Forms.MenuItem("Analog 6", new System.EventHandler(this.menuItemAnalog_Click));
            this.menuItemAnalog7 = new System.Windows.Forms.MenuItem("Analog 7", new System.EventHandler(this.menuItemAnalog_Click));
            this.menuItemAnalog8 = new System.Windows.Forms.MenuItem("Analog 8", new System.EventHandler(this.menuItemAnalog_Click));
            this.menuItemSeperator1 = new System.Windows.Forms.MenuItem("-");
            this.menuItemDial1 = new System.Windows.Forms.MenuItem("Dial 1", new System.EventHandler(this.menuItemDial_Click));
            this.menuItemDial2 = new System.Windows.Forms.MenuItem("Dial 2", new System.EventHandler(this.menuItemDial_Click));
            this.menuItemDial3 = new System.Windows.Forms.MenuItem("Dial 3", new System.EventHandler(this.menuItemDial_Click));
            this.menuItemDial4 = new System.Windows.Forms.MenuItem("Dial 4", new System.EventHandler(this.menuItemDial_Click));
            this.menuItemSeperator2 = new System.Windows.Forms.MenuItem("-");
            this.menuItemOutput1 = new System.Windows.Forms.MenuItem("Output 1", new System.EventHandler(this.menuItemOutput_Click));
            this.menuItemOutput2 = new System.Windows.Forms.MenuItem("Output 2", new System.EventHandler(this.menuItemOutput_Click));
            this.menuItemOutput3 = new System.Windows.Forms.MenuItem("Output 3", new System.EventHandler(this.menuItemOutput_Click));
            this.menuItemOutput4 = new System.Windows.Forms.MenuItem("Output 4", new System.EventHandler(this.menuItemOutput_Click));
            this.menuItemSeperator3 = new System.Windows.Forms.MenuItem("-");
            this.menuItemInput1 = new System.Windows.Forms.MenuItem("Input 1", new System.EventHandler(this.menuItemInput_Click));
            this.menuItemInput2 = new System.Windows.Forms.MenuItem("Input 2", new System.EventHandler(this.menuItemInput_Click));
            this.menuItemInput3 = new System.Windows.Forms.MenuItem("Input 3", new System.EventHandler(this.menuItemInput_Click));
            this.menuItemInput4 = new System.Windows.Forms.MenuItem("Input 4", new System.EventHandler(this.menuItemInput_Click));
            this.menuItemSeperator4 = new System.Windows.Forms.MenuItem("-");
            this.menuItemTemperature = new System.Windows.Forms.MenuItem("Temperature", new System.EventHandler(this.menuItemTemperature_Click));
            this.menuItemVoltage = new System.Windows.Forms.MenuItem("Voltage", new System.EventHandler(this.menuItemVoltage_Click));
            this.contextMenuForm = new System.Windows.Forms.ContextMenu(new System.Windows.Forms.MenuItem[] {
                this.menuItemAnalog1, this.menuItemAnalog2, this.menuItemAnalog3, this.menuItemAnalog4,
                this.menuItemAnalog5, this.menuItemAnalog6, this.menuItemAnalog7, this.menuItemAnalog8,
                this.menuItemSeperator1,
                this.menuItemDial1, this.menuItemDial2, this.menuItemDial3, this.menuItemDial4,
                this.menuItemSeperator2,
                this.menuItemOutput1, this.menuItemOutput2, this.menuItemOutput3, this.menuItemOutput4,
                this.menuItemSeperator3,
                this.menuItemInput1, this.menuItemInput2, this.menuItemInput3, this.menuItemInput4,
                this.menuItemSeperator4,
                this.menuItemTemperature, this.menuItemVoltage});
            // Everything starts shown.
            foreach (System.Windows.Forms.MenuItem item in this.contextMenuForm.MenuItems)
                item.Checked = (item.Text != "-");

            this.menuItemGaugeMove = new System.Windows.Forms.MenuItem("Move", new System.EventHandler(this.menuItemMove_Click));
            this.menuItemGaugeHide = new System.Windows.Forms.MenuItem("Hide", new System.EventHandler(this.menuItemGaugeHide_Click));
            this.menuItemGaugeConfigure = new System.Windows.Forms.MenuItem("Configure", new System.EventHandler(this.menuItemGaugeConfigure_Click));
            this.contextMenuGauge = new System.Windows.Forms.ContextMenu(new System.Windows.Forms.MenuItem[] {this.menuItemGaugeMove, this.menuItemGaugeHide, this.menuItemGaugeConfigure});
            this.menuItemMeterMove = new System.Windows.Forms.MenuItem("Move", new System.EventHandler(this.menuItemMove_Click));
            this.menuItemMeterHide = new System.Windows.Forms.MenuItem("Hide", new System.EventHandler(this.menuItemMeterHide_Click));
            this.menuItemMeterConfigure = new System.Windows.Forms.MenuItem("Configure", new System.EventHandler(this.menuItemMeterConfigure_Click));
            this.contextMenuMeter = new System.Windows.Forms.ContextMenu(new System.Windows.Forms.MenuItem[] {this.menuItemMeterMove, this.menuItemMeterHide, this.menuItemMeterConfigure});
            this.menuItemBargraphMove = new System.Windows.Forms.MenuItem("Move", new System.EventHandler(this.menuItemMove_Click));
            this.menuItemBargraphHide = new System.Windows.Forms.MenuItem("Hide", new System.EventHandler(this.menuItemBargraphHide_Click));
            this.menuItemBargraphConfigure = new System.Windows.Forms.MenuItem("Configure", new System.EventHandler(this.menuItemLevelConfigure_Click));
            this.contextMenuLevel = new System.Windows.Forms.ContextMenu(new System.Windows.Forms.MenuItem[] {this.menuItemBargraphMove, this.menuItemBargraphHide, this.menuItemBargraphConfigure});
            this.menuItemRotaryMove = new System.Windows.Forms.MenuItem("Move", new System.EventHandler(this.menuItemMove_Click));
            this.menuItemRotaryHide = new System.Windows.Forms.MenuItem("Hide", new System.EventHandler(this.menuItemRotaryHide_Click));
            this.menuItemRotaryConfigure = new System.Windows.Forms.MenuItem("Configure", new System.EventHandler(this.menuItemRotaryConfigure_Click));
            this.contextMenuRotary = new System.Windows.Forms.ContextMenu(new System.Windows.Forms.MenuItem[] {this.menuItemRotaryMove, this.menuItemRotaryHide, this.menuItemRotaryConfigure});
            this.menuItemSwitchMove = new System.Windows.Forms.MenuItem("Move", new System.EventHandler(this.menuItemMove_Click));
            this.menuItemSwitchHide = new System.Windows.Forms.MenuItem("Hide", new System.EventHandler(this.menuItemSwitchHide_Click));
            this.menuItemSwitchConfigure = new System.Windows.Forms.MenuItem("Configure", new System.EventHandler(this.menuItemSwitchConfigure_Click));
            this.contextMenuSwitch = new System.Windows.Forms.ContextMenu(new System.Windows.Forms.MenuItem[] {this.menuItemSwitchMove, this.menuItemSwitchHide, this.menuItemSwitchConfigure});
            this.menuItemLedMove = new System.Windows.Forms.MenuItem("Move", new System.EventHandler(this.menuItemMove_Click));
            this.menuItemLedHide = new System.Windows.Forms.MenuItem("Hide", new System.EventHandler(this.menuItemLedHide_Click));
            this.menuItemLedConfigure = new System.Windows.Forms.MenuItem("Configure", new System.EventHandler(this.menuItemLedConfigure_Click));
            this.contextMenuLed = new System.Windows.Forms.ContextMenu(new System.Windows.Forms.MenuItem[] {this.menuItemLedMove, this.menuItemLedHide, this.menuItemLedConfigure});
            this.menuItemDialMove = new System.Windows.Forms.MenuItem("Move", new System.EventHandler(this.menuItemMove_Click));
            this.menuItemDialHide = new System.Windows.Forms.MenuItem("Hide", new System.EventHandler(this.menuItemDialHide_Click));
            this.menuItemDialConfigure = new System.Windows.Forms.MenuItem("Configure", new System.EventHandler(this.menuItemDialConfigure_Click));
            this.contextMenuDial = new System.Windows.Forms.ContextMenu(new System.Windows.Forms.MenuItem[] {this.menuItemDialMove, this.menuItemDialHide, this.menuItemDialConfigure});
            this.menuItemKnobMove = new System.Windows.Forms.MenuItem("Move", new System.EventHandler(this.menuItemMove_Click));
            this.menuItemKnobHide = new System.Windows.Forms.MenuItem("Hide", new System.EventHandler(this.menuItemKnobHide_Click));
            this.menuItemKnobConfigure = new System.Windows.Forms.MenuItem("Configure", new System.EventHandler(this.menuItemKnobConfigure_Click));
            this.contextMenuKnob = new System.Windows.Forms.ContextMenu(new System.Windows.Forms.MenuItem[] {this.menuItemKnobMove, this.menuItemKnobHide, this.menuItemKnobConfigure});
            this.menuItemThermometerMove = new System.Windows.Forms.MenuItem("Move", new System.EventHandler(this.menuItemMove_Click));
            this.menuItemThermometerHide = new System.Windows.Forms.MenuItem("Hide", new System.EventHandler(this.menuItemThermometerHide_Click));
            this.contextMenuThermometer = new System.Windows.Forms.ContextMenu(new System.Windows.Forms.MenuItem[] {this.menuItemThermometerMove, this.menuItemThermometerHide});
            this.menuItemVoltmeterMove = new System.Windows.Forms.MenuItem("Move", new System.EventHandler(this.menuItemMove_Click));
            this.menuItemVoltmeterHide = new System.Windows.Forms.MenuItem("Hide", new System.EventHandler(this.menuItemVoltmeterHide_Click));
            this.contextMenuVoltmeter = new System.Windows.Forms.ContextMenu(new System.Windows.Forms.MenuItem[] {this.menuItemVoltmeterMove, this.menuItemVoltmeterHide});

            this.timerUpdate = new System.Timers.Timer(3000);
            this.timerRetry = new System.Timers.Timer(500);
            this.timerDebounce = new System.Timers.Timer(200);
            this.update_interval = (int) this.timerUpdate.Interval;
            this.timerUpdate.SynchronizingObject = this;
            this.timerRetry.SynchronizingObject = this;
            this.timerDebounce.SynchronizingObject = this;
            this.timerUpdate.Elapsed += new System.Timers.ElapsedEventHandler(this.timerUpdate_Tick);
            this.timerRetry.Elapsed += new System.Timers.ElapsedEventHandler(this.timerRetry_Tick);
            this.timerDebounce.Elapsed += new System.Timers.ElapsedEventHandler(this.timerDebounce_Tick);
            this.components.Add(this.timerUpdate);
            this.components.Add(this.timerRetry);
            this.components.Add(this.timerDebounce);

            this.SuspendLayout();
            this.myGauge = new MyGauge[8];
            this.myMeter = new MyMeter[8];
            this.myLevel = new MyLevel[8];
            this.myRotary = new MyRotary[8];
            for (int i = 0; i < 8; i++) {
                this.myGauge[i] = new MyGauge();
                this.myGauge[i].Name = "myGauge";
                this.myGauge[i].Size = new Size(100, 100);
                this.myGauge[i].ContextMenu = this.contextMenuGauge;
                this.myMeter[i] = new MyMeter();
                this.myMeter[i].Name = "myMeter";
                this.myMeter[i].Size = new Size(100, 50);
                this.myMeter[i].ContextMenu = this.contextMenuMeter;
                this.myLevel[i] = new MyLevel();
                this.myLevel[i].Name = "myLevel";
                this.myLevel[i].Size = new Size(100, 48);
                this.myLevel[i].ContextMenu = this.contextMenuLevel;
                this.myRotary[i] = new MyRotary();
                this.myRotary[i].Name = "myRotary";
                this.myRotary[i].Size = new Size(100, 100);
                this.myRotary[i].ContextMenu = this.contextMenuRotary;
                this.myMeter[i].Visible = this.myMeter[i].Enabled = false;
                this.myLevel[i].Visible = this.myLevel[i].Enabled = false;
                this.myRotary[i].Visible = this.myRotary[i].Enabled = false;
                this.myGauge[i].Tag = this.myMeter[i].Tag = this.myLevel[i].Tag = this.myRotary[i].Tag = i.ToString();
                this.Controls.AddRange(new Control[] {this.myGauge[i], this.myMeter[i], this.myLevel[i], this.myRotary[i]});
            }

            this.myDial = new MyDial[4];
            this.myKnob = new MyKnob[4];
            this.led = new Led[4];
            this.rocker = new Rocker[4];
            for (int i = 0; i < 4; i++) {
                this.myDial[i] = new MyDial();
                this.myDial[i].Name = "dial";
                this.myDial[i].Size = new Size(100, 100);
                this.myDial[i].ContextMenu = this.contextMenuDial;
                this.myDial[i].ValueChanged += new System.EventHandler(this.outputValuesChanged);
                this.myKnob[i] = new MyKnob();
                this.myKnob[i].Name = "myKnob";
                this.myKnob[i].Size = new Size(100, 100);
                this.myKnob[i].ContextMenu = this.contextMenuKnob;
                this.myKnob[i].ValueChanged += new System.EventHandler(this.outputValuesChanged);
                this.myKnob[i].Visible = this.myKnob[i].Enabled = false;
                this.led[i] = new Led();
                this.led[i].Name = "led";
                this.led[i].Size = new Size(60, 20);
                this.led[i].ContextMenu = this.contextMenuLed;
                this.rocker[i] = new Rocker();
                this.rocker[i].Name = "rocker";
                this.rocker[i].Size = new Size(40, 60);
                this.rocker[i].ContextMenu = this.contextMenuSwitch;
                this.rocker[i].CheckedChanged += new System.EventHandler(this.outputValuesChanged);
                this.myDial[i].Tag = this.myKnob[i].Tag = this.led[i].Tag = this.rocker[i].Tag = i.ToString();
                this.Controls.AddRange(new Control[] {this.myDial[i], this.myKnob[i], this.led[i], this.rocker[i]});
            }

            this.thermometer = new Thermometer();
            this.thermometer.Name = "thermometer";
            this.thermometer.Size = new Size(40, 120);
            this.thermometer.ContextMenu = this.contextMenuThermometer;
            // The voltmeter is given volts through ScaledValue: 0 to 20 V in steps of 0.01 V.
            this.voltmeter = new MyMeter();
            this.voltmeter.Name = "voltmeter";
            this.voltmeter.Size = new Size(120, 60);
            this.voltmeter.Maximum = 2000;
            this.voltmeter.ScaledMaximum = 20;
            this.voltmeter.ScalePrecision = 2;
            this.voltmeter.Text = "Volts";
            this.voltmeter.ContextMenu = this.contextMenuVoltmeter;
            this.Controls.Add(this.thermometer);
            this.Controls.Add(this.voltmeter);

            this.ContextMenu = this.contextMenuForm;
            this.Name = "Site1Control";
            this.Resize += new System.EventHandler(this.Site1_Resize);
            this.ClientSize = new Size(800, 600);
            this.ResumeLayout(false);
        }
        #endregion


        /// <summary>
        /// components holds the timers added in InitializeComponent; the widgets are released
        /// through base.Dispose as children in Controls.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        // Site Attributes.
        // Site size.
        public int Size { get { return m_size; } set { m_size = value; } }

        // Site status.
        public int Status { get { return m_status; } }

        // Site On/Off-line state.
        public bool Online {
            // Setting Online runs the connect or disconnect steps below; setting the value it
            // already has does nothing and raises no event.
            get { return m_online; }
            set
            {
                // The guard keeps a repeated set from sending an extra packet or raising
                // StatusChanged twice.
                if (m_online != value) {
                    m_online    = value;
                    if (m_online) {
                        // Status 1 stands until the first reply; DisplayData then replaces it with
                        // the computed level.
                        m_status    = 1;

                        // Send initial packet to request data for initial display.
                        send_data_packet(EventArgs.Empty);

                        // Start polling.
                        timerUpdate.Start();

                        // Display proper context menus.
                        this.ContextMenu = null;

                        // Clearing every widget menu means nothing can be moved, hidden or
                        // configured while polling runs, so the layout stays fixed during a
                        // session.
                        thermometer.ContextMenu = null;
                        voltmeter.ContextMenu = null;

                        // Dial, knob, rocker and lamp slots number 4, analog slots number 8,
                        // matching the array sizes made in InitializeComponent.
                        for (int i = 0; i < 4; i++) {
                            myDial[i].ContextMenu = null;
                            myKnob[i].ContextMenu = null;
                            rocker[i].ContextMenu = null;
                            led[i].ContextMenu = null;
                        }

                        for (int i = 0; i < 8; i++) {
                            myGauge[i].ContextMenu = null;
                            myMeter[i].ContextMenu = null;
                            myLevel[i].ContextMenu = null;
                            myRotary[i].ContextMenu = null;
                        }
                    }
                    else {
                        // Halt timers.
                        m_status = 0;
                        // All three timers are stopped so that no late tick resends or calls
                        // Online = false after going offline.
                        timerDebounce.Stop();
                        timerUpdate.Stop();
                        timerRetry.Stop();


                        // Display proper context menus.
                        this.ContextMenu = contextMenuForm;

                        // Every widget gets back the same menu InitializeComponent gave it, so
                        // offline editing works again.
                        thermometer.ContextMenu = contextMenuThermometer;
                        voltmeter.ContextMenu = contextMenuVoltmeter;

                        for (int i = 0; i < 4; i++) {
                            myDial[i].ContextMenu = contextMenuDial;
                            myKnob[i].ContextMenu = contextMenuKnob;
                            rocker[i].ContextMenu = contextMenuSwitch;
                            led[i].ContextMenu = contextMenuLed;
                        }

                        for (int i = 0; i < 8; i++) {
                            myGauge[i].ContextMenu = contextMenuGauge;
                            myMeter[i].ContextMenu = contextMenuMeter;
                            myLevel[i].ContextMenu = contextMenuLevel;
                            myRotary[i].ContextMenu = contextMenuRotary;
                        }
                    }

                    // Raise change of state event.
                    if (StatusChanged != null)
                        StatusChanged(this, null);
                }
            }
        }

        // Site user selectable controls.
        // DAC value from active dial.
        public int DAC0 {
            // Returns the dial value when the dial is enabled, and otherwise the knob value,
            // including when both are hidden. LoadSite and configureDial keep the two values and
            // settings in step.
            get { return (myDial[0].Enabled ? myDial[0].Value : myKnob[0].Value); }
        }

        public int DAC1 {
            get { return (myDial[1].Enabled ? myDial[1].Value : myKnob[1].Value); }
        }

        public int DAC2 {
            get { return (myDial[2].Enabled ? myDial[2].Value : myKnob[2].Value); }
        }

        public int DAC3 {
            get { return (myDial[3].Enabled ? myDial[3].Value : myKnob[3].Value); }
        }

        // Toggle state of each switch.
        public bool TOGGLE0 { get { return rocker[0].Checked; } }
        /// <summary>
        /// Each TOGGLEn is the checked state of rocker n. DisplayData compares it with the site's Y
        /// or N field for that output.
        /// </summary>
        public bool TOGGLE1 { get { return rocker[1].Checked; } }
        public bool TOGGLE2 { get { return rocker[2].Checked; } }
        public bool TOGGLE3 { get { return rocker[3].Checked; } }

        // Site polling rate.
        public int UpdateInterval {
            // Interval is a double in milliseconds; the cast drops any fraction.
            get { return (int) timerUpdate.Interval; }
            set {
                // Values outside 1 to 60000 ms are ignored and the old interval stays. For example
                // 0 or 120000 leaves it unchanged, while 5000 sets both the timer and
                // update_interval.
                if (value > 0 && value <= 60000) {
                    timerUpdate.Interval = value;
                    update_interval      = value;
                }
            }
        }

        // Site password for write protection.
        public string Password { get { return m_password; } set { m_password = value; } }

        // Site ownership attributes.
        public string Callsign { get { return m_callsign; } set { m_callsign = value; } }

        public string Remote { get { return m_remote; } set { m_remote = value; } }

        public string Vias { get { return m_vias; } set { m_vias = value; } }

        // Load site location, size, and some attributes.
        public int LoadSite(StreamReader sr) {
            // Reads the site file line by line in a fixed order: a skipped line, the window title,
            // callsign with optional vias, Timer, Thermometer, Voltmeter, three lines for each of
            // 8 analog slots, two for each of 4 dial slots, then 4 Rocker lines and 4 Led lines.
            // It returns 1 on success. On any exception it shows the message and returns 0, and
            // the values set before the failing line stay in effect.
            string[] array = null;
            string   str   = null;
            int      ret   = 1;
            char[]   token = null;

            try {
                // The separator array has the length of the Module constant. Only the first entry
                // is a space; any further entries keep the default char value '\0'.
                token = new char[Module.COMMA_SEPARATED_STRINGS];
                token[0] = ' ';

                // The first line is read and not used.
                str                     = sr.ReadLine();
                // Needs a parent control; with none, this line throws and the load fails at once.
                this.Parent.Text        = sr.ReadLine();

                // The first word is the callsign and the second, if present, the vias. Anything
                // after the second word is ignored.
                str                     = sr.ReadLine();
                array                   = str.Split(token);
                m_callsign              = array[0];
                if (array.Length > 1)
                    m_vias              = array[1];

                // Format "Timer <ms>". The value goes through UpdateInterval, so a number outside
                // 1 to 60000 is ignored rather than rejected.
                str                     = sr.ReadLine();
                array                   = str.Split(token);
                if (array[0].Equals("Timer") == false)
                    throw new MyFormatException("Expecting \"Timer\"");
                UpdateInterval          = Convert.ToInt32(array[1]);  // Also set timer intervals.

                // Format "Thermometer <x> <y> <True|False>". The flag must be exactly True or
                // False; any other text aborts the load.
                str                     = sr.ReadLine();
                array                   = str.Split(token);
                if (array[0].Equals("Thermometer") == false)
                    throw new MyFormatException("Expecting \"Thermometer\"");
                if (array[3].Equals("True"))
                    thermometer.Enabled  = true;
                else if (array[3].Equals("False"))
                    thermometer.Enabled  = false;
                else
                    throw new MyFormatException("Expecting \"True\" or \"False\"");
                // Hidden widgets are also disabled, so a hidden widget never takes mouse input.
                thermometer.Visible      = thermometer.Enabled;
                thermometerHome.X        = Convert.ToInt32(array[1]);
                thermometerHome.Y        = Convert.ToInt32(array[2]);
                // Top-left placement. For example home (645, 195) on a 1600 by 1200 control gives
                // (1290, 390).
                thermometer.Location     = new Point(thermometerHome.X * this.Width / 800, thermometerHome.Y * this.Height / 600);

                // Same format and rules as the thermometer line.
                str                     = sr.ReadLine();
                array                   = str.Split(token);
                if (array[0].Equals("Voltmeter") == false)
                    throw new MyFormatException("Expecting \"Voltmeter\"");
                if (array[3].Equals("True"))
                    voltmeter.Enabled   = true;
                else if (array[3].Equals("False"))
                    voltmeter.Enabled   = false;
                else
                    throw new MyFormatException("Expecting \"True\" or \"False\"");
                voltmeter.Visible       = voltmeter.Enabled;
                voltmeterHome.X         = Convert.ToInt32(array[1]);
                voltmeterHome.Y         = Convert.ToInt32(array[2]);
                voltmeter.Location      = new Point(voltmeterHome.X * this.Width / 800, voltmeterHome.Y * this.Height / 600);

                // Each analog slot takes three lines: position and label, style with scale and
                // high thresholds, then size, ticks, looks and low thresholds.
                for (int i = 0; i < 8; i++) {
                    str                 = sr.ReadLine();
                    array               = str.Split(token);
                    if (array[0].Equals("ADC") == false)
                        throw new MyFormatException("Expecting \"ADC\"");
                    // Format "ADC <x> <y> <label words...>". The x and y values are the slot
                    // centre in reference coordinates.
                    gaugeHome[i].X      = Convert.ToInt32(array[1]);
                    gaugeHome[i].Y      = Convert.ToInt32(array[2]);
                    // Centred placement: scale the home point, then subtract half the widget size.
                    // For example home (682, 330), control 800 by 600, gauge 100 by 100 gives
                    // (632, 280).
                    myGauge[i].Location = new Point(gaugeHome[i].X * this.Width / 800 - myGauge[i].Width / 2, gaugeHome[i].Y * this.Height / 600 - myGauge[i].Height / 2);
                    myMeter[i].Location = new Point(gaugeHome[i].X * this.Width / 800 - myMeter[i].Width / 2, gaugeHome[i].Y * this.Height / 600 - myMeter[i].Height / 2);
                    myLevel[i].Location = new Point(gaugeHome[i].X * this.Width / 800 - myLevel[i].Width / 2, gaugeHome[i].Y * this.Height / 600 - myLevel[i].Height / 2);
                    myRotary[i].Location = new Point(gaugeHome[i].X * this.Width / 800 - myRotary[i].Width / 2, gaugeHome[i].Y * this.Height / 600 - myRotary[i].Height / 2);
                    // Words from the fourth onward are joined back with single spaces, so the
                    // label may contain spaces. Runs of spaces become empty words and are kept as
                    // extra spaces.
                    myGauge[i].Text     = string.Join(" ", array, 3, array.Length - 3);
                    myMeter[i].Text     = myGauge[i].Text;
                    myLevel[i].Text     = myGauge[i].Text;
                    myRotary[i].Text    = myGauge[i].Text;

                    // Format "<Gauge|Meter|Level|Rotary|False> <scaled min> <scaled max>
                    // <precision> <high warning> <high danger>". False leaves all four styles off
                    // but still reads the numbers.
                    str                 = sr.ReadLine();
                    array               = str.Split(token);
                    // Disable all before selectively enabling one.
                    myGauge[i].Enabled  = false;
                    myMeter[i].Enabled  = false;
                    myLevel[i].Enabled  = false;
                    myRotary[i].Enabled = false;
                    if (array[0].Equals("Gauge"))
                        myGauge[i].Enabled = true;
                    else if (array[0].Equals("Meter"))
                        myMeter[i].Enabled = true;
                    else if (array[0].Equals("Level"))
                        myLevel[i].Enabled = true;
                    else if (array[0].Equals("Rotary"))
                        myRotary[i].Enabled = true;
                    else if (array[0].Equals("False") == false)
                        throw new MyFormatException("Expecting gauge type or \"False\"");

                    myGauge[i].Visible  = myGauge[i].Enabled;
                    myMeter[i].Visible  = myMeter[i].Enabled;
                    myLevel[i].Visible  = myLevel[i].Enabled;
                    myRotary[i].Visible = myRotary[i].Enabled;


                    // The scale settings go to all four styles so that switching style later keeps
                    // the same scale.
                    myGauge[i].ScaledMinimum = Convert.ToSingle(array[1]);
                    myMeter[i].ScaledMinimum = Convert.ToSingle(array[1]);
                    myLevel[i].ScaledMinimum = Convert.ToSingle(array[1]);
                    myRotary[i].ScaledMinimum = Convert.ToSingle(array[1]);

                    myGauge[i].ScaledMaximum = Convert.ToSingle(array[2]);
                    myMeter[i].ScaledMaximum = Convert.ToSingle(array[2]);
                    myLevel[i].ScaledMaximum = Convert.ToSingle(array[2]);
                    myRotary[i].ScaledMaximum = Convert.ToSingle(array[2]);

                    myGauge[i].ScalePrecision = Convert.ToInt32(array[3]);
                    myMeter[i].ScalePrecision = Convert.ToInt32(array[3]);
                    myLevel[i].ScalePrecision = Convert.ToInt32(array[3]);
                    myRotary[i].ScalePrecision = Convert.ToInt32(array[3]);

                    // The high and low thresholds are compared in DisplayData with the raw reading
                    // as a percentage of 1024, so they are percent values, not scaled ones.
                    myGauge[i].HighWarningValue = Convert.ToInt32(array[4]);
                    myMeter[i].HighWarningValue = Convert.ToInt32(array[4]);
                    myLevel[i].HighWarningValue = Convert.ToInt32(array[4]);
                    myRotary[i].HighWarningValue = Convert.ToInt32(array[4]);

                    myGauge[i].HighDangerValue = Convert.ToInt32(array[5]);
                    myMeter[i].HighDangerValue = Convert.ToInt32(array[5]);
                    myLevel[i].HighDangerValue = Convert.ToInt32(array[5]);
                    myRotary[i].HighDangerValue = Convert.ToInt32(array[5]);

                    // Format "<size> <large ticks> <small ticks> <Double|other> <back ARGB> <dial
                    // ARGB> <True|False> <low warning> <low danger>". These fields are positional,
                    // and a missing one throws and aborts the load.
                    str                 = sr.ReadLine();
                    array               = str.Split(token);
                    // One size field sets every style: gauge and rotary are square, the meter is
                    // half as tall, and the level keeps its own height. For example 120 gives
                    // 120x120, 120x60, and 120 wide.
                    myGauge[i].Size     = new Size(Convert.ToInt32(array[0]), Convert.ToInt32(array[0]));
                    myMeter[i].Size     = new Size(Convert.ToInt32(array[0]), Convert.ToInt32(array[0]) / 2);
                    myLevel[i].Size     = new Size(Convert.ToInt32(array[0]), myLevel[i].Size.Height);
                    myRotary[i].Size     = new Size(Convert.ToInt32(array[0]), Convert.ToInt32(array[0]));
                    myGauge[i].LargeTicks  = Convert.ToInt32(array[1]);
                    myMeter[i].LargeTicks  = Convert.ToInt32(array[1]);
                    myLevel[i].LargeTicks  = Convert.ToInt32(array[1]);
                    myRotary[i].LargeTicks  = Convert.ToInt32(array[1]);
                    myGauge[i].SmallTicks  = Convert.ToInt32(array[2]);
                    myMeter[i].SmallTicks  = Convert.ToInt32(array[2]);
                    myLevel[i].SmallTicks  = Convert.ToInt32(array[2]);
                    myRotary[i].SmallTicks  = Convert.ToInt32(array[2]);
                    // Only the exact word Double gives a bevel; any other word quietly means none.
                    // The rotary takes a bool instead of a style.
                    if (array[3].Equals("Double")) {
                        myGauge[i].Bevel.Style = BevelStyle.Single;
                        myMeter[i].Bevel.Style = BevelStyle.Single;
                        myLevel[i].Bevel.Style = BevelStyle.Single;
                        myRotary[i].Bevel = true;
                    }
                    else {
                        myGauge[i].Bevel.Style = BevelStyle.None;
                        myMeter[i].Bevel.Style = BevelStyle.None;
                        myLevel[i].Bevel.Style = BevelStyle.None;
                        myRotary[i].Bevel = false;
                    }
                    // Color.FromArgb(int) unpacks a 32-bit ARGB value. The fifth field colours the
                    // gauge, level and rotary backgrounds, and the sixth the gauge and rotary
                    // dials and the meter background.
                    myGauge[i].BackColor    = Color.FromArgb(Convert.ToInt32(array[4]));
                    myLevel[i].BackColor    = Color.FromArgb(Convert.ToInt32(array[4]));
                    myRotary[i].BackColor    = Color.FromArgb(Convert.ToInt32(array[4]));
                    myGauge[i].DialColor    = Color.FromArgb(Convert.ToInt32(array[5]));
                    myMeter[i].BackColor    = Color.FromArgb(Convert.ToInt32(array[5]));
                    myRotary[i].DialColor    = Color.FromArgb(Convert.ToInt32(array[5]));
                    // The gradient flag must be exactly True or False; it is applied to the gauge
                    // and the meter.
                    if (array[6].Equals("True")) {
                        myGauge[i].ShowGradient = true;
                        myMeter[i].ShowGradient = true;
                    }
                    else if (array[6].Equals("False")) {
                        myGauge[i].ShowGradient = false;
                        myMeter[i].ShowGradient = false;
                    }
                    else
                        throw new MyFormatException("Expecting \"True\" or \"False\"");

                    myGauge[i].LowWarningValue  = Convert.ToInt32(array[7]);
                    myMeter[i].LowWarningValue  = Convert.ToInt32(array[7]);
                    myLevel[i].LowWarningValue  = Convert.ToInt32(array[7]);
                    myRotary[i].LowWarningValue  = Convert.ToInt32(array[7]);
                    myGauge[i].LowDangerValue   = Convert.ToInt32(array[8]);
                    myMeter[i].LowDangerValue   = Convert.ToInt32(array[8]);
                    myLevel[i].LowDangerValue   = Convert.ToInt32(array[8]);
                    myRotary[i].LowDangerValue   = Convert.ToInt32(array[8]);

                    // The slot's Analog item in the form menu is checked when any of its four
                    // styles ended up enabled.
                    if (myGauge[i].Enabled || myMeter[i].Enabled || myLevel[i].Enabled || myRotary[i].Enabled)
                        contextMenuForm.MenuItems[menuItemAnalog1.Index + i].Checked = true;
                    else
                        contextMenuForm.MenuItems[menuItemAnalog1.Index + i].Checked = false;

                }

                // Each dial slot takes two lines: position and label, then style with all its
                // settings.
                for (int i = 0; i < 4; i++) {
                    str                 = sr.ReadLine();
                    array               = str.Split(token);
                    if (array[0].Equals("DAC") == false)
                        throw new MyFormatException("Expecting \"DAC\"");
                    // Format "DAC <x> <y> <label words...>"; the point is the slot centre, and the
                    // knob sits exactly where the dial does.
                    dialHome[i].X        = Convert.ToInt32(array[1]);
                    dialHome[i].Y        = Convert.ToInt32(array[2]);
                    myDial[i].Location  = new Point(dialHome[i].X * this.Width / 800 - myDial[i].Width / 2, dialHome[i].Y * this.Height / 600 - myDial[i].Height / 2);
                    myKnob[i].Location  = myDial[i].Location;
                    myDial[i].Text      = string.Join(" ", array, 3, array.Length - 3);
                    myKnob[i].Text      = myDial[i].Text;

                    // Format "<Dial|Knob|False> <min> <max> <precision> <size> <large> <small>
                    // <Double|other> <back ARGB> <dial ARGB> <True|False> <value>".
                    str                 = sr.ReadLine();
                    array               = str.Split(token);
                    // Disable both before selectively enabling one.
                    myDial[i].Enabled   = false;
                    myKnob[i].Enabled   = false;
                    if (array[0].Equals("Dial"))
                        myDial[i].Enabled = true;
                    else if (array[0].Equals("Knob"))
                        myKnob[i].Enabled = true;
                    else if (array[0].Equals("False") == false)
                        throw new MyFormatException("Expecting dial type or \"False\"");

                    myDial[i].Visible   = myDial[i].Enabled;
                    myKnob[i].Visible   = myKnob[i].Enabled;

                    myDial[i].ScaledMinimum = Convert.ToSingle(array[1]);
                    myKnob[i].ScaledMinimum = Convert.ToSingle(array[1]);
                    myDial[i].ScaledMaximum = Convert.ToSingle(array[2]);
                    myKnob[i].ScaledMaximum = Convert.ToSingle(array[2]);
                    myDial[i].ScalePrecision = Convert.ToInt32(array[3]);
                    myKnob[i].ScalePrecision = Convert.ToInt32(array[3]);
                    myDial[i].Size      = new Size(Convert.ToInt32(array[4]), Convert.ToInt32(array[4]));
                    myKnob[i].Size      = myDial[i].Size;
                    myDial[i].LargeTicks = Convert.ToInt32(array[5]);
                    myDial[i].SmallTicks = Convert.ToInt32(array[6]);
                    myKnob[i].LargeTicks = Convert.ToInt32(array[5]);
                    myKnob[i].SmallTicks = Convert.ToInt32(array[6]);
                    if (array[7].Equals("Double")) {
                        myDial[i].Bevel.Style = BevelStyle.Single;
                        myKnob[i].Bevel.Style = BevelStyle.Single;
                    }
                    else {
                        myDial[i].Bevel.Style = BevelStyle.None;
                        myKnob[i].Bevel.Style = BevelStyle.None;
                    }
                    myDial[i].BackColor = Color.FromArgb(Convert.ToInt32(array[8]));
                    myKnob[i].BackColor = myDial[i].BackColor;
                    myDial[i].DialColor = Color.FromArgb(Convert.ToInt32(array[9]));
                    myKnob[i].DialColor = myDial[i].DialColor;
                    // ShowValue exists only on the knob; the flag must be exactly True or False.
                    if (array[10].Equals("True"))
                        myKnob[i].ShowValue = true;
                    else if (array[10].Equals("False"))
                        myKnob[i].ShowValue = false;
                    else
                        throw new MyFormatException("Expecting \"True\" or \"False\"");

                    // The starting output value goes to both looks, so DACn gives the same number
                    // whichever one is enabled.
                    myDial[i].Value     = Convert.ToInt32(array[11]);
                    myKnob[i].Value     = myDial[i].Value;

                    // Checked when either the dial or the knob is enabled.
                    contextMenuForm.MenuItems[menuItemDial1.Index + i].Checked = (!myDial[i].Enabled && !myKnob[i].Enabled) ? false : true;
                }

                // Format "Rocker <x> <y> <True|False enabled> <width> <True|False checked> <label
                // words...>".
                for (int i = 0; i < 4; i++) {
                    str                 = sr.ReadLine();
                    array               = str.Split(token);
                    if (array[0].Equals("Rocker") == false)
                        throw new MyFormatException("Expecting \"Rocker\"");
                    rockerHome[i].X      = Convert.ToInt32(array[1]);
                    rockerHome[i].Y      = Convert.ToInt32(array[2]);
                    if (array[3].Equals("True"))
                        rocker[i].Enabled   = true;
                    else if (array[3].Equals("False"))
                        rocker[i].Enabled   = false;
                    else
                        throw new MyFormatException("Expecting \"True\" or \"False\"");
                    // Height is one and a half times the width; for example 40 gives 40 by 60.
                    rocker[i].Size      = new Size(Convert.ToInt32(array[4]), Convert.ToInt32(array[4]) * 3 / 2);
                    if (array[5].Equals("True"))
                        rocker[i].Checked   = true;
                    else if (array[5].Equals("False"))
                        rocker[i].Checked   = false;
                    else
                        throw new MyFormatException("Expecting \"True\" or \"False\"");
                    rocker[i].Text      = string.Join(" ", array, 6, array.Length - 6);
                    rocker[i].Visible   = rocker[i].Enabled;
                    // The Output item's check mirrors whether the switch is enabled and shown.
                    contextMenuForm.MenuItems[menuItemOutput1.Index + i].Checked = rocker[i].Enabled;
                    rocker[i].Location  = new Point(rockerHome[i].X * this.Width / 800, rockerHome[i].Y * this.Height / 600);
                }

                // Format "Led <x> <y> <True|False> <width> <label words...>".
                for (int i = 0; i < 4; i++) {
                    str                 = sr.ReadLine();
                    array               = str.Split(token);
                    if (array[0].Equals("Led") == false)
                        throw new MyFormatException("Expecting \"Led\"");
                    ledHome[i].X         = Convert.ToInt32(array[1]);
                    ledHome[i].Y         = Convert.ToInt32(array[2]);
                    if (array[3].Equals("True"))
                        led[i].Enabled      = true;
                    else if (array[3].Equals("False"))
                        led[i].Enabled      = false;
                    else
                        throw new MyFormatException("Expecting \"True\" or \"False\"");
                    // Height is a third of the width, rounded down; for example 60 gives 60 by 20.
                    led[i].Size         = new Size(Convert.ToInt32(array[4]), Convert.ToInt32(array[4]) / 3);
                    led[i].Text         = string.Join(" ", array, 5, array.Length - 5);
                    led[i].Visible      = led[i].Enabled;
                    contextMenuForm.MenuItems[menuItemInput1.Index + i].Checked = led[i].Enabled;
                    led[i].Location     = new Point(ledHome[i].X * this.Width / 800, ledHome[i].Y * this.Height / 600);
                }
            }
            catch (System.Exception e) {
                // The caption is the last line read, which shows the user where parsing stopped.
                MessageBox.Show(e.ToString(), str);
                ret = 0;
            }
            return ret;
        }

        public void DisplayData(string str) {

            // Accepts one reply from the site. An empty string means no answer and restarts the
            // resend countdown. Otherwise the string is split on commas into fields: 0-3 DAC
            // values, 4-7 output Y/N flags, 8-15 analog readings, 16 temperature, 17-20 input Y/N
            // flags and 21 the raw voltage. A reply with fewer fields, or with a non-number where
            // a number is expected, throws out of this method.
            string[] array = null;
            int      msg   = 0;
            char[]   token = null;

            // Resends at once and restarts the retry countdown from 10, so the retry timer keeps
            // asking until a reply arrives or the count runs out.
            if (str.Length == 0) {
                // Site timed out. No response.
                timerUpdate.Stop();
                timerRetry.Stop();
                send_data_packet(EventArgs.Empty);
                timerRetry.Start();
                retry_counter = 10;
            }
            else {
                // Only the first entry of the separator array is a comma; any further entries keep
                // the default '\0'.
                token = new char[Module.DATA_FIELDS];
                token[0] = ',';
                array = str.Split(token);

                // Check if DAC values have changed because of the web remote.
                if (Convert.ToInt32(array[0]) == DAC0 && Convert.ToInt32(array[1]) == DAC1 && 
                    Convert.ToInt32(array[2]) == DAC2 && Convert.ToInt32(array[3]) == DAC3) {
                    //  Check if toggle switches have changed because of the web remote.
                    if (array[4][0] == (TOGGLE0 ? 'Y' : 'N') && array[5][0] == (TOGGLE1 ? 'Y' : 'N') &&
                        array[6][0] == (TOGGLE2 ? 'Y' : 'N') && array[7][0] == (TOGGLE3 ? 'Y' : 'N')) {
                        // Reached only when all four DAC fields equal DAC0..DAC3 and all
                        // four toggles match the rockers. Stopping the retry timer ends the resend
                        // cycle for this poll, and the update timer is restarted while online.
                        // When anything differs, neither timer is touched here. The retry timer
                        // keeps running and resends at its next tick until the site reports the
                        // same outputs or the countdown runs out.
                        timerUpdate.Stop();
                        timerRetry.Stop();

                        if (m_online)
                            timerUpdate.Start();    // Everything matched. Restart update timer.
                    }
                }

                // The level starts at 1 and each analog slot may raise it to 2 (warning) or 3
                // (danger). It never goes back down within one reply.
                msg = 1;

                for (int i = 0; i < 4; i++) {
                    // The site's reported DAC value is stored as OldValue on both looks; the
                    // user's Value is not touched.
                    myDial[i].OldValue = Convert.ToInt32(array[i]);
                    myKnob[i].OldValue = myDial[i].OldValue;

                    // Loopback check.
                    if (array[i + 4][0] == 'Y') {
                        // A Y flag gives the bright red and dark green pair, and an N flag the
                        // dark red and light green pair.
                        rocker[i].ActiveLedColor    = Color.Red;
                        rocker[i].InactiveLedColor  = Color.DarkGreen;
                    }
                    else {
                        rocker[i].ActiveLedColor    = Color.DarkRed;
                        rocker[i].InactiveLedColor  = Color.LightGreen;
                    }
                }

                for (int i = 0; i < 8; i++) {
                    // Fields 8 to 15 hold the raw readings of analog slots 0 to 7. All four styles
                    // get the value, so a style switch shows the current reading.
                    int value = Convert.ToInt32(array[i + 8]);

                    myGauge[i].Value  = value;
                    myMeter[i].Value  = value;
                    myLevel[i].Value  = value;
                    myRotary[i].Value  = value;
                    // The reading becomes a whole percentage of 1024. For example 870 gives 84:
                    // with HighWarningValue 80 and HighDanger 90 the level becomes 2, unless an
                    // earlier or later slot has already set 3. Once any slot reaches danger, the
                    // warning test is skipped for the rest.
                    if ((value * 100 / 1024) >= myGauge[i].HighDangerValue || (value * 100 / 1024) <= myGauge[i].LowDangerValue)
                        msg = 3;
                    else if (msg != 3)
                        if ((value * 100 / 1024) >= myGauge[i].HighWarningValue || (value * 100 / 1024) <= myGauge[i].LowWarningValue)
                            msg = 2;
                }

                // Temperature and voltage display is not used to determine site status.
                if (m_status != 0 && m_status != msg) {
                    // A status of 0 means offline, and it is never overwritten here, so a late
                    // reply cannot make an offline site look online.
                    m_status = msg;
                    if (StatusChanged != null)
                        StatusChanged(this, null);
                }

                // The raw temperature field is passed through unchanged.
                thermometer.Value = Convert.ToInt32(array[16]);

                // Each lamp is lit when its field starts with Y.
                for (int i = 0; i < 4; i++)
                    led[i].Checked = array[17 + i][0] == 'Y';

                // For example a raw value of 1000 shows 16.2 V, within the 0 to 20 V scale set in
                // InitializeComponent.
                voltmeter.ScaledValue  = (0.01620f * Convert.ToSingle(array[21]));  // Volts per LSB * LSB per analog-to-digital conversion.
            }
        }

        #region Site top level context menu
        /// <summary>
        /// The clicked item's offset from Input 1 gives the lamp index. Input 1 sits at menu index
        /// 19, so Input 3 at 21 selects led[2].
        /// </summary>
        private void menuItemInput_Click(object sender, System.EventArgs e) {
            MenuItem item = null;
            item = sender as MenuItem;
            item.Checked = (!item.Checked);
            led[item.Index - menuItemInput1.Index].Visible = item.Checked;
            led[item.Index - menuItemInput1.Index].Enabled = item.Checked;
        }

        /// <summary>
        /// Toggles the menu check and makes the thermometer's visibility and input follow it.
        /// </summary>
        private void menuItemTemperature_Click(object sender, System.EventArgs e) {
            menuItemTemperature.Checked = (!menuItemTemperature.Checked);
            thermometer.Visible = menuItemTemperature.Checked;
            thermometer.Enabled = menuItemTemperature.Checked;
        }

        private void menuItemVoltage_Click(object sender, System.EventArgs e) {
            menuItemVoltage.Checked = (!menuItemVoltage.Checked);
            voltmeter.Visible = menuItemVoltage.Checked;
            voltmeter.Enabled = menuItemVoltage.Checked;
        }
        

        /// <summary>
        /// Output 1 is at menu index 14, so Output 2 at 15 selects rocker[1].
        /// </summary>
        private void menuItemOutput_Click(object sender, System.EventArgs e) {
            MenuItem item = null;
            item = sender as MenuItem;
            item.Checked = (!item.Checked);
            rocker[item.Index - menuItemOutput1.Index].Visible = item.Checked;
            rocker[item.Index - menuItemOutput1.Index].Enabled = item.Checked;
        }

        /// <summary>
        /// Showing or hiding from the form menu always returns the slot to the dial look, and the
        /// knob is switched off either way.
        /// </summary>
        private void menuItemDial_Click(object sender, System.EventArgs e) {
            MenuItem item = null;
            item = sender as MenuItem;
            item.Checked = (!item.Checked);
            myDial[item.Index - menuItemDial1.Index].Visible = item.Checked;
            myDial[item.Index - menuItemDial1.Index].Enabled = item.Checked;
            myKnob[item.Index - menuItemDial1.Index].Visible = false;
            myKnob[item.Index - menuItemDial1.Index].Enabled = false;
        }

        /// <summary>
        /// Toggling an analog slot always brings it back as a gauge, re-centred on its home point,
        /// and the other three styles are switched off.
        /// </summary>
        private void menuItemAnalog_Click(object sender, System.EventArgs e) {
            int i = 0;
            MenuItem item = null;
            item = sender as MenuItem;
            item.Checked = (!item.Checked);
            i = item.Index - menuItemAnalog1.Index;
            myGauge[i].Visible = item.Checked;
            myGauge[i].Enabled = item.Checked;
            myMeter[i].Visible = false;
            myMeter[i].Enabled = false;
            myLevel[i].Visible = false;
            myLevel[i].Enabled = false;
            myRotary[i].Visible = false;
            myRotary[i].Enabled = false;
            myGauge[i].Location = new Point(gaugeHome[i].X * this.Width / 800 - myGauge[i].Width / 2, gaugeHome[i].Y * this.Height / 600 - myGauge[i].Height / 2);
        }

        /// <summary>
        /// Starts a drag of the widget whose menu was used. Every widget is disabled until the next
        /// left click, and this control's own mouse events move the widget.
        /// </summary>
        private void menuItemMove_Click(object sender, System.EventArgs e) {
            ContextMenu menu = null;
            MenuItem item = null;
            item = sender as MenuItem;
            menu = item.Parent as ContextMenu;
            // SourceControl is the widget that was right-clicked to open this menu.
            controlPointer = menu.SourceControl as Control;
            // Bringing it to the front keeps it above overlapping widgets while it is dragged.
            controlPointer.BringToFront();

            for (int i = 0; i < 8; i++) {
                myGauge[i].Enabled = false;
                myMeter[i].Enabled = false;
                myLevel[i].Enabled = false;
                myRotary[i].Enabled = false;
            }

            for (int i = 0; i < 4; i++) {
                myDial[i].Enabled = false;
                myKnob[i].Enabled = false;
                led[i].Enabled = false;
                rocker[i].Enabled = false;
            }

            thermometer.Enabled = false;
            voltmeter.Enabled = false;

            // These handlers are attached to the UserControl, so e.X and e.Y are in its client
            // coordinates.
            MouseMove += new MouseEventHandler(controlMouseMove);
            MouseDown += new MouseEventHandler(controlMouseDown);
        }

        private void controlMouseMove(Object sender, MouseEventArgs e) {
            // The widget's top-left corner follows the pointer; controlMouseDown works out the
            // centre from it.
            controlPointer.Location = new Point(e.X, e.Y);
        }


        /// <summary>
        /// A left click ends the drag: it detaches both handlers, enables each widget that is
        /// visible, and stores the new home point in reference coordinates. The widget is found by
        /// its Name and its Tag slot index. Other buttons leave the drag running.
        /// </summary>
        private void controlMouseDown(Object sender, MouseEventArgs e) {
            int i = 0;
            MyDial     dial         = null;
            MyKnob     knob         = null;
            Rocker     rockerSwitch = null;
            Led        light        = null;
            MyGauge    gauge        = null;
            MyMeter    meter        = null;
            MyLevel    level        = null;
            MyRotary   rotary       = null;


            if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                // Removing a new delegate works because delegates to the same method and target
                // compare equal.
                MouseMove -= new MouseEventHandler(controlMouseMove);
                MouseDown -= new MouseEventHandler(controlMouseDown);

                for (i = 0; i < 8; i++) {
                    myGauge[i].Enabled = myGauge[i].Visible;
                    myMeter[i].Enabled = myMeter[i].Visible;
                    myLevel[i].Enabled = myLevel[i].Visible;
                    myRotary[i].Enabled = myRotary[i].Visible;
                }

                for (i = 0; i < 4; i++) {
                    myDial[i].Enabled = myDial[i].Visible;
                    myKnob[i].Enabled = myKnob[i].Visible;
                    led[i].Enabled = led[i].Visible;
                    rocker[i].Enabled = rocker[i].Visible;
                }

                thermometer.Enabled = thermometer.Visible;
                voltmeter.Enabled = voltmeter.Visible;

                // The control's top-left is at the pointer, so for centred widgets the centre is
                // pointer plus half the size, scaled back to 800 by 600. For example e.X 300,
                // width 100, control width 1600 gives (300 + 50) * 800 / 1600 = 175.
                if (controlPointer.Name.ToString().Equals("dial")) {
                    dial = (MyDial) controlPointer;
                    i    = Convert.ToInt32(dial.Tag.ToString());
                    dialHome[i].X  = (e.X + dial.Width / 2) * 800 / this.Width;
                    dialHome[i].Y  = (e.Y + dial.Height / 2) * 600 / this.Height;
                }
                else if (controlPointer.Name.ToString().Equals("myKnob")) {
                    knob = (MyKnob) controlPointer;
                    i    = Convert.ToInt32(knob.Tag.ToString());
                    dialHome[i].X  = (e.X + knob.Width / 2) * 800 / this.Width;
                    dialHome[i].Y  = (e.Y + knob.Height / 2) * 600 / this.Height;
                }
                else if (controlPointer.Name.ToString().Equals("led")) {
                    // Lamps, rockers, the thermometer and the voltmeter are placed by their
                    // top-left corner, so the pointer position is scaled back as it is.
                    light = (Led)controlPointer;
                    i    = Convert.ToInt32(light.Tag.ToString());
                    ledHome[i].X   = e.X * 800 / this.Width;
                    ledHome[i].Y   = e.Y * 600 / this.Height;
                }
                else if (controlPointer.Name.ToString().Equals("rocker")) {

                    rockerSwitch = (Rocker) controlPointer;
                    i    = Convert.ToInt32(rockerSwitch.Tag.ToString());
                    rockerHome[i].X  = e.X * 800 / this.Width;
                    rockerHome[i].Y  = e.Y * 600 / this.Height;
                }
                else if (controlPointer.Name.ToString().Equals("myGauge")) {
                    gauge = (MyGauge) controlPointer;
                    i    = Convert.ToInt32(gauge.Tag.ToString());
                    gaugeHome[i].X  = (e.X + gauge.Width / 2) * 800 / this.Width;
                    gaugeHome[i].Y  = (e.Y + gauge.Height / 2) * 600 / this.Height;
                }
                else if (controlPointer.Name.ToString().Equals("myMeter")) {
                    meter = (MyMeter) controlPointer;
                    i    = Convert.ToInt32(meter.Tag.ToString());
                    gaugeHome[i].X  = (e.X + meter.Width / 2) * 800 / this.Width;
                    gaugeHome[i].Y  = (e.Y + meter.Height / 2) * 600 / this.Height;
                }
                else if (controlPointer.Name.ToString().Equals("myLevel")) {
                    level = (MyLevel) controlPointer;
                    i    = Convert.ToInt32(level.Tag.ToString());
                    gaugeHome[i].X  = (e.X + level.Width / 2) * 800 / this.Width;
                    gaugeHome[i].Y  = (e.Y + level.Height / 2) * 600 / this.Height;
                }
                else if (controlPointer.Name.ToString().Equals("myRotary")) {
                    rotary = (MyRotary) controlPointer;
                    i    = Convert.ToInt32(rotary.Tag.ToString());
                    gaugeHome[i].X  = (e.X + rotary.Width / 2) * 800 / this.Width;
                    gaugeHome[i].Y  = (e.Y + rotary.Height / 2) * 600 / this.Height;
                }
                else if (controlPointer.Name.ToString().Equals("thermometer")) {
                    thermometerHome.X = e.X * 800 / this.Width;
                    thermometerHome.Y = e.Y * 600 / this.Height;
                }
                else if (controlPointer.Name.ToString().Equals("voltmeter")) {
                    voltmeterHome.X   = e.X * 800 / this.Width;
                    voltmeterHome.Y   = e.Y * 600 / this.Height;
                }
            }
        }
        #endregion

        #region Site context menu items
        
        /// <summary>
        /// Opens the dial dialog filled from slot i's dial, plus the knob's ShowValue. On OK it
        /// copies every setting to both the dial and the knob and enables only the chosen look,
        /// re-centred on dialHome. On cancel nothing changes, and the dialog is disposed in both
        /// cases.
        /// </summary>
        private void configureDial(int i, DialStyle style) {

            DialCalForm  dialog = null;

            dialog                            = new DialCalForm();
            // style only preselects the dialog's choice; the result comes from dialog.Style after
            // OK.
            dialog.Style                      = style;
            dialog.NText                      = myDial[i].Text;
            dialog.Size                       = myDial[i].Size.Width;
            dialog.ScalePrecision             = myDial[i].ScalePrecision;
            dialog.ScaledMinimum              = myDial[i].ScaledMinimum;
            dialog.ScaledMaximum              = myDial[i].ScaledMaximum;
            dialog.LargeTicks                 = myDial[i].LargeTicks;
            dialog.SmallTicks                 = myDial[i].SmallTicks;
            // A bevel shows as checked only for BevelStyle.Single, the style LoadSite uses for
            // Double.
            dialog.Bevel                      = (myDial[i].Bevel.Style == BevelStyle.Single);
            dialog.NBackColor                 = myDial[i].BackColor;
            dialog.DialColor                  = myDial[i].DialColor;
            dialog.ShowValue                  = myKnob[i].ShowValue;
            if (dialog.ShowDialog() == DialogResult.OK) {
                myDial[i].Text              = dialog.NText;
                myKnob[i].Text              = dialog.NText;
                myDial[i].Size              = new Size(dialog.Size, dialog.Size);
                myKnob[i].Size              = myDial[i].Size;
                myDial[i].LargeTicks        = dialog.LargeTicks;
                myKnob[i].LargeTicks        = dialog.LargeTicks;
                myDial[i].ScaledMinimum     = dialog.ScaledMinimum;
                myKnob[i].ScaledMinimum     = dialog.ScaledMinimum;
                myDial[i].ScaledMaximum     = dialog.ScaledMaximum;
                myKnob[i].ScaledMaximum     = dialog.ScaledMaximum;
                myDial[i].SmallTicks        = dialog.SmallTicks;
                myKnob[i].SmallTicks        = dialog.SmallTicks;
                myDial[i].ScalePrecision    = dialog.ScalePrecision;
                myKnob[i].ScalePrecision    = dialog.ScalePrecision;
                myDial[i].Bevel.Style       = (dialog.Bevel) ? BevelStyle.Single : BevelStyle.None;
                myKnob[i].Bevel.Style       = (dialog.Bevel) ? BevelStyle.Single : BevelStyle.None;
                myDial[i].BackColor         = dialog.NBackColor;
                myKnob[i].BackColor         = dialog.NBackColor;
                myDial[i].DialColor         = dialog.DialColor;
                myKnob[i].DialColor         = dialog.DialColor;
                myKnob[i].ShowValue         = dialog.ShowValue;
                // Exactly one look is shown and enabled when the dialog returns Dial or Knob; any
                // other style leaves both hidden.
                myDial[i].Visible           = (dialog.Style == DialStyle.Dial);
                myDial[i].Enabled           = myDial[i].Visible;
                myKnob[i].Visible           = (dialog.Style == DialStyle.Knob);
                myKnob[i].Enabled           = myKnob[i].Visible;
                // Placing after resizing keeps the new size centred on the same home point.
                myDial[i].Location          = new Point(dialHome[i].X * this.Width / 800 - myDial[i].Width / 2, dialHome[i].Y * this.Height / 600 - myDial[i].Height / 2);
                myKnob[i].Location          = myDial[i].Location;
                myDial[i].Invalidate();
                myKnob[i].Invalidate();
            }
            dialog.Close();
            dialog.Dispose();
        }

        /// <summary>
        /// Same pattern as configureDial for the four analog styles. The dialog is always filled
        /// from the gauge of slot i, because all four styles hold the same settings, and on OK
        /// every setting is copied to all four.
        /// </summary>
        private void configureGauge(int i, GaugeStyle style) {

            GaugeCalForm  dialog = null;

            dialog = new GaugeCalForm();
            dialog.Style               = style;
            dialog.NText               = myGauge[i].Text;
            dialog.Size                = myGauge[i].Size.Width;
            dialog.ScalePrecision      = myGauge[i].ScalePrecision;
            dialog.ScaledMinimum       = myGauge[i].ScaledMinimum;
            dialog.ScaledMaximum       = myGauge[i].ScaledMaximum;
            dialog.LargeTicks          = myGauge[i].LargeTicks;
            dialog.SmallTicks          = myGauge[i].SmallTicks;
            dialog.Bevel               = (myGauge[i].Bevel.Style == BevelStyle.Single);
            dialog.DialColor           = myGauge[i].DialColor;
            dialog.NBackColor          = myGauge[i].BackColor;
            dialog.ShowGradient        = myGauge[i].ShowGradient;
            dialog.LowDangerValue      = myGauge[i].LowDangerValue;
            dialog.LowWarningValue     = myGauge[i].LowWarningValue;
            dialog.HighWarningValue    = myGauge[i].HighWarningValue;
            dialog.HighDangerValue     = myGauge[i].HighDangerValue;
            if (dialog.ShowDialog() == DialogResult.OK) {
                myGauge[i].Text          = dialog.NText;
                myMeter[i].Text          = dialog.NText;
                myLevel[i].Text          = dialog.NText;
                myRotary[i].Text          = dialog.NText;
                myGauge[i].LowDangerValue = dialog.LowDangerValue;
                myMeter[i].LowDangerValue = dialog.LowDangerValue;
                myLevel[i].LowDangerValue = dialog.LowDangerValue;
                myRotary[i].LowDangerValue = dialog.LowDangerValue;
                myGauge[i].LowWarningValue = dialog.LowWarningValue;
                myMeter[i].LowWarningValue = dialog.LowWarningValue;
                myLevel[i].LowWarningValue = dialog.LowWarningValue;
                myRotary[i].LowWarningValue = dialog.LowWarningValue;
                myGauge[i].HighWarningValue = dialog.HighWarningValue;
                myMeter[i].HighWarningValue = dialog.HighWarningValue;
                myLevel[i].HighWarningValue = dialog.HighWarningValue;
                myRotary[i].HighWarningValue = dialog.HighWarningValue;
                myGauge[i].HighDangerValue = dialog.HighDangerValue;
                myMeter[i].HighDangerValue = dialog.HighDangerValue;
                myLevel[i].HighDangerValue = dialog.HighDangerValue;
                myRotary[i].HighDangerValue = dialog.HighDangerValue;
                myGauge[i].ScaledMinimum = dialog.ScaledMinimum;
                myMeter[i].ScaledMinimum = dialog.ScaledMinimum;
                myLevel[i].ScaledMinimum = dialog.ScaledMinimum;
                myRotary[i].ScaledMinimum = dialog.ScaledMinimum;
                myGauge[i].ScaledMaximum = dialog.ScaledMaximum;
                myMeter[i].ScaledMaximum = dialog.ScaledMaximum;
                myLevel[i].ScaledMaximum = dialog.ScaledMaximum;
                myRotary[i].ScaledMaximum = dialog.ScaledMaximum;
                myGauge[i].ScalePrecision = dialog.ScalePrecision;
                myMeter[i].ScalePrecision = dialog.ScalePrecision;
                myLevel[i].ScalePrecision = dialog.ScalePrecision;
                myRotary[i].ScalePrecision = dialog.ScalePrecision;
                // Size follows the LoadSite rule: square gauge and rotary, a half-height meter,
                // and a level that keeps its height.
                myGauge[i].Size          = new Size(dialog.Size, dialog.Size);
                myMeter[i].Size          = new Size(dialog.Size, dialog.Size / 2);
                myLevel[i].Size          = new Size(dialog.Size, myLevel[i].Size.Height);
                myRotary[i].Size          = new Size(dialog.Size, dialog.Size);
                myGauge[i].LargeTicks    = dialog.LargeTicks;
                myMeter[i].LargeTicks    = dialog.LargeTicks;
                myLevel[i].LargeTicks    = dialog.LargeTicks;
                myRotary[i].LargeTicks    = dialog.LargeTicks;
                myGauge[i].SmallTicks    = dialog.SmallTicks;
                myMeter[i].SmallTicks    = dialog.SmallTicks;
                myLevel[i].SmallTicks    = dialog.SmallTicks;
                myRotary[i].SmallTicks    = dialog.SmallTicks;
                myGauge[i].Bevel.Style   = (dialog.Bevel) ? BevelStyle.Single : BevelStyle.None;
                myMeter[i].Bevel.Style   = (dialog.Bevel) ? BevelStyle.Single : BevelStyle.None;
                myLevel[i].Bevel.Style   = (dialog.Bevel) ? BevelStyle.Single : BevelStyle.None;
                myRotary[i].Bevel = dialog.Bevel;
                myGauge[i].DialColor     = dialog.DialColor;
                myRotary[i].DialColor = dialog.DialColor;
                myGauge[i].BackColor     = dialog.NBackColor;
                myMeter[i].BackColor     = dialog.NBackColor;
                myLevel[i].BackColor     = dialog.NBackColor;
                myRotary[i].BackColor     = dialog.NBackColor;
                myGauge[i].ShowGradient  = dialog.ShowGradient;
                myMeter[i].ShowGradient  = dialog.ShowGradient;
                myRotary[i].ShowGradient  = dialog.ShowGradient;
                myGauge[i].Location      = new Point(gaugeHome[i].X * this.Width / 800 - myGauge[i].Width / 2, gaugeHome[i].Y * this.Height / 600 - myGauge[i].Height / 2);
                myMeter[i].Location      = new Point(gaugeHome[i].X * this.Width / 800 - myMeter[i].Width / 2, gaugeHome[i].Y * this.Height / 600 - myMeter[i].Height / 2);
                myLevel[i].Location      = new Point(gaugeHome[i].X * this.Width / 800 - myLevel[i].Width / 2, gaugeHome[i].Y * this.Height / 600 - myLevel[i].Height / 2);
                myRotary[i].Location      = new Point(gaugeHome[i].X * this.Width / 800 - myGauge[i].Width / 2, gaugeHome[i].Y * this.Height / 600 - myGauge[i].Height / 2);
                // Only the style chosen in the dialog ends up visible and enabled.
                myGauge[i].Visible       = (dialog.Style == GaugeStyle.Gauge);
                myGauge[i].Enabled       = myGauge[i].Visible;
                myMeter[i].Visible       = (dialog.Style == GaugeStyle.Meter);
                myMeter[i].Enabled       = myMeter[i].Visible;
                myLevel[i].Visible       = (dialog.Style == GaugeStyle.Level);
                myLevel[i].Enabled       = myLevel[i].Visible;
                myRotary[i].Visible       = (dialog.Style == GaugeStyle.Rotary);
                myRotary[i].Enabled       = myRotary[i].Visible;
                // Invalidate makes each widget repaint with its new settings.
                myGauge[i].Invalidate();
                myMeter[i].Invalidate();
                myLevel[i].Invalidate();
                myRotary[i].Invalidate();
            }
            dialog.Close();
            dialog.Dispose();
        }

        private void menuItemGaugeConfigure_Click(object sender, System.EventArgs e) {
            // The Tag set in InitializeComponent holds the slot number as a string, and it is
            // converted back to an index. Each Configure handler differs only in the menu and the
            // preselected style.
            int i = Convert.ToInt32(((contextMenuGauge.SourceControl as MyGauge).Tag).ToString());
            configureGauge(i, GaugeStyle.Gauge);
        }

        private void menuItemMeterConfigure_Click(object sender, System.EventArgs e) {
            int i = Convert.ToInt32(((contextMenuMeter.SourceControl as MyMeter).Tag).ToString());
            configureGauge(i, GaugeStyle.Meter);
        }

        private void menuItemLevelConfigure_Click(object sender, System.EventArgs e) {
            int i = Convert.ToInt32(((contextMenuLevel.SourceControl as MyLevel).Tag).ToString());
            configureGauge(i, GaugeStyle.Level);
        }

        private void menuItemRotaryConfigure_Click(object sender, System.EventArgs e) {
            int i = Convert.ToInt32(((contextMenuRotary.SourceControl as MyRotary).Tag).ToString());
            configureGauge(i, GaugeStyle.Rotary);
        }

        private void menuItemDialConfigure_Click(object sender, System.EventArgs e) {
            int      i    = Convert.ToInt32(((contextMenuDial.SourceControl as MyDial).Tag).ToString());
            configureDial(i, DialStyle.Dial);
        }

        private void menuItemKnobConfigure_Click(object sender, System.EventArgs e) {
            int      i    = Convert.ToInt32(((contextMenuKnob.SourceControl as MyKnob).Tag).ToString());
            configureDial(i, DialStyle.Knob);
        }

        /// <summary>
        /// The dialog works on its own preview lamp. Only text and size are copied back, and only
        /// on OK.
        /// </summary>
        private void menuItemLedConfigure_Click(object sender, System.EventArgs e) {
            LedForm  dialog = null;
            int      i   = Convert.ToInt32(((contextMenuLed.SourceControl as Led).Tag).ToString());
            dialog             = new LedForm();
            dialog.led.Text = led[i].Text;
            dialog.led.Size = led[i].Size;
            dialog.InitialDialog();
            if (dialog.ShowDialog() == DialogResult.OK) {
                led[i].Text  = dialog.led.Text;
                led[i].Size  = dialog.led.Size;
            }
            dialog.Close();
            dialog.Dispose();
        }

        /// <summary>
        /// Same as the lamp dialog, but for a rocker switch: text and size are copied back on OK.
        /// </summary>
        private void menuItemSwitchConfigure_Click(object sender, System.EventArgs e) {
            RockerForm  dialog = null;
            int         i   = Convert.ToInt32(((contextMenuSwitch.SourceControl as Rocker).Tag).ToString());
            dialog                = new RockerForm();
            dialog.rocker.Text = rocker[i].Text;
            dialog.rocker.Size = rocker[i].Size;
            dialog.InitialDialog();
            if (dialog.ShowDialog() == DialogResult.OK) {
                rocker[i].Text  = dialog.rocker.Text;
                rocker[i].Size  = dialog.rocker.Size;
            }
            dialog.Close();
            dialog.Dispose();
        }

        /// <summary>
        /// Places every widget again from its home point whenever the control changes size. It is
        /// also how InitializeComponent sets the first layout. Centred widgets subtract half their
        /// size; lamps, rockers, the thermometer and the voltmeter use the scaled point as their
        /// top-left.
        /// </summary>
        private void Site1_Resize(Object sender, System.EventArgs e) {
            int   i = 0;
            int   j = 0;

            for (i = 0; i < 8; i++) {
                myGauge[i].Location = new Point(gaugeHome[i].X * this.Width / 800 - myGauge[i].Width / 2, gaugeHome[i].Y * this.Height / 600 - myGauge[i].Height / 2);
                myMeter[i].Location = new Point(gaugeHome[i].X * this.Width / 800 - myMeter[i].Width / 2, gaugeHome[i].Y * this.Height / 600 - myMeter[i].Height / 2);
                myLevel[i].Location = new Point(gaugeHome[i].X * this.Width / 800 - myLevel[i].Width / 2, gaugeHome[i].Y * this.Height / 600 - myLevel[i].Height / 2);
                myRotary[i].Location = new Point(gaugeHome[i].X * this.Width / 800 - myRotary[i].Width / 2, gaugeHome[i].Y * this.Height / 600 - myRotary[i].Height / 2);
            }

            for (j = 0; j < 4; j++) {
                myDial[j].Location     = new Point(dialHome[j].X * this.Width / 800 - myDial[j].Width / 2, dialHome[j].Y * this.Height / 600 - myDial[j].Height / 2);
                myKnob[j].Location     = myDial[j].Location;
                led[j].Location        = new Point(ledHome[j].X * this.Width / 800, ledHome[j].Y * this.Height / 600);
                rocker[j].Location     = new Point(rockerHome[j].X * this.Width / 800, rockerHome[j].Y * this.Height / 600);
            }

            thermometer.Location = new Point(thermometerHome.X * this.Width / 800, thermometerHome.Y * this.Height / 600);
            voltmeter.Location     = new Point(voltmeterHome.X * this.Width / 800, voltmeterHome.Y * this.Height / 600);
            return;
        }

        /// <summary>
        /// Each slot's item in the form menu is found by its offset from the first item of its
        /// group, as in LoadSite.
        /// </summary>
        private void menuItemGaugeHide_Click(object sender, System.EventArgs e) {
            // Hiding also unchecks the slot's item in the form menu. For example the gauge in slot
            // 2 unchecks Analog 3 at menu index 2.
            int index = Convert.ToInt32(((contextMenuGauge.SourceControl as MyGauge).Tag).ToString());
            contextMenuForm.MenuItems[menuItemAnalog1.Index + index].Checked = false;
            myGauge[index].Visible = false;
            myGauge[index].Enabled = false;
        }

        private void menuItemMeterHide_Click(object sender, System.EventArgs e) {
            int index = Convert.ToInt32(((contextMenuMeter.SourceControl as MyMeter).Tag).ToString());
            contextMenuForm.MenuItems[menuItemAnalog1.Index + index].Checked = false;
            myMeter[index].Visible = false;
            myMeter[index].Enabled = false;
        }

        private void menuItemBargraphHide_Click(object sender, System.EventArgs e) {
            int index = Convert.ToInt32(((contextMenuLevel.SourceControl as MyLevel).Tag).ToString());
            contextMenuForm.MenuItems[menuItemAnalog1.Index + index].Checked = false;
            myLevel[index].Visible = false;
            myLevel[index].Enabled = false;
        }

        private void menuItemRotaryHide_Click(object sender, System.EventArgs e) {
            int index = Convert.ToInt32(((contextMenuRotary.SourceControl as MyRotary).Tag).ToString());
            contextMenuForm.MenuItems[menuItemAnalog1.Index + index].Checked = false;
            myRotary[index].Visible = false;
            myRotary[index].Enabled = false;
        }

        /// <summary>
        /// The dial and the knob share the slot's Dial item, which starts at menu index 9.
        /// </summary>
        private void menuItemDialHide_Click(object sender, System.EventArgs e) {
            int index = Convert.ToInt32(((contextMenuDial.SourceControl as MyDial).Tag).ToString());
            contextMenuForm.MenuItems[menuItemDial1.Index + index].Checked = false;
            myDial[index].Visible = false;
            myDial[index].Enabled = false;
        }

        private void menuItemKnobHide_Click(object sender, System.EventArgs e) {
            int index = Convert.ToInt32(((contextMenuKnob.SourceControl as MyKnob).Tag).ToString());
            contextMenuForm.MenuItems[menuItemDial1.Index + index].Checked = false;
            myKnob[index].Visible = false;
            myKnob[index].Enabled = false;
        }

        /// <summary>
        /// Output items start at menu index 14.
        /// </summary>
        private void menuItemSwitchHide_Click(object sender, System.EventArgs e) {
            int index = Convert.ToInt32(((contextMenuSwitch.SourceControl as Rocker).Tag).ToString());
            contextMenuForm.MenuItems[menuItemOutput1.Index + index].Checked = false;
            rocker[index].Visible = false;
            rocker[index].Enabled = false;
        }

        /// <summary>
        /// Input items start at menu index 19.
        /// </summary>
        private void menuItemLedHide_Click(object sender, System.EventArgs e) {
            int index = Convert.ToInt32(((contextMenuLed.SourceControl as Led).Tag).ToString());
            contextMenuForm.MenuItems[menuItemInput1.Index + index].Checked = false;
            led[index].Visible = false;
            led[index].Enabled = false;
        }

        private void menuItemThermometerHide_Click(object sender, System.EventArgs e) {
            menuItemTemperature.Checked = false;
            thermometer.Visible = false;
            thermometer.Enabled = false;
        }

        private void menuItemVoltmeterHide_Click(object sender, System.EventArgs e) {
            menuItemVoltage.Checked = false;
            voltmeter.Visible = false;
            voltmeter.Enabled = false;
        }

        #endregion
        #region Timers functions
        /// <summary>
        /// A poll: the update timer stops until a matching reply restarts it, a packet is
        /// requested, and the 500 ms retry timer starts with 10 resends left.
        /// </summary>
        private void timerUpdate_Tick(object sender, System.Timers.ElapsedEventArgs e) {
            timerUpdate.Stop();
            timerRetry.Stop();
            send_data_packet(e);
            timerRetry.Start();
            retry_counter = 10;
        }

        private void timerRetry_Tick(object sender, System.Timers.ElapsedEventArgs e) {
            // While the count lasts, each 500 ms tick resends. From a poll, resends go out at
            // about 0.5 to 5.0 s and the tick at about 5.5 s gives up.
            if (retry_counter != 0) {
                timerRetry.Stop();
                send_data_packet(e);
                timerRetry.Start();
                retry_counter--;
            }
            else {
                timerRetry.Stop();
                // Goes offline through the Online setter: it stops the timers, brings the context
                // menus back, sets status 0 and raises StatusChanged to show the site timed out.
                Online = false;
            }
        }

        /// <summary>
        /// Fires 200 ms after the last output change and sends once for the whole burst, then
        /// enters the same retry cycle as a poll.
        /// </summary>
        private void timerDebounce_Tick(object sender, System.Timers.ElapsedEventArgs e) {
            timerDebounce.Stop();
            timerUpdate.Stop();
            timerRetry.Stop();
            send_data_packet(e);
            timerRetry.Start();
            retry_counter = 10;
        }

        #endregion
        #region Child event watchers

        /// <summary>
        /// Wired to every dial's and knob's ValueChanged and every rocker's CheckedChanged. While
        /// online, each change restarts the 200 ms debounce and holds off polling and retries, so a
        /// fast run of changes sends one packet. Offline changes are ignored.
        /// </summary>
        private void outputValuesChanged(object sender, System.EventArgs e) {
            if (m_online) {
                // Values have changed. Request updated data.
                timerUpdate.Stop();
                timerRetry.Stop();
                timerDebounce.Stop();       // De-bounce switch events if rapid changes.
                timerDebounce.Start();
            }
        }

        #endregion

        /// <summary>
        /// Passes the caller's event args through, either empty or the timer's ElapsedEventArgs.
        /// Nothing happens when no handler is attached.
        /// </summary>
        private void send_data_packet(EventArgs e) {
            if (OutputsChanged != null)
                OutputsChanged(this, e);
        }
   }
}
