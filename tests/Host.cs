using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Echelon.LNS.Interop;
using PELRARO.E50LON;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace E50Plugin.Tests
{
    /// <summary>
    /// Runs the plug-in server as the host does, on the stand-in network reset to the shipped data
    /// file, and answers the message boxes the program shows.
    /// </summary>
    static class Host
    {
        static readonly string Dir = Path.GetDirectoryName(typeof(LcaNetwork).Assembly.Location);
        static readonly List<string> Shown = new List<string>();
        static readonly System.Threading.Timer BoxWatcher = new System.Threading.Timer(AnswerBoxes, null, 100, 100);

        /// <summary>The button a message box is answered with; OK, or Yes where there is no OK.</summary>
        public static DialogResult Answer = DialogResult.OK;

        static Host()
        {
            E50PluginServer.PluginTrace = new TraceSource("E50Plugin");
            E50PluginServer.FrameworkTrace = new TraceSource("LnsPluginFramework");
            // A control touched from a worker thread throws, as it does on Windows under a debugger.
            Control.CheckForIllegalCrossThreadCalls = true;
        }

        public static void ResetNetwork()
        {
            // Newest first: a dialog or box that a failed test left open ends before the form under it.
            foreach (Form form in OpenForms().Where(f => f.IsHandleCreated).Reverse())
                form.Invoke((Action)form.Close);
            if (Ui != null)
                Ui.Join(30000);
            Ui = null;
            File.Copy(Path.Combine(Dir, "Pristine", "Network.xml"), Path.Combine(Dir, "Network.xml"), true);
            lock (Shown) Shown.Clear();
            Answer = DialogResult.OK;
        }

        public static LcaNetwork Network()
        {
            return LcaNetwork.Open();
        }

        public static void Server(params string[] args)
        {
            new E50PluginServer().StartPluginServer(args, new[] { typeof(E50PluginObject) });
        }

        /// <summary>Runs a command on a device and gives its form once the plug-in has started.</summary>
        public static E50PluginForm Run(int iCommandId, string sDevice)
        {
            Form[] before = OpenForms();
            Exception failure = null;
            Ui = new Thread(() => { try { Server("/Run", iCommandId.ToString(), sDevice); } catch (Exception e) { failure = e; } });
            Ui.SetApartmentState(ApartmentState.STA);
            Ui.IsBackground = true;
            Ui.Start();
            E50PluginForm form = null;
            Wait(() => failure != null || (form = OpenForms().OfType<E50PluginForm>().FirstOrDefault(f => !before.Contains(f))) != null);
            Assert.Null(failure);
            Assert.True(form.evPluginStarted.WaitOne(30000), "the plug-in did not start");
            return form;
        }

        public static void Close(E50PluginForm form)
        {
            // A box on the form's thread disables the form while its loop runs; a close handled inside
            // that loop would leave the run waiting, so the form is closed a moment after the box.
            Wait(() => !OpenForms().Any(f => f.GetType().Name == "MessageBoxForm") && OnUi(form, () => form.Enabled));
            Thread.Sleep(300);
            form.Invoke((Action)form.Close);
            Assert.True(Ui.Join(30000), "the run did not end");
            Ui = null;
        }

        public static T OnUi<T>(Control control, Func<T> fn)
        {
            return (T)control.Invoke(fn);
        }

        public static void OnUi(Control control, Action fn)
        {
            control.Invoke(fn);
        }

        /// <summary>Clicks a menu item or a button of the form, as a user does.</summary>
        public static void Click(Form form, string sName)
        {
            OnUi(form, () =>
            {
                ToolStripItem item = MenuItems(form.MainMenuStrip.Items).FirstOrDefault(i => i.Name == sName);
                if (item != null)
                    item.PerformClick();
                else
                    Find<Button>(form, sName).PerformClick();
            });
        }

        static IEnumerable<ToolStripItem> MenuItems(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripMenuItem ? MenuItems(((ToolStripMenuItem)i).DropDownItems) : new ToolStripItem[0]));
        }

        public static T Find<T>(Control form, string sName) where T : Control
        {
            return (T)form.Controls.Find(sName, true).Single();
        }

        /// <summary>Waits until the condition holds, failing after the time out.</summary>
        public static void Wait(Func<bool> condition, int iSeconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(iSeconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }

        /// <summary>The texts of the message boxes shown since the network was reset.</summary>
        public static string[] Boxes()
        {
            lock (Shown) return Shown.ToArray();
        }

        public static string WaitForBox(string sContains)
        {
            string sBox = null;
            Wait(() => (sBox = Boxes().FirstOrDefault(b => b.Contains(sContains))) != null);
            return sBox;
        }

        static Form[] OpenForms()
        {
            while (true)
            {
                try { return Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { }
            }
        }

        static void AnswerBoxes(object state)
        {
            foreach (Form box in OpenForms().Where(f => f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated && f.Visible))
            {
                Button[] buttons = (Button[])box.GetType().GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                Button button = buttons.FirstOrDefault(b => b != null && (b.DialogResult == Answer || b.Text == Answer.ToString()))
                    ?? buttons.FirstOrDefault(b => b != null && b.DialogResult == DialogResult.Yes)
                    ?? buttons.First(b => b != null);
                string sText = box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                lock (Shown)
                {
                    if (Shown.Count > 0 && ReferenceEquals(LastBox, box))
                        continue;
                    Shown.Add(sText);
                    LastBox = box;
                }
                box.BeginInvoke((Action)button.PerformClick);
            }
        }

        static Form LastBox;
        static Thread Ui;
    }
}
