/*
 * Runs a small always-on-top toolbar for painting over the desktop: buttons and system-wide
 * hotkeys pick a colour, pen width and mode, save the drawing, or open settings and registration.
 * Mode changes go through the shared Config.PaintFun; the first paint mode chosen from Empty
 * starts a PaintForm on its own thread, and later changes call PaintFunctionChange on that form.
 * When that form closes, the toolbar buttons are re-enabled. Hotkeys are registered in Load with
 * ids equal to the K_ constants, arrive in WndProc as WM_HOTKEY, and go to the same click handler
 * as their button. A background thread fades the toolbar to Config.Opacity after the mouse leaves
 * it, and dragging the title label moves the window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using IrisSkin2;
using RegTable;

namespace DesktopPaintor
{
    public class MainForm : Form
    {
        const int WM_HOTKEY=0x0312;
        /// <summary>
        /// Each K_ value is both the hotkey id passed to registration and the index of that key in
        /// Config.hotKeys, so WndProc can switch on the message's WParam directly.
        /// </summary>
        const int K_Color=0,K_WidthA=1,K_WidthD=2;
        const int K_PaintOnScreen=3,K_PaintOnEmpty=4;
        const int K_Eraser=5,K_Settings=6,K_Save=7,K_Exit=8;
        const int K_HideShow=9;
        /// <summary>
        /// Reading Handle here also forces the window handle to be created, so Load and the
        /// paint-form thread use this stored value.
        /// </summary>
        IntPtr thisHandle;
        SaveFileDialog SaveFiledial=new SaveFileDialog();
        ColorDialog ColorDial=new ColorDialog();
        Thread GlassThread;
        PaintForm Paintf;
        /// <summary>
        /// True while the colour or settings dialog is open; WndProc ignores hotkeys during that
        /// time.
        /// </summary>
        bool isSetting=false;
        /// <summary>
        /// Tracks visibility for the hide/show hotkey, which toggles it after each Show or Hide.
        /// </summary>
        bool isHide=false;
        RegTable.Opperations op;
        public MainForm()
        {
            InitializeComponent();
            op = new RegTable.Opperations();
            thisHandle = this.Handle;
            SaveFiledial.Filter = "BMP|*.bmp|JPEG|*.jpg;*.jpeg;*.jpe;*.jfif|GIF|*.gif|PNG|*.png";
            this.Location = new Point(Screen.PrimaryScreen.Bounds.Width - this.ClientSize.Width - 100, 100);
            // Nothing more happens when both registration checks pass. Otherwise the registration
            // window opens, and if op.isOutDate() is also true, the save, paint, eraser and
            // settings commands are disabled; their hotkeys check Enabled, so they stop working
            // too.
            if (op.IsRegited() && CreateCode.RegCodeValidate.ISValidate())
            {
            }
            else
            {
                if (op.isOutDate())
                {
                   RegForm f = new RegForm();
                    f.Show();
                   this.SaveCmd.Enabled = false;
                    this.PaintOnEmptyCmd.Enabled = false;
                    this.PaintOnScreenCmd.Enabled = false;
                    this.EraserCmd.Enabled = false;
                    this.SettingsCmd.Enabled = false;
                }
                else
                {
                    RegForm f = new RegForm();
                    f.Show();
                }
            }
        }
        private bool isMouseDown = false;
        private Point mouseOffset;
        /// <summary>
        /// Stores the grab point in label coordinates; _MouseMove keeps that point under the cursor
        /// while the button is held.
        /// </summary>
        private void _MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseOffset = e.Location;
                isMouseDown = true;
            }
        }
        private void _MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = false;
            }
        }
        /// <summary>
        /// Time of the last drag move, as a DateTime.ToBinary value, compared in _MouseMove.
        /// </summary>
        private long timeOffset = DateTime.Now.ToBinary();
        private void _MouseMove(object sender, MouseEventArgs e)
        { 
            
            if (isMouseDown)
            {
                DateTime now = DateTime.Now;
               
                // Integer division yields 0 until 300000 ticks (30 ms) have passed, so moves are
                // throttled. A 450000-tick gap gives 1 and the window moves.
                if ((now.ToBinary() - timeOffset) / 300000L > 0)
                {
                    timeOffset = DateTime.Now.ToBinary();
                    // The offset is measured from the grab point, so events skipped by the
                    // throttle lose no distance; the next accepted move covers all of it.
                    Left += e.X - mouseOffset.X;
                    Top += e.Y - mouseOffset.Y;
                }
            }
        }
        /// <summary>
        /// 过滤windows消息
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            if (!isSetting)
            {
                if (msg.Msg == WM_HOTKEY)
                {
                    // WParam carries the id given to WinHotKey.RegKey in Load, which is the
                    // matching K_ constant.
                    switch (msg.WParam.ToInt32())
                    {
                        case K_Color:
                            if (ColorCmd.Enabled)
                                this.Color_Click(null, null);
                            break;
                        case K_HideShow:
                            if (isHide)
                            {
                                this.Show();
                            }
                            else
                            {
                                this.Hide();
                            }
                            isHide = !isHide;
                            break;
                        case K_WidthA:
                            {
                                // Keeps the width within the control's 1..20 range before changing
                                // it, then pushes the new width to Config and the paint form.
                                if (numericUpDown1.Value < numericUpDown1.Maximum)
                                {
                                    numericUpDown1.Value++;
                                    this.numericUpDown1_ValueChanged(null, null);
                                }
                                break;
                            }
                        case K_WidthD:
                            {
                                if (numericUpDown1.Value > numericUpDown1.Minimum)
                                {
                                    numericUpDown1.Value--;
                                    this.numericUpDown1_ValueChanged(null, null);
                                }
                                break;
                            }
                        case K_PaintOnScreen:
                            if(PaintOnScreenCmd.Enabled)
                                this.PaintOnScreen_Click(null, null);
                            break;
                        case K_PaintOnEmpty:
                            if (PaintOnEmptyCmd.Enabled)
                                this.PaintOnEmpty_Click(null, null);
                            break;
                        case K_Eraser:
                            if (EraserCmd.Enabled)
                                this.Eraser_Click(null, null);
                            break;
                        case K_Settings:
                            if (SettingsCmd.Enabled)
                                this.Settings_Click(null, null);
                            break;
                        case K_Save:
                            if (SaveCmd.Enabled)
                                this.Save_Click(null, null);
                            break;
                        case K_Exit:
                            if (ExitCmd.Enabled)
                                this.Exit_Click(null, null);
                            break;
                      
                    }
                }
            }
            // Every message, including hotkeys skipped while isSetting is true, still gets default
            // processing.
            base.WndProc(ref msg);
        }
        /// <summary>
        /// ...load
        /// </summary>
        /// <remarks>
        /// Ctrl,Shit,Alt
        /// uint MOD_ALT = 0x1;uint MOD_CONTROL = 0x2;uint MOD_SHIFT = 0x4;uint MOD_WIN = 0x8;
        /// </remarks>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Every default is Ctrl+Alt plus a key, stored at the K_ index used as its hotkey id.
            Config.hotKeys[K_Color] = new HotKey(WinHotKey.KeyModifiers.Alt | WinHotKey.KeyModifiers.Control, Keys.C);
            Config.hotKeys[K_WidthA] = new HotKey(WinHotKey.KeyModifiers.Alt | WinHotKey.KeyModifiers.Control,Keys.Up);
            Config.hotKeys[K_WidthD] = new HotKey(WinHotKey.KeyModifiers.Alt | WinHotKey.KeyModifiers.Control, Keys.Down);
            Config.hotKeys[K_PaintOnScreen] = new HotKey(WinHotKey.KeyModifiers.Alt | WinHotKey.KeyModifiers.Control, Keys.NumPad1);//小键盘
            Config.hotKeys[K_PaintOnEmpty] = new HotKey(WinHotKey.KeyModifiers.Alt | WinHotKey.KeyModifiers.Control, Keys.NumPad2);//小键盘
            Config.hotKeys[K_Eraser] = new HotKey(WinHotKey.KeyModifiers.Alt | WinHotKey.KeyModifiers.Control, Keys.E);
            Config.hotKeys[K_Settings] = new HotKey(WinHotKey.KeyModifiers.Alt | WinHotKey.KeyModifiers.Control, Keys.U);
            Config.hotKeys[K_Save] = new HotKey(WinHotKey.KeyModifiers.Alt | WinHotKey.KeyModifiers.Control, Keys.S);
            Config.hotKeys[K_Exit] = new HotKey(WinHotKey.KeyModifiers.Alt | WinHotKey.KeyModifiers.Control, Keys.Q);
            Config.hotKeys[K_HideShow] = new HotKey(WinHotKey.KeyModifiers.Alt | WinHotKey.KeyModifiers.Control, Keys.H);
            // Uses i as the id, so each entry's position in Config.hotKeys must match its K_
            // constant for WndProc to route it.
            for (int i = 0; i < Config.hotKeys.Length; i++)
            {
                //返回值为0，表示注册失败。使用Marshal.GetLastWin32Error()函数获取错误代码
                if (!WinHotKey.RegKey(thisHandle, i, Config.hotKeys[i]))
                {
                    // A key that fails to register is replaced by an empty HotKey, so SetTips
                    // shows that entry instead of a combination that does nothing.
                    Config.hotKeys[i] = new HotKey();
                }
            }
            SetTips();
            GlassThread = new Thread(new ThreadStart(Glass));
            GlassThread.Start();
        }
        private void Save_Click(object sender, EventArgs e)
        {
            this.SaveCmd.Enabled = false;
            // Keeps only the file name from the last save, so the dialog suggests the name without
            // the old folder.
            string[] tmps=SaveFiledial.FileName.Split(new char[]{'\\'});
            SaveFiledial.FileName = tmps[tmps.Length - 1];
            if (DialogResult.OK == this.SaveFiledial.ShowDialog())
            {
                System.Drawing.Imaging.ImageFormat format=null;
                // FilterIndex is 1-based and follows the order of the filter string set in the
                // constructor: BMP, JPEG, GIF, PNG.
                switch (SaveFiledial.FilterIndex)
                {
                    case 1:
                        //bmp
                        format = System.Drawing.Imaging.ImageFormat.Bmp;
                        break;
                    case 2:
                        format = System.Drawing.Imaging.ImageFormat.Jpeg;
                        break;
                    case 3:
                        format = System.Drawing.Imaging.ImageFormat.Gif;
                        break;
                    case 4:
                        format = System.Drawing.Imaging.ImageFormat.Png;
                        break;
                    default:
                        break;
                }
                // Saves the paint form's BackgroundImage, which holds the drawing.
                Paintf.BackgroundImage.Save(SaveFiledial.FileName, format);
            }
            this.SaveCmd.Enabled = true;
        }

        private void Color_Click(object sender, EventArgs e)
        {
            // Blocks hotkeys and the colour button while the modal dialog is open; both are
            // restored after it closes, whatever the result.
            isSetting = true;
            ColorCmd.Enabled = false;
            this.Activate();
            if (ColorDial.ShowDialog() == DialogResult.OK)
            {
                ColorCmd.BackColor = ColorDial.Color;
                Config.PaintColor = ColorDial.Color;
                // Any mode but Empty means a paint form is running and must pick up the new colour.
                // In Empty the colour only takes effect when painting next starts.
                if (Config.PaintFun != Config.PaintFunction.Empty && Paintf != null)
                {
                    Paintf.PaintFunctionChange();
                }
            }
            ColorCmd.Enabled = true;
            isSetting = false;
        }

        private void Settings_Click(object sender, EventArgs e)
        {
            isSetting = true;
            // The settings dialog gets the toolbar's window handle; isSetting keeps hotkeys
            // inactive until it closes.
            SettingForm config = new SettingForm(thisHandle);
            config.ShowDialog();
            isSetting = false;
        }

        private void PaintOnScreen_Click(object sender, EventArgs e)
        {
            // Paint-mode and settings buttons stay off while a paint form runs; RunPaintForm
            // re-enables them when that form closes.
            PaintOnScreenCmd.Enabled = false;
            PaintOnEmptyCmd.Enabled = false;
            EraserCmd.Enabled = true;
            SettingsCmd.Enabled = false;
            SaveCmd.Enabled = true;
            // From Empty, no paint form exists yet, so one is started on a new thread. Because
            // PaintFun is then PaintOnScreen, the Eraser branch below does not also run.
            if (Config.PaintFun == Config.PaintFunction.Empty)
            {
                Config.PaintFun = Config.PaintFunction.PaintOnScreen;
                new Thread(new ThreadStart(RunPaintForm)).Start();
            }
            // From Eraser, the running form is told to switch back instead of a second form being
            // started.
            if (Config.PaintFun == Config.PaintFunction.Eraser)
            {
                Config.PaintFun = Config.PaintFunction.PaintOnScreen;
                if (Paintf != null) Paintf.PaintFunctionChange();
            }
        }
        private void PaintOnEmpty_Click(object sender, EventArgs e)
        {
            PaintOnScreenCmd.Enabled = false;
            PaintOnEmptyCmd.Enabled = false;
            EraserCmd.Enabled = true;
            SettingsCmd.Enabled = false;
            SaveCmd.Enabled = true;
            if (Config.PaintFun == Config.PaintFunction.Empty)
            {
                Config.PaintFun = Config.PaintFunction.PaintOnEmpty;
                // Same as PaintOnScreen_Click: a form is started only from Empty, and an existing
                // form is switched when coming from Eraser.
                new Thread(new ThreadStart(RunPaintForm)).Start();
            }
            if (Config.PaintFun == Config.PaintFunction.Eraser)
            {
                Config.PaintFun = Config.PaintFunction.PaintOnEmpty;
                if (Paintf != null) Paintf.PaintFunctionChange();
            }
        }

        private void Eraser_Click(object sender, EventArgs e)
        {
            // Re-enables the button of the mode being left, so the user can return to that mode
            // from the eraser.
            if (Config.PaintFun == Config.PaintFunction.PaintOnScreen)
                PaintOnScreenCmd.Enabled = true;
            if (Config.PaintFun == Config.PaintFunction.PaintOnEmpty)
                PaintOnEmptyCmd.Enabled = true;
            EraserCmd.Enabled = false;
            Config.PaintFun = Config.PaintFunction.Eraser;
            if (Paintf != null) Paintf.PaintFunctionChange();
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // The width takes effect at once if a paint form is active. In Empty, it is only
            // stored for the next paint form.
            Config.PaintWidth = (int)numericUpDown1.Value;
            if (Config.PaintFun != Config.PaintFunction.Empty && Paintf != null)
            {
                Paintf.PaintFunctionChange();
            }
        }

        private void Exit_Click(object sender, EventArgs e)
        {
            this.Close();
            
        }
        private void About_Click(object sender, EventArgs e)
        {
            AboutBox f = new AboutBox();
            f.ShowDialog();
        }
        private void RunPaintForm()
        {
            // As a background thread, it does not keep the process alive after the toolbar closes.
            Thread.CurrentThread.IsBackground = true;
            Paintf = new PaintForm(thisHandle);
            // Blocks, running the paint form's own message loop, until that form closes.
            Application.Run(Paintf);
            // Button changes must happen on the toolbar's thread, so they are marshalled with
            // Invoke after the paint form's loop ends.
            this.Invoke(new MethodInvoker(() =>
            {
                PaintOnScreenCmd.Enabled = true;
                PaintOnEmptyCmd.Enabled = true;
                EraserCmd.Enabled = false;
                SettingsCmd.Enabled = true;
            }));
        }
        /// <summary>
        /// Turns off the Save command; the paint-mode handlers turn it on again.
        /// </summary>
        public void OverPaint()
        {
            this.SaveCmd.Enabled = false;
        }
        public void SetTips()
        {
            // Disabled buttons are enabled while the tooltips are set, then disabled again at the
            // end, so the enabled state from before the call is kept. Each tooltip shows the
            // current text of its Config.hotKeys entry.
            List<Control> bs = new List<Control>();
            foreach (Control b in this.Controls)
            {
                if (b is Button)
                {
                    if (b.Enabled == false)
                    {
                        b.Enabled = true;
                        bs.Add(b);
                    }
                }
            }
            EraserCmd.Enabled = true;
            SaveCmd.Enabled = true;
            toolTip1.RemoveAll();
            toolTip1.SetToolTip(SaveCmd, "Save\r\nHotkey: " + Config.hotKeys[K_Save].ToString());
            toolTip1.SetToolTip(ColorCmd, "Color\r\nHotkey: " + Config.hotKeys[K_Color].ToString());
            toolTip1.SetToolTip(numericUpDown1, "Width\r\nHotkey Inc.: " + Config.hotKeys[K_WidthA].ToString() + "\r\nHotkey Dec.: " + Config.hotKeys[K_WidthD].ToString());
            toolTip1.SetToolTip(PaintOnScreenCmd, "Paint On Screen\r\nHotkey: " + Config.hotKeys[K_PaintOnScreen].ToString());
            toolTip1.SetToolTip(PaintOnEmptyCmd, "Paint On Empty\r\nHotkey: " + Config.hotKeys[K_PaintOnEmpty].ToString());
            toolTip1.SetToolTip(EraserCmd, "Eraser\r\nHotkey: " + Config.hotKeys[K_Eraser].ToString());
            toolTip1.SetToolTip(SettingsCmd, "Settings\r\nHotkey: " + Config.hotKeys[K_Settings].ToString());
            toolTip1.SetToolTip(AboutCmd, "About");
            toolTip1.SetToolTip(ExitCmd, "Exit\r\nHotkey: " + Config.hotKeys[K_Exit].ToString());
            toolTip1.SetToolTip(RegCmd, "How to Register");
            foreach (Control b in bs)
            {
                b.Enabled = false;
            }
        }
        private void _MouseEnter(object sender, EventArgs e)
        {
            // Cancels any pending fade so it cannot dim the toolbar while the cursor is over it.
            StopGlass();
            this.Opacity = 1;
        }

        /// <summary>
        /// Ends a fade thread that is still waiting, so it no longer dims or calls Invoke.
        /// </summary>
        private void StopGlass()
        {
            if (GlassThread != null && GlassThread.IsAlive)
                GlassThread.Abort();
        }

        private void _MouseLeave(object sender, EventArgs e)
        {
            // MouseLeave also fires when the cursor moves from the label onto a child control. The
            // fade starts only if the cursor is really outside the window's bounds.
            if (System.Windows.Forms.Cursor.Position.X < Location.X || System.Windows.Forms.Cursor.Position.X >= Location.X + this.Width || System.Windows.Forms.Cursor.Position.Y < Location.Y || System.Windows.Forms.Cursor.Position.Y >= Location.Y + this.Height)
            {
                StopGlass();
                // Any earlier fade thread is stopped first, so only one timer is pending.
                GlassThread = new Thread(new ThreadStart(Glass));
                GlassThread.Start();
            }
          
        }
        private void Glass()
        {
            // Waits Config.GlassTime on the worker thread, then sets Opacity through Invoke,
            // because form properties must be changed on the UI thread.
            Thread.Sleep(Config.GlassTime);
            this.Invoke(new MethodInvoker(() =>
            {
                this.Opacity = Config.Opacity;
            }));
        }

        private void RegCmd_Click(object sender, EventArgs e)
        {
            RegForm f = new RegForm();
            f.Show();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button ColorCmd;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Button PaintOnScreenCmd;
        private System.Windows.Forms.Button PaintOnEmptyCmd;
        private System.Windows.Forms.Button EraserCmd;
        private System.Windows.Forms.Button SettingsCmd;
        private System.Windows.Forms.Button SaveCmd;
        private System.Windows.Forms.Button AboutCmd;
        private System.Windows.Forms.Button ExitCmd;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button RegCmd;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // A fade thread still waiting would call Invoke on the closed toolbar.
            if (disposing)
                StopGlass();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 260×42 borderless, topmost window with no taskbar entry. It has a 15-pixel
        /// title label that handles drag and fade, a read-only width box limited to 1..20 with a
        /// default of 5, and a row of 16-pixel buttons. Eraser and Save start out disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.label1 = new System.Windows.Forms.Label();
            this.ColorCmd = new System.Windows.Forms.Button();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.PaintOnScreenCmd = new System.Windows.Forms.Button();
            this.PaintOnEmptyCmd = new System.Windows.Forms.Button();
            this.EraserCmd = new System.Windows.Forms.Button();
            this.SettingsCmd = new System.Windows.Forms.Button();
            this.SaveCmd = new System.Windows.Forms.Button();
            this.AboutCmd = new System.Windows.Forms.Button();
            this.ExitCmd = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.RegCmd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.DodgerBlue;
            this.label1.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(260, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Paintor For Fun";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.MouseLeave += new System.EventHandler(this._MouseLeave);
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this._MouseMove);
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this._MouseDown);
            this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this._MouseUp);
            this.label1.MouseEnter += new System.EventHandler(this._MouseEnter);
            // 
            // ColorCmd
            // 
            this.ColorCmd.BackColor = System.Drawing.Color.Red;
            this.ColorCmd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ColorCmd.Location = new System.Drawing.Point(12, 20);
            this.ColorCmd.Name = "ColorCmd";
            this.ColorCmd.Size = new System.Drawing.Size(16, 16);
            this.ColorCmd.TabIndex = 1;
            this.ColorCmd.UseVisualStyleBackColor = false;
            this.ColorCmd.Click += new System.EventHandler(this.Color_Click);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(34, 18);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.ReadOnly = true;
            this.numericUpDown1.Size = new System.Drawing.Size(38, 21);
            this.numericUpDown1.TabIndex = 2;
            this.numericUpDown1.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // PaintOnScreenCmd
            // 
            this.PaintOnScreenCmd.BackgroundImage = global::DesktopPaintor.Properties.Resources.PaintOnScreen;
            this.PaintOnScreenCmd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.PaintOnScreenCmd.Location = new System.Drawing.Point(78, 20);
            this.PaintOnScreenCmd.Name = "PaintOnScreenCmd";
            this.PaintOnScreenCmd.Size = new System.Drawing.Size(16, 16);
            this.PaintOnScreenCmd.TabIndex = 3;
            this.PaintOnScreenCmd.UseVisualStyleBackColor = false;
            this.PaintOnScreenCmd.Click += new System.EventHandler(this.PaintOnScreen_Click);
            // 
            // PaintOnEmptyCmd
            // 
            this.PaintOnEmptyCmd.BackgroundImage = global::DesktopPaintor.Properties.Resources.PaintOnEmpty;
            this.PaintOnEmptyCmd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.PaintOnEmptyCmd.Location = new System.Drawing.Point(100, 20);
            this.PaintOnEmptyCmd.Name = "PaintOnEmptyCmd";
            this.PaintOnEmptyCmd.Size = new System.Drawing.Size(16, 16);
            this.PaintOnEmptyCmd.TabIndex = 4;
            this.PaintOnEmptyCmd.UseVisualStyleBackColor = false;
            this.PaintOnEmptyCmd.Click += new System.EventHandler(this.PaintOnEmpty_Click);
            // 
            // EraserCmd
            // 
            this.EraserCmd.BackgroundImage = global::DesktopPaintor.Properties.Resources.Eraser;
            this.EraserCmd.Enabled = false;
            this.EraserCmd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.EraserCmd.Location = new System.Drawing.Point(122, 20);
            this.EraserCmd.Name = "EraserCmd";
            this.EraserCmd.Size = new System.Drawing.Size(16, 16);
            this.EraserCmd.TabIndex = 5;
            this.EraserCmd.UseVisualStyleBackColor = false;
            this.EraserCmd.Click += new System.EventHandler(this.Eraser_Click);
            // 
            // SettingsCmd
            // 
            this.SettingsCmd.BackgroundImage = global::DesktopPaintor.Properties.Resources.Settings;
            this.SettingsCmd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SettingsCmd.Location = new System.Drawing.Point(166, 20);
            this.SettingsCmd.Name = "SettingsCmd";
            this.SettingsCmd.Size = new System.Drawing.Size(16, 16);
            this.SettingsCmd.TabIndex = 6;
            this.SettingsCmd.UseVisualStyleBackColor = false;
            this.SettingsCmd.Click += new System.EventHandler(this.Settings_Click);
            // 
            // SaveCmd
            // 
            this.SaveCmd.BackgroundImage = global::DesktopPaintor.Properties.Resources.Save;
            this.SaveCmd.Enabled = false;
            this.SaveCmd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SaveCmd.Location = new System.Drawing.Point(144, 20);
            this.SaveCmd.Name = "SaveCmd";
            this.SaveCmd.Size = new System.Drawing.Size(16, 16);
            this.SaveCmd.TabIndex = 7;
            this.SaveCmd.UseVisualStyleBackColor = false;
            this.SaveCmd.Click += new System.EventHandler(this.Save_Click);
            // 
            // AboutCmd
            // 
            this.AboutCmd.BackgroundImage = global::DesktopPaintor.Properties.Resources.About;
            this.AboutCmd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AboutCmd.Location = new System.Drawing.Point(188, 20);
            this.AboutCmd.Name = "AboutCmd";
            this.AboutCmd.Size = new System.Drawing.Size(16, 16);
            this.AboutCmd.TabIndex = 8;
            this.AboutCmd.UseVisualStyleBackColor = false;
            this.AboutCmd.Click += new System.EventHandler(this.About_Click);
            // 
            // ExitCmd
            // 
            this.ExitCmd.AccessibleDescription = "";
            this.ExitCmd.AccessibleName = "";
            this.ExitCmd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ExitCmd.BackgroundImage")));
            this.ExitCmd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ExitCmd.Location = new System.Drawing.Point(234, 20);
            this.ExitCmd.Name = "ExitCmd";
            this.ExitCmd.Size = new System.Drawing.Size(16, 16);
            this.ExitCmd.TabIndex = 9;
            this.ExitCmd.UseVisualStyleBackColor = false;
            this.ExitCmd.Click += new System.EventHandler(this.Exit_Click);
            // 
            // RegCmd
            // 
            this.RegCmd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RegCmd.BackgroundImage")));
            this.RegCmd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.RegCmd.Location = new System.Drawing.Point(211, 20);
            this.RegCmd.Name = "RegCmd";
            this.RegCmd.Size = new System.Drawing.Size(16, 16);
            this.RegCmd.TabIndex = 10;
            this.RegCmd.UseVisualStyleBackColor = false;
            this.RegCmd.Click += new System.EventHandler(this.RegCmd_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(260, 42);
            this.Controls.Add(this.RegCmd);
            this.Controls.Add(this.ExitCmd);
            this.Controls.Add(this.AboutCmd);
            this.Controls.Add(this.SaveCmd);
            this.Controls.Add(this.SettingsCmd);
            this.Controls.Add(this.EraserCmd);
            this.Controls.Add(this.PaintOnEmptyCmd);
            this.Controls.Add(this.PaintOnScreenCmd);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.ColorCmd);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Desktop Paintor";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.MouseEnter += new System.EventHandler(this._MouseEnter);
            this.MouseLeave += new System.EventHandler(this._MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
