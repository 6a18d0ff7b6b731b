/*
 * Registers or unregisters .NET assemblies for COM by running Regasm.exe, located through
 * MSBuild's ToolLocationHelper. The two single-file buttons share one handler, which asks for a
 * DLL in a file dialog and passes it to DLLRegistrieren. The preset button registers each name
 * listed in the text box, resolved against the EXE's folder. On load, the form shrinks when none
 * of those preset files exist.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Microsoft.Build;
using System.IO;
using Microsoft.Build.Utilities;

namespace DLL_für_Com_registrieren
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null EventArgs is the deregistration flag, and only cmdDeRegistrieren_Click passes it;
        /// the button wiring itself always supplies an EventArgs.
        /// </summary>
        private void cmdDLLRegistrieren_Click(object sender, EventArgs e)
        {
            bool bRegister = true;
            if (e == null)
            {
                dlgOpen.Title = ".net DLL auswählen, die deregistriert werden soll.";
                bRegister = false;
            }
            else dlgOpen.Title = ".net DLL auswählen, die für Com registriert werden soll.";

            dlgOpen.Multiselect = false;
            dlgOpen.Filter = ".net DLL|*.dll";
            // Clearing the name stops the designer default "openFileDialog1", or the previous
            // choice, from showing as the preselected file.
            dlgOpen.FileName = "";

            if ( dlgOpen.ShowDialog(this) != DialogResult.OK)                return;
            // The filter alone does not stop a typed name with another extension, so the extension
            // is checked again here, ignoring case.
            if ( ! dlgOpen.FileName.ToLower().EndsWith(".dll"))             return;
            DLLRegistrieren(dlgOpen.FileName, bRegister);
        }

        private void cmdDeRegistrieren_Click(object sender, EventArgs e)
        {
                // Passing null instead of e is what switches the shared handler to deregistration.
                cmdDLLRegistrieren_Click(sender, null);
        }

        private void cmdPreset_Click(object sender, EventArgs e)
        {
            if ( MessageBox.Show("Alle Files in der Liste registrieren (sie müssen sich im gleichen Verzeichnis, wie diese *.EXE befinden)?" , "Frage", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            

            // Names are relative to the folder of the EXE that the prompt mentions, not to the
            // current directory.
            string[] sZeilen = txtPreset.Text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder sbFiles = new StringBuilder();
            // Starts false, so if every line is missing no file is registered and no success box
            // appears.
            bool bRes = false;
            for (int i = 0; i < sZeilen.Length; i++)
            {
                // Trimming first lets lines with stray spaces still match the file on disk.
                sZeilen[i] = sZeilen[i].Trim();
                if (!File.Exists(Path.Combine(Application.StartupPath, sZeilen[i])))
                {
                    sbFiles.AppendLine(sZeilen[i]);
                    continue;
                }

                // bPreset = true suppresses the per-file success box. On the first failure the
                // loop stops, because DLLRegistrieren has already shown its own error.
                bRes = DLLRegistrieren(Path.Combine(Application.StartupPath, sZeilen[i]), true, true);
                if (!bRes)
                    break;
            }

            // Any missing file is reported instead of the success message, even when every file
            // that was found registered correctly.
            if ( sbFiles.Length > 0)
            {
                MessageBox.Show("Folgende Files wurden nicht gefunden:\r\n\r\n" + sbFiles.ToString() , "Oh Shit!" , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            if ( bRes)
                MessageBox.Show("Alle Files erfolgreich registriert.", "OK", MessageBoxButtons.OK , MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns true only when Regasm ends with exit code 0. bRegister = false switches both the
        /// Regasm switch and the message wording to deregistration.
        /// </summary>
        private bool DLLRegistrieren(string sAssembly, bool bRegister , bool bPreset = false )
        {
            string sRegister = "";
            if ( ! bRegister )
            {
                sRegister = "de";
            }

            // .NET 4.0 is tried first; its folder holds the Regasm that can load 4.x assemblies.
            string sPath = ToolLocationHelper.GetPathToDotNetFramework(TargetDotNetFrameworkVersion.Version40);

            string sRegasm = Path.Combine(sPath, "Regasm.exe");

            if ( ! System.IO.File.Exists(sRegasm))
            {
                Array vArr = Enum.GetValues(typeof(TargetDotNetFrameworkVersion));
                // Otherwise the enum values are scanned from the last to the first, and null paths
                // for versions that are not installed are skipped. If nothing matches, the
                // File.Exists check below sends the call to the error branch.
                for ( int iInd = vArr.Length - 1 ; iInd >= 0 ; iInd--)
                {
                    sPath = ToolLocationHelper.GetPathToDotNetFramework((TargetDotNetFrameworkVersion)vArr.GetValue(iInd));
                    if (sPath == null)
                        continue;
                    sRegasm = Path.Combine(sPath, "Regasm.exe");
                    if (File.Exists(sRegasm))
                        break;
                }
            }
            // -1 stands for "no run yet"; every branch that reaches the exit-code check has
            // overwritten it.
            int iRet = -1 ; 

            if (File.Exists(sRegasm))
            {
                System.Diagnostics.Process cProc = new System.Diagnostics.Process();

                System.Diagnostics.ProcessStartInfo cStartInfo = new System.Diagnostics.ProcessStartInfo(sRegasm);
                if (bRegister)
                    cStartInfo.Arguments = "\"" + sAssembly + "\" /tlb /codebase";
                else cStartInfo.Arguments = "\"" + sAssembly + "\" /u";

                cProc.StartInfo = cStartInfo;
                cProc.Start();
                cProc.WaitForExit();

                iRet = cProc.ExitCode;
                cProc.Dispose();

                // A non-zero exit is retried elevated through cmd with the runas verb; the exit
                // code of that second run decides. If the elevation is declined, iRet keeps the
                // first failure.
                if ( iRet != 0)
                {
                    cProc = new System.Diagnostics.Process();
                    // cmd /k keeps the elevated console open so the Regasm output stays readable;
                    // WaitForExit blocks this form until that window is closed.
                    cStartInfo = new System.Diagnostics.ProcessStartInfo("cmd.exe");
                    cStartInfo.Verb = "runas";
                    if (bRegister)
                        cStartInfo.Arguments = "/k \"" + sRegasm + "\" \"" + sAssembly + "\" /tlb /codebase";
                    else cStartInfo.Arguments = "/k \"" + sRegasm + "\" \"" + sAssembly + "\" /u";

                    cProc.StartInfo = cStartInfo;
                    try
                    {
                        cProc.Start();
                        cProc.WaitForExit();
                        iRet = cProc.ExitCode;
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                    cProc.Dispose();
                }                  
            }
            else
            {
                // Without Regasm, the box shows the command lines for doing it by hand.
                MessageBox.Show("Die Regasm.exe des Frameworks wurde nicht gefunden. DLL daher manuell irgendwie " + sRegister + "registrieren. Registrieren mit:\r\nregasm.exe " + "\"" + sAssembly + "\" /tlb" + "\"\r\n\r\nDeregistrieren mit\r\nregasm.exe " + "\"" + sAssembly + "\" /u", "Mist!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (iRet != 0)
            {
                MessageBox.Show("Beim " + sRegister + "registrieren ist ein Fehler aufgetreten. Regasm wurde mit: " + iRet + " beendet." , "Oh Shit" , MessageBoxButtons.OK , MessageBoxIcon.Error);
                return false;
            }

            // Batch runs from cmdPreset_Click report success once, at the end.
            if (!bPreset)
                MessageBox.Show("DLL erfolgreich " + sRegister + "registriert.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);

            return true;
        }

        /// <summary>
        /// Counts how many preset names exist next to the EXE.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            string[] sZeilen = txtPreset.Text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            int iOk = 0;

            for (int i = 0; i < sZeilen.Length; i++)
            {
                sZeilen[i] = sZeilen[i].Trim();
                if (!File.Exists(Path.Combine(Application.StartupPath, sZeilen[i])))
                {   
                    continue;
                }
                iOk++;
            }
            // When none exist, the window is cut down to about the button row, so the preset group
            // below y 71 is hidden.
            if (iOk == 0)
                Height = 91;
        }
    }
}
