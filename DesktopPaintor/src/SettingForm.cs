/*
 * Hotkey settings dialog: each of ten read-only boxes edits a cloned HotKey for the Config.hotKeys
 * slot of the same index, and a key press in a box rebuilds that clone and its text. OK compares
 * each clone with its live slot. For each change it unregisters and re-registers the slot index as
 * the hotkey id on the main form's window, then writes the clone into Config.hotKeys. The handle
 * passed in is used both for the registration calls and to find the MainForm whose tooltips are
 * refreshed afterwards.
 */
using System;
using System.Windows.Forms;

namespace DesktopPaintor
{
    /// <summary>
    /// Edits clones of the ten Config.hotKeys slots, in MainForm's id order. OK registers the
    /// changed ones again; Cancel changes nothing.
    /// </summary>
    public class SettingForm : Form
    {
        private IntPtr mainFormHandle;
        private MainForm mainForm;
        private HotKey[] keys = new HotKey[Config.hotKeys.Length];
        private TextBox[] boxes;
        public SettingForm(IntPtr MainFormHandle)
        {
            InitializeComponent();
            mainFormHandle = MainFormHandle;
            // The handle must belong to a MainForm, or this cast throws.
            mainForm = (MainForm)Control.FromHandle(MainFormHandle);
            // This order is the slot order: box i edits Config.hotKeys[i], which is registered
            // under id i, and the constructor indexes it up to Config.hotKeys.Length.
            boxes = new TextBox[] { ColorText, WidthAText, WidthDText, PaintOnScreenText, PaintOnEmptyText, EraserText, SettingsText, SaveText, ExitText, HideShowText };
            for (int i = 0; i < Config.hotKeys.Length; i++)
            {
                keys[i] = Config.hotKeys[i].Clone();
                boxes[i].Text = keys[i].ToString();
            }
        }
        /// <summary>
        /// A modifier key pressed alone leaves Keys.None, so the box shows for example
        /// "Ctrl + Alt + " until a real key comes with it.
        /// </summary>
        private void Key_KeyDown(object sender, KeyEventArgs e)
        {
            // Every box shares this handler, so the sender's position in boxes picks the slot.
            int i = Array.IndexOf(boxes, sender);
            // Modifiers are rebuilt from nothing on each press, so Ctrl+Shift+K after Ctrl+Alt
            // gives Control|Shift with Key K.
            WinHotKey.KeyModifiers modifiers = WinHotKey.KeyModifiers.None;
            if (e.Control)
                modifiers |= WinHotKey.KeyModifiers.Control;
            if (e.Shift)
                modifiers |= WinHotKey.KeyModifiers.Shift;
            if (e.Alt)
                modifiers |= WinHotKey.KeyModifiers.Alt;
            keys[i].Modifiers = modifiers;
            // Keys.Menu is the key code of Alt itself.
            if (e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.Menu)
                keys[i].Key = Keys.None;
            else
                keys[i].Key = e.KeyCode;
            boxes[i].Text = keys[i].ToString();
            e.SuppressKeyPress = true;
        }
        /// <summary>
        /// A changed slot that fails to register is reported and becomes an empty HotKey, as in
        /// MainForm_Load. SetTips is queued to run once this dialog is gone: while it is open,
        /// Mono reports the toolbar and its buttons as disabled, and SetTips would keep them so.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < Config.hotKeys.Length; i++)
            {
                if (keys[i].Modifiers == Config.hotKeys[i].Modifiers && keys[i].Key == Config.hotKeys[i].Key)
                    continue;
                // The id still holds the old combination, so it is freed before the new one is
                // registered under it.
                WinHotKey.UnRegKey(mainFormHandle, i);
                if (!WinHotKey.RegKey(mainFormHandle, i, keys[i]))
                {
                    MessageBox.Show("Hotkey " + keys[i].ToString() + " could not be registered.", "Settings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    keys[i] = new HotKey();
                }
                // Written even after a failure, so a refused slot ends up empty while its old
                // registration is already gone.
                Config.hotKeys[i] = keys[i];
            }
            this.Close();
            // Posted through the main form's message queue, so SetTips runs after this handler and
            // the Close have returned.
            mainForm.BeginInvoke(new MethodInvoker(mainForm.SetTips));
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label ColorLabel;
        private System.Windows.Forms.TextBox ColorText;
        private System.Windows.Forms.Label WidthALabel;
        private System.Windows.Forms.TextBox WidthAText;
        private System.Windows.Forms.Label WidthDLabel;
        private System.Windows.Forms.TextBox WidthDText;
        private System.Windows.Forms.Label PaintOnScreenLabel;
        private System.Windows.Forms.TextBox PaintOnScreenText;
        private System.Windows.Forms.Label PaintOnEmptyLabel;
        private System.Windows.Forms.TextBox PaintOnEmptyText;
        private System.Windows.Forms.Label EraserLabel;
        private System.Windows.Forms.TextBox EraserText;
        private System.Windows.Forms.Label SettingsLabel;
        private System.Windows.Forms.TextBox SettingsText;
        private System.Windows.Forms.Label SaveLabel;
        private System.Windows.Forms.TextBox SaveText;
        private System.Windows.Forms.Label ExitLabel;
        private System.Windows.Forms.TextBox ExitText;
        private System.Windows.Forms.Label HideShowLabel;
        private System.Windows.Forms.TextBox HideShowText;
        private System.Windows.Forms.Button OKCmd;
        private System.Windows.Forms.Button CancelCmd;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ColorLabel = new System.Windows.Forms.Label();
            this.ColorText = new System.Windows.Forms.TextBox();
            this.WidthALabel = new System.Windows.Forms.Label();
            this.WidthAText = new System.Windows.Forms.TextBox();
            this.WidthDLabel = new System.Windows.Forms.Label();
            this.WidthDText = new System.Windows.Forms.TextBox();
            this.PaintOnScreenLabel = new System.Windows.Forms.Label();
            this.PaintOnScreenText = new System.Windows.Forms.TextBox();
            this.PaintOnEmptyLabel = new System.Windows.Forms.Label();
            this.PaintOnEmptyText = new System.Windows.Forms.TextBox();
            this.EraserLabel = new System.Windows.Forms.Label();
            this.EraserText = new System.Windows.Forms.TextBox();
            this.SettingsLabel = new System.Windows.Forms.Label();
            this.SettingsText = new System.Windows.Forms.TextBox();
            this.SaveLabel = new System.Windows.Forms.Label();
            this.SaveText = new System.Windows.Forms.TextBox();
            this.ExitLabel = new System.Windows.Forms.Label();
            this.ExitText = new System.Windows.Forms.TextBox();
            this.HideShowLabel = new System.Windows.Forms.Label();
            this.HideShowText = new System.Windows.Forms.TextBox();
            this.OKCmd = new System.Windows.Forms.Button();
            this.CancelCmd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ColorLabel
            // 
            this.ColorLabel.Location = new System.Drawing.Point(12, 15);
            this.ColorLabel.Name = "ColorLabel";
            this.ColorLabel.Size = new System.Drawing.Size(100, 15);
            this.ColorLabel.TabIndex = 0;
            this.ColorLabel.Text = "Color";
            // 
            // ColorText
            // 
            this.ColorText.Location = new System.Drawing.Point(118, 12);
            this.ColorText.Name = "ColorText";
            this.ColorText.ReadOnly = true;
            this.ColorText.Size = new System.Drawing.Size(150, 21);
            this.ColorText.TabIndex = 1;
            this.ColorText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Key_KeyDown);
            // 
            // WidthALabel
            // 
            this.WidthALabel.Location = new System.Drawing.Point(12, 42);
            this.WidthALabel.Name = "WidthALabel";
            this.WidthALabel.Size = new System.Drawing.Size(100, 15);
            this.WidthALabel.TabIndex = 2;
            this.WidthALabel.Text = "Width +";
            // 
            // WidthAText
            // 
            this.WidthAText.Location = new System.Drawing.Point(118, 39);
            this.WidthAText.Name = "WidthAText";
            this.WidthAText.ReadOnly = true;
            this.WidthAText.Size = new System.Drawing.Size(150, 21);
            this.WidthAText.TabIndex = 3;
            this.WidthAText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Key_KeyDown);
            // 
            // WidthDLabel
            // 
            this.WidthDLabel.Location = new System.Drawing.Point(12, 69);
            this.WidthDLabel.Name = "WidthDLabel";
            this.WidthDLabel.Size = new System.Drawing.Size(100, 15);
            this.WidthDLabel.TabIndex = 4;
            this.WidthDLabel.Text = "Width -";
            // 
            // WidthDText
            // 
            this.WidthDText.Location = new System.Drawing.Point(118, 66);
            this.WidthDText.Name = "WidthDText";
            this.WidthDText.ReadOnly = true;
            this.WidthDText.Size = new System.Drawing.Size(150, 21);
            this.WidthDText.TabIndex = 5;
            this.WidthDText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Key_KeyDown);
            // 
            // PaintOnScreenLabel
            // 
            this.PaintOnScreenLabel.Location = new System.Drawing.Point(12, 96);
            this.PaintOnScreenLabel.Name = "PaintOnScreenLabel";
            this.PaintOnScreenLabel.Size = new System.Drawing.Size(100, 15);
            this.PaintOnScreenLabel.TabIndex = 6;
            this.PaintOnScreenLabel.Text = "Paint On Screen";
            // 
            // PaintOnScreenText
            // 
            this.PaintOnScreenText.Location = new System.Drawing.Point(118, 93);
            this.PaintOnScreenText.Name = "PaintOnScreenText";
            this.PaintOnScreenText.ReadOnly = true;
            this.PaintOnScreenText.Size = new System.Drawing.Size(150, 21);
            this.PaintOnScreenText.TabIndex = 7;
            this.PaintOnScreenText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Key_KeyDown);
            // 
            // PaintOnEmptyLabel
            // 
            this.PaintOnEmptyLabel.Location = new System.Drawing.Point(12, 123);
            this.PaintOnEmptyLabel.Name = "PaintOnEmptyLabel";
            this.PaintOnEmptyLabel.Size = new System.Drawing.Size(100, 15);
            this.PaintOnEmptyLabel.TabIndex = 8;
            this.PaintOnEmptyLabel.Text = "Paint On Empty";
            // 
            // PaintOnEmptyText
            // 
            this.PaintOnEmptyText.Location = new System.Drawing.Point(118, 120);
            this.PaintOnEmptyText.Name = "PaintOnEmptyText";
            this.PaintOnEmptyText.ReadOnly = true;
            this.PaintOnEmptyText.Size = new System.Drawing.Size(150, 21);
            this.PaintOnEmptyText.TabIndex = 9;
            this.PaintOnEmptyText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Key_KeyDown);
            // 
            // EraserLabel
            // 
            this.EraserLabel.Location = new System.Drawing.Point(12, 150);
            this.EraserLabel.Name = "EraserLabel";
            this.EraserLabel.Size = new System.Drawing.Size(100, 15);
            this.EraserLabel.TabIndex = 10;
            this.EraserLabel.Text = "Eraser";
            // 
            // EraserText
            // 
            this.EraserText.Location = new System.Drawing.Point(118, 147);
            this.EraserText.Name = "EraserText";
            this.EraserText.ReadOnly = true;
            this.EraserText.Size = new System.Drawing.Size(150, 21);
            this.EraserText.TabIndex = 11;
            this.EraserText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Key_KeyDown);
            // 
            // SettingsLabel
            // 
            this.SettingsLabel.Location = new System.Drawing.Point(12, 177);
            this.SettingsLabel.Name = "SettingsLabel";
            this.SettingsLabel.Size = new System.Drawing.Size(100, 15);
            this.SettingsLabel.TabIndex = 12;
            this.SettingsLabel.Text = "Settings";
            // 
            // SettingsText
            // 
            this.SettingsText.Location = new System.Drawing.Point(118, 174);
            this.SettingsText.Name = "SettingsText";
            this.SettingsText.ReadOnly = true;
            this.SettingsText.Size = new System.Drawing.Size(150, 21);
            this.SettingsText.TabIndex = 13;
            this.SettingsText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Key_KeyDown);
            // 
            // SaveLabel
            // 
            this.SaveLabel.Location = new System.Drawing.Point(12, 204);
            this.SaveLabel.Name = "SaveLabel";
            this.SaveLabel.Size = new System.Drawing.Size(100, 15);
            this.SaveLabel.TabIndex = 14;
            this.SaveLabel.Text = "Save";
            // 
            // SaveText
            // 
            this.SaveText.Location = new System.Drawing.Point(118, 201);
            this.SaveText.Name = "SaveText";
            this.SaveText.ReadOnly = true;
            this.SaveText.Size = new System.Drawing.Size(150, 21);
            this.SaveText.TabIndex = 15;
            this.SaveText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Key_KeyDown);
            // 
            // ExitLabel
            // 
            this.ExitLabel.Location = new System.Drawing.Point(12, 231);
            this.ExitLabel.Name = "ExitLabel";
            this.ExitLabel.Size = new System.Drawing.Size(100, 15);
            this.ExitLabel.TabIndex = 16;
            this.ExitLabel.Text = "Exit";
            // 
            // ExitText
            // 
            this.ExitText.Location = new System.Drawing.Point(118, 228);
            this.ExitText.Name = "ExitText";
            this.ExitText.ReadOnly = true;
            this.ExitText.Size = new System.Drawing.Size(150, 21);
            this.ExitText.TabIndex = 17;
            this.ExitText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Key_KeyDown);
            // 
            // HideShowLabel
            // 
            this.HideShowLabel.Location = new System.Drawing.Point(12, 258);
            this.HideShowLabel.Name = "HideShowLabel";
            this.HideShowLabel.Size = new System.Drawing.Size(100, 15);
            this.HideShowLabel.TabIndex = 18;
            this.HideShowLabel.Text = "Hide/Show";
            // 
            // HideShowText
            // 
            this.HideShowText.Location = new System.Drawing.Point(118, 255);
            this.HideShowText.Name = "HideShowText";
            this.HideShowText.ReadOnly = true;
            this.HideShowText.Size = new System.Drawing.Size(150, 21);
            this.HideShowText.TabIndex = 19;
            this.HideShowText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Key_KeyDown);
            // 
            // OKCmd
            // 
            this.OKCmd.Location = new System.Drawing.Point(112, 288);
            this.OKCmd.Name = "OKCmd";
            this.OKCmd.Size = new System.Drawing.Size(75, 23);
            this.OKCmd.TabIndex = 20;
            this.OKCmd.Text = "OK";
            this.OKCmd.UseVisualStyleBackColor = true;
            this.OKCmd.Click += new System.EventHandler(this.OK_Click);
            // 
            // CancelCmd
            // 
            this.CancelCmd.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelCmd.Location = new System.Drawing.Point(193, 288);
            this.CancelCmd.Name = "CancelCmd";
            this.CancelCmd.Size = new System.Drawing.Size(75, 23);
            this.CancelCmd.TabIndex = 21;
            this.CancelCmd.Text = "Cancel";
            this.CancelCmd.UseVisualStyleBackColor = true;
            // 
            // SettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelCmd;
            this.ClientSize = new System.Drawing.Size(280, 323);
            this.Controls.Add(this.CancelCmd);
            this.Controls.Add(this.OKCmd);
            this.Controls.Add(this.HideShowText);
            this.Controls.Add(this.HideShowLabel);
            this.Controls.Add(this.ExitText);
            this.Controls.Add(this.ExitLabel);
            this.Controls.Add(this.SaveText);
            this.Controls.Add(this.SaveLabel);
            this.Controls.Add(this.SettingsText);
            this.Controls.Add(this.SettingsLabel);
            this.Controls.Add(this.EraserText);
            this.Controls.Add(this.EraserLabel);
            this.Controls.Add(this.PaintOnEmptyText);
            this.Controls.Add(this.PaintOnEmptyLabel);
            this.Controls.Add(this.PaintOnScreenText);
            this.Controls.Add(this.PaintOnScreenLabel);
            this.Controls.Add(this.WidthDText);
            this.Controls.Add(this.WidthDLabel);
            this.Controls.Add(this.WidthAText);
            this.Controls.Add(this.WidthALabel);
            this.Controls.Add(this.ColorText);
            this.Controls.Add(this.ColorLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Hotkey Settings";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
