/*
 * Drives the paint form through the Toolbar helper to check painting, erasing, brush colour and
 * width, closing and saving. Each test starts a paint mode, then makes strokes by calling the
 * form's private mouse handlers on its own thread. It reads pixels back from the form's background
 * bitmap and compares them with the brush colour or the blank page grey. Each test has a fresh
 * Toolbar in a using block, whose Dispose resets Config to an empty mode, a red brush and width 5,
 * so every test starts from those values.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DesktopPaintor.Tests
{
    public class PaintTests
    {
        /// <summary>
        /// Grey of the blank page (240, 240, 240); PaintOnEmpty starts with it and the eraser
        /// paints it back, so it is compared exactly through ToArgb.
        /// </summary>
        static readonly Color Page = Color.FromArgb(240, 240, 240);

        static void AssertColor(Color expected, Color actual)
        {
            // Stroke pixels may differ a little from the brush colour, so each channel may be off
            // by up to 7: against red (255, 0, 0), a red channel of 248 passes and 247 fails.
            Assert.True(System.Math.Abs(expected.R - actual.R) < 8 && System.Math.Abs(expected.G - actual.G) < 8 && System.Math.Abs(expected.B - actual.B) < 8, "expected " + expected + ", got " + actual);
        }

        [Fact]
        public void PaintOnScreen_StrokeTakesTheBrushColour_EscClosesAndDisablesSave()
        {
            using (Toolbar t = new Toolbar())
            {
                PaintForm paint = t.StartPainting("PaintOnScreenCmd");
                // Save is enabled only while a paint form is open, as the later asserts after
                // closing show.
                Assert.True(t.Run(() => t.Get<Button>("SaveCmd").Enabled));
                // Horizontal stroke from x 100 to 200 at y 300; its middle, x 150, is checked.
                Toolbar.Stroke(paint, new Point(100, 300), new Point(200, 300));
                // Red is the default brush, which Toolbar.Dispose restores after each test.
                AssertColor(Color.Red, Toolbar.Pixel(paint, 150, 300));

                // Character 27 is Escape.
                Toolbar.Call(paint, "PaintForm_KeyPress", null, new KeyPressEventArgs((char)27));
                // The paint form closes on its own thread and the button is re-enabled on the
                // toolbar's, so both are awaited together.
                Toolbar.WaitFor(() => paint.IsDisposed && t.Run(() => t.Get<Button>("PaintOnScreenCmd").Enabled));
                Assert.False(t.Run(() => t.Get<Button>("SaveCmd").Enabled));
                Assert.Equal(Config.PaintFunction.Empty, Config.PaintFun);
            }
        }

        [Fact]
        public void PaintOnEmpty_StrokeOnABlankPage_RightClickCloses()
        {
            using (Toolbar t = new Toolbar())
            {
                PaintForm paint = t.StartPainting("PaintOnEmptyCmd");
                Assert.Equal(Page.ToArgb(), Toolbar.Pixel(paint, 10, 10).ToArgb());
                Toolbar.Stroke(paint, new Point(100, 300), new Point(100, 400));
                AssertColor(Color.Red, Toolbar.Pixel(paint, 100, 350));

                // A right-button release anywhere on the page closes it.
                Toolbar.Call(paint, "PaintForm_MouseUp", null, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                Toolbar.WaitFor(() => paint.IsDisposed && t.Run(() => t.Get<Button>("PaintOnEmptyCmd").Enabled));
                Assert.False(t.Run(() => t.Get<Button>("SaveCmd").Enabled));
            }
        }

        [Fact]
        public void Eraser_WipesBackToThePage_ThenThePaintModeButtonPaintsAgain()
        {
            using (Toolbar t = new Toolbar())
            {
                PaintForm paint = t.StartPainting("PaintOnEmptyCmd");
                // The bitmap's last column is right - 1.
                int right = Screen.PrimaryScreen.Bounds.Width;
                Toolbar.Stroke(paint, new Point(100, 300), new Point(200, 300));
                // Paints the screen's last column so the eraser check at right - 1 below has red
                // to remove.
                Toolbar.Stroke(paint, new Point(right - 40, 400), new Point(right - 1, 400));
                // Switching to the eraser keeps the same paint form open, and the paint mode
                // button stays enabled so the mode can be switched back.
                t.Click("EraserCmd");
                Assert.Equal(Config.PaintFunction.Eraser, Config.PaintFun);
                Assert.True(t.Run(() => t.Get<Button>("PaintOnEmptyCmd").Enabled));
                // Runs 10 pixels past each end of the red stroke, from 90 to 210, so the whole
                // stroke is covered.
                Toolbar.Stroke(paint, new Point(90, 300), new Point(210, 300));
                Assert.Equal(Page.ToArgb(), Toolbar.Pixel(paint, 150, 300).ToArgb());
                // Three pixels off the line, inside the default width of 5, so the eraser must
                // cover the stroke's width too.
                Assert.Equal(Page.ToArgb(), Toolbar.Pixel(paint, 150, 303).ToArgb());
                // Dragged on past the screen's edge, as onto a second monitor.
                Toolbar.Stroke(paint, new Point(right - 50, 400), new Point(right + 50, 400));
                Assert.Equal(Page.ToArgb(), Toolbar.Pixel(paint, right - 1, 400).ToArgb());

                // Clicking the paint mode button again while painting only changes the mode.
                t.Click("PaintOnEmptyCmd");
                Assert.Equal(Config.PaintFunction.PaintOnEmpty, Config.PaintFun);
                Toolbar.Stroke(paint, new Point(100, 500), new Point(200, 500));
                AssertColor(Color.Red, Toolbar.Pixel(paint, 150, 500));
            }
        }

        [Fact]
        public void ColourAndWidth_ChangedWhilePainting_TheNextStrokeUsesThem()
        {
            using (Toolbar t = new Toolbar())
            {
                PaintForm paint = t.StartPainting("PaintOnEmptyCmd");
                // The dialog's colour is set beforehand so that pressing OK hands back blue.
                t.Run(() => ((ColorDialog)t.Get<ColorDialog>("ColorDial")).Color = Color.Blue);
                // Answer is set up before the click, because the click blocks in the modal dialog
                // until it is answered.
                t.Answer(dialog => Toolbar.Press(dialog, "OK"));
                t.Click("ColorCmd");
                Assert.Equal(Color.Blue.ToArgb(), t.Run(() => t.Get<Button>("ColorCmd").BackColor).ToArgb());
                // Setting the spin box updates Config.PaintWidth, as the next assert shows.
                t.Run(() => t.Get<NumericUpDown>("numericUpDown1").Value = 20);
                Assert.Equal(20, Config.PaintWidth);

                Toolbar.Stroke(paint, new Point(100, 300), new Point(200, 300));
                AssertColor(Color.Blue, Toolbar.Pixel(paint, 150, 300));
                // With width 20 the stroke is still blue 15 pixels below its line, but the page
                // shows again 25 pixels below.
                AssertColor(Color.Blue, Toolbar.Pixel(paint, 150, 315));
                Assert.Equal(Page.ToArgb(), Toolbar.Pixel(paint, 150, 325).ToArgb());
            }
        }

        [Fact]
        public void Save_WritesEachFileTypeOfTheDialog()
        {
            using (Toolbar t = new Toolbar())
            {
                PaintForm paint = t.StartPainting("PaintOnEmptyCmd");
                // The formats line up with the names by index, and the 1-based filter index i + 1
                // picks the dialog's filter in that same order.
                ImageFormat[] formats = { ImageFormat.Bmp, ImageFormat.Jpeg, ImageFormat.Gif, ImageFormat.Png };
                string[] names = { "a.bmp", "b.jpg", "c.gif", "d.png" };
                for (int i = 0; i < 4; i++)
                {
                    string file = Path.Combine(t.Folder, names[i]);
                    int filterIndex = i + 1;
                    // Run needs a Func, so the dialog is returned only to satisfy it.
                    t.Run(() =>
                    {
                        SaveFileDialog dialog = t.Get<SaveFileDialog>("SaveFiledial");
                        dialog.FileName = file;
                        dialog.FilterIndex = filterIndex;
                        return dialog;
                    });
                    t.Answer(dialog => Toolbar.Press(dialog, "Save"));
                    t.Click("SaveCmd");
                    // RawFormat comes from the file's contents, so this checks the written format,
                    // not the extension.
                    using (Image saved = Image.FromFile(file))
                        Assert.Equal(formats[i].Guid, saved.RawFormat.Guid);
                }
                // Saving leaves the paint form open and Save enabled.
                Assert.True(t.Run(() => t.Get<Button>("SaveCmd").Enabled));
            }
        }
    }
}
