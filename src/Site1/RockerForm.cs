using NineRays.Win.Widgets;

namespace Site1
{
    /// <summary>
    /// Label and size of one output switch, edited on the preview rocker. The caller fills rocker's Text
    /// and Size, calls InitialDialog, and on OK copies them back.
    /// </summary>
    public class RockerForm : NameSizeForm
    {
        public Rocker rocker;

        public RockerForm() : this(new Rocker())
        {
        }

        // The spinner works within 0x14..0x50. A switch is half again as high as it is wide, as
        // LoadSite sizes it.
        private RockerForm(Rocker rocker) : base(rocker, new System.Drawing.Size(40, 60), 0x14, 0x50, width => width * 3 / 2)
        {
            this.rocker = rocker;
            base.Name = "RockerForm";
            this.Text = "switch configuration";
        }
    }
}
