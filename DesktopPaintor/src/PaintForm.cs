/*
 * Shows a borderless drawing surface the size of the primary screen. On construction it builds a
 * background bitmap, either a screenshot or a flat grey fill, and adds an unregistered-version
 * notice when either registration check fails. It then builds a brush bitmap that serves both as
 * the mouse cursor and as the stamp. Dragging with the left button stamps the brush along the path
 * onto the form's background image. In the other modes each stamp is a patch copied from the saved
 * starting bitmap, which restores that spot. Escape or a right click closes the form, resets the
 * mode and calls back into the main form. All setup runs on the main form's thread through Invoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using RegTable;
namespace DesktopPaintor
{
    public class PaintForm : Form
    {
        #region Form Setting
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Once setup is done, GrapBack draws on BackgroundImage, so both drawing surfaces are
            // released here.
            if (disposing)
            {
                GrapBack.Dispose();
                back.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            this.ClientSize = new System.Drawing.Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            this.Location = new System.Drawing.Point(0, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PaintForm";
            MouseUp += new MouseEventHandler(PaintForm_MouseUp);
            this.MouseDown += new MouseEventHandler(PaintForm_MouseDown);
            this.KeyPress += new KeyPressEventHandler(PaintForm_KeyPress);
            this.MouseMove += new MouseEventHandler(PaintForm_MouseMove);
            this.ResumeLayout(false);
        }
        #endregion

        #region Variables
        private MainForm mainForm;
        /// <summary>
        /// After setup this draws on BackgroundImage, not on back, and every stroke goes through
        /// it.
        /// </summary>
        private Graphics GrapBack;
        private Graphics GrapCursor;
        /// <summary>
        /// Square brush bitmap, HalfWidth*2 pixels per side, stamped by DrawLine. When the mode is
        /// not a painting mode, each stamp replaces it with a patch of back.
        /// </summary>
        private Bitmap cursor;
        /// <summary>
        /// Starting background, never drawn on after setup. Erasing copies patches from it, notice
        /// included.
        /// </summary>
        private Bitmap back;
        private Point location;
        /// <summary>
        /// Set to (-HalfWidth, -HalfWidth) so that each stamp is centred on the pointer.
        /// </summary>
        private Point Offset;
        private Color EmptyColor = Color.FromArgb(240, 240, 240);
        private RegTable.Opperations op;
        private int HalfWidth;
        private int ScreenWidth;
        private int ScreenHeight;
        private  Boolean isMouseDown;
        #endregion
        #region Initial
        public PaintForm(IntPtr MainFormHandle)
        {
            // Both setup methods invoke onto this main form, so it must be found before they run.
            mainForm = (MainForm)Control.FromHandle(MainFormHandle);
            ScreenWidth = Screen.PrimaryScreen.Bounds.Width;
            ScreenHeight = Screen.PrimaryScreen.Bounds.Height;
            InitializeComponent();
            // PaintFunctionChange must also run before any mouse input, because DrawLine needs
            // cursor and HalfWidth.
            PaintFunctionInit();
            PaintFunctionChange();
        }
        private void PaintFunctionInit()
        {
            mainForm.Invoke(new MethodInvoker(() =>
            {
                back = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);

                GrapBack = Graphics.FromImage(back);
                if (Config.PaintFun == Config.PaintFunction.PaintOnScreen)
                {
                    mainForm.Hide();
                    // Hiding the main form, pumping messages and waiting 100 ms gives the hide
                    // time to reach the screen before the capture.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                    GrapBack.CopyFromScreen(0, 0, 0, 0, new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height));
                    mainForm.Show();
                }
                if (Config.PaintFun == Config.PaintFunction.PaintOnEmpty)
                {
                    GrapBack.Clear(EmptyColor);
                }
                op = new Opperations();
                // The notice is drawn on back, so any eraser patch copied from that area brings it
                // back.
                if (!op.IsRegited() || !CreateCode.RegCodeValidate.ISValidate())
                {
                    GrapBack.DrawString("This is unregisted version.", new System.Drawing.Font("", 13, FontStyle.Bold), new SolidBrush(Color.Red),
                   Screen.PrimaryScreen.Bounds.Width / 2 - 50, Screen.PrimaryScreen.Bounds.Height / 2 - 100);
                    GrapBack.DrawString("Visit www.nordanor.example to get a full version.", new System.Drawing.Font("", 11, FontStyle.Regular), new SolidBrush(Color.Blue),
                                 Screen.PrimaryScreen.Bounds.Width / 2 - 100, Screen.PrimaryScreen.Bounds.Height / 2 + 100);
                }
                // BackgroundImage gets a clone, so strokes land on the clone while back stays as
                // it was. GrapBack is then recreated on the clone.
                BackgroundImage = (Image)back.Clone();
                GrapBack.Dispose();
                GrapBack = Graphics.FromImage(BackgroundImage);
            }));
        }
        public void PaintFunctionChange()
        {
            mainForm.Invoke(new MethodInvoker(() =>
            {
                // PaintWidth must be at least 1: 0 gives a zero-sized bitmap and a division by
                // zero below. For example, PaintWidth 5 gives a 10x10 brush with HalfWidth 5.
                int pw = Config.PaintWidth * 2;
                HalfWidth = Config.PaintWidth;

                cursor = new Bitmap(pw, pw);
                GrapCursor = Graphics.FromImage(cursor);


                int argb = Config.PaintColor.ToArgb();
                // Division binds before the shift, so HalfWidth 5 gives 51<<24, a step of 51 in
                // the alpha byte. Adding it wraps inside the int. Opaque red (alpha 255) becomes
                // alpha 50, then 101, 152, 203 and 254 on the following rings.
                int alphaStep = 255 / HalfWidth << 24;

                Offset = new Point(-HalfWidth, -HalfWidth);
                if (Config.PaintFun == Config.PaintFunction.PaintOnEmpty || Config.PaintFun == Config.PaintFunction.PaintOnScreen)
                {
                    // Fills concentric circles from the outermost (diameter 2*HalfWidth) inwards,
                    // each one over the last, so the alpha rises toward the centre.
                    for (int i = HalfWidth; i > 0; i--)
                    {
                        argb += alphaStep;

                        GrapCursor.FillEllipse(new Pen(Color.FromArgb(argb)).Brush, HalfWidth - i, HalfWidth - i, i * 2, i * 2);
                    }
                }
                else
                {
                    // Outside the painting modes the cursor is a white square with a one-pixel
                    // black border, and it marks the area to be restored.
                    GrapCursor.FillRectangle(new Pen(Color.Black).Brush, 0, 0, HalfWidth * 2, HalfWidth * 2);
                    GrapCursor.FillRectangle(new Pen(Color.White).Brush, 1, 1, HalfWidth * 2 - 2, HalfWidth * 2 - 2);
                }
                // The brush bitmap becomes the mouse cursor through an icon handle.
                Cursor = new Cursor(cursor.GetHicon());
            }));
        }
        #endregion
        #region Events
        /// <summary>
        /// Shadows Form.Close. The key and mouse handlers call this version, which also resets the
        /// mode to Empty and calls OverPaint on the main form's thread.
        /// </summary>
        private void Close()
        {
            base.Close();
            Config.PaintFun = Config.PaintFunction.Empty;
            mainForm.Invoke(new MethodInvoker(() =>
            {
                mainForm.OverPaint();
            }));
        }
        private void PaintForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                Close();
            }
        }
        private void PaintForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = true;
                location = e.Location;
                DrawLine(location, location);
                // A press stamps once, so a click without a move still leaves a mark. DrawLine
                // returns before its own Refresh when both points are the same, so the refresh is
                // done here.
                Refresh();
            }
        }

        private void PaintForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) isMouseDown = false;
            if (e.Button == MouseButtons.Right) Close();
        }
        private void PaintForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                // Stamps from the last point to the pointer's current position and then moves the
                // last point forward, so a drag leaves a continuous stroke.
                DrawLine(location, e.Location);
                location = e.Location;
            }
        }
        #endregion
        #region Functions
        /// <summary>
        /// Clips a square to the screen and moves x and y in with it. Near the left edge, x=-3 with
        /// width 10 gives x=0 and width 7. A square wholly off the screen, dragged past its edge,
        /// keeps x and y and gives a one-pixel patch, which is then drawn off the screen as well.
        /// </summary>
        private Rectangle GetRectangle(ref int x, ref int y, int width, int height)
        {
            if (x + width <= 0 || y + height <= 0 || x >= ScreenWidth || y >= ScreenHeight)
            {
                return new Rectangle(0, 0, 1, 1);
            }
            if (x < 0)
            {
                width += x;
                x = 0;
            }
            if (y < 0)
            {
                height += y;
                y = 0;
            }
            // For example, x=1915 and width 10 on a screen 1920 wide gives width 5. A square that
            // ends exactly on the edge gets 0 added.
            if (x + width >= ScreenWidth)
            {
                width += ScreenWidth - (x + width);
            }
            if (y + height >= ScreenHeight)
            {
                height += ScreenHeight - (y + height);
            }
            return new Rectangle(x, y, width, height);
        }
        /// <summary>
        /// Stamps cursor once per pixel along the longer axis between the two centred points, so
        /// fast moves leave no gaps. Outside the painting modes each stamp is the clipped patch of
        /// back, drawn at the clipped position.
        /// </summary>
        private void DrawLine(Point p1, Point p2)
        {
            p1.Offset(Offset);
            p2.Offset(Offset);
            bool isPainting = Config.PaintFun == Config.PaintFunction.PaintOnEmpty || Config.PaintFun == Config.PaintFunction.PaintOnScreen;
            // A single stamp with no Refresh; the caller refreshes.
            if (p1 == p2)
            {
                int x = p1.X;
                int y = p1.Y;
                if (!isPainting) cursor = back.Clone(GetRectangle(ref x, ref y, HalfWidth * 2, HalfWidth * 2), PixelFormat.Format32bppArgb);
                GrapBack.DrawImage(cursor, x, y);
                return;
            }
            // Steps x one pixel at a time and interpolates y, cutting off the fraction. For
            // example, (0,0) to (4,2) gives y = 0, 0, 1, 1, 2. Here dx is never zero, because |dx|
            // > |dy|.
            if (Math.Abs(p1.X - p2.X) > Math.Abs(p1.Y - p2.Y))
            {
                // Swaps the points so the loop always counts upward.
                if (p1.X > p2.X)
                {
                    Point tp = p1;
                    p1 = p2;
                    p2 = tp;
                }
                for (int i = p1.X; i <= p2.X; i++)
                {
                    int x = i;
                    int y = (int)(p1.Y + (p2.Y - (float)p1.Y) * (i - p1.X) / ((float)p2.X - p1.X));
                    if (!isPainting) cursor = back.Clone(GetRectangle(ref x, ref y, HalfWidth * 2, HalfWidth * 2), PixelFormat.Format32bppArgb);
                    GrapBack.DrawImage(cursor, x, y);
                }
            }
            else
            {
                if (p1.Y > p2.Y)
                {
                    Point tp = p1;
                    p1 = p2;
                    p2 = tp;
                }
                for (int i = p1.Y; i <= p2.Y; i++)
                {
                    // The points differ and |dy| >= |dx|, so p2.Y - p1.Y is never zero here.
                    int x = (int)((p1.X) + (p2.X - (float)p1.X) * (i - p1.Y) / (p2.Y - p1.Y));
                    int y = i;
                    if (!isPainting) cursor = back.Clone(GetRectangle(ref x, ref y, HalfWidth * 2, HalfWidth * 2), PixelFormat.Format32bppArgb);
                    GrapBack.DrawImage(cursor, x, y);
                }
            }

            // One refresh per segment, not per stamp.
            Refresh();
        }
        #endregion
    }
}
