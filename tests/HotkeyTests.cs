/*
 * xUnit tests for hotkeys: they drive the settings dialog by calling its private Key_KeyDown
 * handler and pressing its OK button. They then check Config.hotKeys, the registrations held on
 * window handles, the toolbar tooltips, and what each hotkey id does to Config.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace DesktopPaintor.Tests
{
    public class HotkeyTests
    {
        const WinHotKey.KeyModifiers CtrlAlt = WinHotKey.KeyModifiers.Control | WinHotKey.KeyModifiers.Alt;

        static void Press(Form settings, string box, Keys keys)
        {
            // The box control itself is passed as sender, because Key_KeyDown finds its slot with
            // Array.IndexOf(boxes, sender).
            Toolbar.Call(settings, "Key_KeyDown", Toolbar.Get(settings, box), new KeyEventArgs(keys));
        }

        [Fact]
        public void Settings_AChangedSlotIsRegisteredUnderItsId_AndItsTooltipShowsIt()
        {
            using (Toolbar t = new Toolbar())
            {
                string modifiersOnly = null;
                t.Answer(settings =>
                {
                    // ControlKey is a lone modifier, so the handler stores Keys.None and the box
                    // reads "Ctrl + Alt + ".
                    Press(settings, "ColorText", Keys.ControlKey | Keys.Control | Keys.Alt);
                    modifiersOnly = ((TextBox)Toolbar.Get(settings, "ColorText")).Text;
                    Press(settings, "ColorText", Keys.K | Keys.Control | Keys.Shift);
                    Toolbar.Press(settings, "OK");
                });
                t.Click("SettingsCmd");
                Assert.Equal("Ctrl + Alt + ", modifiersOnly);
                Assert.Equal("Ctrl + Shift + K", Config.hotKeys[0].ToString());
                // Waited for, because OK_Click only posts SetTips with BeginInvoke.
                Toolbar.WaitFor(() => t.Tip("ColorCmd") == "Color\r\nHotkey: Ctrl + Shift + K");
                // Another handle is refused the same combination, which shows that id 0 now holds
                // it on the form's window.
                Assert.False(WinHotKey.RegKey((IntPtr)1, 0, new HotKey(WinHotKey.KeyModifiers.Control | WinHotKey.KeyModifiers.Shift, Keys.K)));
                Assert.True(t.Run(() => WinHotKey.UnRegKey(t.Form.Handle, 0)));
            }
        }

        [Fact]
        public void Settings_ACombinationHeldElsewhereIsRefused_AndTheSlotEmptied()
        {
            using (Toolbar t = new Toolbar())
            {
                bool reported = false;
                t.Answer(settings =>
                {
                    // Slot 9 already holds Ctrl + Alt + H, so registering it again for slot 1
                    // fails and brings up the warning answered below.
                    Press(settings, "WidthAText", Keys.H | Keys.Control | Keys.Alt);
                    t.Answer(message => { reported = true; Toolbar.Press(message, "OK"); });
                    Toolbar.Press(settings, "OK");
                });
                t.Click("SettingsCmd");
                Assert.True(reported);
                Assert.Equal("None", Config.hotKeys[1].ToString());
                Assert.Equal("Ctrl + Alt + H", Config.hotKeys[9].ToString());
                Toolbar.WaitFor(() => t.Tip("numericUpDown1").Contains("Hotkey Inc.: None"));
            }
        }

        [Fact]
        public void Load_AHotkeyThatFailsToRegisterIsEmptied()
        {
            IntPtr other = (IntPtr)2;
            // Taken on another handle before the form loads, so registering slot 0 at load fails.
            Assert.True(WinHotKey.RegKey(other, 0, new HotKey(CtrlAlt, Keys.C)));
            try
            {
                using (Toolbar t = new Toolbar())
                {
                    Assert.Equal("Color\r\nHotkey: None", t.Tip("ColorCmd"));
                    Assert.Equal("Save\r\nHotkey: Ctrl + Alt + S", t.Tip("SaveCmd"));
                }
            }
            finally
            {
                // Freed even when an assertion fails, so later tests can register Ctrl + Alt + C.
                WinHotKey.UnRegKey(other, 0);
            }
        }

        [Fact]
        public void WmHotkey_RunsTheJobOfItsId_OnlyWhileItsButtonIsEnabledAndNoDialogIsOpen()
        {
            using (Toolbar t = new Toolbar())
            {
                // From a width of 5, id 1 raises it to 6 and id 2 lowers it back.
                t.Hotkey(1);
                Assert.Equal(6, Config.PaintWidth);
                t.Hotkey(2);
                Assert.Equal(5, Config.PaintWidth);
                t.Hotkey(9);
                Assert.False(t.Run(() => t.Form.Visible));
                t.Hotkey(9);
                Assert.True(t.Run(() => t.Form.Visible));

                t.Hotkey(5);
                Assert.Equal(Config.PaintFunction.Empty, Config.PaintFun);

                t.Answer(colour =>
                {
                    // Sent while the colour dialog is open, so the width stays 5.
                    t.Hotkey(1);
                    Toolbar.Press(colour, "Cancel");
                });
                t.Click("ColorCmd");
                Assert.Equal(5, Config.PaintWidth);
            }
        }
    }
}
