using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuataVan.Tests
{
    /// <summary>
    /// Mono's WinForms wants one UI thread: every form is made and driven on this one.
    /// </summary>
    static class Ui
    {
        private static readonly Form host;

        static Ui()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Form made = null;
            Thread thread = new Thread(() =>
            {
                made = new Form();
                IntPtr handle = made.Handle;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            host = made;
        }

        /// <summary>
        /// Runs work on the UI thread; a UI thread that no longer answers fails the test.
        /// </summary>
        public static T Run<T>(Func<T> work)
        {
            if (!host.InvokeRequired)
            {
                return work();
            }
            IAsyncResult result = host.BeginInvoke(work);
            if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(60)))
            {
                throw new TimeoutException("the UI thread did not answer");
            }
            return (T)host.EndInvoke(result);
        }

        public static void Run(Action work)
        {
            Run(() => { work(); return true; });
        }

        /// <summary>
        /// Builds and shows the main window as Program.Main does, with Program.mainForm set.
        /// </summary>
        public static MainForm StartMainForm()
        {
            return Run(() =>
            {
                Program.mainForm = new MainForm();
                Program.mainForm.Show();
                return Program.mainForm;
            });
        }

        public static void Close(Form form)
        {
            Run(() => form.Close());
        }

        /// <summary>
        /// Answers the next dialog whose title starts with title, from the UI thread, as a user
        /// would; the answer gets the dialog once it is showing. Call before the action that opens
        /// it, and Check the result after. A failing answer closes the dialog.
        /// </summary>
        public static Answered Answer(string title, Action<Form> answer)
        {
            Answered answered = new Answered(title);
            Run(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text.StartsWith(title));
                    if (dialog != null)
                    {
                        timer.Stop();
                        answered.Shown = true;
                        try
                        {
                            answer(dialog);
                        }
                        catch (Exception ex)
                        {
                            answered.Error = ex;
                            // A box that fails its validation would keep the dialog open.
                            foreach (Control c in All<Control>(dialog)) c.CausesValidation = false;
                            dialog.Close();
                        }
                    }
                };
                timer.Start();
            });
            return answered;
        }

        public class Answered
        {
            private readonly string title;
            public bool Shown;
            public Exception Error;
            public string Message;

            public Answered(string title)
            {
                this.title = title;
            }

            public void Check()
            {
                Assert.True(Shown, "no dialog '" + title + "' showed");
                if (Error != null) throw new Exception("answering '" + title + "' failed", Error);
            }
        }

        /// <summary>
        /// Answers a message box by clicking the button with this text, and keeps its message.
        /// </summary>
        public static Answered AnswerMessageBox(string title, string button)
        {
            Answered answered = null;
            answered = Answer(title, box =>
            {
                answered.Message = string.Join("\n", All<Label>(box).Select(l => l.Text).Concat(new[] { Text(box) }));
                All<Button>(box).First(b => b.Text.Replace("&", "") == button).PerformClick();
            });
            return answered;
        }

        /// <summary>
        /// The text Mono's message box paints itself rather than holding in a label.
        /// </summary>
        private static string Text(Form box)
        {
            FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return field == null ? "" : (string)field.GetValue(box);
        }

        public static System.Collections.Generic.IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T inner in All<T>(c)) yield return inner;
            }
        }

        /// <summary>
        /// Waits, letting the UI thread run, until the condition holds or the time is up.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (Run(condition)) return true;
                Thread.Sleep(100);
            }
            return Run(condition);
        }

        /// <summary>
        /// Types into a box and moves the focus on, as a user leaving the box does.
        /// </summary>
        public static void Type(TextBox box, string text, Control next)
        {
            box.Focus();
            box.Text = text;
            next.Focus();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            MethodInfo method = owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                return method.Invoke(owner, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
