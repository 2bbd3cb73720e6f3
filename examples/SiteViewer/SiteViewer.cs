using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Site1;

namespace SiteViewer {
    /// <summary>
    /// A host of one Site1Control: it loads a layout, goes online from a check box, shows the
    /// site's status, and answers every packet from the remote site's stand-in.
    /// </summary>
    public class ViewerForm : Form {
        static readonly string[] statusNames = { "Offline", "Normal", "Warning", "Danger" };
        Site1Control site = new Site1Control();
        CheckBox online = new CheckBox();
        Label status = new Label();
        RemoteSite remote = new RemoteSite();

        public ViewerForm(string layout) {
            online.Text = "Online";
            online.Location = new Point(8, 604);
            status.Location = new Point(120, 608);
            status.Text = statusNames[0];
            Controls.Add(site);
            Controls.Add(online);
            Controls.Add(status);
            ClientSize = new Size(800, 632);
            // LoadSite sets this form's caption.
            using (StreamReader sr = new StreamReader(layout))
                site.LoadSite(sr);

            online.CheckedChanged += delegate { site.Online = online.Checked; };
            site.StatusChanged += delegate { status.Text = statusNames[site.Status]; };
            // The reply comes back after the handler has returned, as over a link.
            site.OutputsChanged += delegate {
                string reply = remote.Reply(new int[] { site.DAC0, site.DAC1, site.DAC2, site.DAC3 },
                                            new bool[] { site.TOGGLE0, site.TOGGLE1, site.TOGGLE2, site.TOGGLE3 });
                BeginInvoke(new Action(delegate { site.DisplayData(reply); }));
            };
        }

        [STAThread]
        static void Main(string[] args) {
            Application.Run(new ViewerForm(args.Length > 0 ? args[0] : "src/Site1/Site1.txt"));
        }
    }
}
