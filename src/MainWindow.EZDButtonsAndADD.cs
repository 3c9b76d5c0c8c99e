using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Markup;
using System.Windows.Input;
using Microsoft.Win32;
using System.Security.Principal;
using System.Management.Automation;
using ModernWpf;

namespace Windows10Debloater
{
    public partial class MainWindow : Window
    {
        // This reads strings from the .txt file and adds it to each button
        public void EZDCreateButtonsWithReadEditButtons()
        {
            string fileName = fileNameEZDButtonsTxt;
            // This uses the public method CheckFileExists(), which will show the user that the file
            // doesn't exist if they don't have the file
            if (CheckFileExists(fileName) & (CheckFileExists(fileName)))
            {
                string fileText = "";
                // Check file exists, open and read text
                fileText = File.ReadAllText(fileName);
                // Replace returns with nothing. The text file uses just delimiters, no newline or return
                string cleanFileText = fileText.Replace("\n","").Replace("\r", "");
                List<string> listStringButton = new List<string>();
                // Line breaks were removed above, so only ';' separates fields. A file that ends
                // with ';' produces one empty last field, which the group loop drops because it is
                // never part of a full group of four.
                listStringButton = cleanFileText.Split(';').ToList();
                List<string> listStringColumnOneButtons = new List<string>();
                List<string> listStringColumnTwoButtons = new List<string>();
                // Fields are read in groups of four separated by ';'. The first two go to the
                // first column and the next two to the second column. In each pair the first field
                // is the button name and the second is the caption. An incomplete group at the end
                // is skipped. For example, 9 fields give two groups (fields 0 to 7) and field 8 is
                // dropped.
                for (int i = 0; i + 3 < listStringButton.Count; i += 4)
                {
                    listStringColumnOneButtons.Add(listStringButton[i]);
                    listStringColumnOneButtons.Add(listStringButton[i + 1]);
                    listStringColumnTwoButtons.Add(listStringButton[i + 2]);
                    listStringColumnTwoButtons.Add(listStringButton[i + 3]);
                }
                // The list is rebuilt on each call. Tooltip and caption changes reach only the
                // buttons created by the most recent call.
                listBtnsEZD = new List<Button>();
                // This conditional checks that there are enough button pairs in the text file
                // The list must have an even number of strings (for used for button pairs)
                if (listStringColumnOneButtons.Count % 2 == 0 & listStringColumnTwoButtons.Count % 2 == 0)
                {
                    // Evenly split count, for each stackpanel, the Count is halved
                    int evenlySplitCount = listStringColumnOneButtons.Count / 2;
                    // Every group adds exactly two strings to each list, so half the count is the
                    // number of button rows in that column.
                    int evenlySplitCount2 = listStringColumnTwoButtons.Count / 2;

                    // Create a grid that will be placed in the UI, within the existing stackpanel
                    Grid grid1 = new Grid();
                    // Goal is to place the container, containing the dual buttons, in the stackpanel
                    spEZDColOne.Children.Add(grid1);

                    // This loop will be used if there are enough strings for button pairs
                    for (int i = 0; i < evenlySplitCount; i++)
                    {
                        // Grid holds the stackpanel with buttons
                        // Create grid to be placed in grid1
                        Grid grid2 = new Grid();
                        // Create button 1 (EZDButtons_Click) and button 2 (EZDReadEditWindow)
                        Button button1 = new Button();
                        // Create stackpanel1 and set the orientation
                        StackPanel stackPanel1 = new StackPanel();
                        stackPanel1.Orientation = Orientation.Horizontal;
                        Button readEditButton = new Button();
                        // The RE button gets the same Name as its caption button.
                        // EZDReadEditWindow can therefore tell which entry was clicked.
                        readEditButton.Name = listStringColumnOneButtons[i * 2].ToString();
                        readEditButton.Content = "RE";
                        readEditButton.Click += new RoutedEventHandler(EZDReadEditWindow);
                        readEditButton.Height = 32;
                        readEditButton.Width = 32;
                        readEditButton.Margin = new Thickness(0, 0, 3, 0);

                        // This Name is the key looked up in dictStringStringEZDToolTips and
                        // dictStringStringEZDBtnContent, so it must match the keys in the language
                        // files exactly.
                        button1.Name = listStringColumnOneButtons[i * 2].ToString();
                        button1.Content = listStringColumnOneButtons[i * 2 + 1].ToString();
                        button1.Click += new RoutedEventHandler(EZDButtons_Click);
                        button1.Height = 32;
                        button1.Width = 145;
                        // Only the caption buttons go into listBtnsEZD. The RE buttons therefore
                        // keep their "RE" text and get no tooltip from the language files.
                        listBtnsEZD.Add(button1);

                        stackPanel1.Children.Add(readEditButton);
                        stackPanel1.Children.Add(button1);

                        grid2.Margin = new Thickness(5, 5, 5, 5);
                        // Put stackpanel with buttons in grid
                        grid2.Children.Add(stackPanel1);
                        // Create a new row
                        grid1.RowDefinitions.Add(new RowDefinition());
                        // Put grid in grid1
                        grid1.Children.Add(grid2);
                        // Set the row that grid will be set to, to i
                        // i for first pass, 0
                        Grid.SetRow(grid2, i);
                    }

                    Grid grid3 = new Grid();
                    spEZDColTwo.Children.Add(grid3);
                    // The second column is built the same way from the third and fourth fields of
                    // each group.
                    for (int i = 0; i < evenlySplitCount2; i++)
                    {
                        Grid grid4 = new Grid();
                        Button button2 = new Button();
                        StackPanel stackPanel2 = new StackPanel();
                        stackPanel2.Orientation = Orientation.Horizontal;
                        Button readEditButton = new Button();
                        readEditButton.Name = listStringColumnTwoButtons[i * 2].ToString();
                        readEditButton.Content = "RE";
                        readEditButton.Click += new RoutedEventHandler(EZDReadEditWindow);
                        readEditButton.Height = 32;
                        readEditButton.Width = 32;
                        readEditButton.Margin = new Thickness(0, 0, 3, 0);

                        button2.Name = listStringColumnTwoButtons[i * 2].ToString();
                        button2.Content = listStringColumnTwoButtons[i * 2 + 1].ToString();
                        button2.Click += new RoutedEventHandler(EZDButtons_Click);
                        button2.Height = 32;
                        button2.Width = 145;
                        listBtnsEZD.Add(button2);

                        stackPanel2.Children.Add(readEditButton);
                        stackPanel2.Children.Add(button2);

                        grid4.Margin = new Thickness(5, 5, 5, 5);
                        // Put stackpanel with buttons in grid
                        grid4.Children.Add(stackPanel2);
                        // Create a new row
                        grid3.RowDefinitions.Add(new RowDefinition());
                        // Put grid in grid3
                        grid3.Children.Add(grid4);
                        // Set the row that grid will be set to, to i
                        // i for first pass, 0
                        Grid.SetRow(grid4, i);
                    }
                }
            }
            else
            {
                ModernWpf.MessageBox.Show(fileName + " " + sfiledoesnotexistmessage);
            }
        }

        // This adds tooltips to each button where they can be added
        // Note: not all buttons may be able to have a tooltip attached to
        // them, so this function will not work for those buttons, but it
        // won't error out either
        public void EZDAddTTtoBtns()
        {
            for (int i = 0; i < listBtnsEZD.Count; i++)
            {
                string buttonName = listBtnsEZD[i].Name.ToString();
                // The dictionary checks to see if the contains the key
                // If it does, the button in the list with the name
                // corresponding to the key will have the tooltip assigned to it
                if (dictStringStringEZDToolTips.ContainsKey(buttonName))
                {
                    // The tooltip starts with the button's Content at the time this runs, so the
                    // caption that shows in it depends on whether captions were changed before or
                    // after.
                    listBtnsEZD[i].ToolTip = listBtnsEZD[i].Content.ToString() + ": " + dictStringStringEZDToolTips[buttonName];
                }
            }
        }

        // This changes the btn contents of btns (based on text in .txt file)
        public void EZDChangeBtnContentsofBtns()
        {
            for (int i = 0; i < listBtnsEZD.Count; i++)
            {
                string buttonName = listBtnsEZD[i].Name.ToString();
                if (dictStringStringEZDBtnContent.ContainsKey(buttonName))
                {
                    // Buttons whose name has no entry in the file keep the caption they already
                    // have.
                    listBtnsEZD[i].Content = dictStringStringEZDBtnContent[buttonName];
                }
            }
        }

        public void EZDCreateButtonsWithTTBasedOnLang()
        {
            // Create the the EZDButtons
            EZDCreateButtons();
            // Add the TT to the EZDButtons
            EZDChangeTTBasedOnLang();
            // Change the Btn Contents of the EZDButtons (note:
            // although the title of the txt file says ChangeBC,
            // it does also refer to the Btn Contents of the
            // EZDButtons as well)
            EZDChangeBCBasedOnLang();
        }

        public void EZDCreateButtonsWithTTBasedOnLangWithReadEditButtons()
        {
            // Create the the EZDButtons
            EZDCreateButtonsWithReadEditButtons();
            // Add the TT to the EZDButtons
            EZDChangeTTBasedOnLang();
            // Change the Btn Contents of the EZDButtons (note:
            // although the title of the txt file says ChangeBC,
            // it does also refer to the Btn Contents of the
            // EZDButtons as well)
            EZDChangeBCBasedOnLang();
        }

        // The normal-mode buttons: the read/edit layout without its RE buttons
        public void EZDCreateButtons()
        {
            EZDCreateButtonsWithReadEditButtons();
            // Each caption button sits in a row panel right after its RE button.
            foreach (Button button in listBtnsEZD)
            {
                ((StackPanel)button.Parent).Children.RemoveAt(0);
            }
        }

        // Tooltips of the EZD buttons in the current language
        public void EZDChangeTTBasedOnLang()
        {
            EZDAddTTBasedOnFileName(ReturnFileNameBasedOnLang(currentTranslatedToolTipsPathAndFilenameEZD, englishEZDToolTipsPathAndFilename));
        }

        // Captions of the EZD buttons in the current language
        public void EZDChangeBCBasedOnLang()
        {
            EZDChangeBtnContentsBasedOnFileName(ReturnFileNameBasedOnLang(currentTranslatedButtonNamesPathAndFilenameEZD, englishEZDButtonNamesPathAndFilename));
        }

        public void EZDCreateDictTTBasedOnFileName(string fileName)
        {
            if (CheckFileExists(fileName))
            {
                stringEZDToolTips = File.ReadAllText(fileName);
                dictStringStringEZDToolTips = ReturnDictFromNameTextPairs(stringEZDToolTips);
            }
            else
            {
                ModernWpf.MessageBox.Show(fileName + " " + sfiledoesnotexistmessage);
            }
        }

        public void EZDCreateDictBtnContentsBasedOnFileName(string fileName)
        {
            if (CheckFileExists(fileName))
            {
                stringEZDBtnContent = File.ReadAllText(fileName);
                dictStringStringEZDBtnContent = ReturnDictFromNameTextPairs(stringEZDBtnContent);
            }
            else
            {
                ModernWpf.MessageBox.Show(fileName + " " + sfiledoesnotexistmessage);
            }
        }

        // Pairs the ';' separated fields of a "name;text;" file as key and value, with the rules of
        // FTDCreateDictRbtnContentsBasedOnFileName: trimmed, first occurrence wins, a last unpaired
        // field is ignored.
        public Dictionary<string, string> ReturnDictFromNameTextPairs(string fileText)
        {
            var dictNameText = new Dictionary<string, string>();
            var listExchange = fileText.Replace("\n", "").Replace("\r", "").Split(';').ToList();
            for (int i = 0; i < listExchange.Count() - 1; i += 2)
            {
                if (!(dictNameText.ContainsKey(listExchange[i].Trim())))
                {
                    dictNameText.Add(listExchange[i].Trim(), listExchange[i + 1].Trim());
                }
            }
            return dictNameText;
        }

        public void EZDAddTTBasedOnFileName(string fileName)
        {
            EZDCreateDictTTBasedOnFileName(fileName);
            EZDAddTTtoBtns();
        }

        public void EZDChangeBtnContentsBasedOnFileName(string fileName)
        {
            EZDCreateDictBtnContentsBasedOnFileName(fileName);
            EZDChangeBtnContentsofBtns();
        }

        public void FTDChangeRbtnContentsBasedOnFileName(string fileName)
        {
            FTDCreateDictRbtnContentsBasedOnFileName(fileName);
            FTDChangeRbtnContentsofRbtns();
        }

        public void FTDCreateDictRbtnContentsBasedOnFileName(string fileName)
        {
            if (CheckFileExists(fileName))
            {
                dictStringStringFTDRbtnContent = new Dictionary<string, string>();
                stringFTDRbtnContent = "";
                stringFTDRbtnContent = File.ReadAllText(fileName);
                string cleanFileText = stringFTDRbtnContent.Replace("\n", "").Replace("\r", "");

                // Remove section comment from components to parse
                foreach (var comment in listStringFTDSectionComments)
                {
                    // Section comments are removed before splitting. If one contained a ';' it
                    // would shift the key/value pairing for everything after it.
                    cleanFileText = cleanFileText.Replace(comment, "");
                }

                // Convert Admin text file to string list delimited by ';'
                var listExchange = new List<string>();
                listExchange = cleanFileText.Split(';').ToList();

                // Fields are read as key;value pairs. A final field with no partner is ignored.
                // When a key appears more than once, the first occurrence wins. Keys and values
                // are trimmed, so spaces around ';' do not matter.
                for (int i = 0; i < listExchange.Count() - 1; i += 2)
                {
                    if (!(dictStringStringFTDRbtnContent.ContainsKey(listExchange[i].Trim())))
                    {
                        dictStringStringFTDRbtnContent.Add(listExchange[i].Trim(), listExchange[i + 1].Trim());
                    }
                }
            }
            else
            {
                ModernWpf.MessageBox.Show(fileName + " " + sfiledoesnotexistmessage);
            }
        }

        public void FTDChangeRbtnContentsofRbtns()
        {
            for (int i = 0; i < listRbtnsFTD.Count; i++)
            {
                string rbtnName = listRbtnsFTD[i].Name.ToString();
                if (dictStringStringFTDRbtnContent.ContainsKey(rbtnName))
                {
                    listRbtnsFTD[i].Content = dictStringStringFTDRbtnContent[rbtnName];
                }
            }
        }

        void ADDChangeCheckBoxContentsBasedOnFileName(string fileName)
        {
            ADDCreateDictChkContentsBasedOnFileName(fileName);
            ADDChangeChkContentsOfChks();
        }

        void ADDCreateDictChkContentsBasedOnFileName(string fileName)
        {
            if (CheckFileExists(fileName))
            {
                dictStringStringADDChkContent = new Dictionary<string, string>();
                stringADDChkContent = "";
                stringADDChkContent = File.ReadAllText(fileName);
                string cleanFileText = stringADDChkContent.Replace("\n", "").Replace("\r", "");

                // Convert Admin text file to string list delimited by ';'
                var listExchange = new List<string>();
                listExchange = cleanFileText.Split(';').ToList();

                // The same pairing rules apply here: a trailing unpaired field is ignored, the
                // first occurrence of a duplicate key wins, and values are trimmed.
                for (int i = 0; i < listExchange.Count() - 1; i += 2)
                {
                    if (!(dictStringStringADDChkContent.ContainsKey(listExchange[i].Trim())))
                    {
                        dictStringStringADDChkContent.Add(listExchange[i].Trim(), listExchange[i + 1].Trim());
                    }
                }
            }
            else
            {
                ModernWpf.MessageBox.Show(fileName + " " + sfiledoesnotexistmessage);
            }
        }

        void ADDChangeChkContentsOfChks()
        {
            for (int i = 0; i < listChksADD.Count; i++)
            {
                string chkName = listChksADD[i].Name.ToString();
                if (dictStringStringADDChkContent.ContainsKey(chkName))
                {
                    listChksADD[i].Content = dictStringStringADDChkContent[chkName];
                }
            }
        }

        public void ADDOpenFileCreateListCreateDictTT(string fileNameADDToolTips)
        {
            // Open ToolTips file and store text in the string below
            ADDOpenTTFile(fileNameADDToolTips);
            // Create list of strings from stringToolTips based on ;
            ADDCreateTTList();
            // Create dictionary based on the above list; first string is the key,
            // second string is the description; for loop should have i be in increments of 2
            ADDCreateTTDict();
        }

        public void ADDOpenTTFile(string fileName)
        {
            if (CheckFileExists(fileName))
            {
                stringADDToolTips = "";
                stringADDToolTips = File.ReadAllText(fileName);
            }
        }

        public void ADDCreateTTList()
        {
            // Remove all \r and \n from string, as the file itself is just ; delimited
            string cleanStringToolTips = stringADDToolTips.Replace("\n", "").Replace("\r", "");
            // List of strings created; will be converted into key and description pairs
            List<string> listStringTT = new List<string>();
            // Split string based on ;
            listStringTT = cleanStringToolTips.Split(';').ToList();
            listStringADDToolTips = new List<string>();
            listStringADDToolTips = listStringTT;
        }

        public void ADDCreateTTDict()
        {
            // Create dictionary based on the above list; first string is the key,
            // second string is the description; for loop should have i be in increments of 2
            dictStringStringADDToolTips = new Dictionary<string, string>();
            // Unlike the checkbox and radio button files, keys here are not trimmed. A space after
            // ';' becomes part of the key and stops it from matching.
            for (int i = 0; i < listStringADDToolTips.Count() - 1; i += 2)
            {
                if (!(dictStringStringADDToolTips.ContainsKey(listStringADDToolTips[i])))
                {
                    dictStringStringADDToolTips.Add(listStringADDToolTips[i], listStringADDToolTips[i + 1]);
                }
            }
        }

        public void ADDAddTTBasedOnFileName(string fileName)
        {
            ADDOpenFileCreateListCreateDictTT(fileName);


            string chkText = "";
            string wordsWithSpaceAndCaps = "";
            string wordsNoSpaceLower = "";
            var similarityDict = new Dictionary<string, string>();
            var firstWordList = new List<string>();
            
            // Create first word strings for dictCboxStringADDScript items
            foreach (KeyValuePair<CheckBox, string> item in dictCboxStringADDScript)
            {
                var cbox = item.Key;
                chkText = cbox.DataContext.ToString().Trim();
                wordsWithSpaceAndCaps = ReturnFirstTwoWordsWithSpaceAndCaps(chkText);
                wordsNoSpaceLower = ReturnFirstTwoWordsNoSpaceLower(chkText).ToLower().Trim();
                // Checkboxes with the same first two words share one entry, and the last one
                // written wins. firstWordList can still hold that key more than once.
                similarityDict[wordsNoSpaceLower] = wordsWithSpaceAndCaps;
                firstWordList.Add(wordsNoSpaceLower);
            }

            foreach (KeyValuePair<CheckBox, string> item in dictCboxStringADDScript)
            {
                var cbox = item.Key;
                chkText = cbox.DataContext.ToString().Trim();
                foreach (var firstWord in firstWordList)
                {
                    string firstTwoWordsForDisplay = similarityDict[firstWord];
                    // This is a substring test against the display form of the words. A checkbox
                    // can therefore match another item's words, and the first match in
                    // firstWordList order that has a tooltip is used.
                    if (chkText.Contains(firstTwoWordsForDisplay))
                    {
                        if (dictStringStringADDToolTips.ContainsKey(firstWord))
                        {
                            item.Key.ToolTip = dictStringStringADDToolTips[firstWord];
                            // Stop at the first tooltip found so a later, looser match does not
                            // replace it.
                            break;
                        }
                    }
                }
            }
        }


        // The tooltips and checkbox names in the current language
        public void ADDAddTTBasedOnLang()
        {
            ADDAddTTBasedOnFileName(ReturnFileNameBasedOnLang(currentTranslatedToolTipsPathAndFilenameADD, englishADDToolTipsPathAndFilename));
            ADDChangeCheckBoxContentsBasedOnFileName(ReturnFileNameBasedOnLang(currentTranslatedCheckboxNamesPathAndFilenameADD, englishADDCheckboxNamesPathAndFilename));
        }

        // The script is the file up to its end marker
        public void ADDGetScript()
        {
            scriptADD = stringADD.Substring(0, stringADD.IndexOf("<#end#>"));
        }

        // Each "<#Heading#>" line starts a section; the lines after it, up to the next heading, are its script
        public void ADDCreateDict()
        {
            dictStringListStringADDScript = new Dictionary<string, List<string>>();
            string heading = "";
            foreach (string line in scriptADD.Split('\n'))
            {
                string lineNoReturn = line.TrimEnd('\r');
                if (lineNoReturn.StartsWith("<#") && lineNoReturn.EndsWith("#>"))
                {
                    heading = lineNoReturn.Substring(2, lineNoReturn.Length - 4);
                    dictStringListStringADDScript[heading] = new List<string>();
                }
                else if (heading != "")
                {
                    dictStringListStringADDScript[heading].Add(lineNoReturn);
                }
            }
        }

        // A checkbox for every section but Undo All. Name and Uid are the heading's key, which the
        // name and tooltip files and ADDReadEdit use; DataContext keeps the heading itself.
        public void ADDCreateDictCboxString()
        {
            dictCboxStringADDScript.Clear();
            listChksADD = new List<CheckBox>();
            foreach (KeyValuePair<string, List<string>> section in dictStringListStringADDScript)
            {
                if (section.Key != "Undo All")
                {
                    string key = ReturnFirstTwoWordsNoSpaceLower(section.Key);
                    CheckBox cbox = new CheckBox { Content = section.Key, DataContext = section.Key, Name = key, Uid = key };
                    dictCboxStringADDScript.Add(cbox, string.Join(Environment.NewLine, section.Value));
                    listChksADD.Add(cbox);
                }
            }
        }

        // Puts the checkboxes on the tab; in edit mode each one follows an RE button
        public void ADDAddCboxFromDictToTab()
        {
            addMainStackPanel.Children.Clear();
            foreach (CheckBox cbox in dictCboxStringADDScript.Keys)
            {
                if (modeProgramState == "edit")
                {
                    StackPanel row = new StackPanel { Orientation = Orientation.Horizontal };
                    Button readEditButton = new Button { Content = "RE", Uid = cbox.Uid, DataContext = cbox.DataContext, Width = 30, Height = 30, Margin = new Thickness(0, 0, 3, 0) };
                    readEditButton.Click += ADDReadEditWindow;
                    row.Children.Add(readEditButton);
                    row.Children.Add(cbox);
                    addMainStackPanel.Children.Add(row);
                }
                else
                {
                    addMainStackPanel.Children.Add(cbox);
                }
            }
        }

        // RE button: opens the read/edit window of that section
        public void ADDReadEditWindow(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            ADDReadEdit wADDREdit = new ADDReadEdit(btn.DataContext.ToString(), btn);
            wADDREdit.Owner = this;
            wADDREdit.ShowDialog();
        }

        private void ADDDesktopPreset_Click(object sender, RoutedEventArgs e)
        {
            ADDCheckPreset(fileNameADDDesktopPresetTxt);
        }

        private void ADDLaptopPreset_Click(object sender, RoutedEventArgs e)
        {
            ADDCheckPreset(fileNameADDLaptopPresetTxt);
        }

        private void ADDMinimalPreset_Click(object sender, RoutedEventArgs e)
        {
            ADDCheckPreset(fileNameADDMinimalPresetTxt);
        }

        private void ADDVMPreset_Click(object sender, RoutedEventArgs e)
        {
            ADDCheckPreset(fileNameADDVMPresetTxt);
        }

        // A preset file lists the headings to tick, one to a line; every other checkbox is unticked
        public void ADDCheckPreset(string fileName)
        {
            if (CheckFileExists(fileName))
            {
                stringADDPreset = File.ReadAllText(fileName);
                listStringADDPreset = stringADDPreset.Split('\n').Select(line => line.Trim()).ToList();
                foreach (CheckBox cbox in listChksADD)
                {
                    cbox.IsChecked = listStringADDPreset.Contains(cbox.DataContext.ToString());
                }
            }
            else
            {
                ModernWpf.MessageBox.Show(fileName + " " + sfiledoesnotexistmessage);
            }
        }

        // The ticked sections' scripts, in order, each under its heading
        public string ADDGetScriptOfCheckedCboxes()
        {
            string script = "";
            foreach (KeyValuePair<CheckBox, string> item in dictCboxStringADDScript)
            {
                if (item.Key.IsChecked == true)
                {
                    script += "<#" + item.Key.DataContext + "#>" + Environment.NewLine + item.Value + Environment.NewLine;
                }
            }
            return script;
        }

        private void ADDSeeScript_Click(object sender, RoutedEventArgs e)
        {
            string script = ADDGetScriptOfCheckedCboxes();
            if (script == "")
            {
                ModernWpf.MessageBox.Show(saddchosenothingmessage);
            }
            else
            {
                ADDSeeScript wADDSeeScript = new ADDSeeScript(script);
                wADDSeeScript.Owner = this;
                wADDSeeScript.ShowDialog();
            }
        }

        private void ADDRunScript_Click(object sender, RoutedEventArgs e)
        {
            string script = ADDGetScriptOfCheckedCboxes();
            if (script == "")
            {
                ModernWpf.MessageBox.Show(saddchosenothingmessage);
            }
            else
            {
                ADDAskAndRunScript(script, saddrunscriptmessageboxmessage, saddrunscriptmessageboxcaption);
            }
        }

        private void ADDUndoAll_Click(object sender, RoutedEventArgs e)
        {
            ADDAskAndRunScript(string.Join(Environment.NewLine, dictStringListStringADDScript["Undo All"]), saddundoallmessageboxmessage, saddundoallmessageboxcaption);
        }

        // After OK the script runs through PowerShell and its output, or the error, is shown
        public void ADDAskAndRunScript(string script, string message, string caption)
        {
            if (ModernWpf.MessageBox.Show(message, caption, MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.OK)
            {
                string output;
                try
                {
                    output = EZDRunScript(script);
                }
                catch (Exception err)
                {
                    output = serrorscriptmessage + " " + err.Message;
                }
                ADDRunOutput wADDRunOutput = new ADDRunOutput(output);
                wADDRunOutput.Owner = this;
                wADDRunOutput.ShowDialog();
            }
        }

        // The keys of the ticked checkboxes
        public void ADDGetCboxesCheckedToList()
        {
            listStringADDCboxChecked = listChksADD.Where(cbox => cbox.IsChecked == true).Select(cbox => cbox.Uid).ToList();
        }

        // The whole file again: every section from memory, then Undo All and the end marker
        public void ADDGetEntireUpdatedAdvancedScriptFromMemory()
        {
            string script = "";
            foreach (KeyValuePair<CheckBox, string> item in dictCboxStringADDScript)
            {
                script += "<#" + item.Key.DataContext + "#>" + Environment.NewLine + item.Value + Environment.NewLine;
            }
            // Undo All is last: its lines end with the text before the end marker, so no line end is added.
            script += "<#Undo All#>" + Environment.NewLine + string.Join(Environment.NewLine, dictStringListStringADDScript["Undo All"]);
            addGetEntireAdvancedScriptFromUpdatedCheckboxesMemory = script + "<#end#>";
        }

        public void ADDSaveAdvancedScript()
        {
            File.WriteAllText(fileNameADDTxt, addGetEntireAdvancedScriptFromUpdatedCheckboxesMemory);
        }

        // Reads the file again and rebuilds the checkboxes in the current mode with the same ticks
        public void ADDRefreshAdvancedDebloaterTab()
        {
            ADDGetCboxesCheckedToList();
            ADDOpenADDFile();
            ADDGetScript();
            ADDCreateDict();
            ADDCreateDictCboxString();
            ADDAddCboxFromDictToTab();
            ADDAddTTBasedOnLang();
            foreach (CheckBox cbox in listChksADD)
            {
                cbox.IsChecked = listStringADDCboxChecked.Contains(cbox.Uid);
            }
        }

        /// <summary>
        /// Creates the rbtn tool tips.
        /// </summary>
        public void ChangeRbtnsToolTipsBaseOnCurrentLang()
        {
            // This sets currentWDLanguage, which every path below depends on.
            GetLanguageAndSetCurrentWDLanguage();

            string folderLocalizations = @"Localizations\";
            string folderADD = @"advancedebloater\";
            string fileNameADDChkContentStart = @"addcheckboxnames_";
            string fileNameADDTTStart = @"addtooltips_";
            string fullFilepathLocalizedADDCHK
                = folderLocalizations +
                  folderADD +
                  fileNameADDChkContentStart +
                  currentWDLanguage.Code +
                  @".txt";
            string fullFilepathLocalizedADDTT
                = folderLocalizations +
                  folderADD +
                  fileNameADDTTStart +
                  currentWDLanguage.Code +
                  @".txt";

            string folderEZD = @"ezbloater\";
            string fileNameEZDBtnContentStart = @"ezdbuttonnames_";
            string fileNameEZDTTStart = @"ezdtooltips_";
            string fullFilepathLocalizedEZDBC
                = folderLocalizations +
                  folderEZD +
                  fileNameEZDBtnContentStart +
                  currentWDLanguage.Code +
                  @".txt";
            string fullFilepathLocalizedEZDTT
                = folderLocalizations +
                  folderEZD +
                  fileNameEZDTTStart +
                  currentWDLanguage.Code +
                  @".txt";


            string folderFTD = @"finetuningdebloater\";
            string fileNameFTDChkContentStart = @"ftdradiobuttonnames_";
            string fileNameFTDTTStart = @"ftdtooltips_";
            string fullFilepathLocalizedFTDCHK
                = folderLocalizations
                  + folderFTD
                  + fileNameFTDChkContentStart
                  + currentWDLanguage.Code
                  + @".txt";
            string fullFilepathLocalizedFTDTT
                = folderLocalizations
                  + folderFTD + @"ftdtooltips_"
                  + currentWDLanguage.Code
                  + @".txt";

            // RefreshRbtnsToolTips compares against this name to find the language handler to run
            // again.
            sCurrentLanguage = currentWDLanguage.Name;


            // Finetuning Debloater
            OpenToolTipsFileSelection(fullFilepathLocalizedFTDTT);
            // The path is stored so the fine-tuning tooltips can be reloaded from the same file.
            currentTranslatedToolTipsPathAndFilenameFTD = fullFilepathLocalizedFTDTT;

            // The order matters: the list is built from the opened file, the dictionary from the
            // list, and only then are the tooltips applied to the radio buttons.
            FTDMakeRbtnsToolTipsList();
            FTDMakeRbtnsToolTipsDict();
            FTDAddToolTipsToAllRbtns();
        }

        public void CheckLanguageChangeRbtnsToolTips()
        {
            string folderLocalizations = @"Localizations\";
            string folderADD = @"advancedebloater\";
            string fileNameADDChkContentStart = @"addcheckboxnames_";
            string fileNameADDTTStart = @"addtooltips_";
            string fullFilepathLocalizedADDCHK
                = folderLocalizations +
                  folderADD +
                  fileNameADDChkContentStart +
                  currentWDLanguage.Code +
                  @".txt";
            string fullFilepathLocalizedADDTT
                = folderLocalizations +
                  folderADD +
                  fileNameADDTTStart +
                  currentWDLanguage.Code +
                  @".txt";

            string folderEZD = @"ezbloater\";
            string fileNameEZDBtnContentStart = @"ezdbuttonnames_";
            string fileNameEZDTTStart = @"ezdtooltips_";
            string fullFilepathLocalizedEZDBC
                = folderLocalizations +
                  folderEZD +
                  fileNameEZDBtnContentStart +
                  currentWDLanguage.Code +
                  @".txt";
            string fullFilepathLocalizedEZDTT
                = folderLocalizations +
                  folderEZD +
                  fileNameEZDTTStart +
                  currentWDLanguage.Code +
                  @".txt";


            string folderFTD = @"finetuningdebloater\";
            string fileNameFTDChkContentStart = @"ftdradiobuttonnames_";
            string fileNameFTDTTStart = @"ftdtooltips_";
            string fullFilepathLocalizedFTDCHK
                = folderLocalizations + 
                  folderFTD + 
                  fileNameFTDChkContentStart + 
                  currentWDLanguage.Code + 
                  @".txt";
            string fullFilepathLocalizedFTDTT
                = folderLocalizations +
                  folderFTD + @"ftdtooltips_" +
                  currentWDLanguage.Code +
                  @".txt";
            
            sCurrentLanguage = currentWDLanguage.Name;


            // Finetuning Debloater
            OpenToolTipsFileSelection(fullFilepathLocalizedFTDTT);
            currentTranslatedToolTipsPathAndFilenameFTD = fullFilepathLocalizedFTDTT;

            FTDMakeRbtnsToolTipsList();
            FTDMakeRbtnsToolTipsDict();
            FTDAddToolTipsToAllRbtns();
        }

        public void RefreshRbtnsToolTips()
        {
            foreach (var item in listWDLanguage)
            {
                if (item.Name == sCurrentLanguage)
                {
                    // This re-runs the selected language's handler as if it had been chosen. The
                    // sender and arguments are placeholders.
                    item.LanguageFunction(new object(), new EventArgs());
                }
            }
        }

        /// <summary>
        /// Sets the debloater language based on operating systems language.
        /// </summary>
        public void CheckLanguageChangeUI()
        {
            // This is a two-letter ISO code such as "en", compared with each language's Code.
            osLang = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

            string folderLocalizations = @"Localizations\";
            string folderUI = @"ui\";
            string fileNameStart = @"ui_";
            string fileNameEnd = @".txt";
            string fullFilepath = "";

            foreach (var item in listWDLanguage)
            {
                // If no language matches, the UI text stays as it is. Every language that does
                // match loads its ui_ file and applies it.
                if (item.Code.Trim() == osLang.Trim())
                {
                    fullFilepath =
                        folderLocalizations +
                        folderUI +
                        fileNameStart +
                        item.Code.Trim() +
                        fileNameEnd;
                    OpenUIFileSelection(fullFilepath);
                    MakeUIList();
                    MakeUIDict();
                    ChangeUILanguage();
                }
            }
        }
    }
}
