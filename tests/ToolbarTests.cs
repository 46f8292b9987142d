/*
 * Checks the toolbar window itself: where it starts, how it fades and is dragged, the About box,
 * Exit and its fade thread. Two tests run the real program as a separate process through
 * Toolbar.StartExe instead. These use a working folder and trial file prepared by NewFolder, to
 * check that only one copy runs and that a crash is logged.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DesktopPaintor.Tests
{
    public class ToolbarTests
    {
        [Fact]
        public void Start_SitsTopRight_FadesWhenLeft_AndMovesWithItsTitle()
        {
            using (Toolbar t = new Toolbar())
            {
                // Expected position is 100 pixels in from the screen's right edge past the client
                // width, and 100 down.
                Assert.Equal(new Point(Screen.PrimaryScreen.Bounds.Width - t.Form.ClientSize.Width - 100, 100), t.Run(() => t.Form.Location));
                // After 1.5 seconds without the mouse, opacity should have dropped to 0.6,
                // compared to 2 decimal places.
                Thread.Sleep(1500);
                Assert.Equal(0.6, t.Run(() => t.Form.Opacity), 2);
                Toolbar.Call(t.Form, "_MouseEnter", null, EventArgs.Empty);
                Assert.Equal(1.0, t.Run(() => t.Form.Opacity), 2);

                Point start = t.Run(() => t.Form.Location);
                // Dragging from (10, 5) to (60, 25) should move the window by (50, 20).
                Toolbar.Call(t.Form, "_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 10, 5, 0));
                Toolbar.Call(t.Form, "_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 60, 25, 0));
                Toolbar.Call(t.Form, "_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 60, 25, 0));
                Assert.Equal(new Point(start.X + 50, start.Y + 20), t.Run(() => t.Form.Location));
            }
        }

        [Fact]
        public void Start_ASecondCopyQuitsAtOnce()
        {
            // A trial date 30 days ahead, so the first copy starts normally.
            string folder = Toolbar.NewFolder(DateTime.Now.AddDays(30).ToString());
            Process first = Toolbar.StartExe(folder);
            try
            {
                // Gives the first copy a second to start before the second one.
                Thread.Sleep(1000);
                Process second = Toolbar.StartExe(folder);
                Assert.True(second.WaitForExit(15000));
                Assert.False(first.HasExited);
            }
            finally
            {
                // Kills the first copy even when an assert fails.
                first.Kill();
            }
        }

        [Fact]
        public void About_OpensAndOkCloses_ExitClosesTheToolbar()
        {
            using (Toolbar t = new Toolbar())
            {
                string shown = null;
                t.Answer(dialog =>
                {
                    shown = dialog.GetType().Name + ": " + dialog.Text;
                    Toolbar.Press(dialog, "OK");
                });
                t.Click("AboutCmd");
                Assert.Equal("AboutBox: About Desktop Paintor", shown);

                // Exit within a second of leaving the toolbar: its fade thread, still waiting, ends
                // with it and does not call Invoke on the closed toolbar.
                Toolbar.Call(t.Form, "_MouseLeave", null, EventArgs.Empty);
                // Taken before Exit, while the form is still alive.
                Thread glass = t.Get<Thread>("GlassThread");
                t.Click("ExitCmd");
                Toolbar.WaitFor(() => t.Form.IsDisposed);
                // The fade thread must end within half a second of the toolbar closing.
                Assert.True(glass.Join(500));
            }
        }

        [Fact]
        public void CrashLog_AnUnhandledErrorIsWrittenToPaintLog()
        {
            // An empty trial date is written so that the program's start fails.
            string folder = Toolbar.NewFolder("");
            string expected;
            try
            {
                // The same failing conversion, run here, gives the exact message expected in the
                // log.
                Convert.ToDateTime("");
                expected = null;
            }
            catch (FormatException e)
            {
                expected = e.Message;
            }
            Process exe = Toolbar.StartExe(folder);
            try
            {
                string log = Path.Combine(folder, "Paint.log");
                // Waits until the log holds the stack trace, so the message above it is already
                // written.
                Toolbar.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("StackTrace:"));
                Assert.Contains("Message:\t" + expected, File.ReadAllText(log));
            }
            finally
            {
                if (!exe.HasExited)
                    exe.Kill();
            }
        }
    }
}
