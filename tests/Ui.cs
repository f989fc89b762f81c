using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TCD_Utility.Tests
{
    /// <summary>
    /// Drives windows as a user does: a timer of the UI thread hands each window that opens to the
    /// next step, in order, and the steps click buttons, pick rows and type into boxes.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 100 };
        private readonly DateTime deadline = DateTime.Now.AddSeconds(60);
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly Queue<Action<Form>> steps;
        public readonly List<string> Messages = new List<string>();

        public Ui(params Action<Form>[] steps)
        {
            this.steps = new Queue<Action<Form>>(steps);
            timer.Tick += (s, e) =>
            {
                if (DateTime.Now > deadline)
                {
                    // A window that never came or never closed: close what is open so that the
                    // test ends and fails.
                    TimedOut = true;
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                        open.Close();
                    return;
                }
                // A dialog object shows the same window each time, so a hidden one is new again.
                seen.RemoveWhere(f => !f.Visible);
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !seen.Contains(f));
                if (form == null || this.steps.Count == 0)
                    return;
                seen.Add(form);
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                    Messages.Add((string)text.GetValue(form));
                // Run from the message loop, not from Tick: the timer stays free to answer the
                // windows that the step opens.
                Action<Form> step = this.steps.Dequeue();
                form.BeginInvoke((MethodInvoker)(() => { try { step(form); } catch (Exception ex) { Console.Error.WriteLine(ex); } }));
            };
            timer.Start();
        }

        public bool TimedOut { get; private set; }

        public void Dispose()
        {
            timer.Dispose();
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Click(Form form, string text)
        {
            AllControls(form).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        /// <summary>
        /// Answers a file dialog: types the name into its file name box, or keeps what it offers
        /// when name is null, and presses Open.
        /// </summary>
        public static void ChooseFile(Form dialog, string name)
        {
            ComboBox fileName = dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList);
            if (name != null)
                fileName.Text = name;
            Click(dialog, "Open");
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in AllControls(c))
                    yield return child;
            }
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tcd-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
