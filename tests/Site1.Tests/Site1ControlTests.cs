/*
 * The tests drive a site control through a Host fixture. They load a text layout, switch the site
 * online, feed it reply strings, and click its menus and widgets. They then check where widgets
 * sit, which ones show, what packets were sent and the status number. The first two tests pass
 * load: false and call LoadSite themselves; the rest build a default Host and expect the sample
 * layout already in place. Dialogs are answered through Host.Answer before the click that opens
 * them, private handlers are reached through Reach, and timed behaviour is awaited with Host.Pump,
 * which takes a condition and a time limit in milliseconds.
 */
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NineRays.Win.Widgets;
using Xunit;

namespace Site1.Tests
{
    /// <summary>
    /// Each test owns its Host in a using block, so the fixture is disposed even when an assertion
    /// throws.
    /// </summary>
    public class Site1ControlTests
    {
        [Fact]
        public void LoadSite_places_styles_and_labels_the_sample()
        {
            using (var h = new Host(load: false)) {
                // Item 0 is unticked by hand before loading, so the later check shows that
                // LoadSite sets the tick itself.
                Menu.MenuItemCollection items = h.Site.ContextMenu.MenuItems;
                items[0].PerformClick();
                Assert.False(items[0].Checked);

                // LoadSite returns 1 for this sample and 0 for a bad line in the next test; the
                // using statement closes the reader right after the call.
                using (StreamReader sr = new StreamReader(Host.Sample))
                    Assert.Equal(1, h.Site.LoadSite(sr));

                Assert.True(items[0].Checked);
                Assert.Equal("Site 1", h.Form.Text);
                Assert.Equal("SITE1", h.Site.Callsign);
                Assert.Equal("WIDE1-1", h.Site.Vias);
                Assert.Equal(3000, h.Site.UpdateInterval);
                // Get with an array type returns one widget per slot, indexed by slot; each family
                // holds a different style for the same slots.
                MyGauge gauge = h.Get<MyGauge[]>("myGauge")[0];
                Assert.True(gauge.Visible);
                Assert.Equal(new Point(30, 30), gauge.Location);
                Assert.Equal("Tank level", gauge.Text);
                Assert.Equal(70, gauge.HighWarningValue);
                MyMeter meter = h.Get<MyMeter[]>("myMeter")[1];
                // Slot 1 shows its meter while its gauge stays hidden, so the layout chooses one
                // style per slot.
                Assert.True(meter.Visible && !h.Get<MyGauge[]>("myGauge")[1].Visible);
                Assert.Equal(new Rectangle(170, 55, 100, 50), meter.Bounds);
                Assert.True(h.Get<MyLevel[]>("myLevel")[2].Visible);
                Assert.True(h.Get<MyRotary[]>("myRotary")[3].Visible);
                Assert.True(h.Get<MyKnob[]>("myKnob")[1].Visible && !h.Get<MyDial[]>("myDial")[1].Visible);
                Assert.Equal(512, h.Site.DAC1);
                Rocker rocker = h.Get<Rocker[]>("rocker")[1];
                Assert.Equal(new Rectangle(110, 460, 40, 60), rocker.Bounds);
                Assert.True(rocker.Checked);
                Led led = h.Get<Led[]>("led")[3];
                Assert.Equal(new Rectangle(640, 470, 60, 20), led.Bounds);
                Assert.Equal("Motion", led.Text);
            }
        }

        [Fact]
        public void LoadSite_stops_at_a_bad_line_and_shows_where()
        {
            // The typo turns a valid Timer line into an unknown keyword, and the text is read from
            // memory so the sample file stays unchanged.
            string layout = File.ReadAllText(Host.Sample).Replace("Timer 3000", "Tmer 3000");
            using (var h = new Host(load: false)) {
                string caption = null;
                // The handler is registered before LoadSite because the message box appears during
                // that call; it records the box caption, which must be the offending line.
                Host.Answer("MessageBoxForm", box => caption = box.Text, null);
                Assert.Equal(0, h.Site.LoadSite(new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(layout)))));
                Assert.Equal("Tmer 3000", caption);
            }
        }

        [Fact]
        public void Online_sends_the_first_packet_and_locks_the_layout()
        {
            using (var h = new Host()) {
                int changes = 0;
                h.Site.StatusChanged += delegate { changes++; };
                Led led = h.Get<Led[]>("led")[0];

                // Going online sends exactly one packet of four numbers and four flags and sets
                // status 1; both context menus are removed while online.
                h.Site.Online = true;
                Assert.Equal(new[] { "256,512,768,128,False,True,False,False" }, h.Packets);
                Assert.Equal(1, h.Site.Status);
                Assert.Null(h.Site.ContextMenu);
                Assert.Null(led.ContextMenu);

                h.Site.Online = false;
                Assert.Equal(0, h.Site.Status);
                // One StatusChanged event for going online and one for going offline; the same
                // menu objects are then restored, not new ones.
                Assert.Equal(2, changes);
                Assert.Same(h.Get<ContextMenu>("contextMenuForm"), h.Site.ContextMenu);
                Assert.Same(h.Get<ContextMenu>("contextMenuLed"), led.ContextMenu);
            }
        }

        [Fact]
        public void DisplayData_shows_the_reply_and_rates_the_site()
        {
            using (var h = new Host()) {
                h.Site.Online = true;
                h.Site.DisplayData(h.Reply(300));
                Assert.Equal(300, h.Get<MyGauge[]>("myGauge")[0].Value);
                Assert.Equal(300, h.Get<MyMeter[]>("myMeter")[0].Value);
                // The dial's OldValue stays at 256, the first number of the packet sent when the
                // site went online, not the reply's 300.
                Assert.Equal(256, h.Get<MyDial[]>("myDial")[0].OldValue);
                Assert.Equal(new[] { true, false, false, true }, System.Array.ConvertAll(h.Get<Led[]>("led"), l => l.Checked));
                Assert.Equal(600, h.Get<Thermometer>("thermometer").Value);
                // The voltmeter's scaled reading is compared to two decimal places.
                Assert.Equal(12.96, h.Get<MyMeter>("voltmeter").ScaledValue, 2);
                Assert.Equal(Color.Red, h.Get<Rocker[]>("rocker")[1].ActiveLedColor);
                Assert.Equal(Color.DarkRed, h.Get<Rocker[]>("rocker")[0].ActiveLedColor);
                Assert.Equal(1, h.Site.Status);

                // Slot 0 warns at 70 % and is in danger at 90 %, slot 4 at 85 % and 95 %.
                h.Site.DisplayData(h.Reply(768));
                // 768 on slot 0 raises status to 2; the next reply pushes slot 0 to 1000 and slot
                // 4 to 900, giving status 3.
                Assert.Equal(2, h.Site.Status);
                h.Site.DisplayData(h.Reply(1000, 512, 512, 512, 900));
                Assert.Equal(3, h.Site.Status);
                h.Site.DisplayData(h.Reply(50));
                // A reading of 50 leaves status at 3, while the default reply brings it back to 1.
                Assert.Equal(3, h.Site.Status);
                h.Site.DisplayData(h.Reply());
                Assert.Equal(1, h.Site.Status);
                h.Site.DisplayData(h.Reply(768, 512, 512, 512, 1000));
                // Slot 0 at 768 alone gave 2, yet slot 4 at 1000 makes it 3, so the worst slot
                // decides the status.
                Assert.Equal(3, h.Site.Status);

                int sent = h.Packets.Count;
                // An empty reply makes the site send one more packet.
                h.Site.DisplayData("");
                Assert.Equal(sent + 1, h.Packets.Count);
            }
        }

        [Fact]
        public void Unanswered_polls_go_offline_after_ten_resends()
        {
            using (var h = new Host()) {
                int status = -1;
                h.Site.StatusChanged += delegate { status = h.Site.Status; };
                // A 100 ms interval keeps the wait short; no reply is ever fed, so the pump runs
                // until the site gives up and reports status 0.
                h.Site.UpdateInterval = 100;
                h.Site.Online = true;
                Host.Pump(() => status == 0, 15000);
                Assert.Equal(0, status);
                Assert.False(h.Site.Online);
                // The first packet, the poll and ten resends.
                Assert.Equal(12, h.Packets.Count);
            }
        }

        [Fact]
        public void Output_changes_send_one_packet_and_the_echo_keeps_the_site_online()
        {
            using (var h = new Host()) {
                h.Site.Online = true;
                h.Site.DisplayData(h.Reply());
                // A click on switch 1, and one at the right of knob 2, three quarters up its scale.
                Reach.Call(h.Get<Rocker[]>("rocker")[0], "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 20, 30, 0));
                Reach.Call(h.Get<MyKnob[]>("myKnob")[1], "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 50, 0));
                // The click and the knob press are coalesced into one packet: the second number
                // changes from 512 to 853 and the first flag becomes True.
                Host.Pump(() => h.Packets.Count > 1, 3000);
                Assert.Equal("256,853,768,128,True,True,False,False", h.Packets[1]);

                // A reply matching the new outputs stops further sending: after 1500 ms there is
                // still one extra packet and the site is online with status 1.
                h.Site.DisplayData(h.Reply());
                Host.Pump(() => false, 1500);
                Assert.Equal(2, h.Packets.Count);
                Assert.True(h.Site.Online);
                Assert.Equal(1, h.Site.Status);
            }
        }

        [Fact]
        public void Site_menu_shows_and_hides_each_slot()
        {
            using (var h = new Host()) {
                // Site menu items map to slots: item 1 to gauge slot 1, 10 to dial slot 1, 14 to
                // rocker 0, 19 to light 0, 24 to the thermometer and 25 to the voltmeter.
                Menu.MenuItemCollection items = h.Site.ContextMenu.MenuItems;
                MyGauge gauge = h.Get<MyGauge[]>("myGauge")[1];
                MyMeter meter = h.Get<MyMeter[]>("myMeter")[1];
                items[1].PerformClick();
                Assert.False(items[1].Checked || gauge.Visible || meter.Visible);
                items[1].PerformClick();
                // Re-showing slot 1 brings back the gauge, not the meter the layout showed; (170,
                // 30) is where the layout placed the meter's 100 by 50 box centred on (220, 80).
                Assert.True(items[1].Checked && gauge.Visible && !meter.Visible);
                Assert.Equal(new Point(170, 30), gauge.Location);

                items[10].PerformClick();
                Assert.False(items[10].Checked || h.Get<MyKnob[]>("myKnob")[1].Visible || h.Get<MyDial[]>("myDial")[1].Visible);
                items[10].PerformClick();
                Assert.True(h.Get<MyDial[]>("myDial")[1].Visible);

                items[14].PerformClick();
                Assert.False(h.Get<Rocker[]>("rocker")[0].Visible);
                items[19].PerformClick();
                Assert.False(h.Get<Led[]>("led")[0].Visible);
                items[24].PerformClick();
                Assert.False(h.Get<Thermometer>("thermometer").Visible);
                items[25].PerformClick();
                Assert.False(h.Get<MyMeter>("voltmeter").Visible);
                items[25].PerformClick();
                Assert.True(items[25].Checked && h.Get<MyMeter>("voltmeter").Visible);
            }
        }

        [Fact]
        public void Hide_from_a_widgets_menu_unticks_its_slot()
        {
            using (var h = new Host()) {
                Menu.MenuItemCollection items = h.Site.ContextMenu.MenuItems;
                Control[] widgets = {
                    h.Get<MyMeter[]>("myMeter")[1], h.Get<MyLevel[]>("myLevel")[2], h.Get<MyRotary[]>("myRotary")[3],
                    h.Get<MyGauge[]>("myGauge")[4], h.Get<MyDial[]>("myDial")[2], h.Get<MyKnob[]>("myKnob")[3],
                    h.Get<Rocker[]>("rocker")[1], h.Get<Led[]>("led")[2], h.Get<Thermometer>("thermometer"), h.Get<MyMeter>("voltmeter")
                };
                // Each entry is the site menu item of the widget at the same index above.
                int[] slots = { 1, 2, 3, 4, 11, 12, 15, 21, 24, 25 };
                for (int i = 0; i < widgets.Length; i++) {
                    // Item 1 of a widget's own menu hides and disables it and unticks the matching
                    // site menu item.
                    Host.Click(widgets[i], 1);
                    Assert.False(widgets[i].Visible || widgets[i].Enabled);
                    Assert.False(items[slots[i]].Checked);
                }
            }
        }

        [Fact]
        public void Move_drops_an_instrument_where_clicked_and_makes_it_its_home()
        {
            using (var h = new Host()) {
                MyDial dial = h.Get<MyDial[]>("myDial")[0];
                // Item 0 starts a move: other instruments are disabled, the dial's top-left
                // follows the mouse, and a mouse-down on the site drops it and enables them again.
                Host.Click(dial, 0);
                Assert.False(h.Get<MyGauge[]>("myGauge")[0].Enabled);
                Reach.Call(h.Site, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 300, 200, 0));
                Assert.Equal(new Point(300, 200), dial.Location);
                Reach.Call(h.Site, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, 200, 0));
                Assert.True(h.Get<MyGauge[]>("myGauge")[0].Enabled && dial.Enabled);

                // After the drop, mouse moves no longer drag the dial.
                Reach.Call(h.Site, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 10, 10, 0));
                Assert.Equal(new Point(300, 200), dial.Location);
                // The 100 px dial's centre (350, 250) is its new home.
                h.Site.ClientSize = new Size(1000, 750);
                // With integer division, the centre (350, 250) maps to (437, 312) at 1000 by 750,
                // so the dial lands at (387, 262).
                Assert.Equal(new Point(350 * 1000 / 800 - 50, 250 * 750 / 600 - 50), dial.Location);
            }
        }

        [Fact]
        public void Resize_moves_the_instruments_with_the_control()
        {
            using (var h = new Host()) {
                // The formulas assume an 800 by 600 starting size: gauge 0 at (30, 30) has centre
                // (80, 80), which scales to (100, 100), giving a top-left of (50, 50).
                h.Site.ClientSize = new Size(1000, 750);
                Assert.Equal(new Rectangle(50, 50, 100, 100), h.Get<MyGauge[]>("myGauge")[0].Bounds);
                // The centre (220, 80) becomes (275, 100), so the 100 by 50 meter sits at (225,
                // 75).
                Assert.Equal(new Point(220 * 1000 / 800 - 50, 80 * 750 / 600 - 25), h.Get<MyMeter[]>("myMeter")[1].Location);
                Assert.Equal(new Point(500, 587), h.Get<Led[]>("led")[0].Location);
                Assert.Equal(new Point(775, 37), h.Get<Thermometer>("thermometer").Location);
            }
        }

        [Fact]
        public void Configure_a_gauge_slot_through_its_dialog()
        {
            using (var h = new Host()) {
                // Choosing the Level style hides the gauge and shows the level in the same slot,
                // keeping the warning value 70; the new name is also given to the rotary in that
                // slot.
                Host.Answer("GaugeCalForm", form => {
                    var dialog = (GaugeCalForm) form;
                    dialog.NText = "Sump";
                    dialog.Style = GaugeStyle.Level;
                }, DialogResult.OK);
                Host.Click(h.Get<MyGauge[]>("myGauge")[0], 2);
                Assert.False(h.Get<MyGauge[]>("myGauge")[0].Visible);
                MyLevel level = h.Get<MyLevel[]>("myLevel")[0];
                Assert.True(level.Visible && level.Enabled);
                Assert.Equal("Sump", level.Text);
                Assert.Equal("Sump", h.Get<MyRotary[]>("myRotary")[0].Text);
                Assert.Equal(70, level.HighWarningValue);
            }
        }

        [Fact]
        public void Configure_a_dial_slot_through_its_dialog()
        {
            using (var h = new Host()) {
                int size = 0;
                Host.Answer("DialCalForm", form => {
                    var dialog = (DialCalForm) form;
                    dialog.NText = "Main pump";
                    dialog.Style = DialStyle.Knob;
                    // The size is read from the dialog so the test can check that the knob is
                    // centred on (80, 360) at that size.
                    size = dialog.Size;
                }, DialogResult.OK);
                Host.Click(h.Get<MyDial[]>("myDial")[0], 2);
                MyKnob knob = h.Get<MyKnob[]>("myKnob")[0];
                Assert.True(knob.Visible && !h.Get<MyDial[]>("myDial")[0].Visible);
                Assert.Equal("Main pump", knob.Text);
                Assert.Equal(new Rectangle(80 - size / 2, 360 - size / 2, size, size), knob.Bounds);
            }
        }

        /// <summary>
        /// Sets the name box and sends a scroll event carrying the new value to the size scroll
        /// bar's handler, as a user edit would.
        /// </summary>
        static void Edit(Form form, string name, int scroll)
        {
            Reach.Field<TextBox>(form, "textBoxName").Text = name;
            Reach.Call(form, "vScrollBarSize_Scroll", null, new ScrollEventArgs(ScrollEventType.SmallIncrement, scroll));
        }

        [Fact]
        public void Configure_a_light_takes_its_edits_on_OK_only()
        {
            using (var h = new Host()) {
                Led led = h.Get<Led[]>("led")[0];
                // A scroll value of 4 gives the light a size of 64 by 21; the cancelled edit that
                // follows must leave both name and size as they were.
                Host.Answer("LedForm", form => Edit(form, "Fire", 4), DialogResult.OK);
                Host.Click(led, 2);
                Assert.Equal("Fire", led.Text);
                Assert.Equal(new Size(64, 21), led.Size);

                Host.Answer("LedForm", form => Edit(form, "Smoke", 6), DialogResult.Cancel);
                Host.Click(led, 2);
                Assert.Equal("Fire", led.Text);
                Assert.Equal(new Size(64, 21), led.Size);
            }
        }

        [Fact]
        public void Configure_a_switch_takes_its_edits_on_OK()
        {
            using (var h = new Host()) {
                Rocker rocker = h.Get<Rocker[]>("rocker")[0];
                // For a switch, a scroll value of 6 gives a size of 36 by 54.
                Host.Answer("RockerForm", form => Edit(form, "Pump on", 6), DialogResult.OK);
                Host.Click(rocker, 2);
                Assert.Equal("Pump on", rocker.Text);
                Assert.Equal(new Size(36, 54), rocker.Size);
            }
        }
    }
}
