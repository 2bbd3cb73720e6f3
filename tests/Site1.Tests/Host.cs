using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Site1.Tests
{
    /// <summary>
    /// A shown form holding one Site1Control loaded with the sample layout, as a host program has
    /// it. Every packet the control sends is kept as its outputs at that moment.
    /// </summary>
    sealed class Host : IDisposable
    {
        public readonly Form Form = new Form();
        public readonly Site1Control Site = new Site1Control();
        public readonly List<string> Packets = new List<string>();

        public static string Sample { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Site1.txt"); } }

        public Host(bool load = true)
        {
            Form.ClientSize = new Size(800, 600);
            Form.Controls.Add(Site);
            Form.Show();
            Site.OutputsChanged += delegate {
                Packets.Add(string.Join(",", Site.DAC0, Site.DAC1, Site.DAC2, Site.DAC3, Site.TOGGLE0, Site.TOGGLE1, Site.TOGGLE2, Site.TOGGLE3));
            };
            if (load)
                using (StreamReader sr = new StreamReader(Sample))
                    Assert.Equal(1, Site.LoadSite(sr));
        }

        public T Get<T>(string field) { return Reach.Field<T>(Site, field); }

        /// <summary>
        /// A reply that echoes the outputs, with these analog inputs (512 for those not given),
        /// temperature 600, lights Y N N Y and a supply of 800 counts.
        /// </summary>
        public string Reply(params int[] inputs)
        {
            var field = new List<object> { Site.DAC0, Site.DAC1, Site.DAC2, Site.DAC3 };
            field.AddRange(new[] { Site.TOGGLE0, Site.TOGGLE1, Site.TOGGLE2, Site.TOGGLE3 }.Select(t => t ? "Y" : "N"));
            field.AddRange(Enumerable.Range(0, 8).Select(i => (object) (i < inputs.Length ? inputs[i] : 512)));
            field.AddRange(new object[] { 600, "Y", "N", "N", "Y", 800 });
            return string.Join(",", field);
        }

        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        public static void Pump(Func<bool> until, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < milliseconds) {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Clicks item of the widget's context menu. A menu learns its SourceControl when it pops
        /// up, which blocks, so it is told here as the pop-up would.
        /// </summary>
        public static void Click(Control widget, int item)
        {
            ContextMenu menu = widget.ContextMenu;
            FieldInfo source = typeof(ContextMenu).GetField("src_control", BindingFlags.NonPublic | BindingFlags.Instance)
                               ?? typeof(ContextMenu).GetField("sourceControl", BindingFlags.NonPublic | BindingFlags.Instance);
            source.SetValue(menu, widget);
            menu.MenuItems[item].PerformClick();
        }

        /// <summary>
        /// Answers the next modal window of this type name once it is open: edit runs on it, then
        /// it closes with result, or plainly when result is null.
        /// </summary>
        public static void Answer(string type, Action<Form> edit, DialogResult? result)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type);
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                edit(form);
                if (result.HasValue)
                    form.DialogResult = result.Value;
                else
                    form.Close();
            };
            timer.Start();
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }

    /// <summary>Reaches the private parts of the project's controls.</summary>
    static class Reach
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        // A private member of a base class is found on that class only.
        static T Find<T>(Type type, Func<Type, T> get) where T : class { return get(type) ?? Find(type.BaseType, get); }

        public static T Field<T>(object o, string name) { return (T) Find(o.GetType(), t => t.GetField(name, Any)).GetValue(o); }

        public static object Call(object o, string name, params object[] args) { return Find(o.GetType(), t => t.GetMethod(name, Any)).Invoke(o, args); }
    }
}
