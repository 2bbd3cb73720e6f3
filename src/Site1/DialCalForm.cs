/*
 * Edits the calibration of a dial or knob preview. A caller loads settings through the public
 * properties, shows the form, and reads them back after OK or Cancel closes it, since both buttons
 * carry a DialogResult. Every setting is written to both preview widgets, and Style shows only one
 * of them, so switching style never shows stale values. The four scroll bars act as up/down
 * spinners that snap back to 5 after each click. The limit boxes are checked as floats in
 * Validating, and only then copied to both widgets in Validated. Both colour buttons share one
 * ColorDialog whose custom colours the constructor seeds.
 */
using System;
using System.Windows.Forms;

namespace Site1
{
    public class DialCalForm : Form
    {
        /// <summary>
        /// The dial preview and the source every getter reads back from. Size, ticks, limits,
        /// precision and colours come only from it.
        /// </summary>
        private NineRays.Win.Widgets.MyDial myDial;
        private TextBox textBoxName;
        private TextBox textBoxMinimum;
        private TextBox textBoxMaximum;
        private VScrollBar vScrollBarSize;
        private VScrollBar vScrollBarPrecision;
        private VScrollBar vScrollBarLargeTicks;
        private VScrollBar vScrollBarSmallTicks;
        private Label labelMaximum;
        private ErrorProvider errorProvider1;
        private Label labelName;
        private Label labelMinimum;
        private Button buttonCancel;
        private Button buttonOK;
        private Label labelSize;
        private Label labelLargeTicks;
        private Label labelPrecision;
        private Label labelSmallTicks;
        private CheckBox checkBoxBevel;
        private CheckBox checkBoxGradient;
        private CheckBox checkBoxShowValue;
        private Button buttonDialColor;
        private Button buttonBackColor;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.GroupBox groupBoxStyle;
        private System.Windows.Forms.RadioButton radioButtonDial;
        private System.Windows.Forms.RadioButton radioButtonKnob;
        /// <summary>
        /// The knob preview shares the dial's place and size and receives each setting the dial
        /// does. Only the knob has ShowValue.
        /// </summary>
        private NineRays.Win.Widgets.MyKnob myKnob;
        /// <summary>
        /// Kept in step with the radio buttons: both the Style setter and the radio CheckedChanged
        /// handlers write it.
        /// </summary>
        private DialStyle m_style;
        /// <summary>
        /// Stays null because InitializeComponent never fills it, and Dispose's null check allows
        /// for that.
        /// </summary>
        private System.ComponentModel.Container components = null;
        public DialCalForm()
        {
            // Must run first, because it creates colorDialog and every control that the rest of
            // the constructor and the properties touch.
            InitializeComponent();
            int i;

            // One entry for each of the dialog's sixteen custom colour slots.
            int[] colors = new int[0x10];
            // ColorDialog.CustomColors takes 0x00BBGGRR values while ToArgb gives 0xAARRGGBB, so
            // red and blue swap and alpha is dropped. For example, ARGB 0xFF112233 becomes
            // 0x00332211.
            colors[0] = (System.Drawing.SystemColors.Control.ToArgb() & 0xff) << 16;
            // Adds the green byte, which sits at the same position in both layouts.
            colors[0] = colors[0] + (System.Drawing.SystemColors.Control.ToArgb() & 0xff00);
            // Moves the red byte down into the low byte.
            colors[0] = colors[0] + ((System.Drawing.SystemColors.Control.ToArgb() & 0xff0000) >> 16);
            // All sixteen custom colour slots start as the form's Control colour.
            for (i = 1; i < 16; i++)
            {
                colors[i] = colors[0];
            }
            // Assigned only after the array is complete, so the dialog receives all sixteen slots
            // filled.
            this.colorDialog.CustomColors = colors;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only when called from Dispose, not from a finaliser.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Chooses which preview is visible and which radio button is checked.
        /// </summary>
        public DialStyle Style
        {
            get
            {
                return m_style;
            }
            set
            {
                // Both widgets are hidden and both radio buttons cleared first. Dial or Knob then
                // shows exactly one; any other value leaves both hidden.
                this.myDial.Visible = false; this.myKnob.Visible = false;
                this.radioButtonDial.Checked = false; this.radioButtonKnob.Checked = false;
                this.m_style = value;
                switch (m_style)
                {
                    // Setting Checked raises the radio button's CheckedChanged handler, which also
                    // sets m_style, visibility and whether ShowValue is enabled.
                    case DialStyle.Dial: this.myDial.Visible = true; this.radioButtonDial.Checked = true; break;
                    case DialStyle.Knob: this.myKnob.Visible = true; this.radioButtonKnob.Checked = true; break;
                }
            }
        }
        /// <summary>
        /// Reads the check box, not the widgets, so the value is whatever the user last ticked.
        /// </summary>
        public bool Bevel
        {
            get
            {
                return this.checkBoxBevel.Checked;
            }
            set
            {
                // When the value changes, setting Checked raises checkBoxBevel_CheckedChanged,
                // which applies the same style and repaints.
                this.checkBoxBevel.Checked = value;
                if (value)
                {
                    this.myDial.Bevel.Style = NineRays.Win.Widgets.BevelStyle.Sunken;
                    this.myKnob.Bevel.Style = NineRays.Win.Widgets.BevelStyle.Sunken;
                }
                else
                {
                    this.myDial.Bevel.Style = NineRays.Win.Widgets.BevelStyle.Flat;
                    this.myKnob.Bevel.Style = NineRays.Win.Widgets.BevelStyle.Flat;
                }
            }
        }
        /// <summary>
        /// Reads only the dial; writes both widgets so they keep the same background.
        /// </summary>
        public System.Drawing.Color NBackColor
        {
            get
            {
                return this.myDial.BackColor;
            }
            set
            {
                this.myDial.BackColor = value;
                this.myKnob.BackColor = value;
            }
        }
        public System.Drawing.Color DialColor
        {
            get
            {
                return this.myDial.DialColor;
            }
            set
            {
                this.myDial.DialColor = value;
                this.myKnob.DialColor = value;
            }
        }

        /// <summary>
        /// Reads the name box, so caption edits typed by the user are returned.
        /// </summary>
        public string NText
        {
            get
            {
                return this.textBoxName.Text;
            }
            set
            {
                // The box's TextChanged handler also copies the caption to both widgets.
                this.textBoxName.Text = value;
                myDial.Text = value;
                myKnob.Text = value;
            }
        }
        /// <summary>
        /// No bounds here, unlike the spinner, which keeps large ticks at 2 or more.
        /// </summary>
        public int LargeTicks
        {
            get
            {
                return this.myDial.LargeTicks;
            }
            set
            {
                this.myDial.LargeTicks = value;
                this.myKnob.LargeTicks = value;
            }
        }
        /// <summary>
        /// No bounds here either; only the spinner stops small ticks at 0.
        /// </summary>
        public int SmallTicks
        {
            get
            {
                return this.myDial.SmallTicks;
            }
            set
            {
                this.myDial.SmallTicks = value;
                this.myKnob.SmallTicks = value;
            }
        }
        public double ScaledMaximum
        {
            get
            {
                return this.myDial.ScaledMaximum;
            }
            set
            {
                this.myDial.ScaledMaximum = value;
                this.myKnob.ScaledMaximum = value;
                // Formats with the dial's current precision, so ScalePrecision should be set
                // before this property for the box to show the intended decimals. With precision
                // 1, 12.345 shows as "12.3".
                this.textBoxMaximum.Text = value.ToString("F" + this.myDial.ScalePrecision);
            }
        }
        public double ScaledMinimum
        {
            get
            {
                return this.myDial.ScaledMinimum;
            }
            set
            {
                this.myDial.ScaledMinimum = value;
                this.myKnob.ScaledMinimum = value;
                this.textBoxMinimum.Text = value.ToString("F" + this.myDial.ScalePrecision);
            }
        }
        /// <summary>
        /// Does not reformat the limit boxes; only the precision spinner does that.
        /// </summary>
        public int ScalePrecision
        {
            get
            {
                return this.myDial.ScalePrecision;
            }
            set
            {
                this.myDial.ScalePrecision = value;
                this.myKnob.ScalePrecision = value;
            }
        }
        /// <summary>
        /// The check box is enabled only while the knob style is shown. Setting Checked also raises
        /// checkBoxShowValue_CheckedChanged, which copies the same value to the knob.
        /// </summary>
        public bool ShowValue
        {
            get
            {
                return this.checkBoxShowValue.Checked;
            }
            set
            {
                this.checkBoxShowValue.Checked = value;
                this.myKnob.ShowValue = value;
            }
        }
        /// <summary>
        /// Hides Form.Size through the new int type; it sizes the preview widgets, not the form.
        /// </summary>
        public int Size
        {
            get
            {
                // Returns the dial's width. The dial is always square and the knob copies its
                // size.
                return this.myDial.Width;
            }
            set
            {
                // Clamps the size to 136..256 pixels (0x88..0x100).
                if (value < 0x88)
                {
                    // For example, 100 becomes 136 and 300 becomes 256.
                    value = 0x88;
                }
                if (value > 0x100)
                {
                    value = 0x100;
                }
                // The dial is kept square.
                this.myDial.Size = new System.Drawing.Size(value, value);
                // Centres the widget in the space left of groupBoxStyle and above labelLargeTicks.
                // With value 200: x = (0x130 - 200) / 2 = 52 and y = (0x10a - 200) / 2 = 33.
                this.myDial.Location = new System.Drawing.Point((this.groupBoxStyle.Location.X - value) / 2, (this.labelLargeTicks.Location.Y - value) / 2);
                // The knob always gets the dial's size and location, so the hidden widget matches
                // when the style changes.
                this.myKnob.Size = this.myDial.Size;
                this.myKnob.Location = this.myDial.Location;
            }
        }

        /// <summary>
        /// The four scroll bars start at Value 5, the rest position the scroll handlers compare
        /// against.
        /// </summary>
        private void InitializeComponent()
        {
            this.myDial = new NineRays.Win.Widgets.MyDial();
            this.textBoxName = new TextBox();
            this.textBoxMinimum = new TextBox();
            this.textBoxMaximum = new TextBox();
            this.checkBoxShowValue = new CheckBox();
            this.labelName = new Label();
            this.labelMinimum = new Label();
            this.labelMaximum = new Label();
            this.buttonCancel = new Button();
            this.buttonOK = new Button();
            this.vScrollBarSize = new VScrollBar();
            this.vScrollBarPrecision = new VScrollBar();
            this.vScrollBarLargeTicks = new VScrollBar();
            this.vScrollBarSmallTicks = new VScrollBar();
            this.labelSize = new Label();
            this.labelPrecision = new Label();
            this.labelLargeTicks = new Label();
            this.labelSmallTicks = new Label();
            this.checkBoxBevel = new CheckBox();
            this.checkBoxGradient = new CheckBox();
            this.buttonDialColor = new Button();
            this.buttonBackColor = new Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.groupBoxStyle = new System.Windows.Forms.GroupBox();
            this.radioButtonDial = new System.Windows.Forms.RadioButton();
            this.radioButtonKnob = new System.Windows.Forms.RadioButton();
            this.myKnob = new NineRays.Win.Widgets.MyKnob();
            this.groupBoxStyle.SuspendLayout();
            base.SuspendLayout();
            this.myDial.ActivePointerColor = System.Drawing.Color.Red;
            this.myDial.Bevel.Style = NineRays.Win.Widgets.BevelStyle.Flat;
            this.myDial.Increment = 1;
            this.myDial.Location = new System.Drawing.Point(0, 0);
            this.myDial.Name = "myDial";
            this.myDial.TabIndex = 0;
            this.textBoxName.Location = new System.Drawing.Point(0x1e8, 0x20);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.TabIndex = 1;
            this.textBoxName.Text = "";
            this.textBoxName.TextChanged += new EventHandler(this.textBoxName_TextChanged);
            this.textBoxMinimum.Location = new System.Drawing.Point(0x1e8, 0x58);
            this.textBoxMinimum.Name = "textBoxMinimum";
            this.textBoxMinimum.TabIndex = 2;
            this.textBoxMinimum.Text = "";
            this.textBoxMinimum.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxFloat_Validating);
            this.textBoxMinimum.Validated += new EventHandler(this.textBoxMinMax_Validated);
            this.textBoxMaximum.Location = new System.Drawing.Point(0x1e8, 120);
            this.textBoxMaximum.Name = "textBoxMaximum";
            this.textBoxMaximum.TabIndex = 3;
            this.textBoxMaximum.Text = "";
            this.textBoxMaximum.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxFloat_Validating);
            this.textBoxMaximum.Validated += new EventHandler(this.textBoxMinMax_Validated);
            this.checkBoxShowValue.Enabled = false;
            this.checkBoxShowValue.Location = new System.Drawing.Point(0x148, 0x120);
            this.checkBoxShowValue.Name = "checkBoxShowValue";
            this.checkBoxShowValue.TabIndex = 4;
            this.checkBoxShowValue.Text = "ShowValue";
            this.checkBoxShowValue.CheckedChanged += new EventHandler(this.checkBoxShowValue_CheckedChanged);
            this.labelName.Location = new System.Drawing.Point(0x1a0, 0x20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(0x38, 0x17);
            this.labelName.TabIndex = 5;
            this.labelName.Text = "NAME";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelMinimum.Location = new System.Drawing.Point(0x1a0, 0x58);
            this.labelMinimum.Name = "labelMinimum";
            this.labelMinimum.Size = new System.Drawing.Size(0x38, 0x17);
            this.labelMinimum.TabIndex = 6;
            this.labelMinimum.Text = "MINIMUM";
            this.labelMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelMaximum.Location = new System.Drawing.Point(0x198, 120);
            this.labelMaximum.Name = "labelMaximum";
            this.labelMaximum.Size = new System.Drawing.Size(0x40, 0x17);
            this.labelMaximum.TabIndex = 7;
            this.labelMaximum.Text = "MAXIMUM";
            this.labelMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(0x1c0, 0x14c);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(0x40, 0x17);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "CANCEL";
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(0x210, 0x14c);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(0x40, 0x17);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "OK";
            this.vScrollBarSize.Location = new System.Drawing.Point(120, 0x12e);
            this.vScrollBarSize.Name = "vScrollBarSize";
            this.vScrollBarSize.Size = new System.Drawing.Size(0x10, 0x18);
            this.vScrollBarSize.TabIndex = 11;
            this.vScrollBarSize.Value = 5;
            this.vScrollBarSize.Scroll += new ScrollEventHandler(this.vScrollBarSize_Scroll);
            this.vScrollBarPrecision.Location = new System.Drawing.Point(30, 0x12e);
            this.vScrollBarPrecision.Name = "vScrollBarPrecision";
            this.vScrollBarPrecision.Size = new System.Drawing.Size(0x10, 0x18);
            this.vScrollBarPrecision.TabIndex = 11;
            this.vScrollBarPrecision.Value = 5;
            this.vScrollBarPrecision.Scroll += new ScrollEventHandler(this.vScrollBarPrecision_Scroll);
            this.vScrollBarLargeTicks.Location = new System.Drawing.Point(30, 0x10a);
            this.vScrollBarLargeTicks.Name = "vScrollBarLargeTicks";
            this.vScrollBarLargeTicks.Size = new System.Drawing.Size(0x10, 0x18);
            this.vScrollBarLargeTicks.TabIndex = 11;
            this.vScrollBarLargeTicks.Value = 5;
            this.vScrollBarLargeTicks.Scroll += new ScrollEventHandler(this.vScrollBarLargeTicks_Scroll);
            this.vScrollBarSmallTicks.Location = new System.Drawing.Point(120, 0x10a);
            this.vScrollBarSmallTicks.Name = "vScrollBarSmallTicks";
            this.vScrollBarSmallTicks.Size = new System.Drawing.Size(0x10, 0x18);
            this.vScrollBarSmallTicks.TabIndex = 11;
            this.vScrollBarSmallTicks.Value = 5;
            this.vScrollBarSmallTicks.Scroll += new ScrollEventHandler(this.vScrollBarSmallTicks_Scroll);
            this.labelSize.Location = new System.Drawing.Point(140, 0x12e);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(60, 0x17);
            this.labelSize.TabIndex = 12;
            this.labelSize.Text = "SIZE";
            this.labelSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelPrecision.Location = new System.Drawing.Point(50, 0x12e);
            this.labelPrecision.Name = "labelPrecision";
            this.labelPrecision.Size = new System.Drawing.Size(60, 0x17);
            this.labelPrecision.TabIndex = 12;
            this.labelPrecision.Text = "Precision";
            this.labelPrecision.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelLargeTicks.Location = new System.Drawing.Point(50, 0x10a);
            this.labelLargeTicks.Name = "labelLargeTicks";
            this.labelLargeTicks.Size = new System.Drawing.Size(60, 0x17);
            this.labelLargeTicks.TabIndex = 12;
            this.labelLargeTicks.Text = "TICKS";
            this.labelLargeTicks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelSmallTicks.Location = new System.Drawing.Point(140, 0x10a);
            this.labelSmallTicks.Name = "labelSmallTicks";
            this.labelSmallTicks.Size = new System.Drawing.Size(60, 0x17);
            this.labelSmallTicks.TabIndex = 12;
            this.labelSmallTicks.Text = "ticks";
            this.labelSmallTicks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxBevel.Location = new System.Drawing.Point(30, 0x14c);
            this.checkBoxBevel.Name = "checkBoxBevel";
            this.checkBoxBevel.Size = new System.Drawing.Size(0x5c, 0x18);
            this.checkBoxBevel.TabIndex = 12;
            this.checkBoxBevel.Text = "BEVEL";
            this.checkBoxBevel.CheckedChanged += new EventHandler(this.checkBoxBevel_CheckedChanged);
            this.checkBoxGradient.Enabled = false;
            this.checkBoxGradient.Location = new System.Drawing.Point(120, 0x14c);
            this.checkBoxGradient.Name = "checkBoxGradient";
            this.checkBoxGradient.Size = new System.Drawing.Size(0x58, 0x18);
            this.checkBoxGradient.TabIndex = 13;
            this.checkBoxGradient.Text = "GRADIENT";
            this.buttonDialColor.Location = new System.Drawing.Point(220, 0x10a);
            this.buttonDialColor.Name = "buttonDialColor";
            this.buttonDialColor.TabIndex = 14;
            this.buttonDialColor.Text = "Dial";
            this.buttonDialColor.Click += new EventHandler(this.buttonDialColor_Clicked);
            this.buttonBackColor.Location = new System.Drawing.Point(220, 0x12e);
            this.buttonBackColor.Name = "buttonBackColor";
            this.buttonBackColor.TabIndex = 15;
            this.buttonBackColor.Text = "Background";
            this.buttonBackColor.Click += new EventHandler(this.buttonBackColor_Clicked);
            this.colorDialog.AllowFullOpen = false;
            this.colorDialog.AnyColor = true;
            this.colorDialog.SolidColorOnly = true;
            this.errorProvider1.ContainerControl = this;
            this.groupBoxStyle.Controls.Add(this.radioButtonDial);
            this.groupBoxStyle.Controls.Add(this.radioButtonKnob);
            this.groupBoxStyle.Location = new System.Drawing.Point(0x130, 0x10);
            this.groupBoxStyle.Name = "groupBoxStyle";
            this.groupBoxStyle.Size = new System.Drawing.Size(80, 0x58);
            this.groupBoxStyle.TabIndex = 0x10;
            this.groupBoxStyle.TabStop = false;
            this.groupBoxStyle.Text = "Style";
            this.radioButtonDial.Location = new System.Drawing.Point(0x10, 0x18);
            this.radioButtonDial.Name = "radioButtonDial";
            this.radioButtonDial.Size = new System.Drawing.Size(0x38, 0x18);
            this.radioButtonDial.TabIndex = 0;
            this.radioButtonDial.Text = "Dial";
            this.radioButtonDial.CheckedChanged += new EventHandler(this.radioButtonDial_CheckedChanged);
            this.radioButtonKnob.Location = new System.Drawing.Point(0x10, 0x38);
            this.radioButtonKnob.Name = "radioButtonKnob";
            this.radioButtonKnob.Size = new System.Drawing.Size(0x38, 0x18);
            this.radioButtonKnob.TabIndex = 0x11;
            this.radioButtonKnob.Text = "Knob";
            this.radioButtonKnob.CheckedChanged += new EventHandler(this.radioButtonKnob_CheckedChanged);
            this.myKnob.Bevel.Style = NineRays.Win.Widgets.BevelStyle.Flat;
            this.myKnob.Increment = 1;
            this.myKnob.Location = new System.Drawing.Point(0x20, 0x38);
            this.myKnob.Name = "myKnob";
            this.myKnob.TabIndex = 0x11;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            base.ClientSize = new System.Drawing.Size(610, 360);
            base.Controls.Add(this.myKnob);
            base.Controls.Add(this.groupBoxStyle);
            base.Controls.Add(this.labelSize);
            base.Controls.Add(this.labelPrecision);
            base.Controls.Add(this.labelLargeTicks);
            base.Controls.Add(this.labelSmallTicks);
            base.Controls.Add(this.vScrollBarSize);
            base.Controls.Add(this.vScrollBarLargeTicks);
            base.Controls.Add(this.vScrollBarPrecision);
            base.Controls.Add(this.vScrollBarSmallTicks);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.labelMaximum);
            base.Controls.Add(this.labelMinimum);
            base.Controls.Add(this.labelName);
            base.Controls.Add(this.textBoxMaximum);
            base.Controls.Add(this.textBoxMinimum);
            base.Controls.Add(this.textBoxName);
            base.Controls.Add(this.checkBoxShowValue);
            base.Controls.Add(this.myDial);
            base.Controls.Add(this.checkBoxBevel);
            base.Controls.Add(this.checkBoxGradient);
            base.Controls.Add(this.buttonDialColor);
            base.Controls.Add(this.buttonBackColor);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.Name = "DialCalForm";
            this.Text = "dial calibration";
            this.groupBoxStyle.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Clicks on the size spinner step the preview within the same 136..256 range as the Size
        /// property.
        /// </summary>
        private void vScrollBarSize_Scroll(object sender, ScrollEventArgs e)
        {
            // Reads the current size from the dial; the knob only copies it.
            int width = this.myDial.Width;
            // Each scroll bar acts as a spinner. NewValue below the rest value 5 means the up
            // arrow and grows the size; above 5 means down and shrinks it. Each step is 4 pixels.
            if ((e.NewValue > 5) && (width > 0x88))
            {
                // For example, a click on the down arrow turns width 200 into 196.
                width -= 4;
            }
            if ((e.NewValue < 5) && (width < 0x100))
            {
                width += 4;
            }
            this.myDial.Size = new System.Drawing.Size(width, width);
            // Centres the widget left of groupBoxStyle and above labelLargeTicks, as the Size
            // property does. With width 200: x = (0x130 - 200) / 2 = 52.
            this.myDial.Location = new System.Drawing.Point((this.groupBoxStyle.Location.X - width) / 2, (this.labelLargeTicks.Location.Y - width) / 2);
            this.myKnob.Size = this.myDial.Size;
            this.myKnob.Location = this.myDial.Location;
            // Resetting to 5 keeps the thumb at rest, so every click compares against 5 again.
            e.NewValue = 5;
        }

        /// <summary>
        /// The ticks spinner follows the same spinner pattern as the size bar.
        /// </summary>
        private void vScrollBarLargeTicks_Scroll(object sender, ScrollEventArgs e)
        {
            // Large ticks never drop below 2 through this control. Increases have no upper bound.
            if ((e.NewValue > 5) && (this.myDial.LargeTicks != 2))
            {
                // The dial and knob each step from their own count, so they only stay equal if
                // they started equal.
                this.myDial.LargeTicks = this.myDial.LargeTicks - 1;
                this.myKnob.LargeTicks = this.myKnob.LargeTicks - 1;
            }
            if (e.NewValue < 5)
            {
                this.myDial.LargeTicks = this.myDial.LargeTicks + 1;
                this.myKnob.LargeTicks = this.myKnob.LargeTicks + 1;
            }
            e.NewValue = 5;
        }

        /// <summary>
        /// Changes the decimals shown on both widgets and in both limit boxes.
        /// </summary>
        private void vScrollBarPrecision_Scroll(object sender, ScrollEventArgs e)
        {
            // Precision stops at 0 and has no upper bound.
            if ((e.NewValue > 5) && (this.myDial.ScalePrecision != 0))
            {
                this.myDial.ScalePrecision = this.myDial.ScalePrecision - 1;
                this.myKnob.ScalePrecision = this.myKnob.ScalePrecision - 1;
            }
            if (e.NewValue < 5)
            {
                this.myDial.ScalePrecision = this.myDial.ScalePrecision + 1;
                this.myKnob.ScalePrecision = this.myKnob.ScalePrecision + 1;
            }
            e.NewValue = 5;
            // Both limit boxes are reformatted to the new precision. With precision 2, "3.14159"
            // becomes "3.14". Both boxes must hold text Convert.ToSingle can parse in the current
            // culture.
            string format = "F" + this.myDial.ScalePrecision;
            // Each value is parsed and formatted again, so the shown digits follow the precision.
            this.textBoxMinimum.Text = Convert.ToSingle(this.textBoxMinimum.Text).ToString(format);
            this.textBoxMaximum.Text = Convert.ToSingle(this.textBoxMaximum.Text).ToString(format);
        }

        /// <summary>
        /// The small-ticks spinner is bounded only below.
        /// </summary>
        private void vScrollBarSmallTicks_Scroll(object sender, ScrollEventArgs e)
        {
            // Small ticks stop at 0.
            if ((e.NewValue > 5) && (this.myDial.SmallTicks != 0))
            {
                this.myDial.SmallTicks = this.myDial.SmallTicks - 1;
                this.myKnob.SmallTicks = this.myKnob.SmallTicks - 1;
            }
            if (e.NewValue < 5)
            {
                this.myDial.SmallTicks = this.myDial.SmallTicks + 1;
                this.myKnob.SmallTicks = this.myKnob.SmallTicks + 1;
            }
            e.NewValue = 5;
        }

        /// <summary>
        /// TextChanged fires on every edit, so both captions follow the user's typing.
        /// </summary>
        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            this.myDial.Text = this.textBoxName.Text;
            this.myKnob.Text = this.textBoxName.Text;
        }

        /// <summary>
        /// Shared by the minimum and maximum boxes; sender tells which one is being checked.
        /// </summary>
        private void textBoxFloat_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox textbox = sender as TextBox;
            try
            {
                // The parse only checks the text. Format and overflow errors cancel validation,
                // which keeps focus in the box, select its text and show the message.
                Convert.ToSingle(textbox.Text);
            }
            catch (FormatException exception)
            {
                e.Cancel = true;
                textbox.Select(0, textbox.Text.Length);
                // The message from the failed conversion is shown beside the box.
                this.errorProvider1.SetError(textbox, exception.Message);
            }
            catch (OverflowException exception)
            {
                e.Cancel = true;
                textbox.Select(0, textbox.Text.Length);
                this.errorProvider1.SetError(textbox, exception.Message);
            }
            if (e.Cancel)
            {
                // Stops here so that the comparison below does not parse the bad text again.
                return;
            }
            // The limits are compared as float, so values that differ only beyond single precision
            // count as equal and are rejected.
            if (Convert.ToSingle(this.textBoxMaximum.Text) == Convert.ToSingle(this.textBoxMinimum.Text))
            {
                e.Cancel = true;
                textbox.Select(0, textbox.Text.Length);
                this.errorProvider1.SetError(textbox, "Minimum and Maximum must be different");
            }
        }

        /// <summary>
        /// Runs only when Validating did not cancel. That check already parsed both boxes, so the
        /// conversions here succeed.
        /// </summary>
        private void textBoxMinMax_Validated(object sender, EventArgs e)
        {
            TextBox textbox = sender as TextBox;
            // An empty string clears the error icon left by an earlier failed check.
            this.errorProvider1.SetError(textbox, "");
            // Rewrites the box in default float formatting, dropping the "F" precision format. For
            // example, "5.00" becomes "5".
            textbox.Text = Convert.ToSingle(textbox.Text).ToString();
            // Both limits are re-read because either box may be the one just validated.
            this.myDial.ScaledMinimum = Convert.ToSingle(this.textBoxMinimum.Text);
            this.myDial.ScaledMaximum = Convert.ToSingle(this.textBoxMaximum.Text);
            // The knob copies the dial's limits so both previews show the same scale.
            this.myKnob.ScaledMinimum = this.myDial.ScaledMinimum;
            this.myKnob.ScaledMaximum = this.myDial.ScaledMaximum;
        }

        /// <summary>
        /// Raised when the user toggles the box, and also by the Bevel setter when its value
        /// changes.
        /// </summary>
        private void checkBoxBevel_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxBevel.Checked)
            {
                this.myDial.Bevel.Style = NineRays.Win.Widgets.BevelStyle.Sunken;
                this.myKnob.Bevel.Style = NineRays.Win.Widgets.BevelStyle.Sunken;
            }
            else
            {
                this.myDial.Bevel.Style = NineRays.Win.Widgets.BevelStyle.Flat;
                this.myKnob.Bevel.Style = NineRays.Win.Widgets.BevelStyle.Flat;
            }
            // Both widgets are repainted, including the hidden one, so switching style shows the
            // current bevel.
            this.myDial.Invalidate();
            this.myKnob.Invalidate();
        }

        /// <summary>
        /// The dialog opens on the current dial colour. Cancel leaves both widgets unchanged.
        /// </summary>
        private void buttonDialColor_Clicked(object sender, EventArgs e)
        {
            this.colorDialog.Color = this.myDial.DialColor;
            if (this.colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.myDial.DialColor = this.colorDialog.Color;
                this.myKnob.DialColor = this.colorDialog.Color;
            }
        }

        /// <summary>
        /// Uses the same ColorDialog as the dial colour, so both share its custom colours.
        /// </summary>
        private void buttonBackColor_Clicked(object sender, EventArgs e)
        {
            this.colorDialog.Color = this.myDial.BackColor;
            if (this.colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.myDial.BackColor = this.colorDialog.Color;
                this.myKnob.BackColor = this.colorDialog.Color;
            }
        }
        /// <summary>
        /// Only the knob takes this setting.
        /// </summary>
        private void checkBoxShowValue_CheckedChanged(object sender, EventArgs e)
        {
            this.myKnob.ShowValue = this.checkBoxShowValue.Checked;
        }
        /// <summary>
        /// Raised on both checking and unchecking. When the user picks Knob, this handler hides the
        /// dial.
        /// </summary>
        private void radioButtonDial_CheckedChanged(object sender, EventArgs e)
        {
            // Each radio button controls its own widget, so the one being unchecked hides its
            // widget.
            this.myDial.Visible = this.radioButtonDial.Checked;
            // ShowValue applies only to the knob, so it is disabled while the dial is shown.
            if (this.radioButtonDial.Checked) { this.m_style = DialStyle.Dial; this.checkBoxShowValue.Enabled = false; }
        }
        /// <summary>
        /// Showing the knob enables ShowValue, because only the knob uses it.
        /// </summary>
        private void radioButtonKnob_CheckedChanged(object sender, EventArgs e)
        {
            this.myKnob.Visible = this.radioButtonKnob.Checked;
            if (this.radioButtonKnob.Checked) { this.m_style = DialStyle.Knob; this.checkBoxShowValue.Enabled = true; }
        }
    }
}
