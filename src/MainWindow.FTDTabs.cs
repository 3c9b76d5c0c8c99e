/*
 * Builds the radio-button grids of the FTD tabs from twenty section objects, each holding a
 * StringList of option texts and a RadioButtons list. The bulk methods replace the shared
 * listRbtnsFTD, call one builder per section StackPanel, and only then call
 * FTDAddToolTipsToAllRbtns, so every button exists before tooltips are attached. Each builder adds
 * three column panels to the section panel and groups the options into horizontal row panels of
 * two or three. It picks a column from the index of a row's first option and records every button
 * both in the section's RadioButtons and in listRbtnsFTD. The ReadEdit variants also place an "RE"
 * button after each option, and ClearToolTipsStringsListsDicts gives every section empty tooltip
 * containers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Runtime;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;

namespace Windows10Debloater
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Resets the tooltip text, tooltip list and tooltip dictionary on all twenty section
        /// objects, the same twenty the builders below walk through.
        /// </summary>
        private void ClearToolTipsStringsListsDicts()
        {
            // An empty string rather than null, so code that appends to ToolTipsString can run
            // right after this reset.
            browsersthirdSec.ToolTipsString = ""; communicationsthirdSec.ToolTipsString = ""; developmentthirdSec.ToolTipsString = "";
            documentthirdSec.ToolTipsString = ""; gamesthirdSec.ToolTipsString = ""; microsofttoolsthirdSec.ToolTipsString = "";
            multimediatoolsthirdSec.ToolTipsString = ""; protoolsthirdSec.ToolTipsString = ""; utilitiesthirdSec.ToolTipsString = "";
            windowsAppsSec.ToolTipsString = ""; privacytelemetrySec.ToolTipsString = ""; uipersonSec.ToolTipsString = "";
            onedriveSec.ToolTipsString = ""; systemSec.ToolTipsString = ""; startmenuSec.ToolTipsString = ""; uwpappsSec.ToolTipsString = "";
            gamingSec.ToolTipsString = ""; defendersecuritySec.ToolTipsString = ""; contextmenuSec.ToolTipsString = ""; otherSec.ToolTipsString = "";
            // New List and Dictionary instances are assigned instead of clearing the old ones, so
            // any other holder of a reference to an old collection keeps its old contents.
            browsersthirdSec.ToolTipList = new List<string>(); communicationsthirdSec.ToolTipList = new List<string>(); developmentthirdSec.ToolTipList = new List<string>();
            documentthirdSec.ToolTipList = new List<string>(); gamesthirdSec.ToolTipList = new List<string>(); microsofttoolsthirdSec.ToolTipList = new List<string>();
            multimediatoolsthirdSec.ToolTipList = new List<string>(); protoolsthirdSec.ToolTipList = new List<string>(); utilitiesthirdSec.ToolTipList = new List<string>();
            windowsAppsSec.ToolTipList = new List<string>(); privacytelemetrySec.ToolTipList = new List<string>(); uipersonSec.ToolTipList = new List<string>();
            onedriveSec.ToolTipList = new List<string>(); systemSec.ToolTipList = new List<string>(); startmenuSec.ToolTipList = new List<string>(); uwpappsSec.ToolTipList = new List<string>();
            gamingSec.ToolTipList = new List<string>(); defendersecuritySec.ToolTipList = new List<string>(); contextmenuSec.ToolTipList = new List<string>(); otherSec.ToolTipList = new List<string>();
            browsersthirdSec.ToolTipsDict = new Dictionary<string, string>(); communicationsthirdSec.ToolTipsDict = new Dictionary<string, string>();
            developmentthirdSec.ToolTipsDict = new Dictionary<string, string>(); documentthirdSec.ToolTipsDict = new Dictionary<string, string>(); gamesthirdSec.ToolTipsDict = new Dictionary<string, string>();
            microsofttoolsthirdSec.ToolTipsDict = new Dictionary<string, string>(); multimediatoolsthirdSec.ToolTipsDict = new Dictionary<string, string>(); protoolsthirdSec.ToolTipsDict = new Dictionary<string, string>();
            utilitiesthirdSec.ToolTipsDict = new Dictionary<string, string>(); windowsAppsSec.ToolTipsDict = new Dictionary<string, string>(); privacytelemetrySec.ToolTipsDict = new Dictionary<string, string>();
            uipersonSec.ToolTipsDict = new Dictionary<string, string>(); onedriveSec.ToolTipsDict = new Dictionary<string, string>(); systemSec.ToolTipsDict = new Dictionary<string, string>();
            startmenuSec.ToolTipsDict = new Dictionary<string, string>(); uwpappsSec.ToolTipsDict = new Dictionary<string, string>();
            gamingSec.ToolTipsDict = new Dictionary<string, string>(); defendersecuritySec.ToolTipsDict = new Dictionary<string, string>(); contextmenuSec.ToolTipsDict = new Dictionary<string, string>();
            otherSec.ToolTipsDict = new Dictionary<string, string>();
        }

        /// <summary>
        /// Builds the buttons for every section the same way FTDAddAllRbtnsToTabsNormal does, but
        /// listRbtnsFTD is neither replaced nor filled with tooltips here, so the new buttons are
        /// appended to whatever the list already holds.
        /// </summary>
        private void FTDMakeRbtnsForAllSections()
        {
            // Each builder appends to its StackPanel and to the section's RadioButtons without
            // clearing either, so a second run on the same panels adds a second set of columns and
            // buttons.
            FTDAddRbtnsToTabsNormal(spBrowsersThird, browsersthirdSec.StringList, browsersthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spCommunicationsThird, communicationsthirdSec.StringList, communicationsthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spDevelopmentThird, developmentthirdSec.StringList, developmentthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spDocumentThird, documentthirdSec.StringList, documentthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spGamesThird, gamesthirdSec.StringList, gamesthirdSec.RadioButtons);
            FTDAddRbtnsToTabsNormal(spMicrosoftToolsThird, microsofttoolsthirdSec.StringList, microsofttoolsthirdSec.RadioButtons);
            FTDAddRbtnsToTabsNormal(spMultimediaToolsThird, multimediatoolsthirdSec.StringList, multimediatoolsthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spProToolsThird, protoolsthirdSec.StringList, protoolsthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spUtilitiesThird, utilitiesthirdSec.StringList, utilitiesthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spWindowsApps, windowsAppsSec.StringList, windowsAppsSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spPrivacyTelemetry, privacytelemetrySec.StringList, privacytelemetrySec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spUIPersonalization, uipersonSec.StringList, uipersonSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spOneDrive, onedriveSec.StringList, onedriveSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spSystem, systemSec.StringList, systemSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spStartMenu, startmenuSec.StringList, startmenuSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spUWPApps, uwpappsSec.StringList, uwpappsSec.RadioButtons);
            FTDAddRbtnsToTabsNormal(spGaming, gamingSec.StringList, gamingSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spDefenderSecurity, defendersecuritySec.StringList, defendersecuritySec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spContextMenu, contextmenuSec.StringList, contextmenuSec.RadioButtons);
            // Only the "other" section uses the three-option layout; every other section gets two
            // options per row.
            FTDAddRbtnsToTabs3Options(spOther, otherSec.StringList, otherSec.RadioButtons);

        }

        /// <summary>
        /// Calls MakeList once on each of the twenty section objects, in the same order the tab
        /// builders use.
        /// </summary>
        private void FTDMakeListForAllSections()
        {
            browsersthirdSec.MakeList(); communicationsthirdSec.MakeList(); developmentthirdSec.MakeList(); documentthirdSec.MakeList(); gamesthirdSec.MakeList();
            microsofttoolsthirdSec.MakeList(); multimediatoolsthirdSec.MakeList(); protoolsthirdSec.MakeList(); utilitiesthirdSec.MakeList(); windowsAppsSec.MakeList();
            privacytelemetrySec.MakeList(); uipersonSec.MakeList(); onedriveSec.MakeList(); systemSec.MakeList(); startmenuSec.MakeList(); uwpappsSec.MakeList();
            gamingSec.MakeList(); defendersecuritySec.MakeList(); contextmenuSec.MakeList(); otherSec.MakeList();
        }

        

        /// <summary>
        /// Rebuilds all tabs in the plain layout: listRbtnsFTD starts empty, every section is laid
        /// out, and tooltips are attached last.
        /// </summary>
        public void FTDAddAllRbtnsToTabsNormal()
        {
            // A new list is assigned, so after this call listRbtnsFTD holds only the buttons made
            // by this pass, across all sections and in section order.
            listRbtnsFTD = new List<RadioButton>();            
            FTDAddRbtnsToTabsNormal(spBrowsersThird, browsersthirdSec.StringList, browsersthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spCommunicationsThird, communicationsthirdSec.StringList, communicationsthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spDevelopmentThird, developmentthirdSec.StringList, developmentthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spDocumentThird, documentthirdSec.StringList, documentthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spGamesThird, gamesthirdSec.StringList, gamesthirdSec.RadioButtons);
            FTDAddRbtnsToTabsNormal(spMicrosoftToolsThird, microsofttoolsthirdSec.StringList, microsofttoolsthirdSec.RadioButtons);
            FTDAddRbtnsToTabsNormal(spMultimediaToolsThird, multimediatoolsthirdSec.StringList, multimediatoolsthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spProToolsThird, protoolsthirdSec.StringList, protoolsthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spUtilitiesThird, utilitiesthirdSec.StringList, utilitiesthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spWindowsApps, windowsAppsSec.StringList, windowsAppsSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spPrivacyTelemetry, privacytelemetrySec.StringList, privacytelemetrySec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spUIPersonalization, uipersonSec.StringList, uipersonSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spOneDrive, onedriveSec.StringList, onedriveSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spSystem, systemSec.StringList, systemSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spStartMenu, startmenuSec.StringList, startmenuSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spUWPApps, uwpappsSec.StringList, uwpappsSec.RadioButtons);
            FTDAddRbtnsToTabsNormal(spGaming, gamingSec.StringList, gamingSec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spDefenderSecurity, defendersecuritySec.StringList, defendersecuritySec.RadioButtons);            
            FTDAddRbtnsToTabsNormal(spContextMenu, contextmenuSec.StringList, contextmenuSec.RadioButtons);            
            FTDAddRbtnsToTabs3Options(spOther, otherSec.StringList, otherSec.RadioButtons);
            // Runs after the last builder, so it comes only after every section's buttons have
            // been created.
            FTDAddToolTipsToAllRbtns();

        }

        /// <summary>
        /// Same pass as FTDAddAllRbtnsToTabsNormal, but each option also gets an "RE" button that
        /// opens FTDReadEditWindow.
        /// </summary>
        public void FTDAddAllRbtnsToTabsWithReadEdit()
        {
            // Replaced here as well, so buttons from an earlier plain or ReadEdit pass are not
            // carried into this one.
            listRbtnsFTD = new List<RadioButton>();            
            FTDAddRbtnsToTabsWithReadEdit(spBrowsersThird, browsersthirdSec.StringList, browsersthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsWithReadEdit(spCommunicationsThird, communicationsthirdSec.StringList, communicationsthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsWithReadEdit(spDevelopmentThird, developmentthirdSec.StringList, developmentthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsWithReadEdit(spDocumentThird, documentthirdSec.StringList, documentthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsWithReadEdit(spGamesThird, gamesthirdSec.StringList, gamesthirdSec.RadioButtons);
            FTDAddRbtnsToTabsWithReadEdit(spMicrosoftToolsThird, microsofttoolsthirdSec.StringList, microsofttoolsthirdSec.RadioButtons);
            FTDAddRbtnsToTabsWithReadEdit(spMultimediaToolsThird, multimediatoolsthirdSec.StringList, multimediatoolsthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsWithReadEdit(spProToolsThird, protoolsthirdSec.StringList, protoolsthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsWithReadEdit(spUtilitiesThird, utilitiesthirdSec.StringList, utilitiesthirdSec.RadioButtons);            
            FTDAddRbtnsToTabsWithReadEdit(spWindowsApps, windowsAppsSec.StringList, windowsAppsSec.RadioButtons);            
            FTDAddRbtnsToTabsWithReadEdit(spPrivacyTelemetry, privacytelemetrySec.StringList, privacytelemetrySec.RadioButtons);            
            FTDAddRbtnsToTabsWithReadEdit(spUIPersonalization, uipersonSec.StringList, uipersonSec.RadioButtons);            
            FTDAddRbtnsToTabsWithReadEdit(spOneDrive, onedriveSec.StringList, onedriveSec.RadioButtons);            
            FTDAddRbtnsToTabsWithReadEdit(spSystem, systemSec.StringList, systemSec.RadioButtons);            
            FTDAddRbtnsToTabsWithReadEdit(spStartMenu, startmenuSec.StringList, startmenuSec.RadioButtons);            
            FTDAddRbtnsToTabsWithReadEdit(spUWPApps, uwpappsSec.StringList, uwpappsSec.RadioButtons);
            FTDAddRbtnsToTabsWithReadEdit(spGaming, gamingSec.StringList, gamingSec.RadioButtons);            
            FTDAddRbtnsToTabsWithReadEdit(spDefenderSecurity, defendersecuritySec.StringList, defendersecuritySec.RadioButtons);            
            FTDAddRbtnsToTabsWithReadEdit(spContextMenu, contextmenuSec.StringList, contextmenuSec.RadioButtons);
            // The "other" section again uses three options per row, now with "RE" buttons.
            FTDAddRbtnsToTabsWithReadEdit3Options(spOther, otherSec.StringList, otherSec.RadioButtons);
            // Called last for the same reason as in the plain pass: every button must exist first.
            FTDAddToolTipsToAllRbtns();
        }



#pragma warning disable CS1591
        /// <summary>
        /// Lays out a section three options per row; in WPF, radio buttons without a GroupName are
        /// exclusive among siblings in the same panel, so the three in each row panel act as one
        /// choice.
        /// </summary>
        public void FTDAddRbtnsToTabs3Options(StackPanel sectionStackPanel, List<string> sectionListString, List<RadioButton> sectionListRbtns)
        {
            // Index of the next option in sectionListString; it grows by one for every slot,
            // including empty slots in the last row.
            int y = 0;
            // The row count is the item count divided by three, rounded up, so one or two options
            // left over get a last, partial row.
            int x = (sectionListString.Count() + 2) / 3;
            
            // The three column panels are always added, even when the section has no options or
            // fills only the first column.
            StackPanel column1Panel = new StackPanel { Name = "colPanel1" };
            sectionStackPanel.Children.Add(column1Panel);
            StackPanel column2Panel = new StackPanel { Name = "colPanel2" };
            sectionStackPanel.Children.Add(column2Panel);
            StackPanel column3Panel = new StackPanel { Name = "colPanel3" };
            sectionStackPanel.Children.Add(column3Panel);


            // Example: 7 options give 3 rows: items 0–2, items 3–5, and item 6 alone, because
            // slots 7 and 8 fail the bounds check.
            for (int i = 0; i < x; i++)
            {
                
                // This row panel is the radio group for its options; its name repeats the row
                // number and is reused in every section.
                StackPanel myStackPanel = new StackPanel { Name = "myPanel" + i.ToString(), Orientation = Orientation.Horizontal };
          
                // The column is chosen by the index of the row's first option: rows start at 0, 3,
                // 6 and so on, so rows starting at 0 through 48 (17 rows, 51 options) go to the
                // first column, rows starting at 51 through 99 to the second and rows starting at
                // 102 through 147 to the third.
                if (y < 50)
                {
                    column1Panel.Children.Add(myStackPanel);
                }
                else if (y < 100)
                {
                    column2Panel.Children.Add(myStackPanel);
                }
                else if (y < 150)
                {
                    column3Panel.Children.Add(myStackPanel);
                }
             


                // j is the option's position within the row, 1 to 3, and drives the template
                // choice and the Tag suffix.
                for (int j = 1; j < 4; j++)
                {
                    // Skips the empty slots of a partial last row while y still advances.
                    if (y < sectionListString.Count())
                    {
                        // The option text becomes Content, Name and Uid alike, so each entry must
                        // also satisfy WPF's naming rules for Name, which throws on an invalid
                        // value.
                        RadioButton expTemp = new RadioButton { Content = sectionListString[y], Width = stdRbtnWidth, Height = stdRbtnHeight };                      
                        expTemp.Name = sectionListString[y];
                        expTemp.Uid = sectionListString[y];
                        // Both handlers are attached to every button; Checked fires when selection
                        // changes and Click on every user click, including a click on an already
                        // checked button.
                        expTemp.Checked += Rbtn_Checked;
                        expTemp.Click += Rbtn_Clicked;
                        bool isChecked = false;
                        // Each button starts with a boxed false in DataContext, which is held
                        // apart from its IsChecked state.
                        expTemp.DataContext = isChecked;

                        ControlTemplate templateRbtnLightMode;


                        // Positions 1 and 3 use the SkyBlue template and position 2 PowderBlue, so
                        // the middle option stands out; FindResource throws if a key is missing.
                        if (j == 1)
                        {

                            templateRbtnLightMode = (ControlTemplate)FindResource("styleRbtnLightModeSkyBlue");                            
                            expTemp.Template = templateRbtnLightMode;
                            // Tag is "rb", the option text and its position, e.g. "rbFoo1" for
                            // option "Foo" in the first slot.
                            expTemp.Tag = "rb" + expTemp.Name.ToString() + "1";

                        }
                        else if (j == 2)
                        {

                            templateRbtnLightMode = (ControlTemplate)FindResource("styleRbtnLightModePowderBlue");                            
                            expTemp.Template = templateRbtnLightMode;
                            expTemp.Tag = "rb" + expTemp.Name.ToString() + "2";


                        }
                        else
                        {
                     
                            templateRbtnLightMode = (ControlTemplate)FindResource("styleRbtnLightModeSkyBlue");                            
                            expTemp.Template = templateRbtnLightMode;
                            expTemp.Tag = "rb" + expTemp.Name.ToString() + "3";
                   
                        }
                        // The same button goes to three places: the shared list across all
                        // sections, the row panel that shows it and groups it, and the section's
                        // own list.
                        listRbtnsFTD.Add(expTemp);
                        myStackPanel.Children.Add(expTemp);
                        sectionListRbtns.Add(expTemp);
                        
                    }
                    // Incremented outside the bounds check, so y reaches the next multiple of
                    // three when a row ends, which the column test relies on.
                    y++;
                }

            }
        }

        /// <summary>
        /// Same three-per-row layout as FTDAddRbtnsToTabs3Options, with an "RE" button placed right
        /// after each radio button in the row.
        /// </summary>
        public void FTDAddRbtnsToTabsWithReadEdit3Options(StackPanel sectionStackPanel, List<string> sectionListString, List<RadioButton> sectionListRbtns)
        {
            int y = 0;
            // Rows needed for three options each, rounded up: 7 options give (7 + 2) / 3 = 3 rows.
            int x = (sectionListString.Count() + 2) / 3;
            
            StackPanel column1Panel = new StackPanel { Name = "colPanel1" };
            sectionStackPanel.Children.Add(column1Panel);
            StackPanel column2Panel = new StackPanel { Name = "colPanel2" };
            sectionStackPanel.Children.Add(column2Panel);
            StackPanel column3Panel = new StackPanel { Name = "colPanel3" };
            sectionStackPanel.Children.Add(column3Panel);


            for (int i = 0; i < x; i++)
            {
                
                // The "RE" buttons share this panel, but only the radio buttons take part in its
                // group.
                StackPanel myStackPanel = new StackPanel { Name = "myPanel" + i.ToString(), Orientation = Orientation.Horizontal };
             
                if (y < 50)
                {
                    column1Panel.Children.Add(myStackPanel);
                }
                else if (y < 100)
                {
                    column2Panel.Children.Add(myStackPanel);
                }
                else if (y < 150)
                {
                    column3Panel.Children.Add(myStackPanel);
                }




                for (int j = 1; j < 4; j++)
                {
                    if (y < sectionListString.Count())
                    {
                        RadioButton expTemp = new RadioButton { Content = sectionListString[y], Width = stdRbtnWidth, Height = stdRbtnHeight };                        
                        expTemp.Name = sectionListString[y];
                        expTemp.Uid = sectionListString[y];
                        expTemp.Checked += Rbtn_Checked;
                        expTemp.Click += Rbtn_Clicked;
                        bool isChecked = false;
                        expTemp.DataContext = isChecked;
                        // The "RE" button name uses the option text up to its first space: "Foo
                        // Bar" gives "btnFoo", while "Foo" gives "btnFoo" too, so two options with
                        // the same first word get the same button name.
                        string temp = sectionListString[y];
                        if (temp.IndexOf(" ") != -1)
                        {
                            temp = temp.Substring(0, temp.IndexOf(" "));
                        }
                        // A fixed 30 by 30 button with the short label "RE", so it fits beside the
                        // radio button within the row height.
                        Button expTemp2 = new Button { Content = "RE", FontSize = 12, Width = 30, Height = 30 };                        
                        expTemp2.Name = "btn" + temp;
                        // The handler reaches the option through this DataContext, which holds the
                        // radio button itself rather than a flag.
                        expTemp2.DataContext = expTemp;
                        expTemp2.Click += FTDReadEditWindow;
                        // An all-zero padding, so the "RE" label uses the whole small button.
                        Thickness margin = new Thickness();
                        margin.Bottom = 0;
                        margin.Left = 0;
                        margin.Right = 0;
                        margin.Top = 0;
                        expTemp2.Padding = margin;
                        ControlTemplate templateRbtnLightMode;


                        if (j == 1)
                        {
                        
                            templateRbtnLightMode = (ControlTemplate)FindResource("styleRbtnLightModeSkyBlue");                            
                            expTemp.Template = templateRbtnLightMode;
                            expTemp.Tag = "rb" + expTemp.Name.ToString() + "1";

                        }
                        else if (j == 2)
                        {

                            templateRbtnLightMode = (ControlTemplate)FindResource("styleRbtnLightModePowderBlue");                            
                            expTemp.Template = templateRbtnLightMode;
                            expTemp.Tag = "rb" + expTemp.Name.ToString() + "2";


                        }
                        else
                        {

                            templateRbtnLightMode = (ControlTemplate)FindResource("styleRbtnLightModeSkyBlue");                            
                            expTemp.Template = templateRbtnLightMode;
                            expTemp.Tag = "rb" + expTemp.Name.ToString() + "3";



                        }
                        listRbtnsFTD.Add(expTemp);
                        myStackPanel.Children.Add(expTemp);
                        sectionListRbtns.Add(expTemp);
                        // Added after its radio button, so a full row reads option, RE, option,
                        // RE, option, RE.
                        myStackPanel.Children.Add(expTemp2);
                    }
                    y++;
                }

            }
        }
        /// <summary>
        /// Two-per-row layout with an "RE" button after each option; the rows and columns follow
        /// the same rules as FTDAddRbtnsToTabsNormal.
        /// </summary>
        public void FTDAddRbtnsToTabsWithReadEdit(StackPanel sectionStackPanel, List<string> sectionListString, List<RadioButton> sectionListRbtns)
        {
            int y = 0;
            // Rows for two options each, rounded up: 5 options give (5 + 1) / 2 = 3 rows.
            int x = (sectionListString.Count() + 1) / 2;
            
            StackPanel column1Panel = new StackPanel { Name = "colPanel1" };
            sectionStackPanel.Children.Add(column1Panel);
            StackPanel column2Panel = new StackPanel { Name = "colPanel2" };
            sectionStackPanel.Children.Add(column2Panel);
            StackPanel column3Panel = new StackPanel { Name = "colPanel3" };
            sectionStackPanel.Children.Add(column3Panel);

            
            // Base column size in options; it is doubled to 110 for sections of up to 220 options
            // and tripled to 165 above that.
            int colHeightSplit = (55);
            
            // At exactly 220 options the split stays 110, filling the first two columns; from 221
            // options on, the larger split leaves room in three columns.
            if (sectionListString.Count() > 220)
            {
                colHeightSplit = colHeightSplit * 3;
            }
            else
            {
                colHeightSplit = colHeightSplit * 2;
            }

            for (int i = 0; i < x; i++)
            {
               
                StackPanel myStackPanel = new StackPanel { Name = "myPanel" + i.ToString(), Orientation = Orientation.Horizontal };
                
                // Rows start at even indices, so with a split of 110 the first column takes rows
                // starting at 0 through 108 (55 rows, 110 options); with 165 it takes rows
                // starting at 0 through 164, i.e. 83 rows and 166 options.
                if (y < colHeightSplit)
                {
                    column1Panel.Children.Add(myStackPanel);
                }
                else if (y < colHeightSplit * 2)
                {
                    column2Panel.Children.Add(myStackPanel);
                }
                else if (y < colHeightSplit * 3)
                {
                    column3Panel.Children.Add(myStackPanel);
                }
               



                // Only two positions per row, so a choice is made between an option and its
                // partner in the same row panel.
                for (int j = 1; j < 3; j++)
                {
                    if (y < sectionListString.Count())
                    {
                        RadioButton expTemp = new RadioButton { Content = sectionListString[y], Width = stdRbtnWidth, Height = stdRbtnHeight };                        
                        expTemp.Name = sectionListString[y];
                        expTemp.Uid = sectionListString[y];
                        expTemp.Checked += Rbtn_Checked;
                        expTemp.Click += Rbtn_Clicked;
                        bool isChecked = false;
                        expTemp.DataContext = isChecked;
                        string temp = sectionListString[y];
                        if (temp.IndexOf(" ") != -1)
                        {
                            temp = temp.Substring(0, temp.IndexOf(" "));
                        }
                        // Built the same way as in the three-option ReadEdit layout; the button
                        // name again comes from the option text up to the first space.
                        Button expTemp2 = new Button { Content = "RE", FontSize = 12, Width = 30, Height = 30 };                        
                        expTemp2.Name = "btn" + temp;
                        expTemp2.DataContext = expTemp;
                        expTemp2.Click += FTDReadEditWindow;
                        Thickness margin = new Thickness();
                        margin.Bottom = 0;
                        margin.Left = 0;
                        margin.Right = 0;
                        margin.Top = 0;
                        expTemp2.Padding = margin;





                        ControlTemplate templateRbtnLightMode;


                        // Position 1 uses SkyBlue and position 2 PowderBlue, and the Tag ends in
                        // "1" or "2" to match.
                        if (j == 1)
                        {
                        
                            templateRbtnLightMode = (ControlTemplate)FindResource("styleRbtnLightModeSkyBlue");                            
                            expTemp.Template = templateRbtnLightMode;
                            expTemp.Tag = "rb" + expTemp.Name.ToString() + "1";

                        }
                        else
                        {

                            templateRbtnLightMode = (ControlTemplate)FindResource("styleRbtnLightModePowderBlue");                            
                            expTemp.Template = templateRbtnLightMode;
                            expTemp.Tag = "rb" + expTemp.Name.ToString() + "2";


                        }
                        listRbtnsFTD.Add(expTemp);
                        myStackPanel.Children.Add(expTemp);
                        sectionListRbtns.Add(expTemp);
                        // The "RE" button follows its radio button, giving option, RE, option, RE
                        // in a full row.
                        myStackPanel.Children.Add(expTemp2);
                    }
                    y++;
                }

            }
        }

        /// <summary>
        /// Plain two-per-row layout: each row panel holds a pair of radio buttons that are
        /// exclusive with each other, and the rows fill up to three columns.
        /// </summary>
        public void FTDAddRbtnsToTabsNormal(StackPanel sectionStackPanel, List<string> sectionListString, List<RadioButton> sectionListRbtns)
        {
            int y = 0;
            // The row count is half the item count, rounded up, so an odd last option gets a row.
            int x = (sectionListString.Count() + 1) / 2;
            
            StackPanel column1Panel = new StackPanel { Name = "colPanel1" };
            sectionStackPanel.Children.Add(column1Panel);
            StackPanel column2Panel = new StackPanel { Name = "colPanel2" };
            sectionStackPanel.Children.Add(column2Panel);
            StackPanel column3Panel = new StackPanel { Name = "colPanel3" };
            sectionStackPanel.Children.Add(column3Panel);


            // Example: 150 options give a split of 110, so rows starting at 0 through 108 hold 110
            // options in the first column and the remaining 40 go to the second.
            int colHeightSplit = (55);

            // Example: 221 options give a split of 165; the first column then holds 166 options
            // and the second the remaining 55.
            if (sectionListString.Count() > 220)
            {
                colHeightSplit = colHeightSplit * 3;
            }
            else
            {
                colHeightSplit = colHeightSplit * 2;
            }
    
            // One pass per row; a section with no options makes no rows but still gets its three
            // empty columns.
            for (int i = 0; i < x; i++)
            {
                StackPanel myStackPanel = new StackPanel { Name = "myPanel" + i.ToString(), Orientation = Orientation.Horizontal };
            
                // The column is fixed when the row is created, from the index of the row's first
                // option, so a pair is never split across columns.
                if (y < colHeightSplit)
                {
                    column1Panel.Children.Add(myStackPanel);
                }
                else if (y < colHeightSplit * 2)
                {
                    column2Panel.Children.Add(myStackPanel);
                }
                else if (y < colHeightSplit * 3)
                {
                    column3Panel.Children.Add(myStackPanel);
                }
              


                // j is 1 or 2, the option's slot within its pair.
                for (int j = 1; j < 3; j++)
                {
                    if (y < sectionListString.Count())
                    {
                        RadioButton expTemp = new RadioButton { Content = sectionListString[y], Width = stdRbtnWidth, Height = stdRbtnHeight };                        
                        expTemp.Name = sectionListString[y];
                        expTemp.Uid = sectionListString[y];
                        expTemp.Checked += Rbtn_Checked;
                        expTemp.Click += Rbtn_Clicked;
                        bool isChecked = false;
                        expTemp.DataContext = isChecked;
                        ControlTemplate templateRbtnLightMode;


                        // Alternating SkyBlue and PowderBlue marks the first and second option of
                        // each pair; the Tag suffix records the same slot.
                        if (j == 1)
                        {
                        
                            templateRbtnLightMode = (ControlTemplate)FindResource("styleRbtnLightModeSkyBlue");                            
                            expTemp.Template = templateRbtnLightMode;
                            expTemp.Tag = "rb" + expTemp.Name.ToString() + "1"; 

                        }
                        else
                        {

                            templateRbtnLightMode = (ControlTemplate)FindResource("styleRbtnLightModePowderBlue");                            
                            expTemp.Template = templateRbtnLightMode;
                            expTemp.Tag = "rb" + expTemp.Name.ToString() + "2";


                        }
                        // Buttons reach listRbtnsFTD in layout order, so within a section the list
                        // order matches the order of StringList.
                        listRbtnsFTD.Add(expTemp);
                        myStackPanel.Children.Add(expTemp);
                        sectionListRbtns.Add(expTemp);
                    }
                    // Also advanced for the empty second slot of an odd last row, keeping y even
                    // at the start of every row.
                    y++;
                }

            }
        }
#pragma warning restore CS1591
    }
}
