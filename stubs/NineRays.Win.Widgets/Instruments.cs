// Stand-in for the commercial NineRays.Win.Widgets instrument library, which no registry serves:
// the gauges, the level bar, the thermometer and the two output dials.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NineRays.Win.Widgets
{
    public class MyGauge : Instrument { }

    /// <summary>The scale of the rotary instrument.</summary>
    public class MySlidingGauge : Instrument { }

    /// <summary>A half circle standing on the bottom edge; its BackColor is its face.</summary>
    public class MyMeter : Instrument
    {
        protected override float StartAngle { get { return 180; } }
        protected override float SweepAngle { get { return 180; } }
        protected override PointF Center { get { return new PointF(Width / 2f, Height - 6); } }
        protected override float Radius { get { return Math.Min(Width / 2f, Height) - 8; } }
        protected override Color Face { get { return BackColor; } }

        /// <summary>The reading in scaled units, turned into counts of Maximum.</summary>
        public double ScaledValue
        {
            get { return ScaledAt(Value); }
            set { Value = (int) Math.Round((value - ScaledMinimum) / (ScaledMaximum - ScaledMinimum) * Maximum); }
        }
    }

    /// <summary>A horizontal bar, BarWidth thick, with ticks above and below it.</summary>
    public class MyLevel : Instrument
    {
        public int BarWidth { get; set; } = 20;
        public bool IndicatorOnly { get; set; }
        public int IndicatorWidth { get; set; } = 24;
        public SliderElementsPosition TicksPosition { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int left = 8, length = Width - 16, top = Math.Max(12, (Height - Font.Height - BarWidth) / 2);
            g.FillRectangle(SystemBrushes.ControlDark, left, top, length, BarWidth);
            DrawBands(delegate(Color color, double from, double to) {
                using (Brush b = new SolidBrush(color))
                    g.FillRectangle(b, left + (float) (from * length), top + BarWidth - 4, (float) ((to - from) * length), 4);
            });
            DrawTicks(delegate(double f, bool large) {
                float x = left + (float) (f * length);
                g.DrawLine(Pens.Black, x, top - (large ? 8 : 4), x, top);
                g.DrawLine(Pens.Black, x, top + BarWidth, x, top + BarWidth + (large ? 8 : 4));
            });
            float at = (float) (Fraction(Value) * length);
            if (IndicatorOnly)
                g.FillRectangle(Brushes.Red, left + at - 2, top + (BarWidth - IndicatorWidth) / 2f, 4, IndicatorWidth);
            else
                g.FillRectangle(Brushes.SteelBlue, left, top, at, BarWidth);
            string text = Text + "  " + Scaled(Value);
            g.DrawString(text, Font, Brushes.Black, (Width - g.MeasureString(text, Font).Width) / 2, Height - Font.Height - 2);
            DrawBevel(g);
        }
    }

    /// <summary>A vertical tube filled to the value.</summary>
    public class Thermometer : Instrument
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int tube = Math.Max(4, Width / 4), x = (Width - tube) / 2, top = 6, bottom = Height - Font.Height - 6;
            g.FillRectangle(Brushes.White, x, top, tube, bottom - top);
            float level = (float) (Fraction(Value) * (bottom - top));
            g.FillRectangle(Brushes.Red, x, bottom - level, tube, level);
            g.DrawRectangle(Pens.Black, x, top, tube, bottom - top);
            string text = Scaled(Value);
            g.DrawString(text, Font, Brushes.Black, (Width - g.MeasureString(text, Font).Width) / 2, bottom + 2);
            DrawBevel(g);
        }
    }

    /// <summary>
    /// An output: a left click or drag sets Value and raises ValueChanged. OldValue, the value the
    /// site reports, is marked in blue at the rim.
    /// </summary>
    public class OutputInstrument : Instrument
    {
        int oldValue;

        public event EventHandler ValueChanged;

        public int OldValue { get { return oldValue; } set { oldValue = value; Invalidate(); } }

        protected override void DrawMarks(Graphics g, float radius)
        {
            using (Pen p = new Pen(Color.Blue, 4))
                g.DrawLine(p, OnArc(Fraction(oldValue), radius), OnArc(Fraction(oldValue), radius - 12));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Turn(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Turn(e);
        }

        void Turn(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            double angle = Math.Atan2(e.Y - Center.Y, e.X - Center.X) * 180 / Math.PI;
            double f = ((angle - StartAngle) % 360 + 360) % 360 / SweepAngle;
            // In the gap below the scale, the nearer end is taken.
            if (f > 1)
                f = f < (1 + 360 / SweepAngle) / 2 ? 1 : 0;
            int step = Math.Max(1, Increment);
            int v = (int) Math.Round(f * Maximum / step) * step;
            if (v != Value) {
                Value = v;
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }
    }

    public class MyDial : OutputInstrument
    {
        public Color ActivePointerColor { get; set; } = Color.Red;

        protected override Color Pointer { get { return ActivePointerColor; } }
    }

    public class MyKnob : OutputInstrument
    {
        bool showValue = true;

        public bool ShowValue { get { return showValue; } set { showValue = value; Invalidate(); } }

        protected override bool ShowsValue { get { return showValue; } }
    }
}
