using NineRays.Win.Widgets;

namespace Site1
{
    /// <summary>
    /// Label and size of one input light, edited on the preview led. The caller fills led's Text
    /// and Size, calls InitialDialog, and on OK copies them back.
    /// </summary>
    public class LedForm : NameSizeForm
    {
        public Led led;

        public LedForm() : this(new Led())
        {
        }

        // The spinner works within 0x1e..0x78. A light is three times as wide as it is high, as
        // LoadSite sizes it.
        private LedForm(Led led) : base(led, new System.Drawing.Size(60, 20), 0x1e, 0x78, width => width / 3)
        {
            this.led = led;
            base.Name = "LedForm";
            this.Text = "light configuration";
        }
    }
}
