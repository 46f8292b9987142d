/*
 * Checks the registration gate and the RegTable library it rests on. An unregistered start opens
 * RegForm and leaves a red mark near the page's centre. A trial date in the past disables the
 * painting buttons, and RegForm's Register button handles empty and wrong codes. The trial file,
 * the stored code and IniFile are also tested directly. The constructor and Dispose both delete
 * the stored "RegCode" value, so each test starts unregistered.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RegTable;
using Xunit;

namespace DesktopPaintor.Tests
{
    public class RegistrationTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own table.
        /// </summary>
        RegTable.RegTable table = new RegTable.RegTable();

        public RegistrationTests()
        {
            Toolbar.NewFolder();
            // Built only for its side effects; the instance is dropped.
            new Opperations();
            table.DeleteRegist("RegCode");
        }

        public void Dispose()
        {
            table.DeleteRegist("RegCode");
        }

        static RegForm FindRegForm(Toolbar t)
        {
            // OpenForms is read on the toolbar's thread, where RegForm lives.
            return t.Run(() => Application.OpenForms.OfType<RegForm>().FirstOrDefault());
        }

        [Fact]
        public void Gate_UnregisteredStartOpensRegForm_AndThePageCarriesTheWatermark()
        {
            using (Toolbar t = new Toolbar())
            {
                Assert.NotNull(FindRegForm(t));
                PaintForm paint = t.StartPainting("PaintOnEmptyCmd");
                // A 200 × 25 area starting 50 pixels left of and 100 above the screen's centre; it
                // must hold at least one exactly red pixel.
                Rectangle text = new Rectangle(Screen.PrimaryScreen.Bounds.Width / 2 - 50, Screen.PrimaryScreen.Bounds.Height / 2 - 100, 200, 25);
                bool red = false;
                // Both loops stop at the first red pixel found.
                for (int x = text.Left; x < text.Right && !red; x++)
                    for (int y = text.Top; y < text.Bottom && !red; y++)
                        red = Toolbar.Pixel(paint, x, y).ToArgb() == Color.Red.ToArgb();
                Assert.True(red);
            }
        }

        [Fact]
        public void Gate_TrialRunOut_DisablesSavePaintEraserAndSettings()
        {
            // A trial date of yesterday makes the trial run out.
            using (Toolbar t = new Toolbar(DateTime.Now.AddDays(-1).ToString()))
            {
                Assert.NotNull(FindRegForm(t));
                foreach (string button in new[] { "SaveCmd", "PaintOnEmptyCmd", "PaintOnScreenCmd", "EraserCmd", "SettingsCmd" })
                    Assert.False(t.Run(() => t.Get<Button>(button).Enabled), button);
                // The colour button stays usable after the trial.
                Assert.True(t.Run(() => t.Get<Button>("ColorCmd").Enabled));
            }
        }

        [Fact]
        public void Register_EmptyIsRefused_AWrongCodeIsStoredButStaysUnregistered()
        {
            Opperations op = new Opperations();
            using (Toolbar t = new Toolbar())
            {
                RegForm form = FindRegForm(t);
                Assert.Equal(CreateCode.RegCodeValidate.GetMachineCode(), t.Run(() => ((TextBox)Toolbar.Get(form, "MachineCodeText")).Text));
                int answered = 0;
                // The empty code must bring up exactly one message box; the counter catches a
                // second one or none.
                t.Answer(box => { answered++; Toolbar.Press(box, "OK"); });
                // Returns 0 only because Run needs a value.
                t.Run(() => { Toolbar.Press(form, "Register"); return 0; });
                Assert.Equal(1, answered);
                Assert.False(op.IsRegited());

                // The spaces around the code are trimmed before it is stored, as the next asserts
                // show.
                t.Run(() => ((TextBox)Toolbar.Get(form, "RegCodeText")).Text = " 0123456789ABCDEF0123 ");
                t.Answer(box => { answered++; Toolbar.Press(box, "OK"); });
                t.Run(() => { Toolbar.Press(form, "Register"); return 0; });
                Assert.Equal(2, answered);
                Assert.Equal("0123456789ABCDEF0123", op.ReadRegCode());
                // The code is kept but does not validate.
                Assert.False(CreateCode.RegCodeValidate.ISValidate());
            }
            // A new start still opens RegForm, so a stored wrong code does not pass the gate.
            using (Toolbar t = new Toolbar())
                Assert.NotNull(FindRegForm(t));
        }

        [Fact]
        public void RegTableLibrary_TrialFileRegCodeAndKeys()
        {
            Opperations op = new Opperations();
            IniFile ini = new IniFile(@"C:\WINDOWS\UseTime.ini");
            DateTime start = Convert.ToDateTime(ini.ReadIni("UsingTime", "Start", ""));
            // The stored Start value lies about 30 days ahead, between 29.9 and 30 days from now.
            Assert.InRange((start - DateTime.Now).TotalDays, 29.9, 30);
            Assert.False(op.isOutDate());
            // Moved a minute into the past, it makes isOutDate true.
            ini.WriteIni("UsingTime", "Start", DateTime.Now.AddMinutes(-1).ToString());
            Assert.True(op.isOutDate());

            Assert.False(op.IsRegited());
            Assert.False(CreateCode.RegCodeValidate.ISValidate());
            // IsRegited turns true once any code is written, while ISValidate was false.
            op.WriteRegCode("code");
            Assert.True(op.IsRegited());
            Assert.Equal("code", op.ReadRegCode());
            Assert.True(table.IsDesktopPainterExit());
            table.DeleteRegist("RegCode");
            Assert.False(table.IsRegeditExit("RegCode"));
        }

        [Fact]
        public void IniFile_SetsKeysInPlace_AndGivesTheDefaultForWhatIsMissing()
        {
            // A relative path, so the file lands in the working folder.
            IniFile ini = new IniFile("test.ini");
            Assert.Equal("none", ini.ReadIni("A", "x", "none"));
            ini.WriteIni("A", "x", "1");
            ini.WriteIni("B", "x", "2");
            ini.WriteIni("A", "y", "3");
            ini.WriteIni("A", "x", "4");
            // Rewriting x changes its line in place, and y is added inside section A, before
            // section B.
            Assert.Equal(new[] { "[A]", "x=4", "y=3", "[B]", "x=2" }, File.ReadAllLines("test.ini"));
            Assert.Equal("2", ini.ReadIni("B", "x", "none"));
            Assert.Equal("none", ini.ReadIni("B", "y", "none"));
            Assert.Equal("none", ini.ReadIni("C", "x", "none"));
        }
    }
}
