/*
 * Tests Form1 by reaching its private members through reflection and dismissing each message box
 * it shows. Each test gets a fresh temporary working directory. Assemblies copied next to the EXE
 * and a fake cmd.exe shape what Form1 finds. A timer answers message boxes during each call and
 * records their caption and text in lBoxes, which the assertions compare.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DLL_für_Com_registrieren.Tests
{
    // Runs the real Form1 in a fresh working directory that is not the EXE's folder; needs the
    // stand-ins of setup.sh and a display.
    public class Form1Tests : IDisposable
    {
        private readonly string sOldDir = Directory.GetCurrentDirectory();
        private readonly string sDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly List<string> lNetDlls = new List<string>();
        private readonly List<string> lBoxes = new List<string>();
        /// <summary>
        /// Field initializers run before the constructor body, so this form is built while the old
        /// working directory is still current.
        /// </summary>
        private readonly Form1 cForm = new Form1();

        public Form1Tests()
        {
            Directory.CreateDirectory(sDir);
            Directory.SetCurrentDirectory(sDir);
        }

        public void Dispose()
        {
            cForm.Dispose();
            // The copies sit beside the EXE, outside the temporary directory, so they are deleted
            // one by one; otherwise a later NetDll with the same name would fail in File.Copy.
            lNetDlls.ForEach(File.Delete);
            // The old directory is restored before the temporary one is deleted, so the next test
            // does not start in a removed directory.
            Directory.SetCurrentDirectory(sOldDir);
            Directory.Delete(sDir, true);
        }

        // Copies the program's own assembly, a .NET assembly, under the given name next to the EXE.
        private string NetDll(string sName)
        {
            lNetDlls.Add(Path.Combine(Application.StartupPath, sName));
            File.Copy(typeof(Form1).Assembly.Location, lNetDlls.Last());
            return lNetDlls.Last();
        }

        // Puts a cmd.exe into the working directory, where the retry finds it before the one on PATH.
        private void Cmd(string sScript, string sMode)
        {
            File.WriteAllText("cmd.exe", "#!/bin/sh\n" + sScript + "\n");
            System.Diagnostics.Process.Start("chmod", sMode + " cmd.exe").WaitForExit();
            // Clearing here lets each step of a test assert only the boxes shown after its own
            // cmd.exe was written.
            lBoxes.Clear();
        }

        // Runs aCall while a timer answers each MessageBox with its first button (OK) and notes
        // "caption: text".
        private void Answer(Action aCall)
        {
            Timer cTimer = new Timer { Interval = 200 };
            // Ticks are handled on the UI thread while a message box runs its modal loop, so a box
            // opened inside aCall is found within about 200 ms.
            cTimer.Tick += (s, e) =>
            {
                foreach (Form cBox in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList())
                {
                    // The text comes from the box form's private msgbox_text field; setting
                    // DialogResult then ends the box as if OK were pressed.
                    lBoxes.Add(cBox.Text + ": " + cBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cBox));
                    cBox.DialogResult = DialogResult.OK;
                }
            };
            cTimer.Start();
            aCall();
            cTimer.Dispose();
        }

        private bool DLLRegistrieren(string sAssembly, bool bRegister)
        {
            bool bRes = false;
            Answer(() => bRes = (bool)typeof(Form1).GetMethod("DLLRegistrieren", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cForm, new object[] { sAssembly, bRegister, false }));
            return bRes;
        }

        private void Preset(string sText)
        {
            TextBox txtPreset = (TextBox)typeof(Form1).GetField("txtPreset", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cForm);
            txtPreset.Text = sText;
            // Button.PerformClick does nothing unless the button can be selected, so the form must
            // be visible first.
            cForm.Show();
            Button cmdPreset = (Button)typeof(Form1).GetField("cmdPreset", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cForm);
            Answer(cmdPreset.PerformClick);
        }

        [Fact]
        public void Load_CutsOffPresetGroupOnlyWhenNoListedFileIsPresent()
        {
            cForm.Show();
            // With no preset file beside the EXE the form is 91 pixels high; the second form is
            // built after the copy, so its load sees the file.
            Assert.Equal(91, cForm.Height);

            NetDll("EuroLiteUSBDMX.dll");
            using (Form1 cWithFile = new Form1())
            {
                cWithFile.Show();
                Assert.True(cWithFile.Height > 91);
            }
        }

        [Fact]
        public void Register_NetDll_SaysOk()
        {
            Assert.True(DLLRegistrieren(NetDll("a.dll"), true));
            Assert.Equal(new[] { "OK: DLL erfolgreich registriert." }, lBoxes);
        }

        [Fact]
        public void Unregister_NetDll_SaysOk()
        {
            Assert.True(DLLRegistrieren(NetDll("a.dll"), false));
            Assert.Equal(new[] { "OK: DLL erfolgreich deregistriert." }, lBoxes);
        }

        [Fact]
        public void Register_NoNetAssembly_RetryThroughCmdDecides()
        {
            File.WriteAllText("kein.dll", "keine Assembly");

            // kein.dll holds only text, so the first run fails and the form retries through
            // cmd.exe; this script logs its arguments and exits 7, which the message reports.
            Cmd("echo \"$@\" > cmd.log; exit 7", "+x");
            Assert.False(DLLRegistrieren(Path.Combine(sDir, "kein.dll"), true));
            Assert.Equal(new[] { "Oh Shit: Beim registrieren ist ein Fehler aufgetreten. Regasm wurde mit: 7 beendet." }, lBoxes);
            Assert.Matches("^/k /.*/Regasm.exe " + Path.Combine(sDir, "kein.dll") + " /tlb /codebase$", File.ReadAllText("cmd.log").Trim());

            // The elevated retry succeeds.
            Cmd("exit 0", "+x");
            Assert.True(DLLRegistrieren(Path.Combine(sDir, "kein.dll"), true));
            Assert.Equal(new[] { "OK: DLL erfolgreich registriert." }, lBoxes);

            // The retry cannot start, as when the elevation is declined: the first failure stands.
            Cmd("exit 0", "-x");
            Assert.False(DLLRegistrieren(Path.Combine(sDir, "kein.dll"), true));
            Assert.Equal(new[] { "Oh Shit: Beim registrieren ist ein Fehler aufgetreten. Regasm wurde mit: 100 beendet." }, lBoxes);
        }

        [Fact]
        public void Preset_AllFilesPresent_RegistersAll()
        {
            NetDll("a.dll");
            NetDll("b.dll");
            Preset("a.dll\r\nb.dll");
            // Splitting on the colon keeps only the caption: a question box answered OK, then the
            // success box.
            Assert.Equal(new[] { "Frage", "OK" }, lBoxes.Select(s => s.Split(':')[0]));
        }

        [Fact]
        public void Preset_FileMissing_NamesIt()
        {
            NetDll("a.dll");
            Preset("a.dll\r\nfehlt.dll");
            Assert.Equal(new[] { "Frage", "Oh Shit!" }, lBoxes.Select(s => s.Split(':')[0]));
            Assert.Contains("fehlt.dll", lBoxes[1]);
        }
    }
}
