/*
 * Keeps the fine-tuning tab's twenty sections of option radio buttons in step with their saved
 * selections, tooltips and theme. Selections are written as text: each section's FindString marker
 * is followed by what FTDOutputListRbtns returns for its buttons, and "<#end#>" comes last.
 * Readers strip that text and give each section the part between its marker and the next marker in
 * FTDAllSections order, as SelectString or ToolTipsString. A refresh saves the current selection
 * into tempSaveRbtnsIntoMemory, rebuilds the buttons, then checks them again from that text. Each
 * radio button's DataContext holds a bool flag that the click handlers and the checking code
 * share, so a click can clear a checked option.
 */
using System;
using System.Management.Automation;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Documents;
using ModernWpf.Controls;
using ModernWpf;
using ModernWpf.Controls.Primitives;

namespace Windows10Debloater
{
    public partial class MainWindow : Window
    {
    #region FTDClearAllStackPanels
        // FTDClearAllStackPanels
        public void FTDClearAllStackPanels ()
        {
            // stackpanels for finetuning
            spBrowsersThird.Children.Clear();
            // Along with spBrowsersThird, all twenty panels that hold option buttons are emptied
            // here. The Section objects keep their own RadioButtons lists, which this method does
            // not touch, so a caller that rebuilds must clear those lists as well.
            spCommunicationsThird.Children.Clear();
            spDevelopmentThird.Children.Clear();
            spDocumentThird.Children.Clear();
            spGamesThird.Children.Clear();
            spMicrosoftToolsThird.Children.Clear();
            spMultimediaToolsThird.Children.Clear();
            spProToolsThird.Children.Clear();
            spUtilitiesThird.Children.Clear();
            spWindowsApps.Children.Clear();
            spPrivacyTelemetry.Children.Clear();
            spUIPersonalization.Children.Clear();
            spOneDrive.Children.Clear();
            spSystem.Children.Clear();
            spStartMenu.Children.Clear();
            spUWPApps.Children.Clear();
            spGaming.Children.Clear();
            spDefenderSecurity.Children.Clear();
            spContextMenu.Children.Clear();
            spOther.Children.Clear();
        }
    #endregion

    #region FTDOutputRbtnsToTempMemory
        // FTDOutputRbtnsToTempMemory
        public void FTDOutputRbtnsToTempMemory ()
        {
            // Sections are written in FTDAllSections order as the marker, two newlines, then the
            // button text. From windowsAppsSec on, an extra newline also comes before each marker.
            // Every reader strips all newlines, so these blank lines only change how the text
            // looks, not what it parses to.
            String stemp = "";
            // browsers
            stemp += browsersthirdSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list browsers radio buttons
            stemp += this.FTDOutputListRbtns(browsersthirdSec.RadioButtons);

            // communications
            stemp += communicationsthirdSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list communications radio buttons
            stemp += this.FTDOutputListRbtns(communicationsthirdSec.RadioButtons);

            // development
            stemp += developmentthirdSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list development radio buttons
            stemp += this.FTDOutputListRbtns(developmentthirdSec.RadioButtons);

            // document
            stemp += documentthirdSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list document radio buttons
            stemp += this.FTDOutputListRbtns(documentthirdSec.RadioButtons);

            // games
            stemp += gamesthirdSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list games radio buttons
            stemp += this.FTDOutputListRbtns(gamesthirdSec.RadioButtons);

            // microsoft tools
            stemp += microsofttoolsthirdSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list microsoft tools radio buttons
            stemp += this.FTDOutputListRbtns(microsofttoolsthirdSec.RadioButtons);

            // multimedia tools
            stemp += multimediatoolsthirdSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list multimedia tools radio buttons
            stemp += this.FTDOutputListRbtns(multimediatoolsthirdSec.RadioButtons);

            // pro tools
            stemp += protoolsthirdSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list pro tools radio buttons
            stemp += this.FTDOutputListRbtns(protoolsthirdSec.RadioButtons);

            // utilities
            stemp += utilitiesthirdSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list utilities radio buttons
            stemp += this.FTDOutputListRbtns(utilitiesthirdSec.RadioButtons);

            // windows apps
            stemp += Environment.NewLine;
            stemp += windowsAppsSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list windows apps radio buttons
            stemp += this.FTDOutputListRbtns(windowsAppsSec.RadioButtons);

            // privacy and telemetry
            stemp += Environment.NewLine;
            stemp += privacytelemetrySec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list privacy and telemetry radio buttons
            stemp += this.FTDOutputListRbtns(privacytelemetrySec.RadioButtons);

            // UI personalization
            stemp += Environment.NewLine;
            stemp += uipersonSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list UI personalization
            stemp += this.FTDOutputListRbtns(uipersonSec.RadioButtons);

            // onedrive
            stemp += Environment.NewLine;
            stemp += onedriveSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list onedrive radio buttons
            stemp += this.FTDOutputListRbtns(onedriveSec.RadioButtons);

            // system
            stemp += Environment.NewLine;
            stemp += systemSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list system radio buttons
            stemp += this.FTDOutputListRbtns(systemSec.RadioButtons);

            // start menu
            stemp += Environment.NewLine;
            stemp += startmenuSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list start menu radio buttons
            stemp += this.FTDOutputListRbtns(startmenuSec.RadioButtons);

            // uwp apps
            stemp += Environment.NewLine;
            stemp += uwpappsSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list uwp apps radio buttons
            stemp += this.FTDOutputListRbtns(uwpappsSec.RadioButtons);

            // gaming
            stemp += Environment.NewLine;
            stemp += gamingSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list gaming radio buttons
            stemp += this.FTDOutputListRbtns(gamingSec.RadioButtons);

            // defender and security
            stemp += Environment.NewLine;
            stemp += defendersecuritySec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list defender and security radio buttons
            stemp += this.FTDOutputListRbtns(defendersecuritySec.RadioButtons);

            // context
            stemp += Environment.NewLine;
            stemp += contextmenuSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list context menu radio buttons
            stemp += this.FTDOutputListRbtns(contextmenuSec.RadioButtons);

            // other
            stemp += Environment.NewLine;
            stemp += otherSec.FindString;
            stemp += Environment.NewLine;
            stemp += Environment.NewLine;

            // list other radio buttons
            stemp += this.FTDOutputListRbtns(otherSec.RadioButtons);
            stemp += Environment.NewLine;

            // Without this end marker the last section, otherSec, would have no closing bound when
            // the text is cut up again.
            stemp += "<#end#>";

            // Each call replaces the earlier saved text.
            // FTDOpenCurrentRbtnSelectionsFromTempMemory reads it back.
            tempSaveRbtnsIntoMemory = stemp;
        }
    #endregion

    #region FTDOpenCurrentRbtnSelectionsFromTempMemory
        // FTDOpenCurrentRbtnSelectionsFromTempMemory
        public void FTDOpenCurrentRbtnSelectionsFromTempMemory ()
        {
            // The order is: parse the saved text into every SelectString, then call MakeSelectList
            // on each section, then check buttons from each section's SelectList.
            this.FTDOpenSelectFileForTempMemory(tempSaveRbtnsIntoMemory);

            // Runs for each of the twenty sections after its SelectString has just been set from
            // the saved text.
            browsersthirdSec.MakeSelectList();
            communicationsthirdSec.MakeSelectList();
            developmentthirdSec.MakeSelectList();
            documentthirdSec.MakeSelectList();
            gamesthirdSec.MakeSelectList();
            microsofttoolsthirdSec.MakeSelectList();
            multimediatoolsthirdSec.MakeSelectList();
            protoolsthirdSec.MakeSelectList();
            utilitiesthirdSec.MakeSelectList();
            windowsAppsSec.MakeSelectList();
            privacytelemetrySec.MakeSelectList();
            uipersonSec.MakeSelectList();
            onedriveSec.MakeSelectList();
            systemSec.MakeSelectList();
            startmenuSec.MakeSelectList();
            uwpappsSec.MakeSelectList();
            gamingSec.MakeSelectList();
            defendersecuritySec.MakeSelectList();
            contextmenuSec.MakeSelectList();
            otherSec.MakeSelectList();

            // Buttons are matched by Uid, so the new buttons must already be in each section's
            // RadioButtons list when this runs.
            this.FTDCheckAllRbtnsWithSelectList();
        }
    #endregion

    #region FTDAllSections
        // FTDAllSections
        internal List<Section> FTDAllSections ()
        {
            // The twenty sections in the order of the data, selection and tooltip files.
            return new List<Section> { browsersthirdSec, communicationsthirdSec, developmentthirdSec, documentthirdSec, gamesthirdSec,
                microsofttoolsthirdSec, multimediatoolsthirdSec, protoolsthirdSec, utilitiesthirdSec, windowsAppsSec, privacytelemetrySec,
                uipersonSec, onedriveSec, systemSec, startmenuSec, uwpappsSec, gamingSec, defendersecuritySec, contextmenuSec, otherSec };
        }
    #endregion

    #region FTDOpenSelectFileForTempMemory
        // FTDOpenSelectFileForTempMemory
        public void FTDOpenSelectFileForTempMemory (String stringSelect)
        {
            // Same layout and stripping as a selection file: each section runs from its marker to
            // the next one, the last to "<#end#>".
            String stempSelect = stringSelect.Replace("\n", "").Replace("\r", "").Replace("\t", "").Replace("\"", "").Replace(" ", "");
            // Gives the marker order; the section after each one supplies that section's closing
            // marker.
            List<Section> listSections = FTDAllSections();
            // Twenty passes, one per section, each cutting that section's own text.
            for (int i = 0; i < listSections.Count; i++)
            {
                // Every section ends at the next section's marker, and the last one, otherSec,
                // ends at "<#end#>".
                String stringNextFind = i + 1 < listSections.Count ? listSections[i + 1].FindString : "<#end#>";
                // This value is passed to FTDReturnFirstString as the amount it subtracts from the
                // next marker's position.
                int indexOfSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, listSections[i].FindString);
                // Example: in "<a>x,y,<b>" with markers "<a>" and "<b>", a passed value of 3
                // yields "x,y,", the text between the two markers.
                listSections[i].SelectString = this.FTDReturnFirstString(stempSelect, listSections[i].FindString, stringNextFind, indexOfSec);
            }
        }
    #endregion

    #region FTDOpenSelectFileAndCheckRbtns
        // FTDOpenSelectFileAndCheckRbtns
        public bool FTDOpenSelectFileAndCheckRbtns (String filenameSelect)
        {
            // A compatible selection file checks its radio buttons; any other leaves them as they are.
            bool boolCompatible = this.FTDOpenSelectFileAndReturnIfCompatible(filenameSelect);
            // Buttons are checked only on success. A missing or incompatible file leaves every
            // button and SelectString as it was.
            if (boolCompatible)
            {
                foreach (Section sec in FTDAllSections())
                {
                    // MakeSelectList is called for each section only after the whole file has been
                    // parsed into every SelectString.
                    sec.MakeSelectList();
                }
                // Checks each section's buttons whose Uid appears in that section's SelectList.
                this.FTDCheckAllRbtnsWithSelectList();
            }
            // The caller gets the same result FTDOpenSelectFileAndReturnIfCompatible produced, so
            // it can act on a refused file.
            return boolCompatible;
        }
    #endregion

    #region FTDRefreshFineTuningDebloaterTab
        // FTDRefreshFineTuningDebloaterTab
        public void FTDRefreshFineTuningDebloaterTab ()
        {
            // The selection is kept in memory while every radio button is made again in the
            // current mode with its labels, tooltips and theme.
            this.FTDOutputRbtnsToTempMemory();
            // The save above has to come first: the RadioButtons lists are emptied next, and after
            // that there would be no checked buttons left to record.
            this.FTDClearAllStackPanels();
            // All twenty sections' lists are emptied, so the builders below fill them with new
            // buttons only.
            foreach (Section sec in FTDAllSections())
            {
                // Without this step, buttons from before the refresh would stay in the lists next
                // to the new ones.
                sec.RadioButtons.Clear();
            }
            // Only the exact value "edit" builds buttons through FTDAddAllRbtnsToTabsWithReadEdit.
            // Every other value builds them the normal way.
            if (modeProgramState == "edit")
            {
                this.FTDAddAllRbtnsToTabsWithReadEdit();
            }
            else
            {
                this.FTDAddAllRbtnsToTabsNormal();
            }
            // Button labels come from the file ReturnFileNameBasedOnLang picks for the current
            // language, with the English names file passed as its other choice.
            this.FTDChangeRbtnContentsBasedOnFileName(ReturnFileNameBasedOnLang(currentTranslatedRadioButtonNamesPathAndFilenameFTD, englishFTDRadioButtonNamesPathAndFilename));
            // Earlier tooltip data is cleared before the tooltips are set again for the new
            // buttons.
            this.ClearToolTipsStringsListsDicts();
            this.CheckLanguageChangeRbtnsToolTips();
            // Templates are set button by button, so this has to run after the buttons are made.
            this.FTDChangeRbtnsThemeToCurrentSetting();
            // Restores the selection saved at the start of this method onto the rebuilt buttons.
            this.FTDOpenCurrentRbtnSelectionsFromTempMemory();
            // Runs the earlier search again so it applies to the new buttons.
            this.FTDRunSearchUsedBefore();
        }
    #endregion

    #region FTDChangeRbtnsToDark
        // FTDChangeRbtnsToDark
        public void FTDChangeRbtnsToDark ()
        {
            // Passes the dark pair of template keys. FTDChangeRbtnsTemplates decides which button
            // gets which key.
            this.FTDChangeRbtnsTemplates("styleRbtnDarkModeSteelBlue", "styleRbtnDarkModeDarkSlateBlue");
        }
    #endregion

    #region FTDChangeRbtnsToLight
        // FTDChangeRbtnsToLight
        public void FTDChangeRbtnsToLight ()
        {
            // The templates the radio buttons were made with.
            this.FTDChangeRbtnsTemplates("styleRbtnLightModeSkyBlue", "styleRbtnLightModePowderBlue");
        }
    #endregion

    #region FTDChangeRbtnsTemplates
        // FTDChangeRbtnsTemplates
        public void FTDChangeRbtnsTemplates (String templateFirstAndThird, String templateSecond)
        {
            // The Tag ends in the radio button's place in its row: 1 and 3 take the first
            // template, 2 the second.
            foreach (RadioButton r in listRbtnsFTD)
            {
                // Every button in listRbtnsFTD needs a Tag, and both keys must be found by
                // FindResource, which throws otherwise. Example: a Tag ending in "2" gets
                // templateSecond; one ending in "1", "3" or any other character gets
                // templateFirstAndThird.
                r.Template = (ControlTemplate)FindResource(r.Tag.ToString().EndsWith("2") ? templateSecond : templateFirstAndThird);
            }
        }
    #endregion

    #region Rbtn_Checked
        // Rbtn_Checked
        private void Rbtn_Checked (Object sender, RoutedEventArgs e)
        {
            // Checked comes before Click, so this marks the option as checked by this click. Code
            // that checks an option clears the mark again.
            ((RadioButton)sender).DataContext = true;
        }
    #endregion

    #region Rbtn_Clicked
        // Rbtn_Clicked
        private void Rbtn_Clicked (Object sender, RoutedEventArgs e)
        {
            // A click on an option that was already checked clears it, so a row can be left with
            // nothing chosen.
            RadioButton r = (RadioButton)sender;
            // Example: the user clicks an unchecked option. Checked sets the flag true, this
            // branch sets it back to false, and the option stays checked. A second click raises no
            // Checked event because the option is already checked, so the flag is still false and
            // the else branch clears the option. The cast needs DataContext to hold a bool.
            if ((bool)r.DataContext)
            {
                // Resetting the flag here is what lets the next click on this option clear it.
                r.DataContext = false;
            }
            else
            {
                // Clearing the option lets the next click raise Checked again, so the cycle starts
                // over.
                r.IsChecked = false;
            }
            // Runs after every click, whether the option ended up checked or cleared.
            this.FTDRunSearchUsedBefore();
        }
    #endregion

    #region FTDChangeRbtnsThemeToCurrentSetting
        // FTDChangeRbtnsThemeToCurrentSetting
        public void FTDChangeRbtnsThemeToCurrentSetting ()
        {
            // Any value other than "dark", null included, gives the light templates.
            if (MainWindow.themeSettingDarkLight == "dark")
            {
                FTDChangeRbtnsToDark();
            }
            else
            {
                FTDChangeRbtnsToLight();
            }
        }
    #endregion

    #region FTDUncheckListRbtns
        // FTDUncheckListRbtns
        public void FTDUncheckListRbtns (List<RadioButton> listRbtns)
        {
            // Only IsChecked changes; each button's DataContext flag is left as it was.
            foreach (RadioButton r in listRbtns)
            {
                r.IsChecked = false;
            }
        }
    #endregion

    #region FTDCheckAllRbtnsWithSelectList
        // FTDCheckAllRbtnsWithSelectList
        public void FTDCheckAllRbtnsWithSelectList ()
        {
            // browsers
            this.FTDCheckListRbtnsWithSelectList(browsersthirdSec.RadioButtons, browsersthirdSec.SelectList);

            // communications
            this.FTDCheckListRbtnsWithSelectList(communicationsthirdSec.RadioButtons, communicationsthirdSec.SelectList);

            // development
            this.FTDCheckListRbtnsWithSelectList(developmentthirdSec.RadioButtons, developmentthirdSec.SelectList);

            // document
            this.FTDCheckListRbtnsWithSelectList(documentthirdSec.RadioButtons, documentthirdSec.SelectList);

            // games
            this.FTDCheckListRbtnsWithSelectList(gamesthirdSec.RadioButtons, gamesthirdSec.SelectList);

            // microsoft tools
            this.FTDCheckListRbtnsWithSelectList(microsofttoolsthirdSec.RadioButtons, microsofttoolsthirdSec.SelectList);

            // multimedia tools
            this.FTDCheckListRbtnsWithSelectList(multimediatoolsthirdSec.RadioButtons, multimediatoolsthirdSec.SelectList);

            // pro tools
            this.FTDCheckListRbtnsWithSelectList(protoolsthirdSec.RadioButtons, protoolsthirdSec.SelectList);

            // utilities
            this.FTDCheckListRbtnsWithSelectList(utilitiesthirdSec.RadioButtons, utilitiesthirdSec.SelectList);

            // windows apps
            this.FTDCheckListRbtnsWithSelectList(windowsAppsSec.RadioButtons, windowsAppsSec.SelectList);

            // privacy and telemetry
            this.FTDCheckListRbtnsWithSelectList(privacytelemetrySec.RadioButtons, privacytelemetrySec.SelectList);

            // UI personalisation
            this.FTDCheckListRbtnsWithSelectList(uipersonSec.RadioButtons, uipersonSec.SelectList);

            // onedrive
            this.FTDCheckListRbtnsWithSelectList(onedriveSec.RadioButtons, onedriveSec.SelectList);

            // system
            this.FTDCheckListRbtnsWithSelectList(systemSec.RadioButtons, systemSec.SelectList);

            // start menu
            this.FTDCheckListRbtnsWithSelectList(startmenuSec.RadioButtons, startmenuSec.SelectList);

            // uwp apps
            this.FTDCheckListRbtnsWithSelectList(uwpappsSec.RadioButtons, uwpappsSec.SelectList);

            // gaming
            this.FTDCheckListRbtnsWithSelectList(gamingSec.RadioButtons, gamingSec.SelectList);

            // defender and security
            this.FTDCheckListRbtnsWithSelectList(defendersecuritySec.RadioButtons, defendersecuritySec.SelectList);

            // context menu
            this.FTDCheckListRbtnsWithSelectList(contextmenuSec.RadioButtons, contextmenuSec.SelectList);

            // Other
            this.FTDCheckListRbtnsWithSelectList(otherSec.RadioButtons, otherSec.SelectList);
        }
    #endregion

    #region FTDCheckListRbtnsWithSelectList
        // FTDCheckListRbtnsWithSelectList
        public void FTDCheckListRbtnsWithSelectList (List<RadioButton> listRbtns, List<String> listSelect)
        {
            // Runs once per name in listSelect, and each name is checked against every button. A
            // duplicate name only checks the same button again.
            foreach (String s in listSelect)
            {
                // An empty listSelect or an empty button list leaves every button as it was.
                // Buttons are only ever checked here, never unchecked.
                foreach (RadioButton r in listRbtns)
                {
                    // Names match Uid exactly and case-sensitively. A name with no matching button
                    // is skipped without any message.
                    if (r.Uid.ToString() == s)
                    {
                        // Radio buttons in one group uncheck each other. If two names fall in the
                        // same group, the one that comes later in listSelect stays checked.
                        r.IsChecked = true;
                        // Checked by code, not by a click: clears Rbtn_Checked's mark, so one
                        // click clears the option again.
                        r.DataContext = false;
                    }
                }
            }
        }
    #endregion

    #region FTDOpenSelectFileAndReturnIfCompatible
        // FTDOpenSelectFileAndReturnIfCompatible
        public bool FTDOpenSelectFileAndReturnIfCompatible (String filenameSelect)
        {
            if (CheckFileExists(filenameSelect))
            {
                // The raw text is kept in stringFTDSelect even if the file turns out to be
                // incompatible below.
                stringFTDSelect = File.ReadAllText(filenameSelect);

                // Newlines, tabs, quotes and spaces are removed, so a written line such as a tab,
                // "Foo" in quotes and a comma becomes Foo followed by a comma. Markers are
                // searched for in this stripped text.
                String stempSelect = stringFTDSelect.Replace("\n", "").Replace("\r", "").Replace("\t", "").Replace("\"", "").Replace(" ", "");
                // Goes up by one for each expected marker found anywhere in the stripped text.
                int compatibilityCount = 0;
                // The twenty section markers plus "<#end#>".
                int compatibilityLength = 21;

                // Only whether each marker is present is counted here; the order of the markers is
                // not checked.
                if (stempSelect.IndexOf(browsersthirdSec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(communicationsthirdSec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(developmentthirdSec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(documentthirdSec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(gamesthirdSec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(microsofttoolsthirdSec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(multimediatoolsthirdSec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(protoolsthirdSec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(utilitiesthirdSec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(windowsAppsSec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(privacytelemetrySec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(uipersonSec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(onedriveSec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(systemSec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(startmenuSec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(uwpappsSec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(gamingSec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(defendersecuritySec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(contextmenuSec.FindString) != -1) { compatibilityCount++; }
                if (stempSelect.IndexOf(otherSec.FindString) != -1) { compatibilityCount++; }
                // Example: a file with all twenty section markers but no "<#end#>" reaches 20, not
                // 21, and is refused.
                if (stempSelect.IndexOf("<#end#>") != -1) { compatibilityCount++; }

                // Only when every one of the 21 markers is found does the file count as compatible
                // and get cut into sections.
                if (compatibilityCount == compatibilityLength)
                {
                    // This field records the result of the last open and is also the value
                    // returned.
                    boolOpenMenuSelectFileCompatible = true;

                    // browsers
                    int indexOfbrowsersthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, browsersthirdSec.FindString);
                    // Each section is cut from just after its own marker to the next section's
                    // marker, in FTDAllSections order.
                    browsersthirdSec.SelectString = this.FTDReturnFirstString(stempSelect, browsersthirdSec.FindString, communicationsthirdSec.FindString, indexOfbrowsersthirdSec);

                    // communications
                    int indexOfcommunicationsthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, communicationsthirdSec.FindString);
                    communicationsthirdSec.SelectString = this.FTDReturnFirstString(stempSelect, communicationsthirdSec.FindString, developmentthirdSec.FindString, indexOfcommunicationsthirdSec);

                    // development
                    int indexOfdevelopmentthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, developmentthirdSec.FindString);
                    developmentthirdSec.SelectString = this.FTDReturnFirstString(stempSelect, developmentthirdSec.FindString, documentthirdSec.FindString, indexOfdevelopmentthirdSec);

                    // document
                    int indexOfdocumentthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, documentthirdSec.FindString);
                    documentthirdSec.SelectString = this.FTDReturnFirstString(stempSelect, documentthirdSec.FindString, gamesthirdSec.FindString, indexOfdocumentthirdSec);

                    // games
                    int indexOfgamesthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, gamesthirdSec.FindString);
                    gamesthirdSec.SelectString = this.FTDReturnFirstString(stempSelect, gamesthirdSec.FindString, microsofttoolsthirdSec.FindString, indexOfgamesthirdSec);

                    // microsoft tools
                    int indexOfmicrosofttoolsthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, microsofttoolsthirdSec.FindString);
                    microsofttoolsthirdSec.SelectString = this.FTDReturnFirstString(stempSelect, microsofttoolsthirdSec.FindString, multimediatoolsthirdSec.FindString, indexOfmicrosofttoolsthirdSec);

                    // multimedia tools
                    int indexOfmultimediatoolsthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, multimediatoolsthirdSec.FindString);
                    multimediatoolsthirdSec.SelectString = this.FTDReturnFirstString(stempSelect, multimediatoolsthirdSec.FindString, protoolsthirdSec.FindString, indexOfmultimediatoolsthirdSec);

                    // pro tools
                    int indexOfprotoolsthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, protoolsthirdSec.FindString);
                    protoolsthirdSec.SelectString = this.FTDReturnFirstString(stempSelect, protoolsthirdSec.FindString, utilitiesthirdSec.FindString, indexOfprotoolsthirdSec);

                    // utilities
                    int indexOfutilitiesthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, utilitiesthirdSec.FindString);
                    utilitiesthirdSec.SelectString = this.FTDReturnFirstString(stempSelect, utilitiesthirdSec.FindString, windowsAppsSec.FindString, indexOfutilitiesthirdSec);

                    // windows apps
                    int indexOfwindowsAppsSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, windowsAppsSec.FindString);
                    windowsAppsSec.SelectString = this.FTDReturnFirstString(stempSelect, windowsAppsSec.FindString, privacytelemetrySec.FindString, indexOfwindowsAppsSec);

                    // privacy and telemetry
                    int indexOfprivacytelemetrySec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, privacytelemetrySec.FindString);
                    privacytelemetrySec.SelectString = this.FTDReturnFirstString(stempSelect, privacytelemetrySec.FindString, uipersonSec.FindString, indexOfprivacytelemetrySec);

                    // UI personalization
                    int indexOfuipersonSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, uipersonSec.FindString);
                    uipersonSec.SelectString = this.FTDReturnFirstString(stempSelect, uipersonSec.FindString, onedriveSec.FindString, indexOfuipersonSec);

                    // onedrive
                    int indexOfonedriveSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, onedriveSec.FindString);
                    onedriveSec.SelectString = this.FTDReturnFirstString(stempSelect, onedriveSec.FindString, systemSec.FindString, indexOfonedriveSec);

                    // system
                    int indexOfsystemSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, systemSec.FindString);
                    systemSec.SelectString = this.FTDReturnFirstString(stempSelect, systemSec.FindString, startmenuSec.FindString, indexOfsystemSec);

                    // start menu
                    int indexOfstartmenuSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, startmenuSec.FindString);
                    startmenuSec.SelectString = this.FTDReturnFirstString(stempSelect, startmenuSec.FindString, uwpappsSec.FindString, indexOfstartmenuSec);

                    // uwp apps
                    int indexOfuwpappsSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, uwpappsSec.FindString);
                    uwpappsSec.SelectString = this.FTDReturnFirstString(stempSelect, uwpappsSec.FindString, gamingSec.FindString, indexOfuwpappsSec);

                    // gaming
                    int indexOfgamingSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, gamingSec.FindString);
                    gamingSec.SelectString = this.FTDReturnFirstString(stempSelect, gamingSec.FindString, defendersecuritySec.FindString, indexOfgamingSec);

                    // defender and security
                    int indexOfdefendersecuritySec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, defendersecuritySec.FindString);
                    defendersecuritySec.SelectString = this.FTDReturnFirstString(stempSelect, defendersecuritySec.FindString, contextmenuSec.FindString, indexOfdefendersecuritySec);

                    // context menu
                    int indexOfcontextmenuSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, contextmenuSec.FindString);
                    contextmenuSec.SelectString = FTDReturnFirstString(stempSelect, contextmenuSec.FindString, otherSec.FindString, indexOfcontextmenuSec);

                    // other
                    int indexOfotherSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, otherSec.FindString);
                    // otherSec is last, so its text ends at "<#end#>" and not at another section's
                    // marker.
                    otherSec.SelectString = this.FTDReturnFirstString(stempSelect, otherSec.FindString, "<#end#>", indexOfotherSec);

                    // The status bar shows the loaded file's name with the load message.
                    OutputStatusBarMessage(filenameSelect, "sftdrbtnselectionfileloadmessage");
                }
                else
                {
                    // An incompatible file leaves every section's SelectString as it was. Only
                    // stringFTDSelect holds the new text.
                    boolOpenMenuSelectFileCompatible = false;
                    // Names the refused file before the not-compatible message.
                    ModernWpf.MessageBox.Show(filenameSelect + " " + sftdrbtnselectionfileloadnotcompmessage);
                }
            }
            else
            {
                // When the file is missing, a message is shown, no section's SelectString is
                // changed and false is returned.
                boolOpenMenuSelectFileCompatible = false;
                // The file name and the not-found message are joined here without a separator.
                String stemp = filenameSelect + sftdselectionfilenotfoundmessage;
                ModernWpf.MessageBox.Show(stemp);
            }

            // True only when the file exists and all 21 markers were found.
            return boolOpenMenuSelectFileCompatible;
        }
    #endregion
    
    #region FTDOutputRbtnsFromTab
        // FTDOutputRbtnsFromTab
        public String FTDOutputRbtnsFromTab (List<RadioButton> listRbtns)
        {
            // Each checked button adds one line, so a list with nothing checked returns an empty
            // string.
            String stemp = "";

            // output if radiobuttons are checked
            for (int i = 0; i < listRbtns.Count(); i++)
            {
                // GetValueOrDefault treats an indeterminate (null) IsChecked as not checked.
                if (listRbtns[i].IsChecked.GetValueOrDefault())
                {
                    // Buttons with no Name are never written out.
                    if (listRbtns[i].Name != null && listRbtns[i].Name.ToString() != "")
                    {
                        // The LeaveAlone and None choices are never written, so when one of them
                        // is chosen the row adds nothing to the output.
                        if (listRbtns[i].Name.ToString() != "LeaveAlone")
                        {
                            if (listRbtns[i].Name.ToString() != "None")
                            {
                                // Example: a checked button named Foo adds a tab, "Foo" in quotes,
                                // a comma and a newline. The selection readers strip this back to
                                // Foo followed by a comma.
                                stemp += "\t";
                                stemp += "\"";
                                stemp += listRbtns[i].Name.ToString();
                                stemp += "\"";
                                stemp += ",";
                                stemp += Environment.NewLine;
                            }
                        }
                    }
                }
            }

            // Names come out in the order of the list.
            return stemp;
        }
    #endregion

    #region FTDReturnFirstString
        // FTDReturnFirstString
        public String FTDReturnFirstString (String stringHolder, String stringFirstFind, String stringSecondFind, Int32 substractRet)
        {
            // The cut starts just after the first occurrence of stringFirstFind and is
            // IndexOf(stringSecondFind) minus substractRet characters long, so substractRet must
            // equal that start position. Example: in "<a>x,y,<b>", "<a>" is at 0 with length 3 and
            // "<b>" is at 7; with substractRet 3 this is Substring(3, 4), which gives "x,y,". If
            // the second marker is missing or comes earlier, the length is out of range and
            // Substring throws.
            return stringHolder.Substring(stringHolder.IndexOf(stringFirstFind) + stringFirstFind.Length, stringHolder.IndexOf(stringSecondFind) - substractRet);
        }
    #endregion
    
    #region TabControl_SelectionChanged
        // Fine tuning tab_SelectionChanged
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The handler must be attached to a TabControl whose selected item is a TabItem,
            // because the as casts below are used without any null check.
            TabControl selectedTabControl = sender as TabControl;
            TabItem selectedTabItem = selectedTabControl.SelectedItem as TabItem;
            String selectedName = selectedTabItem.Name;

            // windows 10 debloater section
            if (selectedName == "ezdebloatertabitem")
            {
                // The first argument is left empty and the second is a message key.
                OutputStatusBarMessage("", "swelcomemessage");
                tbkStatus.Foreground = Brushes.Black;
                tbkStatus.Background = Brushes.Transparent;
            }
            // additional actions section
            else if (selectedName == "advanceddebloatertabitem")
            {
                // Shown when the additional actions tab is selected.
                OutputStatusBarMessage("", "saddstatusbarmessage");
            }
            // fine tuning section
            else if (selectedName == "finetuningtabitem")
            {
                // fine tuning sub menu
                TabItem subtabname = Tabs2.SelectedItem as TabItem;

                // When Tabs2 has no selected TabItem, the general fine-tuning message is shown.
                if (subtabname != null)
                {
                    String substring = subtabname.Name.ToString();

                    // Only the output sub-tab gets its own message; all other sub-tabs share one.
                    if (substring == "outputtabitem")
                    {
                        OutputStatusBarMessage("", "sftdoutputmessage");
                    }
                    else
                    {
                        OutputStatusBarMessage("", "sftdothermessage");
                    }
                }
                else
                {
                    OutputStatusBarMessage("", "sftdothermessage");
                }
            }
            else
            {
                // Any other top-level tab also shows the general fine-tuning message.
                OutputStatusBarMessage("", "sftdothermessage");
            }
        // Runs after every branch, so the status bar colours always end up matching the theme
        // setting.
        StatusBarChangeColourUsingCurrentThemeSetting();
        }
    #endregion
    
    #region StatusBarChangeColourUsingCurrentThemeSetting
        // StatusBarChangeColourUsingCurrentThemeSetting
        public void StatusBarChangeColourUsingCurrentThemeSetting ()
        {
            // Any value other than "dark" gives black text. The background is transparent in both
            // cases.
            if (MainWindow.themeSettingDarkLight == "dark")
            {
                tbkStatus.Foreground = Brushes.White;
                tbkStatus.Background = Brushes.Transparent;
            }
            else
            {
                tbkStatus.Foreground = Brushes.Black;
                tbkStatus.Background = Brushes.Transparent;
            }
        }
    #endregion

    #region FTDReadEditWindow
        /// <summary>
        /// Handles the per-option read/edit buttons. The button's DataContext must be the
        /// RadioButton it belongs to, and its Name must have at least three characters before the
        /// function name.
        /// </summary>
        public void FTDReadEditWindow (Object sender, EventArgs e)
        {
            // Get the button that raised the event.
            Button btn = sender as Button;

            // Get the RadioButton bound to the button.
            RadioButton lbi = btn.DataContext as RadioButton;

            // Strip the button name prefix to get the Function that was hit.
            String stemp = btn.Name.ToString().Substring(3);
            // Example: a button whose Name is a three-character prefix followed by Foo gives
            // "Function Foo". The field is set even for LeaveAlone and None, which open no window.
            functionNameReadEdit = "Function " + stemp;

            // RadioButton list has Leave Alone and None radiobuttons. Proper function setting should be returned for the others.
            if (stemp != "LeaveAlone" && stemp != "None")
            {
                // The window gets the function name and the option's RadioButton.
                FTDReadEdit wFTDREdit = new FTDReadEdit(functionNameReadEdit, lbi);
                wFTDREdit.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                // ShowDialog blocks until the window is closed, so this handler returns only after
                // that.
                wFTDREdit.ShowDialog();
            }
        }
    #endregion

    #region OpenUIFileSelection
        // OpenUIFileSelection
        public void OpenUIFileSelection (String filenameUISelection)
        {
            // When the file is missing, stringUI keeps its earlier value and a message names the
            // file.
            if (CheckFileExists(filenameUISelection))
            {
                // The whole file is read as one string, with nothing stripped or checked.
                stringUI = File.ReadAllText(filenameUISelection);
            }
            else
            {
                // The file name and the message are joined with a space.
                String stemp = filenameUISelection + " " + sfiledoesnotexistmessage;
                ModernWpf.MessageBox.Show(stemp);
            }
        }
    #endregion

    #region OpenToolTipsFileSelection
        // OpenToolTipsFileSelection
        public void OpenToolTipsFileSelection (String filenameToolTipsSelection)
        {
            // When the file is missing, every ToolTipsString keeps its earlier value and a message
            // is shown.
            if (CheckFileExists(filenameToolTipsSelection))
            {
                // Cleared first, so the field never holds older text once the read has started.
                stringFTDToolTips = "";
                stringFTDToolTips = File.ReadAllText(filenameToolTipsSelection);

                // Only line breaks are removed here; tabs, quotes and spaces stay, unlike in the
                // selection readers. Tooltip text keeps its spacing, and the markers are matched
                // as written.
                String stempSelect = stringFTDToolTips.Replace("\n", "").Replace("\r", "");

                // browsers
                int indexOfbrowsersthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, browsersthirdSec.FindString);
                // There is no marker count here. Each cut expects all twenty markers and "<#end#>"
                // to be present, each after the one before.
                browsersthirdSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, browsersthirdSec.FindString, communicationsthirdSec.FindString, indexOfbrowsersthirdSec);

                // communications
                int indexOfcommunicationsthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, communicationsthirdSec.FindString);
                communicationsthirdSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, communicationsthirdSec.FindString, developmentthirdSec.FindString, indexOfcommunicationsthirdSec);

                // development
                int indexOfdevelopmentthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, developmentthirdSec.FindString);
                developmentthirdSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, developmentthirdSec.FindString, documentthirdSec.FindString, indexOfdevelopmentthirdSec);

                // document
                int indexOfdocumentthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, documentthirdSec.FindString);
                documentthirdSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, documentthirdSec.FindString, gamesthirdSec.FindString, indexOfdocumentthirdSec);

                // games
                int indexOfgamesthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, gamesthirdSec.FindString);
                gamesthirdSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, gamesthirdSec.FindString, microsofttoolsthirdSec.FindString, indexOfgamesthirdSec);

                // microsoft tools
                int indexOfmicrosofttoolsthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, microsofttoolsthirdSec.FindString);
                microsofttoolsthirdSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, microsofttoolsthirdSec.FindString, multimediatoolsthirdSec.FindString, indexOfmicrosofttoolsthirdSec);

                // multimedia tools
                int indexOfmultimediatoolsthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, multimediatoolsthirdSec.FindString);
                multimediatoolsthirdSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, multimediatoolsthirdSec.FindString, protoolsthirdSec.FindString, indexOfmultimediatoolsthirdSec);

                // pro tools
                int indexOfprotoolsthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, protoolsthirdSec.FindString);
                protoolsthirdSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, protoolsthirdSec.FindString, utilitiesthirdSec.FindString, indexOfprotoolsthirdSec);

                // utilities
                int indexOfutilitiesthirdSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, utilitiesthirdSec.FindString);
                utilitiesthirdSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, utilitiesthirdSec.FindString, windowsAppsSec.FindString, indexOfutilitiesthirdSec);

                // windows apps
                int indexOfwindowsAppsSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, windowsAppsSec.FindString);
                windowsAppsSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, windowsAppsSec.FindString, privacytelemetrySec.FindString, indexOfwindowsAppsSec);

                // privacy and telemetry
                int indexOfprivacytelemetrySec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, privacytelemetrySec.FindString);
                privacytelemetrySec.ToolTipsString = this.FTDReturnFirstString(stempSelect, privacytelemetrySec.FindString, uipersonSec.FindString, indexOfprivacytelemetrySec);

                // UI personalization
                int indexOfuipersonSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, uipersonSec.FindString);
                uipersonSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, uipersonSec.FindString, onedriveSec.FindString, indexOfuipersonSec);

                // onedrive
                int indexOfonedriveSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, onedriveSec.FindString);
                onedriveSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, onedriveSec.FindString, systemSec.FindString, indexOfonedriveSec);

                // system
                int indexOfsystemSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, systemSec.FindString);
                systemSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, systemSec.FindString, startmenuSec.FindString, indexOfsystemSec);

                // start menu
                int indexOfstartmenuSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, startmenuSec.FindString);
                startmenuSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, startmenuSec.FindString, uwpappsSec.FindString, indexOfstartmenuSec);

                // uwp apps
                int indexOfuwpappsSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, uwpappsSec.FindString);
                uwpappsSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, uwpappsSec.FindString, gamingSec.FindString, indexOfuwpappsSec);

                // gaming
                int indexOfgamingSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, gamingSec.FindString);
                gamingSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, gamingSec.FindString, defendersecuritySec.FindString, indexOfgamingSec);

                // defender and security
                int indexOfdefendersecuritySec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, defendersecuritySec.FindString);
                defendersecuritySec.ToolTipsString = this.FTDReturnFirstString(stempSelect, defendersecuritySec.FindString, contextmenuSec.FindString, indexOfdefendersecuritySec);

                // context menu
                int indexOfcontextmenuSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, contextmenuSec.FindString);
                contextmenuSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, contextmenuSec.FindString, otherSec.FindString, indexOfcontextmenuSec);

                // other
                int indexOfotherSec = this.FTDReturnFindStringIndexAddStringLength(stempSelect, otherSec.FindString);
                // The last section's tooltips run up to "<#end#>".
                otherSec.ToolTipsString = this.FTDReturnFirstString(stempSelect, otherSec.FindString, "<#end#>", indexOfotherSec);
            }
            else
            {
                // Uses the same missing-file message as OpenUIFileSelection.
                String stemp = filenameToolTipsSelection + " " + sfiledoesnotexistmessage;
                ModernWpf.MessageBox.Show(stemp);
            }
        }
    #endregion
    }
}
