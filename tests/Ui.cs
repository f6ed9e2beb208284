using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixvonix.Client.AppPages_ZD;
using Ixvonix.Client.PresentationService;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZD.Tests
{
    /// <summary>
    /// Drives the forms as a user does: the main form is shown, and a timer answers each modal
    /// dialog with the action queued for its type and closes message boxes, keeping their texts.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public readonly ZD_Default Main;
        public readonly List<string> Messages = new List<string>();
        private readonly List<Exception> errors = new List<Exception>();
        private readonly Queue<KeyValuePair<Type, Action<Form>>> answers = new Queue<KeyValuePair<Type, Action<Form>>>();
        private readonly Timer timer = new Timer();

        /// <param name="seed">Changes the server's data before the chart opens.</param>
        public Ui(Action seed = null)
        {
            // Each test starts from the seed as it ships.
            Srv.bcf = new BCFacadeService();
            if (seed != null)
            {
                seed();
            }
            Application.ThreadException += OnError;
            Main = new ZD_Default();
            Main.Show();
            timer.Interval = 50;
            timer.Tick += delegate { Answer(); };
            timer.Start();
        }

        private void OnError(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            errors.Add(e.Exception);
        }

        public ZD_JSZYB Chart
        {
            get { return Get<ZD_JSZYB>(Main, "formJSZYB"); }
        }

        public string ZoneLabel
        {
            get { return Get<ToolStripLabel>(Main, "tslGZQ").Text; }
        }

        /// <summary>
        /// Queues what to do in the next dialog of type T that opens.
        /// </summary>
        public void When<T>(Action<T> act) where T : Form
        {
            answers.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
        }

        private void Answer()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add(string.Join("|", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f))));
                    f.Close();
                    return;
                }
                if (f.Modal && answers.Count > 0 && answers.Peek().Key == f.GetType())
                {
                    // Run after the tick, so the timer goes on ticking in the message boxes it opens.
                    Action<Form> act = answers.Dequeue().Value;
                    f.BeginInvoke((MethodInvoker)delegate
                    {
                        try
                        {
                            act(f);
                        }
                        catch (Exception e)
                        {
                            errors.Add(e);
                            f.Close();
                        }
                    });
                    return;
                }
            }
        }

        /// <summary>
        /// Clicks a toolbar button or button held in the named field.
        /// </summary>
        public static void Click(object form, string name)
        {
            object item = Get<object>(form, name);
            if (item is ToolStripItem)
            {
                ((ToolStripItem)item).PerformClick();
            }
            else
            {
                ((Button)item).PerformClick();
            }
        }

        /// <summary>
        /// Renames a table of the zdMgr stand-in: while it is renamed, Save refuses rows of the old name.
        /// </summary>
        public static void RenameServedTable(string table, string name)
        {
            Get<System.Data.DataSet>(Srv.bcf, "db").Tables[table].TableName = name;
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Picks a date and shift (index into the zdBB list) in the work-zone dialog.
        /// </summary>
        public void ChooseZone(DateTime date, int shift)
        {
            When<ZD_SelectWorkZone>(f =>
            {
                Get<DateTimePicker>(f, "dtpDate").Value = date;
                Get<ComboBox>(f, "cbBB").SelectedIndex = shift;
                Click(f, "btnOK");
            });
            Click(Main, "tsbOK");
        }

        /// <summary>
        /// Paints the chart's grid, as a repaint of the window does.
        /// </summary>
        public void Paint()
        {
            ZD_cDATA grid = Chart.cData;
            using (Bitmap bmp = new Bitmap(grid.Width, grid.Height))
            {
                grid.DrawToBitmap(bmp, new Rectangle(0, 0, grid.Width, grid.Height));
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            Application.ThreadException -= OnError;
            Main.Close();
            Main.Dispose();
            Assert.Empty(errors);
            Assert.Empty(answers);
        }
    }
}
