using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DesktopPaintor.Tests
{
    /// <summary>
    /// Starts MainForm as Program does, on a thread of its own that runs its message loop, in a
    /// fresh working folder for the trial file. Modal dialogs are answered from a timer.
    /// </summary>
    class Toolbar : IDisposable
    {
        public MainForm Form;
        public string Folder;
        Thread thread;
        IntPtr handle;

        /// <summary>
        /// Mono's X input method is not safe for the two UI threads that the toolbar and its paint
        /// form run on, so it is turned off, as the README's start command does.
        /// </summary>
        static Toolbar()
        {
            Environment.SetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE", "disabled");
        }

        public Toolbar(string trialStart = null)
        {
            Folder = NewFolder(trialStart);
            ManualResetEvent ready = new ManualResetEvent(false);
            thread = new Thread(() =>
            {
                Form = new MainForm();
                Form.Load += (s, e) => { handle = Form.Handle; ready.Set(); };
                Application.Run(Form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(ready.WaitOne(20000), "MainForm did not load");
        }

        /// <summary>
        /// Empties the working folder and moves into it; trialStart, when given, is written as the
        /// trial file's start date.
        /// </summary>
        public static string NewFolder(string trialStart = null)
        {
            string folder = Path.Combine(Path.GetTempPath(), "paintor-tests");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            if (trialStart != null)
                File.WriteAllText(@"C:\WINDOWS\UseTime.ini", "[UsingTime]\nStart=" + trialStart + "\n");
            return folder;
        }

        public static Process StartExe(string folder)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DesktopPaintor.exe") + "\"");
            info.WorkingDirectory = folder;
            info.UseShellExecute = false;
            return Process.Start(info);
        }

        public static object Get(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public T Get<T>(string name)
        {
            return (T)Get(Form, name);
        }

        /// <summary>
        /// Calls a private method of a form on the form's own thread.
        /// </summary>
        public static void Call(Control owner, string method, params object[] args)
        {
            owner.Invoke(new MethodInvoker(() => owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args)));
        }

        public T Run<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public void Click(string button)
        {
            Form.Invoke(new MethodInvoker(() => Get<Button>(button).PerformClick()));
        }

        public void Hotkey(int id)
        {
            Call(Form, "WndProc", Message.Create(Form.Handle, 0x0312, (IntPtr)id, IntPtr.Zero));
        }

        public string Tip(string control)
        {
            return Run(() => Get<ToolTip>("toolTip1").GetToolTip(Get<Control>(control)));
        }

        /// <summary>
        /// The next modal dialog that opens on the toolbar's thread is handed to answer.
        /// </summary>
        public void Answer(Action<Form> answer)
        {
            Form.Invoke(new MethodInvoker(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 200;
                timer.Tick += (s, e) =>
                {
                    Form[] forms = new Form[Application.OpenForms.Count];
                    ((System.Collections.ICollection)Application.OpenForms).CopyTo(forms, 0);
                    Form dialog = Array.FindLast(forms, f => f.Modal);
                    if (dialog != null)
                    {
                        timer.Dispose();
                        answer(dialog);
                    }
                };
                timer.Start();
            }));
        }

        public static void Press(Control dialog, string text)
        {
            foreach (Control c in dialog.Controls)
            {
                if (c is Button && c.Text == text)
                {
                    ((Button)c).PerformClick();
                    return;
                }
            }
            throw new InvalidOperationException("no button " + text);
        }

        /// <summary>
        /// Waits for the paint form that a paint mode button starts on its own thread.
        /// </summary>
        public PaintForm StartPainting(string button)
        {
            Click(button);
            WaitFor(() => Get<PaintForm>("Paintf") != null && Get<PaintForm>("Paintf").IsHandleCreated);
            return Get<PaintForm>("Paintf");
        }

        /// <summary>
        /// Press, move and release run in one call, so that no mouse event of the display's own
        /// pointer comes in between.
        /// </summary>
        public static void Stroke(PaintForm paint, Point from, Point to)
        {
            paint.Invoke(new MethodInvoker(() =>
            {
                Call(paint, "PaintForm_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                Call(paint, "PaintForm_MouseMove", null, new MouseEventArgs(MouseButtons.None, 0, to.X, to.Y, 0));
                Call(paint, "PaintForm_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            }));
        }

        public static Color Pixel(PaintForm paint, int x, int y)
        {
            return (Color)paint.Invoke(new Func<Color>(() => ((Bitmap)paint.BackgroundImage).GetPixel(x, y)));
        }

        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            if (!Form.IsDisposed)
                Form.Invoke(new MethodInvoker(Form.Close));
            thread.Join(10000);
            for (int i = 0; i < 10; i++)
                WinHotKey.UnRegKey(handle, i);
            Config.PaintFun = Config.PaintFunction.Empty;
            Config.PaintColor = Color.Red;
            Config.PaintWidth = 5;
        }
    }
}
