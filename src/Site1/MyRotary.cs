/*
 * Wraps a third-party sliding gauge and a caption label in one user control, so a host can set the
 * gauge's settings on the control itself. Nearly all properties pass straight through to the
 * gauge: Text goes to the label, DialColor to the gauge's BackColor, and Bevel is kept locally and
 * read only when painting. On each resize the gauge is made square at three quarters of the
 * control width, and the label is centred near the bottom. OnPaint can then draw a black border
 * over the control.
 */
namespace Site1
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using NineRays.Win.Widgets;

public class MyRotary : UserControl
{
    private Label label1;
    private MySlidingGauge mySlidingGauge;
    /// <summary>
    ///     Required designer component.
    /// </summary>
    private Container components;
    /// <summary>
    /// Set only through Bevel and read only in OnPaint; it is separate from the gauge's own bevel,
    /// which InitializeComponent sets to flat.
    /// </summary>
    private bool m_bevel;

    public MyRotary()
    {
	    // This call is required by the Windows.Forms designer.
	    InitializeComponent();
    }

    /// <summary>
    ///     属性：标签文本
    /// </summary>
    public override string Text
    {
	    // Overrides Control.Text so the caption shown and returned is the label's text, not the
	    // control's own.
	    get { return label1.Text; }
	    set { label1.Text = value; }
    }

    public int LargeTicks
    {
	    [param: MarshalAs(UnmanagedType.I4)]
	    set { mySlidingGauge.LargeTicks = value; }
	    [return: MarshalAs(UnmanagedType.I4)]
	    get { return mySlidingGauge.LargeTicks; }
    }

    public int SmallTicks
    {
	    [param: MarshalAs(UnmanagedType.I4)]
	    set { mySlidingGauge.SmallTicks = value; }
	    [return: MarshalAs(UnmanagedType.I4)]
	    get { return mySlidingGauge.SmallTicks; }
    }

    public int Value
    {
	    [param: MarshalAs(UnmanagedType.I4)]
	    set { mySlidingGauge.Value = value; }
	    [return: MarshalAs(UnmanagedType.I4)]
	    get { return mySlidingGauge.Value; }
    }

    public double ScaledMaximum
    {
	    [param: MarshalAs(UnmanagedType.R8)]
	    set { mySlidingGauge.ScaledMaximum = value; }
	    [return: MarshalAs(UnmanagedType.R8)]
	    get { return mySlidingGauge.ScaledMaximum; }
    }

    public double ScaledMinimum
    {
	    [param: MarshalAs(UnmanagedType.R8)]
	    set { mySlidingGauge.ScaledMinimum = value; }
	    [return: MarshalAs(UnmanagedType.R8)]
	    get { return mySlidingGauge.ScaledMinimum; }
    }

    public int ScalePrecision
    {
	    [param: MarshalAs(UnmanagedType.I4)]
	    set { mySlidingGauge.ScalePrecision = value; }
	    [return: MarshalAs(UnmanagedType.I4)]
	    get { return mySlidingGauge.ScalePrecision; }
    }

    public int Maximum
    {
	    [param: MarshalAs(UnmanagedType.I4)]
	    set { mySlidingGauge.Maximum = value; }
	    [return: MarshalAs(UnmanagedType.I4)]
	    get { return mySlidingGauge.Maximum; }
    }

    public int LowWarningValue
    {
	    [param: MarshalAs(UnmanagedType.I4)]
	    set { mySlidingGauge.LowWarningValue = value; }
	    [return: MarshalAs(UnmanagedType.I4)]
	    get { return mySlidingGauge.LowWarningValue; }
    }

    public int LowDangerValue
    {
	    [param: MarshalAs(UnmanagedType.I4)]
	    set { mySlidingGauge.LowDangerValue = value; }
	    [return: MarshalAs(UnmanagedType.I4)]
	    get { return mySlidingGauge.LowDangerValue; }
    }

    public int HighWarningValue
    {
	    [param: MarshalAs(UnmanagedType.I4)]
	    set { mySlidingGauge.HighWarningValue = value; }
	    [return: MarshalAs(UnmanagedType.I4)]
	    get { return mySlidingGauge.HighWarningValue; }
    }

    public int HighDangerValue
    {
	    [param: MarshalAs(UnmanagedType.I4)]
	    set { mySlidingGauge.HighDangerValue = value; }
	    [return: MarshalAs(UnmanagedType.I4)]
	    get { return mySlidingGauge.HighDangerValue; }
    }

    public bool ShowGradient
    {
	    [param: MarshalAs(UnmanagedType.U1)]
	    set { mySlidingGauge.ShowGradient = value; }
	    [return: MarshalAs(UnmanagedType.U1)]
	    get { return mySlidingGauge.ShowGradient; }
    }

    public bool Bevel
    {
	    // Assigning Bevel does not invalidate the control, so the border shows or disappears only
	    // at the next repaint.
	    [param: MarshalAs(UnmanagedType.U1)]
	    set { m_bevel = value; }
	    [return: MarshalAs(UnmanagedType.U1)]
	    get { return m_bevel; }
    }

    public Color DialColor
    {
	    set
	    {
		    // The dial colour is the gauge's background, so the control's own BackColor is left
		    // unchanged.
		    mySlidingGauge.BackColor = value;
	    }
	    get
	    {
		    return mySlidingGauge.BackColor;
	    }
    }

    /// <summary>
    ///     Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
	    if (disposing)
	    {
		    if (components != null)
		    {
			    components.Dispose();
		    }
	    }
	    base.Dispose(disposing);
    }


    #region //Component Designer generated code

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        label1 = new Label();
        mySlidingGauge = new MySlidingGauge();
        SuspendLayout();
        // 
        // label1
        // 
        label1.Size = new Size(76, 16);
        label1.TabIndex = 0;
        label1.TextAlign = ContentAlignment.TopCenter;
        // 
        // mySlidingGauge
        // 
        mySlidingGauge.Bevel.Style = BevelStyle.Flat;
        mySlidingGauge.Size = new Size(76, 72);
        mySlidingGauge.TabIndex = 0;
        mySlidingGauge.ShowGradient = true;
        // 
        // MyRotary
        // 
        Controls.Add(mySlidingGauge);
        Controls.Add(label1);

        Name = "MySlidingGauge";
        ResumeLayout(false);
        Resize += new EventHandler(MyRotary_Resize);
    }

    #endregion

	/// <summary>
	/// Attached to Resize at the end of InitializeComponent, so it runs after the child controls
	/// exist.
	/// </summary>
	private void MyRotary_Resize(object sender, EventArgs e)
	{
		// Both gauge sides come from Width, so the gauge stays square whatever the height; integer
		// division truncates.
		mySlidingGauge.Size = new Size(base.Width*3/4, base.Width*3/4);
		mySlidingGauge.Location = new Point(base.Width/8, base.Height/16);
		// Example: a 100x120 control with the 76x16 label gives x = 50-38 = 12 and y = 3480/32 =
		// 108, minus 8 = 100.
		label1.Location = new Point(base.Width/2-label1.Width/2, base.Height*29/32-label1.Height/2);
	}

	protected override void OnPaint(PaintEventArgs args)
	{
		Pen pen = null;
		Graphics graphics = null;
		// The base paints first, so the border is drawn on top of the background.
		base.OnPaint(args);
		if (m_bevel)
		{
			graphics = args.Graphics;
			pen = new Pen(Color.Black, 2f);
			// Shrinks the client rectangle by one pixel on each side so the outline sits inside
			// the client area.
			Rectangle rectangle = Rectangle.Inflate(base.ClientRectangle, -1, -1);
			graphics.DrawRectangle(pen, rectangle);
			// The pen is created on every paint, so it is disposed here; the Graphics belongs to
			// the paint event and is left open.
			pen.Dispose();
		}
	}
}
}
