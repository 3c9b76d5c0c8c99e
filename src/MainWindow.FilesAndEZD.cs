using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Resources;
using System.Windows.Media;
using ModernWpf;
using System.Windows.Input;
using System.Windows.Threading;

namespace Windows10Debloater
{
    public partial class MainWindow : Window
    {
       #region tooltips
        /// <summary>
        /// Fills ToolTipsString for each of the twenty sections from the tooltip file, using the
        /// same marker-to-next-marker slicing as FTDOpenDataFile but over text that keeps its
        /// spaces and tabs. The order of calls here is the order the markers must have in the file,
        /// because each slice is bounded by the following section's FindString; inserting or moving
        /// a section means changing the calls for both of its neighbours.
        /// </summary>
        public void OpenToolTipsFile()
        {
            // When the file check fails, no ToolTipsString is touched and only a message box
            // naming the file is shown, so any earlier values stay in place.
            if (CheckFileExists(fileNameFTDTT_EN))
            {
                // Read the file, remove new lines and carriage returns
                stringFTDToolTips = File.ReadAllText(fileNameFTDTT_EN);
                // All markers are searched in this flattened copy, so every index below refers to
                // it and not to stringFTDToolTips, which keeps the raw file text.
                string tblStringDelNewLNewCR = stringFTDToolTips.Replace("\n", "").Replace("\r", "");

                // Get the Index Location for every item on the third page

                // Browsers
                int tblbrowsersStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, browsersthirdSec.FindString);
                // The start index is the position just past this section's own marker in the
                // flattened text, and the Communications marker is passed as the end marker, so
                // the two markers must appear in this order in the file.
                browsersthirdSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, browsersthirdSec.FindString, communicationsthirdSec.FindString, tblbrowsersStringStartIndex);

                // Communications
                int tblcommStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, communicationsthirdSec.FindString);
                communicationsthirdSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, communicationsthirdSec.FindString, developmentthirdSec.FindString, tblcommStringStartIndex);

                // Development
                int tbldevStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, developmentthirdSec.FindString);
                developmentthirdSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, developmentthirdSec.FindString, documentthirdSec.FindString, tbldevStringStartIndex);

                // Documents
                int tblDocumentsStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, documentthirdSec.FindString);
                documentthirdSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, documentthirdSec.FindString, gamesthirdSec.FindString, tblDocumentsStringStartIndex);

                // Games
                int tblGamesStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, gamesthirdSec.FindString);
                gamesthirdSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, gamesthirdSec.FindString, microsofttoolsthirdSec.FindString, tblGamesStringStartIndex);

                // Microsoft Tools
                int tblMtStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, microsofttoolsthirdSec.FindString);
                microsofttoolsthirdSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, microsofttoolsthirdSec.FindString, multimediatoolsthirdSec.FindString, tblMtStringStartIndex);

                // Multimedia Tools
                int tblMultiStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, multimediatoolsthirdSec.FindString);
                multimediatoolsthirdSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, multimediatoolsthirdSec.FindString, protoolsthirdSec.FindString, tblMultiStringStartIndex);

                // Pro Tools
                int tblProStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, protoolsthirdSec.FindString);
                protoolsthirdSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, protoolsthirdSec.FindString, utilitiesthirdSec.FindString, tblProStringStartIndex);

                // Utilities
                int tblUtilitiesStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, utilitiesthirdSec.FindString);
                utilitiesthirdSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, utilitiesthirdSec.FindString, windowsAppsSec.FindString, tblUtilitiesStringStartIndex);

                // Windows Apps
                int tblwinStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, windowsAppsSec.FindString);
                windowsAppsSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, windowsAppsSec.FindString, privacytelemetrySec.FindString, tblwinStringStartIndex);

                // Privacy and Telemetry
                int tblPrivacyStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, privacytelemetrySec.FindString);
                privacytelemetrySec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, privacytelemetrySec.FindString, uipersonSec.FindString, tblPrivacyStringStartIndex);

                // UI and Personalization section
                int tblUIStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, uipersonSec.FindString);
                uipersonSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, uipersonSec.FindString, onedriveSec.FindString, tblUIStringStartIndex);

                // OneDrive section
                int tblOneDriveStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, onedriveSec.FindString);
                onedriveSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, onedriveSec.FindString, systemSec.FindString, tblOneDriveStringStartIndex);

                // System section
                int tblSystemStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, systemSec.FindString);
                systemSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, systemSec.FindString, startmenuSec.FindString, tblSystemStringStartIndex);

                // Start Menu section
                int tblStartMenuStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, startmenuSec.FindString);
                startmenuSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, startmenuSec.FindString, uwpappsSec.FindString, tblStartMenuStringStartIndex);

                // UWP Apps section
                int tblUWPAppsStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, uwpappsSec.FindString);
                uwpappsSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, uwpappsSec.FindString, gamingSec.FindString, tblUWPAppsStringStartIndex);

                // Gaming UWP Apps section
                int tblGamingUWPAppsStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, gamingSec.FindString);
                gamingSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, gamingSec.FindString, defendersecuritySec.FindString, tblGamingUWPAppsStringStartIndex);

                // Defender and Security section
                int tblDefenderStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, defendersecuritySec.FindString);
                defendersecuritySec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, defendersecuritySec.FindString, contextmenuSec.FindString, tblDefenderStringStartIndex);

                // Context Menu section
                int tblContextMenuStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, contextmenuSec.FindString);
                contextmenuSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, contextmenuSec.FindString, otherSec.FindString, tblContextMenuStringStartIndex);

                // Other section
                int tblOtherStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, otherSec.FindString);
                // Other is the last section and has no following section marker, so the literal
                // "<#end#>" is passed as its bound; the tooltip file has to contain that text
                // after the Other section.
                otherSec.ToolTipsString = FTDReturnFirstString(tblStringDelNewLNewCR, otherSec.FindString, "<#end#>", tblOtherStringStartIndex);
            }
            else
            {
                // The path comes first and the shared sfiledoesnotexistmessage text follows it
                // after one space.
                string messageholder = fileNameFTDTT_EN + " " + sfiledoesnotexistmessage;
                ModernWpf.MessageBox.Show(messageholder);
            }
        }

       #endregion tooltips

       #region FTD open functions file and data file
        /// <summary>
        /// Returns the index of the first character after the first occurrence of stringFind.
        /// Example: in "ab&lt;#x#&gt;cd" with stringFind "&lt;#x#&gt;", IndexOf gives 2 and the
        /// length is 5, so the result is 7, the index of "c". When the marker is absent, IndexOf
        /// yields -1, so the result is stringFind.Length - 1 rather than a negative value. An empty
        /// stringFind gives 0.
        /// </summary>
        public int FTDReturnFindStringIndexAddStringLength(string stringHolder, string stringFind)
        {
            return stringHolder.IndexOf(stringFind) + stringFind.Length;
        }

        // Opens the functions file
        public void FTDOpenFunctionsFile()
        {
            // Unlike the tooltip and data files, the functions file is stored exactly as read,
            // with no line breaks removed and no slicing into sections.
            if (CheckFileExists(fileNameFTDFunctionsTxt))
            {
                stringFTDFunctions = File.ReadAllText(fileNameFTDFunctionsTxt);
            }
            else
            {
                string messageholder = fileNameFTDFunctionsTxt + " " + sfiledoesnotexistmessage;
                ModernWpf.MessageBox.Show(messageholder);
            }
        }

        // Reads local file 'easyDebloater.txt' and loads the file into stringEZD
        public void EZDOpenEZDFile()
        {
            // stringEZD is the text EZDFindFunctionReturnScript cuts function blocks from; if this
            // file is missing, stringEZD keeps whatever value it had before.
            if (CheckFileExists(fileNameEZDTxt))
            {
                stringEZD = File.ReadAllText(fileNameEZDTxt);
            }
            else
            {
                string messageholder = fileNameEZDTxt + " " + sfiledoesnotexistmessage;
                ModernWpf.MessageBox.Show(messageholder);
            }
        }

        // Reads local file 'ADD.bat and loads the file into stringADD
        public void ADDOpenADDFile()
        {
            // The ADD file is loaded whole into stringADD with its text unchanged.
            if (CheckFileExists(fileNameADDTxt))
            {
                stringADD = File.ReadAllText(fileNameADDTxt);
            }
            else
            {
                string messageholder = fileNameADDTxt + " " + sfiledoesnotexistmessage;
                ModernWpf.MessageBox.Show(messageholder);
            }
        }

        // Reads local file 'Localizations.txt' and loads the file into stringLocalizations
        public void OpenLocalizationsFile()
        {
            if (CheckFileExists(fileNameLocalizationsTxt))
            {
                // Clearing first means that if ReadAllText throws, stringLocalizations is left
                // empty instead of holding an earlier file's content.
                stringLocalizations = "";
                stringLocalizations = File.ReadAllText(fileNameLocalizationsTxt);

                // remove double quotation marks
                stringLocalizations = stringLocalizations.Replace("\"", "");
            }
            else
            {
                ModernWpf.MessageBox.Show(fileNameLocalizationsTxt + " " + sfiledoesnotexistmessage);
            }
        }

        // Open the data file
        public void FTDOpenDataFile()
        {
            // Follows the same slicing pattern as OpenToolTipsFile, but writes the results to
            // FirstString and flattens the text much harder first.
            if (CheckFileExists(fileNameFTDDataTxt))
            {
                stringFTDData = "";
                // Open the Data text file
                // Read the file, remove new lines and carriage returns
                stringFTDData = File.ReadAllText(fileNameFTDDataTxt);
                // Besides line breaks, this removes tabs, double quotes and every space, so the
                // FindString markers are matched against text with no spaces. A marker containing
                // a space or a quote cannot be found here, even though the same marker works in
                // the tooltip file, which keeps its spaces.
                string tblStringDelNewLNewCR = stringFTDData.Replace("\n", "").Replace("\r", "").Replace("\t", "").Replace("\"", "").Replace(" ", "");

                // Get the Index Location for every item on the third page
                // Browsers
                int tblbrowsersStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, browsersthirdSec.FindString);
                // FirstString receives this section's part of the space-free text, with the
                // Communications marker passed as its bound.
                browsersthirdSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, browsersthirdSec.FindString, communicationsthirdSec.FindString, tblbrowsersStringStartIndex);

                // Communications
                int tblcommStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, communicationsthirdSec.FindString);
                communicationsthirdSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, communicationsthirdSec.FindString, developmentthirdSec.FindString, tblcommStringStartIndex);

                // Development
                int tbldevStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, developmentthirdSec.FindString);
                developmentthirdSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, developmentthirdSec.FindString, documentthirdSec.FindString, tbldevStringStartIndex);

                // Documents
                int tblDocumentsStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, documentthirdSec.FindString);
                documentthirdSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, documentthirdSec.FindString, gamesthirdSec.FindString, tblDocumentsStringStartIndex);

                // Games
                int tblGamesStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, gamesthirdSec.FindString);
                gamesthirdSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, gamesthirdSec.FindString, microsofttoolsthirdSec.FindString, tblGamesStringStartIndex);

                // Microsoft Tools
                int tblMtStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, microsofttoolsthirdSec.FindString);
                microsofttoolsthirdSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, microsofttoolsthirdSec.FindString, multimediatoolsthirdSec.FindString, tblMtStringStartIndex);

                // Multimedia Tools
                int tblMultiStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, multimediatoolsthirdSec.FindString);
                multimediatoolsthirdSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, multimediatoolsthirdSec.FindString, protoolsthirdSec.FindString, tblMultiStringStartIndex);

                // Pro Tools
                int tblProStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, protoolsthirdSec.FindString);
                protoolsthirdSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, protoolsthirdSec.FindString, utilitiesthirdSec.FindString, tblProStringStartIndex);

                // Utilities
                int tblUtilitiesStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, utilitiesthirdSec.FindString);
                utilitiesthirdSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, utilitiesthirdSec.FindString, windowsAppsSec.FindString, tblUtilitiesStringStartIndex);

                // Windows Apps
                int tblwinStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, windowsAppsSec.FindString);
                windowsAppsSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, windowsAppsSec.FindString, privacytelemetrySec.FindString, tblwinStringStartIndex);

                // Privacy and Telemetry
                int tblPrivacyStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, privacytelemetrySec.FindString);
                privacytelemetrySec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, privacytelemetrySec.FindString, uipersonSec.FindString, tblPrivacyStringStartIndex);

                // UI and Personalization section
                int tblUIStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, uipersonSec.FindString);
                uipersonSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, uipersonSec.FindString, onedriveSec.FindString, tblUIStringStartIndex);

                // OneDrive section
                int tblOneDriveStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, onedriveSec.FindString);
                onedriveSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, onedriveSec.FindString, systemSec.FindString, tblOneDriveStringStartIndex);

                // System section
                int tblSystemStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, systemSec.FindString);
                systemSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, systemSec.FindString, startmenuSec.FindString, tblSystemStringStartIndex);

                // Start Menu section
                int tblStartMenuStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, startmenuSec.FindString);
                startmenuSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, startmenuSec.FindString, uwpappsSec.FindString, tblStartMenuStringStartIndex);

                // UWP Apps section
                int tblUWPAppsStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, uwpappsSec.FindString);
                uwpappsSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, uwpappsSec.FindString, gamingSec.FindString, tblUWPAppsStringStartIndex);

                // Gaming UWP Apps section
                int tblGamingUWPAppsStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, gamingSec.FindString);
                gamingSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, gamingSec.FindString, defendersecuritySec.FindString, tblGamingUWPAppsStringStartIndex);

                // Defender and Security section
                int tblDefenderStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, defendersecuritySec.FindString);
                defendersecuritySec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, defendersecuritySec.FindString, contextmenuSec.FindString, tblDefenderStringStartIndex);

                // Context Menu section
                int tblContextMenuStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, contextmenuSec.FindString);
                contextmenuSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, contextmenuSec.FindString, otherSec.FindString, tblContextMenuStringStartIndex);

                // Other section
                int tblOtherStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, otherSec.FindString);
                // As in the tooltip file, the data file must close its Other section with
                // "<#end#>".
                otherSec.FirstString = FTDReturnFirstString(tblStringDelNewLNewCR, otherSec.FindString, "<#end#>", tblOtherStringStartIndex);
            }
            else
            {
                ModernWpf.MessageBox.Show(fileNameFTDDataTxt + " " + sfiledoesnotexistmessage);
            }
        }
       #endregion FTD open functions file and data file

       #region using an existing select file for FTD
        /// <summary>
        /// Checks that a chosen selection script contains all twenty FindString2 section markers
        /// and a closing parenthesis, and only then fills every section's SelectString from it. The
        /// outcome is stored in boolOpenMenuSelectFileCompatible, which is set on every path: true
        /// after a full match, false for an incomplete or missing file.
        /// </summary>
        public bool FTDOpenPS1SelectFileAndReturnIfCompatible(string filenameSelect)
        {
            if (CheckFileExists(filenameSelect))
            {
                stringFTDSelect = File.ReadAllText(filenameSelect);
                // Spaces are kept here, unlike in FTDOpenDataFile, so FindString2 markers may
                // contain spaces but must match the file's spacing exactly once line breaks, tabs
                // and quotes are gone.
                string tblStringDelNewLNewCR = stringFTDSelect.Replace("\n", "").Replace("\r", "").Replace("\t", "").Replace("\"", "");
                // Each presence test below adds one. Only presence is tested, not the order of the
                // markers or how often each occurs.
                int counter = 0;
                // 21 is the twenty section markers plus the single ")" test at the end; adding or
                // removing a section requires changing this number.
                int totcounter = 21;

                // Get the Index Location for every item on the third page
                // Browsers
                if (tblStringDelNewLNewCR.IndexOf(browsersthirdSec.FindString2) != -1) { counter++; }

                // Communications
                if (tblStringDelNewLNewCR.IndexOf(communicationsthirdSec.FindString2) != -1) { counter++; }

                // Development
                if (tblStringDelNewLNewCR.IndexOf(developmentthirdSec.FindString2) != -1) { counter++; }

                // Documents
                if (tblStringDelNewLNewCR.IndexOf(documentthirdSec.FindString2) != -1) { counter++; }

                // Games
                if (tblStringDelNewLNewCR.IndexOf(gamesthirdSec.FindString2) != -1) { counter++; }

                // Microsoft Tools
                if (tblStringDelNewLNewCR.IndexOf(microsofttoolsthirdSec.FindString2) != -1) { counter++; }

                // Multimedia Tools
                if (tblStringDelNewLNewCR.IndexOf(multimediatoolsthirdSec.FindString2) != -1) { counter++; }

                // Pro Tools
                if (tblStringDelNewLNewCR.IndexOf(protoolsthirdSec.FindString2) != -1) { counter++; }

                // Utilities
                if (tblStringDelNewLNewCR.IndexOf(utilitiesthirdSec.FindString2) != -1) { counter++; }

                // Windows Apps
                if (tblStringDelNewLNewCR.IndexOf(windowsAppsSec.FindString2) != -1) { counter++; }

                // Privacy and Telemetry
                if (tblStringDelNewLNewCR.IndexOf(privacytelemetrySec.FindString2) != -1) { counter++; }

                // UI and Personalization section
                if (tblStringDelNewLNewCR.IndexOf(uipersonSec.FindString2) != -1) { counter++; }

                // OneDrive section
                if (tblStringDelNewLNewCR.IndexOf(onedriveSec.FindString2) != -1) { counter++; }

                // System section
                if (tblStringDelNewLNewCR.IndexOf(systemSec.FindString2) != -1) { counter++; }

                // Start Menu section
                if (tblStringDelNewLNewCR.IndexOf(startmenuSec.FindString2) != -1) { counter++; }

                // UWP Apps section
                if (tblStringDelNewLNewCR.IndexOf(uwpappsSec.FindString2) != -1) { counter++; }

                // Gaming UWP Apps section
                if (tblStringDelNewLNewCR.IndexOf(gamingSec.FindString2) != -1) { counter++; }

                // Defender and Security section
                if (tblStringDelNewLNewCR.IndexOf(defendersecuritySec.FindString2) != -1) { counter++; }

                // Context Menu section
                if (tblStringDelNewLNewCR.IndexOf(contextmenuSec.FindString2) != -1) { counter++; }

                // Other section
                if (tblStringDelNewLNewCR.IndexOf(otherSec.FindString2) != -1) { counter++; }

                // End of file
                if (tblStringDelNewLNewCR.IndexOf(")") != -1) { counter++; }

                // A file missing even one marker (for example 20 of 21 found) is rejected whole,
                // no SelectString changes, and the previous selection stays loaded.
                if (counter == totcounter)
                {
                    boolOpenMenuSelectFileCompatible = true;
                    // Slicing uses the same marker-to-next-marker scheme as the data file, now
                    // with FindString2. The markers must therefore appear in the file in this
                    // section order for the bounds to line up, although the check above never
                    // tests order.
                    int tblbrowsersStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, browsersthirdSec.FindString2);
                    browsersthirdSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, browsersthirdSec.FindString2, communicationsthirdSec.FindString2, tblbrowsersStringStartIndex);

                    int tblcommStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, communicationsthirdSec.FindString2);
                    communicationsthirdSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, communicationsthirdSec.FindString2, developmentthirdSec.FindString2, tblcommStringStartIndex);

                    int tbldevStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, developmentthirdSec.FindString2);
                    developmentthirdSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, developmentthirdSec.FindString2, documentthirdSec.FindString2, tbldevStringStartIndex);

                    int tblDocumentsStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, documentthirdSec.FindString2);
                    documentthirdSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, documentthirdSec.FindString2, gamesthirdSec.FindString2, tblDocumentsStringStartIndex);

                    int tblGamesStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, gamesthirdSec.FindString2);
                    gamesthirdSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, gamesthirdSec.FindString2, microsofttoolsthirdSec.FindString2, tblGamesStringStartIndex);

                    int tblMtStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, microsofttoolsthirdSec.FindString2);
                    microsofttoolsthirdSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, microsofttoolsthirdSec.FindString2, multimediatoolsthirdSec.FindString2, tblMtStringStartIndex);

                    int tblMultiStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, multimediatoolsthirdSec.FindString2);
                    multimediatoolsthirdSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, multimediatoolsthirdSec.FindString2, protoolsthirdSec.FindString2, tblMultiStringStartIndex);

                    int tblProStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, protoolsthirdSec.FindString2);
                    protoolsthirdSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, protoolsthirdSec.FindString2, utilitiesthirdSec.FindString2, tblProStringStartIndex);

                    int tblUtilitiesStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, utilitiesthirdSec.FindString2);
                    utilitiesthirdSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, utilitiesthirdSec.FindString2, windowsAppsSec.FindString2, tblUtilitiesStringStartIndex);

                    int tblwinStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, windowsAppsSec.FindString2);
                    windowsAppsSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, windowsAppsSec.FindString2, privacytelemetrySec.FindString2, tblwinStringStartIndex);

                    int tblPrivacyStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, privacytelemetrySec.FindString2);
                    privacytelemetrySec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, privacytelemetrySec.FindString2, uipersonSec.FindString2, tblPrivacyStringStartIndex);

                    int tblUIStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, uipersonSec.FindString2);
                    uipersonSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, uipersonSec.FindString2, onedriveSec.FindString2, tblUIStringStartIndex);

                    int tblOneDriveStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, onedriveSec.FindString2);
                    onedriveSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, onedriveSec.FindString2, systemSec.FindString2, tblOneDriveStringStartIndex);

                    int tblSystemStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, systemSec.FindString2);
                    systemSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, systemSec.FindString2, startmenuSec.FindString2, tblSystemStringStartIndex);

                    int tblStartMenuStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, startmenuSec.FindString2);
                    startmenuSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, startmenuSec.FindString2, uwpappsSec.FindString2, tblStartMenuStringStartIndex);

                    int tblUWPAppsStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, uwpappsSec.FindString2);
                    uwpappsSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, uwpappsSec.FindString2, gamingSec.FindString2, tblUWPAppsStringStartIndex);

                    int tblGamingUWPAppsStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, gamingSec.FindString2);
                    gamingSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, gamingSec.FindString2, defendersecuritySec.FindString2, tblGamingUWPAppsStringStartIndex);

                    int tblDefenderStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, defendersecuritySec.FindString2);
                    defendersecuritySec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, defendersecuritySec.FindString2, contextmenuSec.FindString2, tblDefenderStringStartIndex);

                    int tblContextMenuStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, contextmenuSec.FindString2);
                    contextmenuSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, contextmenuSec.FindString2, otherSec.FindString2, tblContextMenuStringStartIndex);

                    int tblOtherStringStartIndex = FTDReturnFindStringIndexAddStringLength(tblStringDelNewLNewCR, otherSec.FindString2);
                    // The Other section is bounded by ")" instead of "<#end#>", which is the same
                    // ")" the compatibility check requires.
                    otherSec.SelectString = FTDReturnFirstString(tblStringDelNewLNewCR, otherSec.FindString2, ")", tblOtherStringStartIndex);

                    // The second argument is passed as the literal string
                    // "sftdps1rbtnselectionfileloadmessage", not as the value of a field of that
                    // name.
                    OutputStatusBarMessage(filenameSelect, "sftdps1rbtnselectionfileloadmessage");
                }
                else
                {
                    // An incompatible file leaves every SelectString untouched and only reports
                    // the problem.
                    boolOpenMenuSelectFileCompatible = false;
                    ModernWpf.MessageBox.Show(filenameSelect + " " + sftdps1rbtnselectionfileloadnotcompmessage);
                }
            }
            else
            {
                // A missing file is reported with sftdselectionfilenotfoundmessage, a different
                // text from the incompatible-file case.
                boolOpenMenuSelectFileCompatible = false;
                string messageholder = filenameSelect + " " + sftdselectionfilenotfoundmessage;
                ModernWpf.MessageBox.Show(messageholder);
            }
            // Returning the field lets callers either use this value or read
            // boolOpenMenuSelectFileCompatible later; right after this call the two always agree.
            return boolOpenMenuSelectFileCompatible;
        }

        #endregion using an existing select file for FTD


       #region handling search for FTD
        // this will note down if the search was being used last
        // previously so whem an rbtn was clicked, it will
        // return to that search 
        // this is calld by all the rbtns (getter/setter
        private void FTDRunSearchUsedBefore()
        {
            // searchUsedPreviously is compared with two exact values, "third" and "main"; any
            // other value, including null or empty, re-runs no search. The handlers are called
            // directly, with this window as sender and a fresh RoutedEventArgs, so they cannot
            // rely on a real sender or event source.
            if (searchUsedPreviously == "third")
            {
                FTDSearchRbtns_Click(this, new RoutedEventArgs());
            }
            else if (searchUsedPreviously == "main")
            {
                FTDMainSearchRbtns_Click(this, new RoutedEventArgs());
            }
        }
             #endregion handling search for FTD

       #region etc EZD
        /// <summary>
        /// Removes every character outside ASCII letters and digits, so spaces, punctuation and
        /// accented letters all go; for example, "Set-Item 1!" becomes "SetItem1". A new Regex is
        /// built on each call.
        /// </summary>
        public static string ToAlphaNumericOnly(string input)
        {
            Regex rgx = new Regex("[^a-zA-Z0-9]");
            return rgx.Replace(input, "");
        }

        // takes first two words, no space, lower
        public static string ReturnFirstTwoWordsNoSpaceLower(string s)
        {
            // Builds a compact key from the first two space-separated words. Example: "Disable
            // Windows Defender" gives i = 7, s2 = "Windows Defender" and x = 7, so "Disable" and
            // "Windows" are joined, then filtered and lowered to "disablewindows".
            string tblreturnstring = "";

            // Null is mapped to an empty string here, so ToAlphaNumericOnly is never handed null
            // from this method.
            if (s == null)
            {
                tblreturnstring = "";
            }
            else
            {
                int i;
                i = s.IndexOf(' ');

                // The test is i > 0 rather than i >= 0, so a string that starts with a space (i =
                // 0) or has no space at all (i = -1) is used whole; " Foo Bar" then becomes
                // "foobar" once filtering removes the spaces.
                if (i > 0)
                {
                    string s2 = s.Substring(i + 1);

                    int x;
                    x = s2.IndexOf(' ');

                    // A second word is cut only at a later space. If s2 starts with another space
                    // (a double space in s) or has no space, all of s2 is kept, so "Stop  Service
                    // now" gives "Stop" + " Service now", and finally "stopservicenow".
                    if (x > 0)
                    {
                        tblreturnstring = s.Substring(0, i) + s2.Substring(0, x);
                    }
                    else
                    {
                        tblreturnstring = s.Substring(0, i) + s2;
                    }
                }
                else
                {
                    tblreturnstring = s;
                }
            }

            // Filtering happens after the split, so punctuation inside a word is removed only now:
            // "Wi-Fi Sense" splits into "Wi-Fi" and "Sense" and ends as "wifisense".
            tblreturnstring = ToAlphaNumericOnly(tblreturnstring);
            return tblreturnstring.ToLower();
        }

        // takes first two words, with space, with caps
        public string ReturnFirstTwoWordsWithSpaceAndCaps(string s)
        {
            // Uses the same word split as ReturnFirstTwoWordsNoSpaceLower, but rejoins the two
            // words with one space and keeps case and punctuation: "Disable Windows Defender"
            // gives "Disable Windows".
            string tblreturnstring = "";

            if (s == null)
            {
                tblreturnstring = "";
            }
            else
            {
                int i;
                i = s.IndexOf(' ');

                // The same i > 0 and x > 0 rules apply. A leading space or no space returns s
                // unchanged, and a double space after the first word keeps the rest, so "Stop
                // Service now" comes back as "Stop  Service now".
                if (i > 0)
                {
                    string s2 = s.Substring(i + 1);

                    int x;
                    x = s2.IndexOf(' ');

                    if (x > 0)
                    {
                        tblreturnstring = s.Substring(0, i) + " " + s2.Substring(0, x);
                    }
                    else
                    {
                        tblreturnstring = s.Substring(0, i) + " " + s2;
                    }
                }
                else
                {
                    tblreturnstring = s;
                }
            }

            return tblreturnstring;
        }
       #endregion etc EZD



       #region handling easyDebloater
        // Extracts only the desired function from easyDebloater.txt.
        // Arguement: the function name
        public string EZDFindFunctionReturnScript(string functionNameString)
        {
            // Returns an empty string when stringEZD is empty, without changing the read-only
            // state or the globals.
            string tblFunctionScript = "";
            if (stringEZD != "")
            {
                // Cuts from the first occurrence of the marker up to, but not including, the next
                // "<#" after it, so the block keeps its own marker line. Example: stringEZD
                // "<#a#>\nX\n<#b#>" with "<#a#>" gives start 0 and end 8, so the result is
                // "<#a#>\nX\n". Every function needs a later "<#" in the file; without one the
                // length is negative and Substring throws.
                tblFunctionScript = stringEZD.Substring(stringEZD.IndexOf(functionNameString), stringEZD.IndexOf("<#", stringEZD.IndexOf(functionNameString) + 1) - stringEZD.IndexOf(functionNameString));
                // Each newly loaded function puts the script box back into read mode, overriding
                // an earlier Edit click.
                ezdTboxInput.IsReadOnly = true;
                // The run button reads these globals in normal mode, so they must be set before a
                // run.
                globalEZDFunctionNameString = functionNameString;
                globalEZDScriptHolder = tblFunctionScript;
            }
            return tblFunctionScript;
        }

        // Input the script and return a summary of the script to
        // be run in the output screen as output screen only shows a summary
        public string EZDSummarizeScript(string functionHolder)
        {
            // The summary comes from an encoding built in tblStringFormating: each step message
            // adds "+" and its text, and each line that looks like a change adds "1". Example:
            // Write-Output "Running X", Write-Output "A", Set-..., Remove-..., Write-Output "B",
            // Stop-... give "+A11+B1". That splits on "+" into "", "A11" and "B1", with counts 0,
            // 2 and 1, so under the title "Running X" the output shows (1/2) +A with 2 changes and
            // (2/2) +B with 1.
            string returnSummarizedScript = "";
            List<string> tblListStringLines = new List<string>();
            List<string> tblListStringLinesWriteOutput = new List<string>();
            List<string> tblListStringSpliterResult = new List<string>();
            string tblStringFormating = "";

            // keywords that indicates a change have been made (e.g. registry changes)
            List<string> tblListKeywordsIndicateChange = new List<string>()
            {"Set", "Disable", "New", "Remove", "Enable", "Checkpoint",
                                "Stop", "Start", "bcdedit", "Add", "cmd", "Add-AppxPackage" };

            // Splits the function into an array based on return lines
            tblListStringLines = new List<string>(functionHolder.Split(new[] { "\n" }, StringSplitOptions.None));

            // Keyword matches are plain, case-sensitive substring tests, so any line containing
            // for example "Set" or "Add" anywhere, even inside a longer word, counts as a change
            // unless an earlier branch took it.
            for (int i = 0; i < tblListStringLines.Count; i++)
            {
                string tblStringLineHolder = "";
                string tblStringLine = tblListStringLines[i];

                // This test comes first, so a "Running" line sets the title and is never counted
                // as a step or a change; if several lines contain "Running", the last one wins.
                // The title is the text between the line's first two double quotes, and a line
                // with fewer than two quotes makes Substring throw.
                if (tblStringLine.Contains("Running"))
                {
                    returnSummarizedScript = tblStringLine.Substring(tblStringLine.IndexOf("\"") + 1, tblStringLine.IndexOf("\"", tblStringLine.IndexOf("\"") + 1) - tblStringLine.IndexOf("\"") - 1);
                }

                else if (tblStringLine.Contains("Write-Output") & !tblStringLine.Contains("Operation") & !tblStringLine.Contains("Running"))
                {
                    // Takes the text between the first two quotes of the step message, so
                    // Write-Output "Disabling telemetry" gives Disabling telemetry; the same
                    // two-quote requirement applies.
                    tblStringLineHolder = tblStringLine.Substring(tblStringLine.IndexOf("\"") + 1, tblStringLine.IndexOf("\"", tblStringLine.IndexOf("\"") + 1) - tblStringLine.IndexOf("\"") - 1);
                    // The "+" both separates steps in tblStringFormating and stays visible at the
                    // start of each step's text in the summary.
                    tblStringLineHolder = "+" + tblStringLineHolder;
                    tblListStringLinesWriteOutput.Add(tblStringLineHolder);
                    tblStringFormating += tblStringLineHolder;
                }
                else if (tblStringLine.Contains("Operation Complete"))
                {
                }
                else if (tblListKeywordsIndicateChange.Any(tblStringLine.Contains))
                {
                    // Adds one "1" per matching line, however many keywords that line contains.
                    tblStringFormating += "1";
                }
            }

            // Segment 0 holds the "1"s for changes that come before the first step message, so
            // they belong to no step.
            tblListStringSpliterResult = new List<string>(tblStringFormating.Split(new[] { "+" }, StringSplitOptions.None));
            List<string> tblListStringCount = new List<string>();
            foreach (string word in tblListStringSpliterResult)
            {
                if (word.Contains('1'))
                {
                    // Counts by splitting: "A11" splits on '1' into three parts, giving 3 - 1 = 2.
                    // Every '1' character in the segment is counted.
                    tblListStringCount.Add((word.Split('1').Length - 1).ToString());
                }
                else
                {
                    tblListStringCount.Add("0");
                }
            }

            int tblCounter = 0;
            // The total counts only step messages, so (n/total) numbers steps, not individual
            // changes.
            int tblCounterTotal = tblListStringLinesWriteOutput.Count;
            // sezdsummaryofscriptmessage is the heading. It is followed by a rule line and the
            // Running title, which is empty when the script has no such line.
            string tblStringSpecificFunction = sezdsummaryofscriptmessage + "\n";
            tblStringSpecificFunction += "-------------------------------------------------------------------------------------\n";
            tblStringSpecificFunction += returnSummarizedScript + "\n";

            for (int i = 0; i < tblListStringLinesWriteOutput.Count; i++)
            {
                if (!tblListStringLinesWriteOutput[i].Contains("Running"))
                {
                    tblCounter++;
                    tblStringSpecificFunction += "(" + tblCounter + "/" + tblCounterTotal + ") ";
                    // Uses index i + 1 because tblListStringCount[0] belongs to the segment before
                    // the first "+". Step i's changes sit in the segment after its own "+", so the
                    // count list always has one more entry than there are steps.
                    tblStringSpecificFunction += tblListStringLinesWriteOutput[i] + " (Number of Changes: " + tblListStringCount[i + 1] + ")\n";
                }
                else
                {
                    tblStringSpecificFunction += tblListStringLinesWriteOutput[i] + "\n";
                }
            }

            returnSummarizedScript = tblStringSpecificFunction;

            return returnSummarizedScript;
        }

        // Changes the colour of the statusbar message based on the message/button pressed
        public void EZDStatusBarMessage(string functionString)
        {
            // Since the statusbar message contains the Operating system
            // This function determines the currently selected OS and change the UI language accordingly
            UserSelectedOSAndChangeUI();

            // Only the exact marker "<#essentialtweaks#>" gets the long-wait message and a fixed
            // white-on-dark-red status bar; every other function gets the normal message and
            // theme-based colours.
            if (functionString == "<#essentialtweaks#>")
            {
                OutputStatusBarMessage(functionString, "sezdbtnpressedlongwaitmessage");
                tbkStatus.Foreground = Brushes.White;
                tbkStatus.Background = Brushes.DarkRed;
            }
            else
            {
                OutputStatusBarMessage(functionString, "sezdbtnpressedmessage");
                StatusBarChangeColourUsingCurrentThemeSetting();
            }
        }

        // Determine currently selected operating system and
        // change statusbar tooltip and the UI language
        public void UserSelectedOSAndChangeUI()
        {
            // path of language files
            string languageFilePath = @"Localizations\";
            // path of UI localization files
            string uiPathSegment = @"ui\";
            // ui_
            string uiDelimiter = "ui_";
            // .txt
            string txtExt = ".txt";
            // filename with path
            string fileNameUI = "";
            // Only an entry whose trimmed Code equals the trimmed osLang loads a UI file. With no
            // match the UI stays as it is, and if several entries matched, each would reload and
            // reapply the UI in turn.
            foreach (WDLanguage itemWDLanguage in listWDLanguage)
            {
                if (itemWDLanguage.Code.Trim() == osLang.Trim())
                {
                    fileNameUI = languageFilePath + uiPathSegment + uiDelimiter + itemWDLanguage.Code.Trim() + txtExt;

                    // Open the UI localization file
                    OpenUIFileSelection(fileNameUI);

                    // Generate the list based on UI localization file
                    MakeUIList();

                    // Genearte the dictionary based on the UI localization
                    MakeUIDict();

                    // Change the UI language based on the dictionary
                    ChangeUILanguage();
                }
            }
        }

        // Fills the Textboxes for input and status
        private void EZDFillTextboxInputAndStatusBarMessage(string functionString)
        {
            // every function stored in easyDebloater.txt will be flanked by these in the file
            functionString = "<#" + functionString + "#>";
            // By now functionString carries the <#...#> wrapping, so a button named
            // essentialtweaks becomes "<#essentialtweaks#>". That is the form
            // EZDFindFunctionReturnScript searches for and EZDStatusBarMessage compares against.
            string tblFunctionScript = "";

            // Open the easyDebloater file and find the function
            tblFunctionScript = EZDFindFunctionReturnScript(functionString);

            // store to global variable
            globalEZDScriptHolder = tblFunctionScript;

            // Clears txtbox on script input
            ezdTboxInput.Clear();

            // Fills the textbox with the script to run
            if (modeProgramState == "normal")
            {
                // In normal mode the box shows only the summary, so the run button must take the
                // real script from globalEZDScriptHolder; the summary is also kept in
                // globalEZDSummarizedScriptHolder.
                ezdTboxInput.Text = EZDSummarizeScript(tblFunctionScript);
                globalEZDSummarizedScriptHolder = ezdTboxInput.Text;
            }
            else if (modeProgramState == "edit")
            {
                // In edit mode the box holds the raw block, marker line included, and a run
                // executes whatever the box contains at that moment. Any other mode value leaves
                // the box empty after the Clear above.
                ezdTboxInput.Text = tblFunctionScript;
            }

            //Change the statusbar message
            EZDStatusBarMessage(functionString);
        }

        // EZD buttons click actions
        private void EZDButtons_Click(object sender, RoutedEventArgs e)
        {
            // The cast assumes this handler is attached only to Button controls; any other sender
            // type throws InvalidCastException.
            Button tblSenderButtonPressed = (Button)sender;
            string tblSenderButtonPressedString = tblSenderButtonPressed.Name.ToString();
            // The button's Name is used directly as the function name, so each EZD button's Name
            // must match a <#name#> marker in the easyDebloater file.
            string functionString = tblSenderButtonPressedString;

            EZDFillTextboxInputAndStatusBarMessage(functionString);
        }

        // RE button: opens the read/edit window of that button's function
        public void EZDReadEditWindow(object sender, RoutedEventArgs e)
        {
            // The RE window receives both the button's name and the button itself. Setting Owner
            // before ShowDialog ties the dialog to this window, and ShowDialog blocks here until
            // the dialog is closed.
            Button btn = (Button)sender;
            EZDReadEdit wEZDREdit = new EZDReadEdit(btn.Name, btn);
            wEZDREdit.Owner = this;
            wEZDREdit.ShowDialog();
        }

        // Read: the script box can not be changed
        private void EZDReadButton(object sender, RoutedEventArgs e)
        {
            // Read-only lasts until Edit is clicked or another function is loaded, since loading
            // also sets read-only.
            ezdTboxInput.IsReadOnly = true;
            OutputStatusBarMessage("", "sezdreadmodemessage");
        }

        // Edit: the script box can be changed before running it
        private void EZDEditButton(object sender, RoutedEventArgs e)
        {
            // Edits only take effect on a run when modeProgramState is "edit"; in normal mode the
            // run uses the stored script, not the box.
            ezdTboxInput.IsReadOnly = false;
            OutputStatusBarMessage("", "sezdeditmodemessage");
        }

        // Clears the input and output textboxes
        private void EZDClear_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the two boxes are cleared. globalEZDScriptHolder keeps the last loaded
                // function, so a normal-mode run after Clear still runs it.
                ezdTboxInput.Clear();
                eztbOutput.Clear();
            }
            catch (Exception err)
            {
                // Any exception is reported in the output box instead of propagating.
                eztbOutput.Text += "\r\n" + serrorscriptmessage + err.Message + "\r\n";
            }
        }

        /// <summary>
        /// Runs the current function chunk by chunk. The script is grouped into message-keyed
        /// chunks, the header text is shown, each chunk runs in its own runspace with an (n/total)
        /// prefix, and the footer text is appended. Everything runs synchronously on the UI thread,
        /// so the window does not respond until the last chunk finishes.
        /// </summary>
        private void EZDRunScript_Click(object sender, RoutedEventArgs e)
        {
            int totalCounter;
            int counter;
            string scriptToRun;

            try
            {
                eztbOutput.Clear();
                // Clears the variables content, so a run never holds an earlier run's steps
                listStringEZDHeaderFooterScript = new List<string>();
                dictStringListStringEZDScript = new Dictionary<string, List<string>>();
                // Must run before the counter reads Count, since this fills
                // dictStringListStringEZDScript. Edit mode runs the script box, which may have been
                // changed; normal mode shows a summary there and runs the stored script.
                EZDCreateDictScriptToRun(modeProgramState == "edit" ? ezdTboxInput.Text : globalEZDScriptHolder);
                totalCounter = dictStringListStringEZDScript.Count;
                counter = 0;
                scriptToRun = "";

                // Shows the text between the first and last quotes of the first header/footer
                // line, normally the Write-Output "Running ..." line; Write-Output "Running
                // tweaks" gives Running tweaks. A script with neither a Running nor an Operation
                // Complete line leaves the list empty, so indexing [0] throws and the catch
                // reports it before anything runs.
                eztbOutput.Text += listStringEZDHeaderFooterScript[0]
                                    .Substring(listStringEZDHeaderFooterScript[0].IndexOf("\"") + 1,
                                    (listStringEZDHeaderFooterScript[0].LastIndexOf("\"")) - (listStringEZDHeaderFooterScript[0].IndexOf("\"")) - 1);
                eztbOutput.Text += "\n";

                // loop through the dictionary, run the scripts
                // add output to the eztbOutput textbox
                foreach (KeyValuePair<string, List<string>> keyValue in dictStringListStringEZDScript)
                {
                    // A chunk is the step message line followed by its body lines, joined with no
                    // separator added. The breaks between lines are therefore only the characters
                    // each line kept after the split on "\n".
                    scriptToRun = "";
                    scriptToRun += keyValue.Key.ToString();
                    foreach (string itemValue in keyValue.Value)
                    {
                        scriptToRun += itemValue;
                    }
                    counter++;
                    // The prefix is written before the chunk runs, but the window cannot repaint
                    // while this handler keeps the UI thread busy.
                    eztbOutput.Text += "(" + counter + "/" + totalCounter + ") ";
                    // Run the script.  This is the time-consuming bit
                    string stringOutputHolder = EZDRunScript(scriptToRun);
                    // Drops the last "\n" and the one character before it. With AppendLine's
                    // "\r\n" ending, "done\r\n" (last "\n" at index 5) becomes "done". Output with
                    // no "\n" gives a negative length and throws into the catch.
                    eztbOutput.Text += stringOutputHolder.Substring(0, stringOutputHolder.LastIndexOf("\n") - 1);
                }

                // The footer is the text between the first and last quotes of the last
                // header/footer line, normally the "Operation Complete" line; if only a Running
                // line exists, the header text is repeated here.
                string listStringEZDHeaderFooterScriptFooter
                    = listStringEZDHeaderFooterScript[listStringEZDHeaderFooterScript.Count - 1]
                                        .Substring(listStringEZDHeaderFooterScript[listStringEZDHeaderFooterScript.Count - 1].IndexOf("\"") + 1,
                                        (listStringEZDHeaderFooterScript[listStringEZDHeaderFooterScript.Count - 1].LastIndexOf("\"")) - (listStringEZDHeaderFooterScript[listStringEZDHeaderFooterScript.Count - 1].IndexOf("\"")) - 1);
                eztbOutput.Text += listStringEZDHeaderFooterScriptFooter;
            }
            catch (Exception err)
            {
                // A failure stops the run at that chunk. Chunks already run keep their effects and
                // their output, and the error text is appended after them.
                eztbOutput.Text += "\r\n" + serrorscriptmessage + "\r\n" + err.Message;
            }
        }

        // Create dictionary for the script to run
        public void EZDCreateDictScriptToRun(string functionHolder)
        {
            // Splits the function into an array based on return lines
            List<string> tblListStringLines = new List<string>(functionHolder.Split(new[] { "\n" }, StringSplitOptions.None));
            // will hold the renovated to-run script
            List<string> listStringReturnTranslate = new List<string>();
            // Hold the 1 or 0 based on lines (use to create)
            string listStringOnesZeroesLines = "";

            // Sorts each line into header/footer, step message (a "0") or body (a "1").
            // listStringOnesZeroesLines and listStringReturnTranslate grow together, so index i in
            // one matches index i in the other. Results are added to dictStringListStringEZDScript
            // and listStringEZDHeaderFooterScript without clearing them first, so the caller
            // resets both, as EZDRunScript_Click does.
            for (int i = 0; i < tblListStringLines.Count; i++)
            {
                string stringLine = tblListStringLines[i];
                // Any line containing "<#" is dropped. This removes the function's marker line,
                // and it also removes any other line containing that text.
                if (stringLine.Contains("<#")) { }
                else if (stringLine.Contains("Write-Output \"Running"))
                {
                    // Running lines go only to the header/footer list, so they are displayed as
                    // text and never executed.
                    listStringEZDHeaderFooterScript.Add(stringLine);
                }
                else if (stringLine.Contains("Write-Output") & !stringLine.Contains("Operation"))
                {
                    // Step messages are Write-Output lines without "Operation". Each becomes a
                    // dictionary key and runs as the first line of its chunk, so its message
                    // appears in the output.
                    listStringOnesZeroesLines += "0";
                    listStringReturnTranslate.Add(stringLine);
                }
                else if (stringLine.Contains("Operation Complete"))
                {
                    // An "Operation Complete" line is kept for the footer. A Write-Output line
                    // that contains "Operation" but not "Operation Complete" falls through to the
                    // next branch and becomes a body line.
                    listStringEZDHeaderFooterScript.Add(stringLine);
                }
                else if (stringLine != Environment.NewLine)
                {
                    // Every remaining line, blank lines included, becomes a body line of the
                    // current step.
                    listStringOnesZeroesLines += "1";
                    listStringReturnTranslate.Add(stringLine);
                }
            }

            // holds the string to store to dictionary (key = 0s, value = 1s)
            List<string> listStringToDict = new List<string>();
            // holds the key to store to dictionary (key)
            string listStringOneKeyToDict = "";

            // Walks the 0/1 string to group each body line under the step message before it.
            // Example "101101": the first body line goes into the initial list, stored under key
            // "". Step A then gets a new list holding the next two bodies, and step B a new list
            // holding the last one, giving {"": [b0], A: [b1, b2], B: [b3]}.
            for (int i = 0; i < listStringOnesZeroesLines.Length; i++)
            {
                char charLine = listStringOnesZeroesLines[i];
                if (charLine == char.Parse("0"))
                {
                    listStringOneKeyToDict = listStringReturnTranslate[i];
                    // While the dictionary is still empty, the initial list is kept, so a script
                    // that begins with a step message stores that first step with the initial,
                    // still empty, list.
                    if (dictStringListStringEZDScript.Count > 0)
                    {
                        listStringToDict = new List<string>();
                    }
                }
                else
                {
                    listStringToDict.Add(listStringReturnTranslate[i]);
                }

                // add to dictionary
                if (dictStringListStringEZDScript.Count == 0)
                {
                    // The list is stored by reference, so body lines added to listStringToDict
                    // later still end up under this key.
                    dictStringListStringEZDScript.Add(listStringOneKeyToDict, listStringToDict);
                }
                else if (!dictStringListStringEZDScript.ContainsKey(listStringOneKeyToDict))
                {
                    // ContainsKey stops a repeated step message from throwing. The new list made
                    // for the repeat is never stored, though, so body lines after a repeated
                    // message are not run; step messages must be unique within a function.
                    dictStringListStringEZDScript.Add(listStringOneKeyToDict, listStringToDict);
                }
            }
        }

        //Runs the Powershell Script as text and returns the output
        public string EZDRunScript(string scriptText)
        {
            // A new runspace per call, so no variables or state carry over between chunks; errors
            // from Invoke go to the caller's catch, and the runspace is disposed either way.
            using Runspace runspace = RunspaceFactory.CreateRunspace();
            
            // open it
            runspace.Open();

            // create a pipeline and feed it the script text
            Pipeline pipeline = runspace.CreatePipeline();
            // The whole chunk is parsed as one script. A parse error or a terminating error makes
            // Invoke throw to the caller. Non-terminating errors go to the pipeline's error
            // stream, which is not read here, so they do not appear in the returned text.
            pipeline.Commands.AddScript(scriptText);

            // Add Out-String to ensure
            // that cmdlet output gets surfaced
            pipeline.Commands.Add("Out-String");

            // execute the script
            Collection<PSObject> results = pipeline.Invoke();

            // close the runspace
            runspace.Close();

            // Convert records to strings
            StringBuilder tblOutputToReturn = new StringBuilder();
            // Because Out-String ends the pipeline, results normally hold a single string. Each
            // object is followed by a line break from AppendLine, which EZDRunScript_Click trims
            // off again.
            foreach (PSObject obj in results)
            {
                tblOutputToReturn.AppendLine(obj.ToString());
            }

            return tblOutputToReturn.ToString();
        }
       #endregion handling easyDebloater
    }
}
