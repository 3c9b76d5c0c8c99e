/*
 * Builds the text that the FTD tab shows in its output box, from the checked radio buttons of each
 * tweak section, and lets the user save that text or run it. There are two output forms. One is a
 * plain list of each section's header string followed by the Uids of the chosen buttons. The other
 * is a PowerShell script: a `$tweaks` array of fixed entries and per-section entries, followed by
 * the contents of `stringFTDFunctions` and a closing prompt. Both builders overwrite `tboxOutput`,
 * and the save, save-as and run handlers all read back from that box. The list save handlers share
 * the path field `fileNameRbtnTxt`, and the script save handlers share `fileNamePS1`. The file
 * also resets and assigns tooltips on every section's buttons, and rebuilds the EZ Debloater tab.
 */
using Microsoft.Win32;
using ModernWpf;
using ModernWpf.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Windows10Debloater
{
    public partial class MainWindow : Window
    {
        //FTD tab start
        public void FTDOutputRbtns(object sender, RoutedEventArgs e)
        {
            // Accumulates the whole list output. Each section adds its FindString header, a blank
            // line, its selected Uids and a trailing line break, so the selections end up grouped
            // under their section's header.
            string strVarRbtnOutput = "";


            // The same four-step block repeats for every section below. The section order here is
            // the order the groups appear in the output text.
            strVarRbtnOutput += browsersthirdSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            // When nothing usable is checked in a section, FTDOutputListRbtns returns an empty
            // string, so that section shows only its header and blank lines.
            strVarRbtnOutput += FTDOutputListRbtns(browsersthirdSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += communicationsthirdSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(communicationsthirdSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += developmentthirdSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(developmentthirdSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += documentthirdSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(documentthirdSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += gamesthirdSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(gamesthirdSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += microsofttoolsthirdSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(microsofttoolsthirdSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += multimediatoolsthirdSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(multimediatoolsthirdSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += protoolsthirdSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(protoolsthirdSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += utilitiesthirdSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(utilitiesthirdSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += windowsAppsSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(windowsAppsSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += privacytelemetrySec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(privacytelemetrySec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += uipersonSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(uipersonSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += onedriveSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(onedriveSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += systemSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(systemSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += startmenuSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(startmenuSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += uwpappsSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(uwpappsSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += gamingSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(gamingSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += defendersecuritySec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(defendersecuritySec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            strVarRbtnOutput += contextmenuSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(contextmenuSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;




            // Last section block before the terminator is appended.
            strVarRbtnOutput += otherSec.FindString;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += Environment.NewLine;
            strVarRbtnOutput += FTDOutputListRbtns(otherSec.RadioButtons);
            strVarRbtnOutput += Environment.NewLine;


            // A fixed terminator marks the end of the list text. It is written after the last
            // section even when no buttons are selected anywhere.
            strVarRbtnOutput += "<#end#>";

            // Replaces whatever the output box held, including a script from FTDOutputPowerShell.
            // The save handlers write this box's text, not a fresh rebuild.
            tboxOutput.Text = strVarRbtnOutput;

            // The empty first argument means the status message is not tied to a file path. Only
            // the message key identifies what is shown.
            OutputStatusBarMessage("", "sftdrbtnoutputmessage");
        }

        /// <summary>
        /// Returns the Uids of the checked buttons in one section, one per line with commas between
        /// them. The result is an empty string when nothing qualifies.
        /// </summary>
        public string FTDOutputListRbtns(List<RadioButton> listRbtns)
        {
            string strListRbtnOutput = "";

            for (int i = 0; i < listRbtns.Count(); i++)
            {
                // IsChecked is a nullable bool, so comparing with true treats both unchecked and
                // indeterminate buttons as not selected.
                if (listRbtns[i].IsChecked == true)
                {
                    // A checked button is skipped when its Content text is empty, "LeaveAlone" or
                    // "None". Only buttons whose Content names an actual choice contribute an
                    // entry.
                    if (listRbtns[i].Content.ToString() != "" & listRbtns[i].Content.ToString() != "LeaveAlone" & listRbtns[i].Content.ToString() != "None")
                    {
                        // The output uses the button's Uid, not its Content or Name, so the Uid
                        // values are what later code reading this text must match.
                        strListRbtnOutput += listRbtns[i].Uid.ToString();
                        strListRbtnOutput += ",";
                        strListRbtnOutput += Environment.NewLine;
                    }
                }
            }

            // Trimming is done only when at least one entry was added. An empty string is returned
            // untouched, which avoids a Substring call with a negative length.
            if (strListRbtnOutput != "")
            {
                // Removes the final comma and line break; on Windows, Environment.NewLine is
                // "\r\n", so the three characters are ",\r\n". Example: Uids A and B give
                // "A,\r\nB,\r\n", which becomes "A,\r\nB" and then "A,\r\nB\r\n" once the newline
                // is appended.
                strListRbtnOutput = strListRbtnOutput.Substring(0, strListRbtnOutput.Length - 3);
                strListRbtnOutput += Environment.NewLine;
            }

            return strListRbtnOutput;
        }

        public void FTDSaveRbtnsBtn(object sender, RoutedEventArgs e)
        {
            // An empty fileNameRbtnTxt means no list file has been chosen yet. In that case Save
            // behaves like Save As; otherwise it overwrites the remembered file.
            if (fileNameRbtnTxt == "")  // new or unknown file
            {
                string items = tboxOutput.Text;  /* text in TBox */
                SaveFileDialog saver = new SaveFileDialog
                {
                    Filter = "Text Files(*.txt)|*.txt"
                };

                // ShowDialog returns a nullable bool. On cancel nothing is written and the
                // remembered path stays empty.
                if (saver.ShowDialog() == true)
                {
                    // Remembering the chosen path makes every later Save write straight to it
                    // without asking again.
                    fileNameRbtnTxt = saver.FileName;
                    File.WriteAllText(saver.FileName, items);
                    OutputStatusBarMessage(fileNameRbtnTxt, "sftdrbtnfilecreatemessage");
                }
            }
            else // editing existing file
            {
                string items = tboxOutput.Text;  /* text in TBox */
                // File.WriteAllText replaces the file's whole content with the current box text,
                // without any prompt.
                File.WriteAllText(fileNameRbtnTxt, items);
                OutputStatusBarMessage(fileNameRbtnTxt, "sftdrbtnsavedchangesmessage");
            }
        }

        /// <summary>
        /// Always asks for a path. If the user confirms, that path replaces fileNameRbtnTxt, so
        /// later plain Saves go to the new file.
        /// </summary>
        public void FTDSaveAsRbtnsButton(object sender, RoutedEventArgs e)
        {
            string items = tboxOutput.Text;  /* text in TBox */
            SaveFileDialog saver = new SaveFileDialog
            {
                Filter = "Text Files(*.txt)|*.txt"
            };

            if (saver.ShowDialog() == true)
            {
                fileNameRbtnTxt = saver.FileName;
                File.WriteAllText(saver.FileName, items);
                OutputStatusBarMessage(fileNameRbtnTxt, "sftdrbtnfilecreatemessage");
            }
        }

        public void FTDOutputPowerShell(object sender, RoutedEventArgs e)
        {
            // These entries always open the `$tweaks` array, ahead of every section. Each is
            // written with a trailing comma, which guarantees the comma search further down always
            // finds a comma.
            List<string> listStringTweaksFirst = new List<string>()
            {
                "RequireAdmin",
                "CreateRestorePoint",
                "InstallFTTProgs"
            };

            List<string> listStringTweaksLast = new List<string>()
            {

            };


            string strVarPowerShellOutput = "";

            // Opens a PowerShell array literal. The closing parenthesis is appended only after
            // every section and the last-comma removal.
            strVarPowerShellOutput += "$tweaks = @(";
            strVarPowerShellOutput += Environment.NewLine;

            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# Require administrator privileges";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;

            // Each fixed name becomes a tab, the quoted name, a comma and a line break, for
            // example a tab followed by "RequireAdmin", and a newline.
            foreach (string stringTweak in listStringTweaksFirst)
            {
                strVarPowerShellOutput += "\t";
                strVarPowerShellOutput += "\"" + stringTweak + "\"" + ",";
                strVarPowerShellOutput += Environment.NewLine;
            }
            strVarPowerShellOutput += Environment.NewLine;


            //Tweaks Section

            strVarPowerShellOutput += "\t";
            // Section headers are written as PowerShell `#` comment lines inside the array, so
            // they label the entries without becoming array elements.
            strVarPowerShellOutput += "# Browsers 3rd Party Programs";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            // The section's array entries come from FTDOutputRbtnsFromTab, called with that
            // section's radio buttons. The same header/entries/newline pattern repeats for every
            // section below.
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(browsersthirdSec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# Communications 3rd Party Programs";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(communicationsthirdSec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# Development 3rd Party Programs";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(developmentthirdSec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# Document 3rd Party Programs";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(documentthirdSec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# Games 3rd Party Programs";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(gamesthirdSec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# Microsoft Tools 3rd Party Programs";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(microsofttoolsthirdSec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# Multimedia Tools 3rd Party Programs";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(multimediatoolsthirdSec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# Pro Tools 3rd Party Programs";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(protoolsthirdSec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# Utilities 3rd Party Programs";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(utilitiesthirdSec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# Windows Apps";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(windowsAppsSec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# Privacy & Telemetry";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(privacytelemetrySec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# UI & Personalization";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(uipersonSec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# OneDrive";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(onedriveSec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# System";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(systemSec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# Start menu";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(startmenuSec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# UWP Apps";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(uwpappsSec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# Gaming";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(gamingSec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# Defender & Security";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(defendersecuritySec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# Context menu";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(contextmenuSec.RadioButtons);
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += "\t";
            strVarPowerShellOutput += "# Other";
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += Environment.NewLine;
            // Unlike the other sections, no line break is appended after this last one. The text
            // therefore ends right where the final entry, or the header lines, stop.
            strVarPowerShellOutput += FTDOutputRbtnsFromTab(otherSec.RadioButtons);



            // changes a ",/n" to just "/n" for the last FTD item; first two lines removes ending comma
            int position = strVarPowerShellOutput.LastIndexOf(',');
            // Drops the last comma anywhere in the text so the array's final element has none.
            // Example: text ending in a tab, "X", a comma and "\r\n" becomes the tab, "X" and
            // "\r\n". If no section added entries, the removed comma is the one after
            // "InstallFTTProgs".
            string leftPart = strVarPowerShellOutput.Substring(0, position);
            string rightPart = strVarPowerShellOutput.Substring(position + 1);
            strVarPowerShellOutput = leftPart + rightPart;

            // Closes the `$tweaks` array on its own line.
            strVarPowerShellOutput += Environment.NewLine;
            strVarPowerShellOutput += ")";
            strVarPowerShellOutput += Environment.NewLine;

            // FTDOpenFunctionsFile runs before stringFTDFunctions is read, so the text appended
            // next comes from this call rather than from an earlier one.
            FTDOpenFunctionsFile();
            strVarPowerShellOutput += stringFTDFunctions;

            strVarPowerShellOutput += Environment.NewLine;
            // Read-Host makes the script wait for Enter at the end, so its window stays open until
            // the user dismisses it.
            strVarPowerShellOutput += "Read-Host -Prompt \"Press Enter to exit\"";

            // Overwrites the output box. The .ps1 save handlers and the run handler all take their
            // text from here.
            tboxOutput.Text = strVarPowerShellOutput;

            OutputStatusBarMessage("", "sftdps1rbtnoutputmessage");
        }

        void FTDPS1SaveBtn(object sender, RoutedEventArgs e)
        {
            // Uses fileNamePS1, which is kept separate from the list file's path, so saving one
            // kind of output never overwrites the other kind's file.
            if (fileNamePS1 == "")  // new or unknown file
            {
                string items = tboxOutput.Text;  /* text in TBox */
                SaveFileDialog saver = new SaveFileDialog
                {
                    Filter = "PowerShell Scripts(*.ps1)|*.ps1"
                };

                // On cancel nothing is written and fileNamePS1 stays empty, so the next Save shows
                // the dialog again.
                if (saver.ShowDialog() == true)
                {
                    fileNamePS1 = saver.FileName;
                    File.WriteAllText(saver.FileName, items);
                    OutputStatusBarMessage(fileNamePS1, "sftdps1rbtnfilecreatemessage");
                }
            }
            else // editing existing file
            {
                string items = tboxOutput.Text;  /* text in TBox */
                // Overwrites the remembered script file with the current box text, without any
                // prompt.
                File.WriteAllText(fileNamePS1, items);
                OutputStatusBarMessage(fileNamePS1, "sftdps1rbtnsavedchangesmessage");
            }
        }

        /// <summary>
        /// Always asks for a path. Confirming moves later plain Saves of the script to the newly
        /// chosen file.
        /// </summary>
        void FTDPS1SaveAsBtn(object sender, RoutedEventArgs e)
        {
            string items = tboxOutput.Text;  /* text in TBox */
            SaveFileDialog saver = new SaveFileDialog
            {
                Filter = "PowerShell Scripts(*.ps1)|*.ps1"
            };

            if (saver.ShowDialog() == true)
            {
                fileNamePS1 = saver.FileName;
                File.WriteAllText(saver.FileName, items);
                OutputStatusBarMessage(fileNamePS1, "sftdps1rbtnfilecreatemessage");
            }
        }

        void FTDRunPSBtn(object sender, RoutedEventArgs e)
        {
            // A relative name, so the file is created in the process's current working directory.
            // The same file is overwritten on every run.
            string fileName = "runpsscript.ps1";
            string items = tboxOutput.Text;  /* text in TBox */

            // Runs only when the box is non-empty and does not contain the marker string
            // "<#browsersthird#>". Otherwise a message is shown and nothing is written or started.
            if (items != "" & items.IndexOf("<#browsersthird#>") == -1) // checks if tbox are/has output
            {
                // The box text is written to disk before launching, so PowerShell executes exactly
                // what is currently shown, including any manual edits.
                File.WriteAllText(fileName, items);
                System.Diagnostics.Process processPS1 = new System.Diagnostics.Process();
                // An absolute path to Windows PowerShell, so the launch does not depend on the
                // PATH variable.
                processPS1.StartInfo.FileName = @"C:\Windows\system32\WindowsPowerShell\v1.0\powershell.exe";
                // "./" makes PowerShell look for the script in its working directory. The
                // -executionpolicy argument applies only to this PowerShell process.
                processPS1.StartInfo.Arguments = "-executionpolicy unrestricted ./" + fileName;
                processPS1.Start();
                // WaitForExit blocks the calling thread until the script ends. From this click
                // handler that is the UI thread, so the window does not respond while the script
                // runs.
                processPS1.WaitForExit();
            }
            else
            {
                // Shown when the box is empty or still contains the marker string.
                ModernWpf.MessageBox.Show(sftdemptytboxmessage);
            }
        }

        //FTD tab end

        //FTT tab start

        public void FTDMakeRbtnsToolTipsList()
        {
            // FTD tweaks start

            //  Browsers 3rd Party Programs
            browsersthirdSec.MakeToolTipsList();

            //Communications 3rd Party Programs
            communicationsthirdSec.MakeToolTipsList();

            // Development 3rd Party Programs
            developmentthirdSec.MakeToolTipsList();

            // Document 3rd Party Programs
            documentthirdSec.MakeToolTipsList();

            // Games 3rd Party Programs
            gamesthirdSec.MakeToolTipsList();

            // Microsoft Tools 3rd Party Programs
            microsofttoolsthirdSec.MakeToolTipsList();

            //  Multimedia Tools 3rd Party Programs
            multimediatoolsthirdSec.MakeToolTipsList();

            // Pro Tools 3rd Party Programs
            protoolsthirdSec.MakeToolTipsList();

            // Utilities 3rd Party
            utilitiesthirdSec.MakeToolTipsList();


            //Windows Apps
            windowsAppsSec.MakeToolTipsList();

            //Privacy & Telemetry
            privacytelemetrySec.MakeToolTipsList();

            //UI & Personalization
            uipersonSec.MakeToolTipsList();

            //OneDrive
            onedriveSec.MakeToolTipsList();

            //System
            systemSec.MakeToolTipsList();

            //Start menu
            startmenuSec.MakeToolTipsList();

            //UWP Apps
            uwpappsSec.MakeToolTipsList();

            //Gaming
            gamingSec.MakeToolTipsList();

            //Defender & Security
            defendersecuritySec.MakeToolTipsList();

            //Context menu
            contextmenuSec.MakeToolTipsList();

            //  Other
            otherSec.MakeToolTipsList();

        }






        //Dictionaries

        public void FTDMakeRbtnsToolTipsDict()
        {
            // FTD tweaks start

            //  Browsers 3rd Party Programs
            browsersthirdSec.ListToDict();

            //Communications 3rd Party Programs
            communicationsthirdSec.ListToDict();

            // Development 3rd Party Programs
            developmentthirdSec.ListToDict();

            // Document 3rd Party Programs
            documentthirdSec.ListToDict();

            // Games 3rd Party Programs
            gamesthirdSec.ListToDict();

            // Microsoft Tools 3rd Party Programs
            microsofttoolsthirdSec.ListToDict();

            //  Multimedia Tools 3rd Party Programs
            multimediatoolsthirdSec.ListToDict();

            // Pro Tools 3rd Party Programs
            protoolsthirdSec.ListToDict();

            // Utilities 3rd Party
            utilitiesthirdSec.ListToDict();


            //Windows Apps
            windowsAppsSec.ListToDict();

            //Privacy & Telemetry
            privacytelemetrySec.ListToDict();

            //UI & Personalization
            uipersonSec.ListToDict();

            //OneDrive
            onedriveSec.ListToDict();

            //System
            systemSec.ListToDict();

            //Start menu
            startmenuSec.ListToDict();

            //UWP Apps
            uwpappsSec.ListToDict();

            //Gaming
            gamingSec.ListToDict();

            //Defender & Security
            defendersecuritySec.ListToDict();

            //Context menu
            contextmenuSec.ListToDict();

            //  Other
            otherSec.ListToDict();

        }

        /// <summary>
        /// This resets the tooltips of the buttons of every category to an empty string.
        /// </summary>
        public void FTDClearToolTipsToAllRbtns()
        {
            // Collects the button lists of the third-party program sections.
            List<List<RadioButton>> listoflistThirdRbtns = new List<List<RadioButton>>();
            listoflistThirdRbtns.Add(browsersthirdSec.RadioButtons);
            listoflistThirdRbtns.Add(communicationsthirdSec.RadioButtons);
            listoflistThirdRbtns.Add(developmentthirdSec.RadioButtons);
            listoflistThirdRbtns.Add(documentthirdSec.RadioButtons);
            listoflistThirdRbtns.Add(gamesthirdSec.RadioButtons);
            listoflistThirdRbtns.Add(microsofttoolsthirdSec.RadioButtons);
            listoflistThirdRbtns.Add(multimediatoolsthirdSec.RadioButtons);
            listoflistThirdRbtns.Add(protoolsthirdSec.RadioButtons);
            listoflistThirdRbtns.Add(utilitiesthirdSec.RadioButtons);


            // Collects the button lists of the remaining tweak sections. The two groups are kept
            // separate but are cleared the same way.
            List<List<RadioButton>> listoflistRbtns = new List<List<RadioButton>>();
            listoflistRbtns.Add(windowsAppsSec.RadioButtons);
            listoflistRbtns.Add(privacytelemetrySec.RadioButtons);
            listoflistRbtns.Add(uipersonSec.RadioButtons);
            listoflistRbtns.Add(onedriveSec.RadioButtons);
            listoflistRbtns.Add(systemSec.RadioButtons);
            listoflistRbtns.Add(startmenuSec.RadioButtons);
            listoflistRbtns.Add(uwpappsSec.RadioButtons);
            listoflistRbtns.Add(gamingSec.RadioButtons);
            listoflistRbtns.Add(defendersecuritySec.RadioButtons);
            listoflistRbtns.Add(contextmenuSec.RadioButtons);
            listoflistRbtns.Add(otherSec.RadioButtons);

            // Concat walks the third-party lists first and then the others, so every button in all
            // listed sections is visited once per list it appears in.
            foreach (List<RadioButton> listThirdRbtns in listoflistThirdRbtns.Concat(listoflistRbtns))
            {
                foreach (RadioButton thirdrbutton in listThirdRbtns)
                {
                    // Sets an empty string rather than null, so each button still has a tooltip
                    // value, just one with no text.
                    thirdrbutton.ToolTip = "";
                }
            }
        }

        /// <summary>
        /// Gives every section's buttons their tooltips, pairing each section's button list with
        /// that same section's ToolTipsDict. A button is therefore only ever looked up in its own
        /// section's dictionary.
        /// </summary>
        public void FTDAddToolTipsToAllRbtns()
        {


            //First, lets deal with the third party stuff.

            FTDAddToolTipsToRbtns(browsersthirdSec.RadioButtons, browsersthirdSec.ToolTipsDict);
            // Same call for each remaining section. A section missing from this list would keep
            // whatever tooltips it already had.
            FTDAddToolTipsToRbtns(communicationsthirdSec.RadioButtons, communicationsthirdSec.ToolTipsDict);
            FTDAddToolTipsToRbtns(developmentthirdSec.RadioButtons, developmentthirdSec.ToolTipsDict);
            FTDAddToolTipsToRbtns(documentthirdSec.RadioButtons, documentthirdSec.ToolTipsDict);
            FTDAddToolTipsToRbtns(gamesthirdSec.RadioButtons, gamesthirdSec.ToolTipsDict);
            FTDAddToolTipsToRbtns(microsofttoolsthirdSec.RadioButtons, microsofttoolsthirdSec.ToolTipsDict);
            FTDAddToolTipsToRbtns(multimediatoolsthirdSec.RadioButtons, multimediatoolsthirdSec.ToolTipsDict);
            FTDAddToolTipsToRbtns(protoolsthirdSec.RadioButtons, protoolsthirdSec.ToolTipsDict);
            FTDAddToolTipsToRbtns(utilitiesthirdSec.RadioButtons, utilitiesthirdSec.ToolTipsDict);

            // Second, lets deal with the normal stuff.

            FTDAddToolTipsToRbtns(windowsAppsSec.RadioButtons, windowsAppsSec.ToolTipsDict);
            // Non-third-party sections, handled identically to the third-party ones above.
            FTDAddToolTipsToRbtns(privacytelemetrySec.RadioButtons, privacytelemetrySec.ToolTipsDict);
            FTDAddToolTipsToRbtns(uipersonSec.RadioButtons, uipersonSec.ToolTipsDict);
            FTDAddToolTipsToRbtns(onedriveSec.RadioButtons, onedriveSec.ToolTipsDict);
            FTDAddToolTipsToRbtns(systemSec.RadioButtons, systemSec.ToolTipsDict);
            FTDAddToolTipsToRbtns(startmenuSec.RadioButtons, startmenuSec.ToolTipsDict);
            FTDAddToolTipsToRbtns(uwpappsSec.RadioButtons, uwpappsSec.ToolTipsDict);
            FTDAddToolTipsToRbtns(gamingSec.RadioButtons, gamingSec.ToolTipsDict);
            FTDAddToolTipsToRbtns(defendersecuritySec.RadioButtons, defendersecuritySec.ToolTipsDict);
            FTDAddToolTipsToRbtns(contextmenuSec.RadioButtons, contextmenuSec.ToolTipsDict);
            FTDAddToolTipsToRbtns(otherSec.RadioButtons, otherSec.ToolTipsDict);
 
        }

        //FTT tab end

        #region EZ Debloater functions


        public void EZDRefreshEZDebloaterTabRefreshButton(string btnName)
        {
            // Resets the EZ state before reloading, so content from the previous load is not mixed
            // with the new one.
            stringEZD = "";
            // A fresh dictionary replaces the old one instead of clearing it, so any other holder
            // of the previous instance keeps the old entries.
            dictStringListStringEZDScript = new Dictionary<string, List<string>>();

            // Both columns are emptied before buttons are recreated; otherwise the rebuilt buttons
            // would be added next to the old ones.
            spEZDColOne.Children.Clear();
            spEZDColTwo.Children.Clear();

            // The file is reloaded before any buttons are created.
            EZDOpenEZDFile();
            
            // Only the exact string "edit" selects the variant with read/edit buttons. Any other
            // value, including empty, builds the plain buttons.
            if(modeProgramState == "edit")
            {
                EZDCreateButtonsWithTTBasedOnLangWithReadEditButtons();
            }
            else
            {
                EZDCreateButtonsWithTTBasedOnLang();
            }
            // Translation
            TranslateBasedOnOSLang();
            // Re-triggers the button whose Name equals btnName. If none matches, no click is
            // raised; if several match, each one gets a click.
            foreach (System.Windows.Controls.Button ii_button in listBtnsEZD)
            {
                if (ii_button.Name == btnName)
                {
                    // Raising ButtonBase.ClickEvent runs the button's Click handlers as though it
                    // had been clicked, restoring the view tied to that button after the rebuild.
                    ii_button.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
                }
            }
        }

        private void TranslateBasedOnOSLang()
        {
            // Every language entry whose Code equals osLang has its function invoked. If none
            // matches, nothing is translated.
            foreach (WDLanguage ii_lang in listWDLanguage)
            {
                if (ii_lang.Code == osLang)
                {
                    // There is no real event here, so a new object and an empty EventArgs are
                    // passed as the sender and arguments.
                    ii_lang.LanguageFunction(new object(), new EventArgs());
                }
            }
        }

        /// <summary>
        /// Sets each button's tooltip from the dictionary, keyed by the button's Name. Buttons
        /// without an entry fall back to showing just their name.
        /// </summary>
        public void FTDAddToolTipsToRbtns(List<RadioButton> listRbtns, Dictionary<string, string> dictToolTips)
        {
            // Every button in the list gets its tooltip overwritten; none keeps its earlier value.
            foreach (RadioButton ii_rbtns in listRbtns)
            {
                // Assignes ToolTips without Header
                if (dictToolTips.ContainsKey(ii_rbtns.Name.ToString()))
                {
                    // The format is "Name: text". For example, a button named X with the entry
                    // "Removes X" shows "X: Removes X".
                    // The searches match on this text, so the tooltip is the text itself.
                    string tooltip = ii_rbtns.Name.ToString() + ": " + dictToolTips[ii_rbtns.Name.ToString()];
                    // The new text replaces whatever tooltip was there, so calling this again
                    // does not stack content.
                    ii_rbtns.ToolTip = tooltip;
                }
                else // no tt txt assigned
                {
                    // Without a dictionary entry the tooltip is just the button's name, so it
                    // still carries text that matches on the name.
                    string tooltip = ii_rbtns.Name.ToString();
                    // Assigning here also replaces any earlier tooltip, the same as in the branch
                    // with dictionary text.
                    ii_rbtns.ToolTip = tooltip;
                }
            }
        }

        #endregion



    }
}
