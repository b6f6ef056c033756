using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obnotra.SoftFrontPanel.Forms;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProgrammableResistorSFP.Tests
{
    /// <summary>
    /// Starts the program's main window on a thread of its own and drives it as a user does.
    /// </summary>
    static class Ui
    {
        public static string Folder => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// The splash screen that the last main window started with.
        /// </summary>
        public static SplashScreen Splash;

        /// <summary>
        /// Runs the body once the main window is shown, then closes the window.
        /// </summary>
        public static void Run(Action<Sfp> body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                Environment.CurrentDirectory = Folder;
                // The pointer is kept off the window, so that it hovers over nothing.
                Cursor.Position = new System.Drawing.Point(0, 0);
                var form = new Sfp();
                Splash = Field<SplashScreen>(typeof(SplashScreen), "screen");
                form.Shown += (s, e) =>
                {
                    try
                    {
                        WaitFor(() => Field<SplashScreen>(typeof(SplashScreen), "screen") == null);
                        body(form);
                    }
                    catch (Exception exc)
                    {
                        error = exc;
                    }
                    finally
                    {
                        if (!form.IsDisposed)
                        {
                            // The write debounce would go on invoking the closed window.
                            Field<System.Timers.Timer>(form, "aTimer").Enabled = false;
                            Pump(50);
                            form.Close();
                        }
                    }
                };
                Application.Run(form);
                form.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // A window that stops answering fails its test instead of holding up the run.
            if (!thread.Join(60000))
            {
                thread.Abort();
                throw new TimeoutException("The window stopped answering.");
            }
            if (error != null)
            {
                throw new Exception(error.Message, error);
            }
        }

        public static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public static void WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Pump(20);
            }
            Assert.True(condition());
        }

        public static T Get<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// A private or protected field, looked up through the base types; of a class given as a
        /// type, a static one.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            for (var type = owner as System.Type ?? owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(owner is System.Type ? null : owner);
                }
            }
            throw new MissingFieldException(name);
        }

        public static ToolStripMenuItem Menu(Sfp form, string name)
        {
            return Field<ToolStripMenuItem>(form, name);
        }

        public static void Raise(object control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        public static void Click(IndicatorWidget widget)
        {
            Raise(widget, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        public static void Key(Control control, Keys key)
        {
            Raise(control, "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>
        /// Runs the action; each modal window it opens is handed in turn to the next handler, then
        /// closed if still open. Returns each window's message, or its caption.
        /// </summary>
        public static List<string> Dialogs(Action action, params Action<Form>[] handlers)
        {
            var seen = new List<string>();
            var pending = new Queue<Action<Form>>(handlers);
            // Windows already open are left to whoever opened them.
            var handled = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Exception failure = null;
            var timer = new System.Windows.Forms.Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !handled.Contains(f));
                if (dialog == null)
                {
                    return;
                }
                handled.Add(dialog);
                var text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                seen.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
                try
                {
                    if (pending.Count > 0)
                    {
                        pending.Dequeue()(dialog);
                    }
                }
                catch (Exception exc)
                {
                    failure = failure ?? exc;
                }
                if (dialog.Visible)
                {
                    dialog.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            if (failure != null)
            {
                throw new Exception(failure.Message, failure);
            }
            return seen;
        }

        /// <summary>
        /// Clicks the message box's button of that caption.
        /// </summary>
        public static Action<Form> Answer(string button)
        {
            return box => Field<Button[]>(box, "buttons").First(b => b != null && b.Text.Replace("&", "") == button).PerformClick();
        }

        /// <summary>
        /// Types the path into a file dialog and accepts it.
        /// </summary>
        public static Action<Form> Choose(FileDialog dialog, string path)
        {
            return form =>
            {
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            };
        }

        /// <summary>
        /// Writes the stand-in chassis data that the driver stand-in reads.
        /// </summary>
        public static void Chassis(string cards, string lxiCards = "")
        {
            File.WriteAllText(Path.Combine(Folder, "Chassis.xml"), "<chassis-list><chassis>" + cards
                + "</chassis><chassis host=\"127.0.0.1\" name=\"LXI chassis\" serial=\"7\" model=\"60-102\" firmware=\"1.0\""
                + " description=\"Test chassis\" lxi-class=\"C\" version=\"1.2\" rpc-port=\"1024\">" + lxiCards + "</chassis></chassis-list>");
        }
    }
}
