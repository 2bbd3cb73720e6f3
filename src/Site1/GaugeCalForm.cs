/*
 * Provides a configuration dialog that previews one of four display widgets (round gauge, meter,
 * level bar, rotary) and edits the settings they share. All four widgets get every change, so
 * switching style keeps the settings. Only the widget for the chosen style is visible. Callers
 * fill the dialog through the public properties, show it, and read the same properties back after
 * OK. Text boxes are checked in Validating handlers and applied in Validated handlers. Scroll bars
 * act as step buttons: after each click they return to a resting value of 5.
 */
namespace Site1;

using NineRays.Win.Widgets;
using System;
using System.ComponentModel;

public class GaugeCalForm : global::System.Windows.Forms.Form
{
    /// <summary>
    /// The group box's X coordinate is the right edge of the preview area, so the Size setter and
    /// the size scroll handler centre the widgets to the left of it.
    /// </summary>
    private global::System.Windows.Forms.GroupBox groupBoxStyle;

    private global::System.Windows.Forms.RadioButton radioButtonGauge;

    private global::System.Windows.Forms.RadioButton radioButtonMeter;

    private global::System.Windows.Forms.RadioButton radioButtonLevel;

    private global::System.Windows.Forms.RadioButton radioButtonRotary;

    /// <summary>
    /// Backing field for Style; the radio button handlers also write it when the user picks a
    /// style.
    /// </summary>
    private GaugeStyle m_style;

    private global::NineRays.Win.Widgets.MyGauge myGauge;

    /// <summary>
    /// Not created in InitializeComponent; the constructor creates it. Any member that touches it
    /// must run after construction.
    /// </summary>
    private MyRotary myRotary;
    private global::System.Windows.Forms.TextBox textBoxName;

    private global::System.Windows.Forms.TextBox textBoxMinimum;

    private global::System.Windows.Forms.TextBox textBoxMaximum;

    private global::System.Windows.Forms.VScrollBar vScrollBarSize;

    private global::System.Windows.Forms.VScrollBar vScrollBarPrecision;

    private global::System.Windows.Forms.VScrollBar vScrollBarLargeTicks;

    private global::System.Windows.Forms.VScrollBar vScrollBarSmallTicks;

    private global::System.Windows.Forms.Label labelMaximum;

    /// <summary>
    /// Shared by both validation paths; each Validated handler clears the message its Validating
    /// handler set.
    /// </summary>
    private global::System.Windows.Forms.ErrorProvider errorProvider1;

    private global::System.Windows.Forms.Label labelName;

    private global::System.Windows.Forms.Label labelMinimum;

    private global::System.Windows.Forms.Button buttonCancel;

    private global::System.Windows.Forms.Button buttonOK;

    private global::System.Windows.Forms.Label labelSize;

    /// <summary>
    /// Its Y coordinate is the bottom edge of the preview area, so the widgets are centred
    /// vertically above it.
    /// </summary>
    private global::System.Windows.Forms.Label labelLargeTicks;


    private global::System.Windows.Forms.Label labelPrecision;

    private global::System.Windows.Forms.Label labelSmallTicks;

    private global::System.Windows.Forms.CheckBox checkBoxBevel;

    private global::System.Windows.Forms.CheckBox checkBoxGradient;

    private global::System.Windows.Forms.Button buttonDialColor;

    private global::System.Windows.Forms.Button buttonBackColor;

    /// <summary>
    /// Shared by the Dial and Background buttons; the constructor fills its custom colour slots.
    /// </summary>
    private global::System.Windows.Forms.ColorDialog colorDialog;

    private global::System.Windows.Forms.TextBox textBoxLowDanger;

    private global::System.Windows.Forms.TextBox textBoxLowWarning;

    private global::System.Windows.Forms.TextBox textBoxHighWarning;

    private global::System.Windows.Forms.TextBox textBoxHighDanger;

    private global::System.Windows.Forms.CheckBox checkBoxLowWarning;

    private global::System.Windows.Forms.CheckBox checkBoxHighWarning;

    private global::System.Windows.Forms.CheckBox checkBoxHighDanger;

    private global::System.Windows.Forms.CheckBox checkBoxLowDanger;

    private global::NineRays.Win.Widgets.MyLevel myLevel;

    private global::NineRays.Win.Widgets.MyMeter myMeter;
    /// <summary>
    /// Never assigned here, so Dispose only disposes it when it is non-null.
    /// </summary>
    private global::System.ComponentModel.Container components;

    /// <summary>
    /// Builds the designer controls first, then adds the rotary widget, which the designer code
    /// does not create. Finally it seeds the colour dialog's custom colours.
    /// </summary>
    public GaugeCalForm()
    {

        var customColors = new int[16];
        this.InitializeComponent();
        this.myRotary = new MyRotary();
        this.myRotary.TabIndex = 0;
        this.Controls.Add(this.myRotary);

        // ColorDialog.CustomColors takes colours with blue in the high byte and red in the low
        // byte, so the red and blue bytes of the ARGB value are swapped and alpha is dropped. For
        // example, ARGB 0xFF102030 becomes 0x30<<16 + 0x2000 + 0x10 = 0x302010.
        customColors[0] = ((global::System.Drawing.SystemColors.Control.ToArgb() & 255) << 16) +
          (global::System.Drawing.SystemColors.Control.ToArgb() & 65280) +
          ((global::System.Drawing.SystemColors.Control.ToArgb() & 16711680) >> 16);

        // Every one of the 16 custom slots gets the form's background colour, so the palette
        // starts uniform.
        for (int i = 1; i < 16; i = i + 1)
        {
            customColors[i] = customColors[0];
        }

        this.colorDialog.CustomColors = customColors;
    }

    /// <summary>
    /// The setter hides all widgets and clears all radio buttons before enabling one. Checking a
    /// radio button raises its CheckedChanged handler, which also sets m_style and the button
    /// enable states; the switch then applies its own disables after that handler. A value outside
    /// the four cases leaves every widget hidden.
    /// </summary>
    public GaugeStyle Style
    {
        get { return this.m_style; }
        set
        {
            this.myGauge.Visible = false;
            this.myMeter.Visible = false;
            this.myLevel.Visible = false;
            this.myRotary.Visible = false;
            this.radioButtonGauge.Checked = false;
            this.radioButtonMeter.Checked = false;
            this.radioButtonLevel.Checked = false;
            this.radioButtonRotary.Checked = false;
            this.m_style = value;
            switch (this.m_style)
            {
                case GaugeStyle.Gauge:
                    this.myGauge.Visible = true;
                    this.radioButtonGauge.Checked = true;
                    break;
                case GaugeStyle.Meter:
                    this.myMeter.Visible = true;
                    this.radioButtonMeter.Checked = true;
                    // The meter takes its dial colour through BackColor (see DialColor), so a
                    // separate background colour is not offered for it.
                    this.buttonBackColor.Enabled = false;
                    break;
                case GaugeStyle.Level:
                    this.myLevel.Visible = true;
                    this.radioButtonLevel.Checked = true;
                    // The level widget has no gradient or dial colour in this form: ShowGradient
                    // and DialColor never reach it.
                    this.checkBoxGradient.Enabled = false;
                    this.buttonDialColor.Enabled = false;
                    break;
                case GaugeStyle.Rotary:
                    this.myRotary.Visible = true;
                    this.radioButtonRotary.Checked = true;
                    break;

            }
        }
    }

    /// <summary>
    /// Writing the check box raises checkBoxBevel_CheckedChanged when the value changes, which
    /// repeats this styling and also repaints. The assignments here cover the case where the box
    /// already held the value.
    /// </summary>
    public bool Bevel
    {
        get { return this.checkBoxBevel.Checked; }
        set
        {
            this.checkBoxBevel.Checked = value;

            if (value)
            {
                this.myGauge.Bevel.Style = global::NineRays.Win.Widgets.BevelStyle.Diffuse;
                this.myMeter.Bevel.Style = global::NineRays.Win.Widgets.BevelStyle.Diffuse;
                this.myLevel.Bevel.Style = global::NineRays.Win.Widgets.BevelStyle.Diffuse;
            }
            else
            {
                this.myGauge.Bevel.Style = global::NineRays.Win.Widgets.BevelStyle.None;
                this.myMeter.Bevel.Style = global::NineRays.Win.Widgets.BevelStyle.None;
                this.myLevel.Bevel.Style = global::NineRays.Win.Widgets.BevelStyle.None;
            }
            // The rotary widget takes a plain bool, while the other three use a bevel style enum.
            this.myRotary.Bevel = value;

        }
    }

    /// <summary>
    /// Read from the round gauge only. The meter is not set, because its BackColor carries the dial
    /// colour instead.
    /// </summary>
    public global::System.Drawing.Color NBackColor
    {
        get
        {
            return this.myGauge.BackColor;

        }
        set
        {
            this.myGauge.BackColor = value;
            this.myLevel.BackColor = value;
            this.myRotary.BackColor = value;
        }
    }

    /// <summary>
    /// For the meter, the dial colour is written to BackColor; the level widget is not touched.
    /// </summary>
    public global::System.Drawing.Color DialColor
    {
        get
        {
            return this.myGauge.DialColor;

        }

        set
        {
            this.myGauge.DialColor = value;
            this.myMeter.BackColor = value;
            this.myRotary.DialColor = value;
        }
    }

    /// <summary>
    /// Setting the text box raises textBoxName_TextChanged when the text differs, which copies it
    /// to the widgets again; the direct writes make the result the same either way.
    /// </summary>
    public string NText
    {
        get { return this.textBoxName.Text; }
        set
        {
            this.textBoxName.Text = value;
            this.myGauge.Text = value;
            this.myMeter.Text = value;
            this.myLevel.Text = value;
            this.myRotary.Text = value;
        }
    }

    /// <summary>
    /// The getter reads only the round gauge, on the rule that all four widgets hold the same
    /// value.
    /// </summary>
    public int LargeTicks
    {
        get { return this.myGauge.LargeTicks; }
        set
        {
            this.myGauge.LargeTicks = value;
            this.myMeter.LargeTicks = value;
            this.myLevel.LargeTicks = value;
            this.myRotary.LargeTicks = value;
        }
    }

    public int SmallTicks
    {
        get { return this.myGauge.SmallTicks; }
        set
        {
            this.myGauge.SmallTicks = value;
            this.myMeter.SmallTicks = value;
            this.myLevel.SmallTicks = value;
            this.myRotary.SmallTicks = value;
        }
    }

    /// <summary>
    /// The text box is formatted with the gauge's current precision, so set ScalePrecision before
    /// this property to get the intended decimals. For example, precision 1 and value 12.345
    /// display as "12.3".
    /// </summary>
    public double ScaledMaximum
    {
        get { return this.myGauge.ScaledMaximum; }
        set
        {
            this.myGauge.ScaledMaximum = value;
            this.myMeter.ScaledMaximum = value;
            this.myLevel.ScaledMaximum = value;
            this.myRotary.ScaledMaximum = value;
            this.textBoxMaximum.Text = value.ToString("F" + this.myGauge.ScalePrecision);

        }
    }

    /// <summary>
    /// Formatting follows the same rule as ScaledMaximum: "F" plus ScalePrecision, taken from the
    /// round gauge at the time of the call.
    /// </summary>
    public double ScaledMinimum
    {
        get { return this.myGauge.ScaledMinimum; }
        set
        {
            this.myGauge.ScaledMinimum = value;
            this.myMeter.ScaledMinimum = value;
            this.myLevel.ScaledMinimum = value;
            this.myRotary.ScaledMinimum = value;
            this.textBoxMinimum.Text = value.ToString("F" + this.myGauge.ScalePrecision);

        }
    }

    /// <summary>
    /// Only the widgets are updated. The min/max text boxes keep their formatting until
    /// ScaledMinimum or ScaledMaximum is set, or the precision scroll bar is used.
    /// </summary>
    public int ScalePrecision
    {
        get { return this.myGauge.ScalePrecision; }
        set
        {
            this.myGauge.ScalePrecision = value;
            this.myMeter.ScalePrecision = value;
            this.myLevel.ScalePrecision = value;
            this.myRotary.ScalePrecision = value;
        }
    }

    /// <summary>
    /// When the check box is off, the getter returns -1000 regardless of the widget. This is the
    /// same value that unchecking writes into the widgets, so callers can treat it as "threshold
    /// unused".
    /// </summary>
    public int LowWarningValue
    {
        get
        {
            int val;
            if (this.checkBoxLowWarning.Checked)
            {
                val = this.myGauge.LowWarningValue;
            }
            else
            {
                val = -1000;
            }
            return val;

        }
        set
        {
            // A negative value means "no low warning": the box is reset to "0" and disabled, and
            // the check box is left as it is. The value is still passed to the widgets unchanged.
            if (value < 0)
            {
                this.textBoxLowWarning.Text = "0";
                this.textBoxLowWarning.Enabled = false;
            }
            else
            {
                this.checkBoxLowWarning.Checked = true;
                this.textBoxLowWarning.Text = value.ToString();
                this.textBoxLowWarning.Enabled = true;
            }

            this.myGauge.LowWarningValue = value;
            this.myMeter.LowWarningValue = value;
            this.myLevel.LowWarningValue = value;
            this.myRotary.LowWarningValue = value;

        }
    }

    /// <summary>
    /// Mirrors LowWarningValue: -1000 when unchecked; a negative value disables the text box and
    /// shows "0".
    /// </summary>
    public int LowDangerValue
    {
        get
        {
            int val;
            if (this.checkBoxLowDanger.Checked)
            {
                val = this.myGauge.LowDangerValue;
            }
            else
            {
                val = -1000;
            }
            return val;

        }
        set
        {
            if (value < 0)
            {
                this.textBoxLowDanger.Text = "0";
                this.textBoxLowDanger.Enabled = false;
            }
            else
            {
                this.checkBoxLowDanger.Checked = true;
                this.textBoxLowDanger.Text = value.ToString();
                this.textBoxLowDanger.Enabled = true;
            }
            this.myGauge.LowDangerValue = value;
            this.myMeter.LowDangerValue = value;
            this.myLevel.LowDangerValue = value;
            this.myRotary.LowDangerValue = value;

        }
    }

    /// <summary>
    /// Upper thresholds use the opposite convention: 1000 when unchecked, and any value above 100
    /// disables the text box and shows "100".
    /// </summary>
    public int HighWarningValue
    {
        get
        {
            int val;
            if (this.checkBoxHighWarning.Checked)
            {
                val = this.myGauge.HighWarningValue;
            }
            else
            {
                val = 1000;
            }

            return val;
        }

        set
        {
            // The threshold boxes work in percent (0 to 100), so anything above 100 is treated as
            // "off" for display, and the raw value still goes to the widgets.
            if (value > 100)
            {
                this.textBoxHighWarning.Text = "100";
                this.textBoxHighWarning.Enabled = false;
            }
            else
            {
                this.checkBoxHighWarning.Checked = true;
                this.textBoxHighWarning.Text = value.ToString();
                this.textBoxHighWarning.Enabled = true;
            }

            this.myGauge.HighWarningValue = value;
            this.myMeter.HighWarningValue = value;
            this.myLevel.HighWarningValue = value;
            this.myRotary.HighWarningValue = value;
        }
    }

    /// <summary>
    /// Same convention as HighWarningValue: 1000 when unchecked; above 100 disables the box and
    /// shows "100".
    /// </summary>
    public int HighDangerValue
    {
        get
        {
            int val;
            if (this.checkBoxHighDanger.Checked)
            {
                val = this.myGauge.HighDangerValue;
            }
            else
            {
                val = 1000;
            }
            return val;

        }
        set
        {
            if (value > 100)
            {
                this.textBoxHighDanger.Text = "100";
                this.textBoxHighDanger.Enabled = false;
            }
            else
            {
                this.checkBoxHighDanger.Checked = true;
                this.textBoxHighDanger.Text = value.ToString();
                this.textBoxHighDanger.Enabled = true;
            }

            this.myGauge.HighDangerValue = value;
            this.myMeter.HighDangerValue = value;
            this.myLevel.HighDangerValue = value;
            this.myRotary.HighDangerValue = value;
        }
    }

    /// <summary>
    /// The level widget is not updated, matching the gradient check box being disabled for the
    /// Level style.
    /// </summary>
    public bool ShowGradient
    {
        get { return this.checkBoxGradient.Checked; }
        set
        {
            this.checkBoxGradient.Checked = value;
            this.myGauge.ShowGradient = value;
            this.myMeter.ShowGradient = value;
            this.myRotary.ShowGradient = value;
        }
    }

    /// <summary>
    /// The setter clamps to 136..256, then sizes and centres every widget. Round and rotary are
    /// square; the meter is half as tall; the level keeps a height of 136. For example, with 200: x
    /// = (304-200)/2 = 52 for all, y = (266-200)/2 = 33 for the gauge, and the meter (height 100)
    /// gets y = (266-100)/2 = 83.
    /// </summary>
    public int Size
    {
        // The round gauge's width is the reference size for all four widgets.
        get { return this.myGauge.Width; }
        set
        {
            if (value < 136)
            {
                value = 136;
            }

            if (value > 256)
            {
                value = 256;
            }

            this.myGauge.Size = new global::System.Drawing.Size(value, value);
            this.myGauge.Location = new global::System.Drawing.Point(
              (this.groupBoxStyle.Location.X - value) / 2, (this.labelLargeTicks.Location.Y - value) / 2);
            this.myMeter.Size = new global::System.Drawing.Size(value, value / 2);
            this.myMeter.Location = new global::System.Drawing.Point(
              (this.groupBoxStyle.Location.X - value) / 2,
              (this.labelLargeTicks.Location.Y - (value / 2)) / 2);
            // The level's vertical position uses its own Height after resizing, so it is always
            // centred for its fixed height of 136.
            this.myLevel.Size = new global::System.Drawing.Size(value, 136);
            this.myLevel.Location = new global::System.Drawing.Point(
              (this.groupBoxStyle.Location.X - value) / 2, (this.labelLargeTicks.Location.Y - this.myLevel.Height) / 2);
            this.myRotary.Size = new global::System.Drawing.Size(value, value);
            this.myRotary.Location = new global::System.Drawing.Point(
              (this.groupBoxStyle.Location.X - value) / 2, (this.labelLargeTicks.Location.Y - value) / 2);

        }
    }

    /// <summary>
    /// Disposes the component container only on an explicit dispose, then lets the base form
    /// release the controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Designer layout: creates and places the controls and wires their events. The preview widgets
    /// start hidden and disabled, so they only display. Each scroll bar rests at 5. The threshold
    /// boxes start disabled, showing "0" for the low ones and "100" for the high ones.
    /// </summary>
    private void InitializeComponent()
    {
        this.myGauge = new global::NineRays.Win.Widgets.MyGauge();
        this.textBoxName = new global::System.Windows.Forms.TextBox();
        this.textBoxMinimum = new global::System.Windows.Forms.TextBox();
        this.textBoxMaximum = new global::System.Windows.Forms.TextBox();
        this.textBoxLowDanger = new global::System.Windows.Forms.TextBox();
        this.textBoxLowWarning = new global::System.Windows.Forms.TextBox();
        this.labelName = new global::System.Windows.Forms.Label();
        this.labelMinimum = new global::System.Windows.Forms.Label();
        this.labelMaximum = new global::System.Windows.Forms.Label();
        this.buttonCancel = new global::System.Windows.Forms.Button();
        this.buttonOK = new global::System.Windows.Forms.Button();
        this.vScrollBarSize = new global::System.Windows.Forms.VScrollBar();
        this.vScrollBarPrecision = new global::System.Windows.Forms.VScrollBar();
        this.vScrollBarLargeTicks = new global::System.Windows.Forms.VScrollBar();
        this.vScrollBarSmallTicks = new global::System.Windows.Forms.VScrollBar();
        this.labelSize = new global::System.Windows.Forms.Label();
        this.labelPrecision = new global::System.Windows.Forms.Label();
        this.labelLargeTicks = new global::System.Windows.Forms.Label();
        this.labelSmallTicks = new global::System.Windows.Forms.Label();
        this.errorProvider1 = new global::System.Windows.Forms.ErrorProvider();
        this.checkBoxBevel = new global::System.Windows.Forms.CheckBox();
        this.checkBoxGradient = new global::System.Windows.Forms.CheckBox();
        this.buttonDialColor = new global::System.Windows.Forms.Button();
        this.buttonBackColor = new global::System.Windows.Forms.Button();
        this.colorDialog = new global::System.Windows.Forms.ColorDialog();
        this.checkBoxLowDanger = new global::System.Windows.Forms.CheckBox();
        this.checkBoxLowWarning = new global::System.Windows.Forms.CheckBox();
        this.checkBoxHighWarning = new global::System.Windows.Forms.CheckBox();
        this.checkBoxHighDanger = new global::System.Windows.Forms.CheckBox();
        this.textBoxHighWarning = new global::System.Windows.Forms.TextBox();
        this.textBoxHighDanger = new global::System.Windows.Forms.TextBox();
        this.myLevel = new global::NineRays.Win.Widgets.MyLevel();
        this.myMeter = new global::NineRays.Win.Widgets.MyMeter();
        this.groupBoxStyle = new global::System.Windows.Forms.GroupBox();
        this.radioButtonRotary = new global::System.Windows.Forms.RadioButton();
        this.radioButtonLevel = new global::System.Windows.Forms.RadioButton();
        this.radioButtonMeter = new global::System.Windows.Forms.RadioButton();
        this.radioButtonGauge = new global::System.Windows.Forms.RadioButton();
        this.groupBoxStyle.SuspendLayout();
        this.SuspendLayout();
        //
        // myGauge
        //
        this.myGauge.Bevel.Style = global::NineRays.Win.Widgets.BevelStyle.None;
        this.myGauge.Enabled = false;
        this.myGauge.Increment = 1;
        this.myGauge.Location = new global::System.Drawing.Point(0, 0);
        this.myGauge.Name = "myGauge";
        this.myGauge.TabIndex = 0;
        this.myGauge.Visible = false;
        //
        // textBoxName
        //
        this.textBoxName.Location = new global::System.Drawing.Point(488, 32);
        this.textBoxName.Name = "textBoxName";
        this.textBoxName.TabIndex = 1;
        this.textBoxName.Text = "";
        this.textBoxName.TextChanged += new global::System.EventHandler(this.textBoxName_TextChanged);
        //
        // textBoxMinimum
        //
        this.textBoxMinimum.Location = new global::System.Drawing.Point(488, 88);
        this.textBoxMinimum.Name = "textBoxMinimum";
        this.textBoxMinimum.TabIndex = 2;
        this.textBoxMinimum.Text = "";
        this.textBoxMinimum.Validating += new global::System.ComponentModel.CancelEventHandler(this.textBoxFloat_Validating);
        this.textBoxMinimum.Validated += new global::System.EventHandler(this.textBoxMinMax_Validated);
        //
        // textBoxMaximum
        //
        this.textBoxMaximum.Location = new global::System.Drawing.Point(488, 120);
        this.textBoxMaximum.Name = "textBoxMaximum";
        this.textBoxMaximum.TabIndex = 3;
        this.textBoxMaximum.Text = "";
        this.textBoxMaximum.Validating += new global::System.ComponentModel.CancelEventHandler(this.textBoxFloat_Validating);
        this.textBoxMaximum.Validated += new global::System.EventHandler(this.textBoxMinMax_Validated);
        //
        // textBoxLowDanger
        //
        this.textBoxLowDanger.Enabled = false;
        this.textBoxLowDanger.Location = new global::System.Drawing.Point(536, 176);
        this.textBoxLowDanger.Name = "textBoxLowDanger";
        this.textBoxLowDanger.Size = new global::System.Drawing.Size(48, 20);
        this.textBoxLowDanger.TabIndex = 4;
        this.textBoxLowDanger.Text = "0";
        this.textBoxLowDanger.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
        this.textBoxLowDanger.Validating += new global::System.ComponentModel.CancelEventHandler(this.textBoxDanger_Validating);
        this.textBoxLowDanger.Validated += new global::System.EventHandler(this.textBoxDanger_Validated);
        //
        // textBoxLowWarning
        //
        this.textBoxLowWarning.Enabled = false;
        this.textBoxLowWarning.Location = new global::System.Drawing.Point(536, 208);
        this.textBoxLowWarning.Name = "textBoxLowWarning";
        this.textBoxLowWarning.Size = new global::System.Drawing.Size(48, 20);
        this.textBoxLowWarning.TabIndex = 5;
        this.textBoxLowWarning.Text = "0";
        this.textBoxLowWarning.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
        this.textBoxLowWarning.Validating += new global::System.ComponentModel.CancelEventHandler(this.textBoxDanger_Validating);
        this.textBoxLowWarning.Validated += new global::System.EventHandler(this.textBoxDanger_Validated);
        //
        // labelName
        //
        this.labelName.Location = new global::System.Drawing.Point(416, 32);
        this.labelName.Name = "labelName";
        this.labelName.Size = new global::System.Drawing.Size(56, 23);
        this.labelName.TabIndex = 0;
        this.labelName.Text = "NAME";
        this.labelName.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
        //
        // labelMinimum
        //
        this.labelMinimum.Location = new global::System.Drawing.Point(416, 88);
        this.labelMinimum.Name = "labelMinimum";
        this.labelMinimum.Size = new global::System.Drawing.Size(56, 23);
        this.labelMinimum.TabIndex = 0;
        this.labelMinimum.Text = "MINIMUM";
        this.labelMinimum.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
        //
        // labelMaximum
        //
        this.labelMaximum.Location = new global::System.Drawing.Point(408, 120);
        this.labelMaximum.Name = "labelMaximum";
        this.labelMaximum.Size = new global::System.Drawing.Size(64, 23);
        this.labelMaximum.TabIndex = 0;
        this.labelMaximum.Text = "MAXIMUM";
        this.labelMaximum.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;

        this.buttonCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.Location = new global::System.Drawing.Point(448, 332);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.Size = new global::System.Drawing.Size(64, 23);
        this.buttonCancel.TabIndex = 20;
        this.buttonCancel.Text = "CANCEL";
        //
        // buttonOK
        //
        this.buttonOK.DialogResult = global::System.Windows.Forms.DialogResult.OK;
        this.buttonOK.Location = new global::System.Drawing.Point(528, 332);
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.Size = new global::System.Drawing.Size(64, 23);
        this.buttonOK.TabIndex = 21;
        this.buttonOK.Text = "OK";
        //
        // vScrollBarSize
        //
        this.vScrollBarSize.Location = new global::System.Drawing.Point(120, 302);
        this.vScrollBarSize.Name = "vScrollBarSize";
        this.vScrollBarSize.Size = new global::System.Drawing.Size(16, 24);
        this.vScrollBarSize.TabIndex = 11;
        this.vScrollBarSize.Value = 5;
        this.vScrollBarSize.Scroll += new global::System.Windows.Forms.ScrollEventHandler(this.vScrollBarSize_Scroll);
        //
        // vScrollBarPrecision
        //
        this.vScrollBarPrecision.Location = new global::System.Drawing.Point(30, 302);
        this.vScrollBarPrecision.Name = "vScrollBarPrecision";
        this.vScrollBarPrecision.Size = new global::System.Drawing.Size(16, 24);
        this.vScrollBarPrecision.TabIndex = 10;
        this.vScrollBarPrecision.Value = 5;
        this.vScrollBarPrecision.Scroll += new global::System.Windows.Forms.ScrollEventHandler(this.vScrollBarPrecision_Scroll);
        //
        // vScrollBarLargeTicks
        //
        this.vScrollBarLargeTicks.Location = new global::System.Drawing.Point(30, 266);
        this.vScrollBarLargeTicks.Name = "vScrollBarLargeTicks";
        this.vScrollBarLargeTicks.Size = new global::System.Drawing.Size(16, 24);
        this.vScrollBarLargeTicks.TabIndex = 8;
        this.vScrollBarLargeTicks.Value = 5;
        this.vScrollBarLargeTicks.Scroll += new global::System.Windows.Forms.ScrollEventHandler(this.vScrollBarLargeTicks_Scroll);
        //
        // vScrollBarSmallTicks
        //
        this.vScrollBarSmallTicks.Location = new global::System.Drawing.Point(120, 266);
        this.vScrollBarSmallTicks.Name = "vScrollBarSmallTicks";
        this.vScrollBarSmallTicks.Size = new global::System.Drawing.Size(16, 24);
        this.vScrollBarSmallTicks.TabIndex = 9;
        this.vScrollBarSmallTicks.Value = 5;
        this.vScrollBarSmallTicks.Scroll += new global::System.Windows.Forms.ScrollEventHandler(this.vScrollBarSmallTicks_Scroll);
        //
        // labelSize
        //
        this.labelSize.Location = new global::System.Drawing.Point(140, 302);
        this.labelSize.Name = "labelSize";
        this.labelSize.Size = new global::System.Drawing.Size(60, 23);
        this.labelSize.TabIndex = 0;
        this.labelSize.Text = "Size";
        this.labelSize.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
        //
        // labelPrecision
        //
        this.labelPrecision.Location = new global::System.Drawing.Point(50, 302);
        this.labelPrecision.Name = "labelPrecision";
        this.labelPrecision.Size = new global::System.Drawing.Size(60, 23);
        this.labelPrecision.TabIndex = 0;
        this.labelPrecision.Text = "Precision";
        this.labelPrecision.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
        //
        // labelLargeTicks
        //
        this.labelLargeTicks.Location = new global::System.Drawing.Point(50, 266);
        this.labelLargeTicks.Name = "labelLargeTicks";
        this.labelLargeTicks.Size = new global::System.Drawing.Size(60, 23);
        this.labelLargeTicks.TabIndex = 0;
        this.labelLargeTicks.Text = "TICKS";
        this.labelLargeTicks.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
        //
        // labelSmallTicks
        //
        this.labelSmallTicks.Location = new global::System.Drawing.Point(140, 266);
        this.labelSmallTicks.Name = "labelSmallTicks";
        this.labelSmallTicks.Size = new global::System.Drawing.Size(60, 23);
        this.labelSmallTicks.TabIndex = 0;
        this.labelSmallTicks.Text = "ticks";
        this.labelSmallTicks.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
        //
        // errorProvider1
        //
        this.errorProvider1.ContainerControl = this;
        //
        // checkBoxBevel
        //
        this.checkBoxBevel.Location = new global::System.Drawing.Point(30, 332);
        this.checkBoxBevel.Name = "checkBoxBevel";
        this.checkBoxBevel.Size = new global::System.Drawing.Size(92, 24);
        this.checkBoxBevel.TabIndex = 12;
        this.checkBoxBevel.Text = "BEVEL";
        this.checkBoxBevel.CheckedChanged += new global::System.EventHandler(this.checkBoxBevel_CheckedChanged);
        //
        // checkBoxGradient
        //
        this.checkBoxGradient.Location = new global::System.Drawing.Point(120, 332);
        this.checkBoxGradient.Name = "checkBoxGradient";
        this.checkBoxGradient.Size = new global::System.Drawing.Size(92, 24);
        this.checkBoxGradient.TabIndex = 13;
        this.checkBoxGradient.Text = "GRADIENT";
        this.checkBoxGradient.CheckedChanged += new global::System.EventHandler(this.checkBoxGradient_CheckedChanged);
        //
        // buttonDialColor
        //
        this.buttonDialColor.Location = new global::System.Drawing.Point(220, 266);
        this.buttonDialColor.Name = "buttonDialColor";
        this.buttonDialColor.TabIndex = 14;
        this.buttonDialColor.Text = "Dial";
        this.buttonDialColor.Click += new global::System.EventHandler(this.buttonDialColor_Clicked);
        //
        // buttonBackColor
        //
        this.buttonBackColor.Location = new global::System.Drawing.Point(220, 302);
        this.buttonBackColor.Name = "buttonBackColor";
        this.buttonBackColor.TabIndex = 15;
        this.buttonBackColor.Text = "Background";
        this.buttonBackColor.Click += new global::System.EventHandler(this.buttonBackColor_Clicked);
        //
        // colorDialog
        //
        this.colorDialog.AllowFullOpen = false;
        this.colorDialog.AnyColor = true;
        this.colorDialog.SolidColorOnly = true;
        //
        // checkBoxLowDanger
        //
        this.checkBoxLowDanger.Location = new global::System.Drawing.Point(416, 176);
        this.checkBoxLowDanger.Name = "checkBoxLowDanger";
        this.checkBoxLowDanger.Size = new global::System.Drawing.Size(112, 24);
        this.checkBoxLowDanger.TabIndex = 16;
        this.checkBoxLowDanger.Text = "Low Danger %";
        this.checkBoxLowDanger.CheckedChanged += new global::System.EventHandler(this.checkBoxLowDanger_CheckedChanged);
        //
        // checkBoxLowWarning
        //
        this.checkBoxLowWarning.Location = new global::System.Drawing.Point(416, 208);
        this.checkBoxLowWarning.Name = "checkBoxLowWarning";
        this.checkBoxLowWarning.Size = new global::System.Drawing.Size(112, 24);
        this.checkBoxLowWarning.TabIndex = 17;
        this.checkBoxLowWarning.Text = "Low Warning %";
        this.checkBoxLowWarning.CheckedChanged += new global::System.EventHandler(this.checkBoxLowWarning_CheckedChanged);
        //
        // checkBoxHighWarning
        //
        this.checkBoxHighWarning.Location = new global::System.Drawing.Point(416, 240);
        this.checkBoxHighWarning.Name = "checkBoxHighWarning";
        this.checkBoxHighWarning.Size = new global::System.Drawing.Size(112, 24);
        this.checkBoxHighWarning.TabIndex = 18;
        this.checkBoxHighWarning.Text = "High Warning %";
        this.checkBoxHighWarning.CheckedChanged += new global::System.EventHandler(this.checkBoxHighWarning_CheckedChanged);
        //
        // checkBoxHighDanger
        //
        this.checkBoxHighDanger.Location = new global::System.Drawing.Point(416, 272);
        this.checkBoxHighDanger.Name = "checkBoxHighDanger";
        this.checkBoxHighDanger.Size = new global::System.Drawing.Size(112, 24);
        this.checkBoxHighDanger.TabIndex = 19;
        this.checkBoxHighDanger.Text = "High Danger %";
        this.checkBoxHighDanger.CheckedChanged += new global::System.EventHandler(this.checkBoxHighDanger_CheckedChanged);
        //
        // textBoxHighWarning
        //
        this.textBoxHighWarning.Enabled = false;
        this.textBoxHighWarning.Location = new global::System.Drawing.Point(536, 240);
        this.textBoxHighWarning.Name = "textBoxHighWarning";
        this.textBoxHighWarning.Size = new global::System.Drawing.Size(48, 20);
        this.textBoxHighWarning.TabIndex = 6;
        this.textBoxHighWarning.Text = "100";
        this.textBoxHighWarning.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
        this.textBoxHighWarning.Validating += new global::System.ComponentModel.CancelEventHandler(this.textBoxDanger_Validating);
        this.textBoxHighWarning.Validated += new global::System.EventHandler(this.textBoxDanger_Validated);
        //
        // textBoxHighDanger
        //
        this.textBoxHighDanger.Enabled = false;
        this.textBoxHighDanger.Location = new global::System.Drawing.Point(536, 272);
        this.textBoxHighDanger.Name = "textBoxHighDanger";
        this.textBoxHighDanger.Size = new global::System.Drawing.Size(48, 20);
        this.textBoxHighDanger.TabIndex = 7;
        this.textBoxHighDanger.Text = "100";
        this.textBoxHighDanger.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
        this.textBoxHighDanger.Validating += new global::System.ComponentModel.CancelEventHandler(this.textBoxDanger_Validating);
        this.textBoxHighDanger.Validated += new global::System.EventHandler(this.textBoxDanger_Validated);
        //
        // myLevel
        //
        this.myLevel.BarWidth = 40;
        this.myLevel.Bevel.Style = global::NineRays.Win.Widgets.BevelStyle.None;
        this.myLevel.Enabled = false;
        this.myLevel.HighDangerValue = 70;
        this.myLevel.Increment = 1;
        this.myLevel.IndicatorOnly = true;
        this.myLevel.IndicatorWidth = 44;
        this.myLevel.Location = new global::System.Drawing.Point(40, 136);
        this.myLevel.Name = "myLevel";
        this.myLevel.TabIndex = 22;
        this.myLevel.TicksPosition = global::NineRays.Win.Widgets.SliderElementsPosition.Both;
        this.myLevel.Visible = false;
        //
        // myMeter
        //
        this.myMeter.Bevel.Style = global::NineRays.Win.Widgets.BevelStyle.None;
        this.myMeter.Enabled = false;
        this.myMeter.Increment = 1;
        this.myMeter.Location = new global::System.Drawing.Point(56, 24);
        this.myMeter.Name = "myMeter";
        this.myMeter.TabIndex = 23;
        this.myMeter.Visible = false;
        //
        // groupBoxStyle
        //
        this.groupBoxStyle.Controls.Add(this.radioButtonRotary);
        this.groupBoxStyle.Controls.Add(this.radioButtonLevel);
        this.groupBoxStyle.Controls.Add(this.radioButtonMeter);
        this.groupBoxStyle.Controls.Add(this.radioButtonGauge);
        this.groupBoxStyle.Location = new global::System.Drawing.Point(304, 16);
        this.groupBoxStyle.Name = "groupBoxStyle";
        this.groupBoxStyle.Size = new global::System.Drawing.Size(80, 152);
        this.groupBoxStyle.TabIndex = 24;
        this.groupBoxStyle.TabStop = false;
        this.groupBoxStyle.Text = "Style";
        //
        // radioButtonRotary
        //
        this.radioButtonRotary.Location = new global::System.Drawing.Point(16, 120);
        this.radioButtonRotary.Name = "radioButtonRotary";
        this.radioButtonRotary.Size = new global::System.Drawing.Size(56, 24);
        this.radioButtonRotary.TabIndex = 3;
        this.radioButtonRotary.Text = "Rotary";
        this.radioButtonRotary.CheckedChanged += new global::System.EventHandler(this.radioButtonRotary_CheckedChanged);
        //
        // radioButtonLevel
        //
        this.radioButtonLevel.Location = new global::System.Drawing.Point(16, 88);
        this.radioButtonLevel.Name = "radioButtonLevel";
        this.radioButtonLevel.Size = new global::System.Drawing.Size(56, 24);
        this.radioButtonLevel.TabIndex = 2;
        this.radioButtonLevel.Text = "Level";
        this.radioButtonLevel.CheckedChanged += new global::System.EventHandler(this.radioButtonLevel_CheckedChanged);
        //
        // radioButtonMeter
        //
        this.radioButtonMeter.Location = new global::System.Drawing.Point(16, 56);
        this.radioButtonMeter.Name = "radioButtonMeter";
        this.radioButtonMeter.Size = new global::System.Drawing.Size(56, 24);
        this.radioButtonMeter.TabIndex = 1;
        this.radioButtonMeter.Text = "Meter";
        this.radioButtonMeter.CheckedChanged += new global::System.EventHandler(this.radioButtonMeter_CheckedChanged);
        //
        // radioButtonGauge
        //
        this.radioButtonGauge.Location = new global::System.Drawing.Point(16, 24);
        this.radioButtonGauge.Name = "radioButtonGauge";
        this.radioButtonGauge.Size = new global::System.Drawing.Size(56, 24);
        this.radioButtonGauge.TabIndex = 0;
        this.radioButtonGauge.Text = "Round";
        this.radioButtonGauge.CheckedChanged += new global::System.EventHandler(this.radioButtonGauge_CheckedChanged);
        //
        // GaugeCalForm
        //
        this.AutoScaleBaseSize = new global::System.Drawing.Size(5, 13);
        this.BackColor = global::System.Drawing.SystemColors.Control;
        this.ClientSize = new global::System.Drawing.Size(610, 360);
        this.Controls.Add(this.groupBoxStyle);
        this.Controls.Add(this.myMeter);
        this.Controls.Add(this.myLevel);
        this.Controls.Add(this.textBoxHighDanger);
        this.Controls.Add(this.textBoxHighWarning);
        this.Controls.Add(this.textBoxLowDanger);
        this.Controls.Add(this.textBoxLowWarning);
        this.Controls.Add(this.textBoxMaximum);
        this.Controls.Add(this.textBoxMinimum);
        this.Controls.Add(this.textBoxName);
        this.Controls.Add(this.checkBoxHighDanger);
        this.Controls.Add(this.checkBoxHighWarning);
        this.Controls.Add(this.checkBoxLowWarning);
        this.Controls.Add(this.checkBoxLowDanger);
        this.Controls.Add(this.labelSize);
        this.Controls.Add(this.labelPrecision);
        this.Controls.Add(this.labelLargeTicks);
        this.Controls.Add(this.labelSmallTicks);
        this.Controls.Add(this.vScrollBarSize);
        this.Controls.Add(this.vScrollBarLargeTicks);
        this.Controls.Add(this.vScrollBarPrecision);
        this.Controls.Add(this.vScrollBarSmallTicks);
        this.Controls.Add(this.buttonOK);
        this.Controls.Add(this.buttonCancel);
        this.Controls.Add(this.labelMaximum);
        this.Controls.Add(this.labelMinimum);
        this.Controls.Add(this.labelName);
        this.Controls.Add(this.myGauge);
        this.Controls.Add(this.checkBoxBevel);
        this.Controls.Add(this.checkBoxGradient);
        this.Controls.Add(this.buttonDialColor);
        this.Controls.Add(this.buttonBackColor);
        this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Name = "GaugeCalForm";
        this.Text = "gauge configuration";
        this.groupBoxStyle.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    /// <summary>
    /// A click below the resting value of 5 grows the widgets by 4 pixels, and a click above it
    /// shrinks them, within 136..256 as tested against the current width. For example, width 200
    /// and NewValue 6 give 196. Layout then follows the same centring as the Size setter.
    /// </summary>
    private void vScrollBarSize_Scroll(object sender, global::System.Windows.Forms.ScrollEventArgs e)
    {
        int size = this.myGauge.Width;
        if (e.NewValue > 5 && size > 136)
        {
            size = size - 4;
        }

        if (e.NewValue < 5 && size < 256)
        {
            size = size + 4;
        }

        this.myGauge.Size = new global::System.Drawing.Size(size, size);
        this.myGauge.Location = new global::System.Drawing.Point((this.groupBoxStyle.Location.X - size) / 2,
          (this.labelLargeTicks.Location.Y - size) / 2);
        this.myMeter.Size = new global::System.Drawing.Size(size, size / 2);
        this.myMeter.Location = new global::System.Drawing.Point((this.groupBoxStyle.Location.X - size) / 2,
          (this.labelLargeTicks.Location.Y - (size / 2)) / 2);
        // Only the level's width changes here; its height stays as it was and is used for vertical
        // centring.
        this.myLevel.Width = size;
        this.myLevel.Location = new global::System.Drawing.Point((this.groupBoxStyle.Location.X - size) / 2,
          (this.labelLargeTicks.Location.Y - this.myLevel.Height) / 2);
        this.myRotary.Size = new global::System.Drawing.Size(size, size);
        this.myRotary.Location = new global::System.Drawing.Point((this.groupBoxStyle.Location.X - size) / 2,
          (this.labelLargeTicks.Location.Y - size) / 2);
        // Writing NewValue back puts the bar at 5 again after the event, so every click is read as
        // one step relative to 5.
        e.NewValue = 5;
    }

    /// <summary>
    /// Each click changes the large tick count of all four widgets by one, in step with each other.
    /// Decreasing stops once the round gauge reaches 2. Each widget is stepped from its own value,
    /// so they stay equal only while they start equal.
    /// </summary>
    private void vScrollBarLargeTicks_Scroll(object sender, global::System.Windows.Forms.ScrollEventArgs e)
    {
        if (e.NewValue > 5 && this.myGauge.LargeTicks != 2)
        {
            this.myGauge.LargeTicks = this.myGauge.LargeTicks - 1;
            this.myMeter.LargeTicks = this.myMeter.LargeTicks - 1;
            this.myLevel.LargeTicks = this.myLevel.LargeTicks - 1;
            this.myRotary.LargeTicks = this.myRotary.LargeTicks - 1;
        }
        if (e.NewValue < 5)
        {
            this.myGauge.LargeTicks = this.myGauge.LargeTicks + 1;
            this.myMeter.LargeTicks = this.myMeter.LargeTicks + 1;
            this.myLevel.LargeTicks = this.myLevel.LargeTicks + 1;
            this.myRotary.LargeTicks = this.myRotary.LargeTicks + 1;
        }

        e.NewValue = 5;
    }

    /// <summary>
    /// Same stepping scheme for small ticks; decreasing stops when the round gauge has 0.
    /// </summary>
    private void vScrollBarSmallTicks_Scroll(object sender, global::System.Windows.Forms.ScrollEventArgs e)
    {
        if (e.NewValue > 5 && this.myGauge.SmallTicks != 0)
        {
            this.myGauge.SmallTicks = this.myGauge.SmallTicks - 1;
            this.myMeter.SmallTicks = this.myMeter.SmallTicks - 1;
            this.myLevel.SmallTicks = this.myLevel.SmallTicks - 1;
            this.myRotary.SmallTicks = this.myRotary.SmallTicks - 1;
        }
        if (e.NewValue < 5)
        {
            this.myGauge.SmallTicks = this.myGauge.SmallTicks + 1;
            this.myMeter.SmallTicks = this.myMeter.SmallTicks + 1;
            this.myLevel.SmallTicks = this.myLevel.SmallTicks + 1;
            this.myRotary.SmallTicks = this.myRotary.SmallTicks + 1;
        }

        e.NewValue = 5;
    }

    /// <summary>
    /// Steps the number of decimals for all widgets; decreasing stops at 0. The min/max text boxes
    /// are then re-parsed and reformatted to the new precision. For example, "12.50" becomes "12.5"
    /// when stepping from 2 to 1.
    /// </summary>
    private void vScrollBarPrecision_Scroll(object sender, global::System.Windows.Forms.ScrollEventArgs e)
    {
        if (e.NewValue > 5 && this.myGauge.ScalePrecision != 0)
        {
            this.myGauge.ScalePrecision = this.myGauge.ScalePrecision - 1;
            this.myMeter.ScalePrecision = this.myMeter.ScalePrecision - 1;
            this.myLevel.ScalePrecision = this.myLevel.ScalePrecision - 1;
            this.myRotary.ScalePrecision = this.myRotary.ScalePrecision - 1;
        }

        if (e.NewValue < 5)
        {
            this.myGauge.ScalePrecision = this.myGauge.ScalePrecision + 1;
            this.myMeter.ScalePrecision = this.myMeter.ScalePrecision + 1;
            this.myLevel.ScalePrecision = this.myLevel.ScalePrecision + 1;
            this.myRotary.ScalePrecision = this.myRotary.ScalePrecision + 1;
        }

        e.NewValue = 5;
        string format = "F" + this.myGauge.ScalePrecision;
        this.textBoxMinimum.Text = global::System.Convert.ToSingle(this.textBoxMinimum.Text).ToString(format);
        this.textBoxMaximum.Text = global::System.Convert.ToSingle(this.textBoxMaximum.Text).ToString(format);
    }

    /// <summary>
    /// Live preview: each keystroke in the name box becomes the caption of every widget.
    /// </summary>
    private void textBoxName_TextChanged(object sender, global::System.EventArgs e)
    {
        this.myGauge.Text = this.textBoxName.Text;
        this.myMeter.Text = this.textBoxName.Text;
        this.myLevel.Text = this.textBoxName.Text;
        this.myRotary.Text = this.textBoxName.Text;
    }

    /// <summary>
    /// Runs for both min and max. The edited box must parse as a float. The check that min and max
    /// differ reads both boxes, so editing either box can fail on equality. For example, "10" and
    /// "10.0" both parse to 10 and cancel the focus change.
    /// </summary>
    private void textBoxFloat_Validating(object sender, global::System.ComponentModel.CancelEventArgs e)
    {
        global::System.Windows.Forms.TextBox textbox = sender as global::System.Windows.Forms.TextBox;
        try
        {
            global::System.Convert.ToSingle(textbox.Text);
        }
        catch (global::System.FormatException exception)
        {
            // Cancelling keeps focus in the box; the text is selected so the user can retype, and
            // the exception message is shown as the error.
            e.Cancel = true;
            textbox.Select(0, textbox.Text.Length);
            this.errorProvider1.SetError(textbox, exception.Message);
            return;
        }
        catch (global::System.OverflowException exception)
        {
            e.Cancel = true;
            textbox.Select(0, textbox.Text.Length);
            this.errorProvider1.SetError(textbox, exception.Message);
            return;
        }

        if (global::System.Convert.ToSingle(this.textBoxMaximum.Text) ==
            global::System.Convert.ToSingle(this.textBoxMinimum.Text))
        {
            e.Cancel = true;
            textbox.Select(0, textbox.Text.Length);
            this.errorProvider1.SetError(textbox, "Minimum and Maximum must be different");
        }

    }

    /// <summary>
    /// Runs only after validation passed. It clears the error, rewrites the edited box to the
    /// current precision, then sends both boxes' values to all four widgets. Both are read because
    /// the pair is applied together. With precision 2, "3.14159" becomes "3.14".
    /// </summary>
    private void textBoxMinMax_Validated(object sender, global::System.EventArgs e)
    {
        global::System.Windows.Forms.TextBox textbox = sender as global::System.Windows.Forms.TextBox;
        this.errorProvider1.SetError(textbox, "");
        string format = "F" + this.myGauge.ScalePrecision;
        textbox.Text = global::System.Convert.ToSingle(textbox.Text).ToString(format);
        this.myGauge.ScaledMinimum = global::System.Convert.ToSingle(this.textBoxMinimum.Text);
        this.myGauge.ScaledMaximum = global::System.Convert.ToSingle(this.textBoxMaximum.Text);
        this.myMeter.ScaledMinimum = this.myGauge.ScaledMinimum;
        this.myMeter.ScaledMaximum = this.myGauge.ScaledMaximum;
        this.myLevel.ScaledMinimum = this.myGauge.ScaledMinimum;
        this.myLevel.ScaledMaximum = this.myGauge.ScaledMaximum;
        this.myRotary.ScaledMinimum = this.myGauge.ScaledMinimum;
        this.myRotary.ScaledMaximum = this.myGauge.ScaledMaximum;
    }

    /// <summary>
    /// Threshold boxes must hold a whole number from 0 to 100. Then every pair of checked
    /// thresholds is checked for order: LowDanger &lt;= LowWarning &lt; HighWarning &lt;=
    /// HighDanger, with LowDanger also below both high values. The checks do not return early, so
    /// when several fail, the message from the last failing one is shown.
    /// </summary>
    private void textBoxDanger_Validating(object sender, global::System.ComponentModel.CancelEventArgs e)
    {
        global::System.Windows.Forms.TextBox textbox = sender as global::System.Windows.Forms.TextBox;
        int num;
        try
        {
            num = global::System.Convert.ToInt32(textbox.Text);
        }
        catch (global::System.FormatException exception)
        {
            e.Cancel = true;
            textbox.Select(0, textbox.Text.Length);
            this.errorProvider1.SetError(textbox, exception.Message);
            return;
        }
        catch (global::System.OverflowException exception)
        {
            e.Cancel = true;
            textbox.Select(0, textbox.Text.Length);
            this.errorProvider1.SetError(textbox, exception.Message);
            return;
        }

        // The range check does not stop the pairwise checks below, which read the other boxes
        // directly.
        if (num < 0 || num > 100)
        {
            e.Cancel = true;
            textbox.Select(0, textbox.Text.Length);
            this.errorProvider1.SetError(textbox, "Value must be between 0 and 100");
        }
        // Only pairs whose check boxes are both on are compared. For example, LowDanger 30 and
        // LowWarning 20, both checked, cancel with the LowDanger message.
        if (this.checkBoxLowDanger.Checked && this.checkBoxLowWarning.Checked &&
            global::System.Convert.ToInt32(this.textBoxLowDanger.Text) >
            global::System.Convert.ToInt32(this.textBoxLowWarning.Text))
        {
            e.Cancel = true;
            textbox.Select(0, textbox.Text.Length);
            this.errorProvider1.SetError(textbox, "LowDanger must be less than or equal to LowWarning");
        }

        if (this.checkBoxLowDanger.Checked && this.checkBoxHighWarning.Checked &&
            global::System.Convert.ToInt32(this.textBoxLowDanger.Text) >=
            global::System.Convert.ToInt32(this.textBoxHighWarning.Text))
        {
            e.Cancel = true;
            textbox.Select(0, textbox.Text.Length);
            this.errorProvider1.SetError(textbox, "LowDanger must be less than HighWarning");
        }

        if (this.checkBoxLowDanger.Checked && this.checkBoxHighDanger.Checked &&
            global::System.Convert.ToInt32(this.textBoxLowDanger.Text) >=
            global::System.Convert.ToInt32(this.textBoxHighDanger.Text))
        {
            e.Cancel = true;
            textbox.Select(0, textbox.Text.Length);
            this.errorProvider1.SetError(textbox, "LowDanger must be less than HighDanger");
        }

        if (this.checkBoxLowWarning.Checked && this.checkBoxHighWarning.Checked &&
            global::System.Convert.ToInt32(this.textBoxLowWarning.Text) >=
            global::System.Convert.ToInt32(this.textBoxHighWarning.Text))
        {
            e.Cancel = true;
            textbox.Select(0, textbox.Text.Length);
            this.errorProvider1.SetError(textbox, "LowWarning must be less than HighWarning");
        }

        if (this.checkBoxLowWarning.Checked && this.checkBoxHighDanger.Checked &&
            global::System.Convert.ToInt32(this.textBoxLowWarning.Text) >=
            global::System.Convert.ToInt32(this.textBoxHighDanger.Text))
        {
            e.Cancel = true;
            textbox.Select(0, textbox.Text.Length);
            this.errorProvider1.SetError(textbox, "LowWarning must be less than HighDanger");
        }

        if (this.checkBoxHighWarning.Checked && this.checkBoxHighDanger.Checked &&
            global::System.Convert.ToInt32(this.textBoxHighWarning.Text) >
            global::System.Convert.ToInt32(this.textBoxHighDanger.Text))
        {
            e.Cancel = true;
            textbox.Select(0, textbox.Text.Length);
            this.errorProvider1.SetError(textbox, "HighWarning must be less than or equal to HighDanger");
        }
    }

    /// <summary>
    /// Normalises the edited text by parsing it as a number. For example, "007" becomes "7". Then
    /// all four thresholds are read from their text boxes, whatever their check boxes, and copied
    /// from the round gauge to the other three widgets.
    /// </summary>
    private void textBoxDanger_Validated(object sender, global::System.EventArgs e)
    {
        global::System.Windows.Forms.TextBox textbox = sender as global::System.Windows.Forms.TextBox;
        this.errorProvider1.SetError(textbox, "");
        textbox.Text = global::System.Convert.ToSingle(textbox.Text).ToString();
        this.myGauge.LowWarningValue = global::System.Convert.ToInt32(textBoxLowWarning.Text);
        this.myGauge.LowDangerValue = global::System.Convert.ToInt32(textBoxLowDanger.Text);
        this.myGauge.HighWarningValue = global::System.Convert.ToInt32(textBoxHighWarning.Text);
        this.myGauge.HighDangerValue = global::System.Convert.ToInt32(textBoxHighDanger.Text);
        this.myMeter.LowDangerValue = myGauge.LowDangerValue;
        this.myMeter.LowWarningValue = myGauge.LowWarningValue;
        this.myMeter.HighWarningValue = myGauge.HighWarningValue;
        this.myMeter.HighDangerValue = myGauge.HighDangerValue;
        this.myLevel.LowDangerValue = myGauge.LowDangerValue;
        this.myLevel.LowWarningValue = myGauge.LowWarningValue;
        this.myLevel.HighWarningValue = myGauge.HighWarningValue;
        this.myLevel.HighDangerValue = myGauge.HighDangerValue;
        this.myRotary.LowDangerValue = myGauge.LowDangerValue;
        this.myRotary.LowWarningValue = myGauge.LowWarningValue;
        this.myRotary.HighWarningValue = myGauge.HighWarningValue;
        this.myRotary.HighDangerValue = myGauge.HighDangerValue;
    }

    /// <summary>
    /// Switches the bevel on all widgets and forces a repaint, since changing the bevel style alone
    /// may not redraw the preview.
    /// </summary>
    private void checkBoxBevel_CheckedChanged(object sender, global::System.EventArgs e)
    {
        if (this.checkBoxBevel.Checked)
        {
            this.myGauge.Bevel.Style = global::NineRays.Win.Widgets.BevelStyle.Diffuse;
            this.myMeter.Bevel.Style = global::NineRays.Win.Widgets.BevelStyle.Diffuse;
            this.myLevel.Bevel.Style = global::NineRays.Win.Widgets.BevelStyle.Diffuse;
        }
        else
        {
            this.myGauge.Bevel.Style = global::NineRays.Win.Widgets.BevelStyle.None;
            this.myMeter.Bevel.Style = global::NineRays.Win.Widgets.BevelStyle.None;
            this.myLevel.Bevel.Style = global::NineRays.Win.Widgets.BevelStyle.None;
        }
        this.myRotary.Bevel = this.checkBoxBevel.Checked;
        this.myGauge.Invalidate();
        this.myMeter.Invalidate();
        this.myLevel.Invalidate();
        this.myRotary.Invalidate();
    }

    /// <summary>
    /// The level widget is left out, as in ShowGradient.
    /// </summary>
    private void checkBoxGradient_CheckedChanged(object sender, global::System.EventArgs e)
    {
        this.myGauge.ShowGradient = this.checkBoxGradient.Checked;
        this.myMeter.ShowGradient = this.checkBoxGradient.Checked;
        this.myRotary.ShowGradient = this.checkBoxGradient.Checked;
    }

    /// <summary>
    /// The dialog opens at the current dial colour. Nothing changes unless the user confirms with
    /// OK.
    /// </summary>
    private void buttonDialColor_Clicked(object sender, global::System.EventArgs e)
    {
        this.colorDialog.Color = this.myGauge.DialColor;

        if (this.colorDialog.ShowDialog() == global::System.Windows.Forms.DialogResult.OK)
        {
            this.myGauge.DialColor = this.colorDialog.Color;
            // The meter shows this colour through its BackColor, as in the DialColor property.
            this.myMeter.BackColor = this.colorDialog.Color;
            this.myRotary.DialColor = this.colorDialog.Color;

        }
    }

    /// <summary>
    /// The meter is not changed here; for it the Background button is disabled, and its BackColor
    /// carries the dial colour.
    /// </summary>
    private void buttonBackColor_Clicked(object sender, global::System.EventArgs e)
    {
        this.colorDialog.Color = this.myGauge.BackColor;

        if (this.colorDialog.ShowDialog() == global::System.Windows.Forms.DialogResult.OK)
        {

            this.myGauge.BackColor = this.colorDialog.Color;
            this.myLevel.BackColor = this.colorDialog.Color;
            this.myRotary.BackColor = this.colorDialog.Color;
        }
    }

    /// <summary>
    /// Checking enables the box only if it was disabled, and starts the widgets at 0. Unchecking
    /// resets the box to "0" and writes -1000 to the widgets, the same value the LowDangerValue
    /// getter returns when off.
    /// </summary>
    private void checkBoxLowDanger_CheckedChanged(object sender, global::System.EventArgs e)
    {
        if (this.checkBoxLowDanger.Checked)
        {
            if (!this.textBoxLowDanger.Enabled)
            {
                this.textBoxLowDanger.Enabled = true;
                this.myGauge.LowDangerValue = 0;
                this.myMeter.LowDangerValue = 0;
                this.myLevel.LowDangerValue = 0;
                this.myRotary.LowDangerValue = 0;
            }
        }
        else
        {
            this.textBoxLowDanger.Text = "0";
            this.textBoxLowDanger.Enabled = false;
            this.myGauge.LowDangerValue = -1000;
            this.myMeter.LowDangerValue = -1000;
            this.myLevel.LowDangerValue = -1000;
            this.myRotary.LowDangerValue = -1000;
        }
    }

    private void checkBoxLowWarning_CheckedChanged(object sender, global::System.EventArgs e)
    {
        if (this.checkBoxLowWarning.Checked)
        {
            // The warning box starts from the low-danger text, so that LowDanger <= LowWarning
            // already holds when both are checked.
            if (!this.textBoxLowWarning.Enabled)
            {
                this.textBoxLowWarning.Enabled = true;
                this.textBoxLowWarning.Text = this.textBoxLowDanger.Text;
                this.myGauge.LowWarningValue = 0;
                this.myMeter.LowWarningValue = 0;
                this.myLevel.LowWarningValue = 0;
                this.myRotary.LowWarningValue = 0;
            }
        }
        else
        {
            this.textBoxLowWarning.Text = "0";
            this.textBoxLowWarning.Enabled = false;
            this.myGauge.LowWarningValue = -1000;
            this.myMeter.LowWarningValue = -1000;
            this.myLevel.LowWarningValue = -1000;
            this.myRotary.LowWarningValue = -1000;
        }
    }

    /// <summary>
    /// High-side counterpart. Checking copies the high-danger text so that HighWarning &lt;=
    /// HighDanger holds. Unchecking shows "100" and writes 1000 to the widgets.
    /// </summary>
    private void checkBoxHighWarning_CheckedChanged(object sender, global::System.EventArgs e)
    {
        if (this.checkBoxHighWarning.Checked)
        {
            if (!this.textBoxHighWarning.Enabled)
            {
                this.textBoxHighWarning.Enabled = true;
                this.textBoxHighWarning.Text = this.textBoxHighDanger.Text;
                this.myGauge.HighWarningValue = 100;
                this.myMeter.HighWarningValue = 100;
                this.myLevel.HighWarningValue = 100;
                this.myRotary.HighWarningValue = 100;
            }
        }
        else
        {
            this.textBoxHighWarning.Text = "100";
            this.textBoxHighWarning.Enabled = false;
            this.myGauge.HighWarningValue = 1000;
            this.myMeter.HighWarningValue = 1000;
            this.myLevel.HighWarningValue = 1000;
            this.myRotary.HighWarningValue = 1000;
        }
    }

    /// <summary>
    /// Checking starts the widgets at 100; unchecking shows "100" and writes 1000, the off value
    /// that the HighDangerValue getter also returns.
    /// </summary>
    private void checkBoxHighDanger_CheckedChanged(object sender, global::System.EventArgs e)
    {
        if (this.checkBoxHighDanger.Checked)
        {
            if (!this.textBoxHighDanger.Enabled)
            {
                this.textBoxHighDanger.Enabled = true;
                this.myGauge.HighDangerValue = 100;
                this.myMeter.HighDangerValue = 100;
                this.myLevel.HighDangerValue = 100;
                this.myRotary.HighDangerValue = 100;
            }
        }
        else
        {
            this.textBoxHighDanger.Text = "100";
            this.textBoxHighDanger.Enabled = false;
            this.myGauge.HighDangerValue = 1000;
            this.myMeter.HighDangerValue = 1000;
            this.myLevel.HighDangerValue = 1000;
            this.myRotary.HighDangerValue = 1000;
        }
    }

    /// <summary>
    /// Fires for both the button being checked and the one being cleared, so the old widget hides
    /// and the new one shows. Only the newly checked button updates m_style and the colour and
    /// gradient controls.
    /// </summary>
    private void radioButtonGauge_CheckedChanged(object sender, global::System.EventArgs e)
    {
        this.myGauge.Visible = this.radioButtonGauge.Checked;

        if (this.radioButtonGauge.Checked)
        {
            this.m_style = GaugeStyle.Gauge;
            this.buttonBackColor.Enabled = true;
            this.checkBoxGradient.Enabled = true;
            this.buttonDialColor.Enabled = true;
        }
    }

    private void radioButtonMeter_CheckedChanged(object sender, global::System.EventArgs e)
    {
        this.myMeter.Visible = this.radioButtonMeter.Checked;

        if (this.radioButtonMeter.Checked)
        {
            this.m_style = GaugeStyle.Meter;
            // Background colour is disabled for the meter because its BackColor already holds the
            // dial colour.
            this.buttonBackColor.Enabled = false;
            this.checkBoxGradient.Enabled = true;
            this.buttonDialColor.Enabled = true;
        }
    }

    private void radioButtonLevel_CheckedChanged(object sender, global::System.EventArgs e)
    {
        this.myLevel.Visible = this.radioButtonLevel.Checked;

        if (this.radioButtonLevel.Checked)
        {
            this.m_style = GaugeStyle.Level;
            this.buttonBackColor.Enabled = true;
            // The level widget takes neither gradient nor dial colour in this form, so both
            // controls are disabled while it is selected.
            this.checkBoxGradient.Enabled = false;
            this.buttonDialColor.Enabled = false;
        }
    }

    private void radioButtonRotary_CheckedChanged(object sender, global::System.EventArgs e)
    {
        this.myRotary.Visible = this.radioButtonRotary.Checked;
        if (this.radioButtonRotary.Checked)
        {
            this.m_style = GaugeStyle.Rotary;
            // The rotary widget supports background, gradient and dial colour, so all three
            // controls are enabled again.
            this.buttonBackColor.Enabled = true;
            this.checkBoxGradient.Enabled = true;
            this.buttonDialColor.Enabled = true;
        }
    }
}
