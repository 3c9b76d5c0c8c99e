/*
 * Shows one function's script text and its four label texts (English and translated tooltip,
 * English and translated checkbox name), all locked until Edit is pressed. The constructor gets a
 * key from the function name and splits each "name;text;" label file into the text before that
 * key's line, the line's text and the rest. It then takes the script from a checkbox-keyed
 * dictionary by matching the button's Uid to a checkbox Uid. Save puts the edited script back into
 * that dictionary and calls the main window's three script methods. It then rebuilds each label
 * file from its three parts. Closing the window calls the main window's advanced-tab refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Windows10Debloater
{
    public partial class ADDReadEdit : Window
    {
        /// <summary>
        /// Every field copied from a MainWindow static is read once, when the window is built, so a
        /// later change to that static is not seen by an open editor.
        /// </summary>
        string stheme = MainWindow.themeSettingDarkLight;

        string sreadbtn = MainWindow.sezdreadbtn;
        string seditbtn = MainWindow.sezdeditbtn;
        string ssavebtn = MainWindow.sftdsavebtn;
        string sreadmodemessage = MainWindow.sezdreadmodemessage;
        string seditmodemessage = MainWindow.sezdeditmodemessage;
        string srereadedittitle = MainWindow.sftdrereadedittitle;
        string srechangessavedmessage = MainWindow.sftdrechangessavedmessage;
        string srefilenotexist = MainWindow.sftdrefilenotexist;
        string srefunctionnotfound = MainWindow.sftdrefunctionnotfound;
        string functionsFileName = MainWindow.fileNameFTDFunctionsTxt;
        string stooltiptranslation = MainWindow.stooltiptranslation;
        string scheckboxnameenglish = MainWindow.scheckboxnameenglish;
        string scheckboxnametranslation = MainWindow.scheckboxnametranslation;

        string functionNameReadEdit = "";
        string topScript = "";
        string bottomScript = "";
        string functionHolder = "";
        string sJustFunctionName = "";
        string sCurrentLanguage = MainWindow.sCurrentLanguage;

        /// <summary>
        /// Each label file is held as three strings, and the translated and checkbox-name triples
        /// below work the same way. Top is the text before this function's line. FunctionHolder is
        /// the line's text between the key's ';' and the closing ';'. Bottom runs from the newline
        /// that ends the line to the end of the file. Save rebuilds the file as Top + key + ';' +
        /// text + ';' + Bottom, so the other entries come back in place.
        /// </summary>
        string sToolTipEnglishTop = "";
        string sToolTipEnglishFunctionHolder = "";
        string sToolTipEnglishBottom = "";
        string englishToolTipsPathAndFilename = MainWindow.englishADDToolTipsPathAndFilename;
        string englishCheckboxNamesPathAndFilename = MainWindow.englishADDCheckboxNamesPathAndFilename;

        string sToolTipTranslateTop = "";
        string sToolTipTranslateFunctionHolder = "";
        string sToolTipTranslateBottom = "";
        string sButtonContentEnglishTop = "";
        string sButtonContentEnglishFunctionHolder = "";
        string sButtonContentEnglishBottom = "";
        string sButtonContentTranslateTop = "";
        string sButtonContentTranslateFunctionHolder = "";
        string sButtonContentTranslateBottom = "";

        string currentTranslatedToolTipsPathAndFilename = MainWindow.currentTranslatedToolTipsPathAndFilenameADD;
        string currentTranslatedCheckboxNamesPathAndFilename = MainWindow.currentTranslatedCheckboxNamesPathAndFilenameADD;

        /// <summary>
        /// cbox and sCboxValue only hold the pair being examined by the lookup loop. cboxSelected
        /// keeps the checkbox whose script is shown. If no Uid matches, it stays this freshly built
        /// CheckBox, and Save then writes the text under that checkbox as the key.
        /// </summary>
        CheckBox cbox = new CheckBox();
        string sCboxValue = "";
        CheckBox cboxSelected = new CheckBox();

        string stwopartname = "";

        string stringPowerShellScript = "";
        /// <summary>
        /// This field refers to the dictionary object MainWindow.dictCboxStringADDScript held at
        /// construction, so writing an entry here changes the main window's data as well.
        /// </summary>
        Dictionary<CheckBox, string> dictCboxStringAdvancedScript = MainWindow.dictCboxStringADDScript;
        Dictionary<CheckBox, string> dictCboxStringAdvancedScriptEnglish = MainWindow.dictCboxStringADDScriptEnglish;


        /// <summary>
        /// functionName supplies the title and the label key, and btn.Uid picks the script. The
        /// window opens in read mode with all five text boxes locked.
        /// </summary>
        public ADDReadEdit(string functionName, Button btn)
        {
            InitializeComponent();
            functionNameReadEdit = functionName;
            stwopartname = btn.Uid.ToString();

            Title = srereadedittitle + " " + functionNameReadEdit;

            tboxReadEdit.IsReadOnly = true;
            tooltipEnglishTbox.IsReadOnly = true;
            tooltipTranslateTbox.IsReadOnly = true;
            buttoncontentEnglishTbox.IsReadOnly = true;
            checkboxcontentTranslateTbox.IsReadOnly = true;
            lblReadEditStatus.Text = sreadmodemessage;

            tooltipTranslateTb.Text = stooltiptranslation + ": " + sCurrentLanguage;
            checkboxcontentTranslateTb.Text = scheckboxnametranslation + ": " + sCurrentLanguage;
            checkboxcontentEnglishTb.Text = scheckboxnameenglish;

            readEditReadBtn.Content = sreadbtn;
            readEditReadBtn.ToolTip = sreadbtn;
            readEditBtn.Content = seditbtn;
            readEditBtn.ToolTip = seditbtn;
            readEditSaveBtn.Content = ssavebtn;
            readEditSaveBtn.ToolTip = ssavebtn;

            // This key is what IndexOfEntry looks for at the start of a line in all four label
            // files.
            sJustFunctionName = MainWindow.ReturnFirstTwoWordsNoSpaceLower(functionNameReadEdit);

            // For English only the English rows stay visible, and the translated loaders and
            // Save's translated writes skip themselves through their own osLang tests. Hidden,
            // unlike Collapsed, still keeps the rows' space in the layout.
            if (MainWindow.osLang == "en")
            {
                tooltipTranslateTb.Visibility = Visibility.Hidden;
                tooltipTranslateTbox.Visibility = Visibility.Hidden;
                checkboxcontentTranslateTb.Visibility = Visibility.Hidden;
                checkboxcontentTranslateTbox.Visibility = Visibility.Hidden;
            }

            // Order matters here. A loader that cannot find the key puts the not-found message in
            // the script box. OutputFunctionScriptToTbox then overwrites it whenever a checkbox
            // matches, so the message stays only when the script is missing too.
            LoadToolTips();
            LoadButtonContents();
            OutputFunctionScriptToTbox();
        }

        public void OutputFunctionScriptToTbox()
        {
            // Goes through every checkbox without stopping at a match, so if two boxes share the
            // Uid, the last one in the dictionary's enumeration wins. Both Uids are trimmed first,
            // so " x" and "x" match.
            foreach (KeyValuePair<CheckBox, string> cboxkey in dictCboxStringAdvancedScript)
            {
                cbox = cboxkey.Key;
                sCboxValue = cboxkey.Value;

                if (cbox.Uid.ToString().Trim() == stwopartname.Trim())
                {
                    cboxSelected = cbox;
                    stringPowerShellScript = sCboxValue;
                    tboxReadEdit.Text = stringPowerShellScript;
                }
            }
        }

        /// <summary>
        /// Locks all five boxes again. Unlike Edit and Save, it leaves the status colour as it is,
        /// so a red status from FlashStatusBarTbck stays red.
        /// </summary>
        public void ReadButton(object sender, RoutedEventArgs e)
        {
            tboxReadEdit.IsReadOnly = true;
            tooltipEnglishTbox.IsReadOnly = true;
            tooltipTranslateTbox.IsReadOnly = true;
            buttoncontentEnglishTbox.IsReadOnly = true;
            checkboxcontentTranslateTbox.IsReadOnly = true;
            lblReadEditStatus.Text = sreadmodemessage;
        }

        /// <summary>
        /// Resets the colour first, because a click on a locked box may have turned the status red.
        /// </summary>
        public void EditButton(object sender, RoutedEventArgs e)
        {
            ChangeStatusBarColourToDefault();
            tboxReadEdit.IsReadOnly = false;
            tooltipEnglishTbox.IsReadOnly = false;
            tooltipTranslateTbox.IsReadOnly = false;
            buttoncontentEnglishTbox.IsReadOnly = false;
            checkboxcontentTranslateTbox.IsReadOnly = false;
            lblReadEditStatus.Text = seditmodemessage;
        }

        public void SaveButton(object sender, RoutedEventArgs e)
        {
            ChangeStatusBarColourToDefault();

            // The script goes back into the shared dictionary before the three main-window calls.
            // These calls run on every save, whether or not the script text changed.
            dictCboxStringAdvancedScript[cboxSelected] = tboxReadEdit.Text;

            MainWindow.mW.ADDGetCboxesCheckedToList();
            MainWindow.mW.ADDGetEntireUpdatedAdvancedScriptFromMemory();
            MainWindow.mW.ADDSaveAdvancedScript();

            string sReadBackUpToolTipEnglishOutput = "";
            // Example: with Top "a;A tip;\n", key "b", text "B tip" and Bottom "\n", the output is
            // "a;A tip;\nb;B tip;\n", the same bytes that were read.
            sReadBackUpToolTipEnglishOutput = sToolTipEnglishTop + sJustFunctionName + ";" + tooltipEnglishTbox.Text + ";" + sToolTipEnglishBottom;
            // A label file is left as it is when its entry had no text and its box is still empty:
            // nothing changed, and a missing entry is not added without a text.
            if (sToolTipEnglishFunctionHolder != "" || tooltipEnglishTbox.Text != "")
            {
                File.WriteAllText(englishToolTipsPathAndFilename, sReadBackUpToolTipEnglishOutput);
            }

            string sReadBackUpButtonContentEnglishOutput = "";
            sReadBackUpButtonContentEnglishOutput = sButtonContentEnglishTop + sJustFunctionName + ";" + buttoncontentEnglishTbox.Text + ";" + sButtonContentEnglishBottom;
            if (sButtonContentEnglishFunctionHolder != "" || buttoncontentEnglishTbox.Text != "")
            {
                File.WriteAllText(englishCheckboxNamesPathAndFilename, sReadBackUpButtonContentEnglishOutput);
            }

            // Translated files are only rewritten for a non-English language, and the status line
            // lists only the files of that language.
            if(MainWindow.osLang != "en")
            {
                // The translated files are looked up and rebuilt with the same key as the English
                // ones.
                string sReadFunctionToolTipTranslatedOutput = "";
                sReadFunctionToolTipTranslatedOutput = sToolTipTranslateTop + sJustFunctionName + ";" + tooltipTranslateTbox.Text + ";" + sToolTipTranslateBottom;
                if (sToolTipTranslateFunctionHolder != "" || tooltipTranslateTbox.Text != "")
                {
                    File.WriteAllText(currentTranslatedToolTipsPathAndFilename, sReadFunctionToolTipTranslatedOutput);
                }

                string sReadFunctionButtonContentTranslatedOutput = "";
                sReadFunctionButtonContentTranslatedOutput = sButtonContentTranslateTop + sJustFunctionName + ";" + checkboxcontentTranslateTbox.Text + ";" + sButtonContentTranslateBottom;
                if (sButtonContentTranslateFunctionHolder != "" || checkboxcontentTranslateTbox.Text != "")
                {
                    File.WriteAllText(currentTranslatedCheckboxNamesPathAndFilename, sReadFunctionButtonContentTranslatedOutput);
                }
                // The message names every label file even when a write was skipped because its
                // entry and box were both empty. For the functions file it shows only the value
                // held in functionsFileName.
                lblReadEditStatus.Text = srechangessavedmessage + " " + englishToolTipsPathAndFilename + ", " + currentTranslatedToolTipsPathAndFilename + ", " +
                    englishCheckboxNamesPathAndFilename + ", " + currentTranslatedCheckboxNamesPathAndFilename + ", " + functionsFileName + "!";
            }
            else
            {
                lblReadEditStatus.Text = srechangessavedmessage + " " + englishToolTipsPathAndFilename + ", " + englishCheckboxNamesPathAndFilename + ", " + functionsFileName + "!";
            }
        }

        /// <summary>
        /// Fills the English tooltip box and, for a non-English language, the translated one. Each
        /// file is read whole, and the key's line is found with IndexOfEntry and split three ways.
        /// An exception from the slicing is shown in a message box. When it comes before the text
        /// is taken, Holder stays empty and the check after the try puts the not-found text in the
        /// script box.
        /// </summary>
        public void LoadToolTips()
        {
            if (CheckFileExists(englishToolTipsPathAndFilename))
            {
                string sReadToolTipScripts = "";
                sReadToolTipScripts = File.ReadAllText(englishToolTipsPathAndFilename);

                // Top starts as the whole file: when the entry is missing, the Substring below throws
                // and Save adds the entry at the end on a line of its own, keeping the other entries.
                sToolTipEnglishTop = sReadToolTipScripts.TrimEnd() + Environment.NewLine;
                try
                {
                    // If the key is missing, IndexOfEntry returns -1 and Substring throws, so the catch
                    // shows the exception and the Holder text stays empty.
                    sToolTipEnglishTop = sReadToolTipScripts.Substring(0, IndexOfEntry(sReadToolTipScripts));
                    // Top is empty only when the entry begins the file, at index 0. Example: for
                    // "b;B tip;\na;A tip;\n" the first ';' is at 1 and the next newline at 8, so
                    // the slice of length 7 is ";B tip;". The Replace below strips both
                    // semicolons, leaving "B tip".
                    if (sToolTipEnglishTop.Length == 0)
                    {
                        sToolTipEnglishFunctionHolder = sReadToolTipScripts.Substring(sReadToolTipScripts.IndexOf(";", IndexOfEntry(sReadToolTipScripts) + 1), 
                            sReadToolTipScripts.IndexOf("\n", IndexOfEntry(sReadToolTipScripts) + 1) - sReadToolTipScripts.IndexOf(";"));
                    }
                    else
                    {
                        // Example: for "a;A tip;\nb;B tip;\n" and key "b", the entry is at 9 and
                        // the next newline at 17. The slice from 10 of length 7 is ";B tip;", the
                        // text after its first ';' is "B tip;", and the Replace leaves "B tip".
                        int iNextEnter = sReadToolTipScripts.IndexOf("\n", IndexOfEntry(sReadToolTipScripts) + 1);

                        // With no newline after the entry, it is the last line and has no line
                        // break. Everything after the key is taken, and Bottom stays empty because
                        // its assignment below is skipped.
                        if (iNextEnter == -1)
                        {
                            sToolTipEnglishFunctionHolder = sReadToolTipScripts.Substring(IndexOfEntry(sReadToolTipScripts) + sJustFunctionName.Length);
                            sToolTipEnglishFunctionHolder = sToolTipEnglishFunctionHolder.Substring(sToolTipEnglishFunctionHolder.IndexOf(";") + 1);
                        }
                        else
                        {
                            sToolTipEnglishFunctionHolder = sReadToolTipScripts.Substring(IndexOfEntry(sReadToolTipScripts) + sJustFunctionName.Length, 
                            sReadToolTipScripts.IndexOf("\n", IndexOfEntry(sReadToolTipScripts) + 1) - (IndexOfEntry(sReadToolTipScripts) + sJustFunctionName.Length));
                            sToolTipEnglishFunctionHolder = sToolTipEnglishFunctionHolder.Substring(sToolTipEnglishFunctionHolder.IndexOf(";") + 1);
                        }
                    }
                    // Removing every ';' drops the closing one and also any ';' written inside the
                    // text. The checkbox-name reader cuts at the first ';' instead.
                    if (sToolTipEnglishFunctionHolder.IndexOf(";") != -1)
                    {
                        sToolTipEnglishFunctionHolder = sToolTipEnglishFunctionHolder.Replace(";", "");
                    }

                    // Bottom starts at the newline that ends the entry, so Save's output puts that
                    // line break back after the closing ';'.
                    int iNextEnter2 = sReadToolTipScripts.IndexOf("\n", IndexOfEntry(sReadToolTipScripts) + 1);
                    if (iNextEnter2 != -1)
                    {
                        sToolTipEnglishBottom = sReadToolTipScripts.Substring(sReadToolTipScripts.IndexOf("\n", IndexOfEntry(sReadToolTipScripts) + 1));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }

                // An empty Holder covers both a missing entry and an entry whose text is empty.
                // Either puts the not-found message in the script box, which the script lookup may
                // overwrite later.
                if (sToolTipEnglishFunctionHolder == "")
                {
                    tboxReadEdit.Text = srefunctionnotfound;
                }
                else
                {
                    tooltipEnglishTbox.Text = sToolTipEnglishFunctionHolder;
                }
            }
            else
            {
                MessageBox.Show(englishToolTipsPathAndFilename + srefilenotexist);
            }

            // Repeats the English steps on the current language's tooltip file. It is skipped for
            // English, and the missing-file message is shown only for other languages.
            if (CheckFileExists(currentTranslatedToolTipsPathAndFilename) && MainWindow.osLang != "en")
            {
                string sReadToolTipScripts = "";
                sReadToolTipScripts = File.ReadAllText(currentTranslatedToolTipsPathAndFilename);

                sToolTipTranslateTop = sReadToolTipScripts.TrimEnd() + Environment.NewLine;
                try
                {
                    sToolTipTranslateTop = sReadToolTipScripts.Substring(0, IndexOfEntry(sReadToolTipScripts));
                    if (sToolTipTranslateTop.Length == 0)
                    {
                        sToolTipTranslateFunctionHolder = sReadToolTipScripts.Substring(sReadToolTipScripts.IndexOf(";", IndexOfEntry(sReadToolTipScripts) + 1), 
                            sReadToolTipScripts.IndexOf("\n", IndexOfEntry(sReadToolTipScripts) + 1) - sReadToolTipScripts.IndexOf(";"));
                    }
                    else
                    {
                        int iNextEnter = sReadToolTipScripts.IndexOf("\n", IndexOfEntry(sReadToolTipScripts) + 1);

                        if (iNextEnter == -1)
                        {
                            sToolTipTranslateFunctionHolder = sReadToolTipScripts.Substring(IndexOfEntry(sReadToolTipScripts) + sJustFunctionName.Length);
                            sToolTipTranslateFunctionHolder = sToolTipTranslateFunctionHolder.Substring(sToolTipTranslateFunctionHolder.IndexOf(";") + 1);
                        }
                        else
                        {
                            sToolTipTranslateFunctionHolder = sReadToolTipScripts.Substring(IndexOfEntry(sReadToolTipScripts) + sJustFunctionName.Length, 
                                sReadToolTipScripts.IndexOf("\n", IndexOfEntry(sReadToolTipScripts) + 1) - (IndexOfEntry(sReadToolTipScripts) + sJustFunctionName.Length));
                            sToolTipTranslateFunctionHolder = sToolTipTranslateFunctionHolder.Substring(sToolTipTranslateFunctionHolder.IndexOf(";") + 1);
                        }
                    }
                    if (sToolTipTranslateFunctionHolder.IndexOf(";") != -1)
                    {
                        sToolTipTranslateFunctionHolder = sToolTipTranslateFunctionHolder.Replace(";", "");
                    }

                    int iNextEnter2 = sReadToolTipScripts.IndexOf("\n", IndexOfEntry(sReadToolTipScripts) + 1);
                    if (iNextEnter2 != -1)
                    {
                        sToolTipTranslateBottom = sReadToolTipScripts.Substring(sReadToolTipScripts.IndexOf("\n", IndexOfEntry(sReadToolTipScripts) + 1));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }

                if (sToolTipTranslateFunctionHolder == "")
                {
                    tboxReadEdit.Text = srefunctionnotfound;
                }
                else
                {
                    tooltipTranslateTbox.Text = sToolTipTranslateFunctionHolder;
                }
            }
            else
            {
                if (MainWindow.osLang != "en")
                    MessageBox.Show(currentTranslatedToolTipsPathAndFilename + srefilenotexist);
            }
        }

        /// <summary>
        /// Does for the two checkbox-name files what LoadToolTips does for the tooltip files, with
        /// the same Top/Holder/Bottom split. Two steps differ: the text is cut at its first ';'
        /// instead of losing every ';', and Bottom is set to empty when no newline follows the
        /// entry.
        /// </summary>
        public void LoadButtonContents()
        {
            if (CheckFileExists(englishCheckboxNamesPathAndFilename))
            {
                string sReadEnglishButtonContents = "";
                sReadEnglishButtonContents = File.ReadAllText(englishCheckboxNamesPathAndFilename);

                sButtonContentEnglishTop = sReadEnglishButtonContents.TrimEnd() + Environment.NewLine;
                try
                {
                    sButtonContentEnglishTop = sReadEnglishButtonContents.Substring(0, IndexOfEntry(sReadEnglishButtonContents));
                    // Example for the first entry: in "b;Bee;\na;Apple;\n" the slice starts at 1
                    // with length 6 - 1 = 5, giving ";Bee;". The text after its first ';' is
                    // "Bee;", and the cut below leaves "Bee".
                    if (sButtonContentEnglishTop.Length == 0)
                    {
                        sButtonContentEnglishFunctionHolder = sReadEnglishButtonContents.Substring(sReadEnglishButtonContents.IndexOf(";", 
                            IndexOfEntry(sReadEnglishButtonContents) + 1), sReadEnglishButtonContents.IndexOf("\n", IndexOfEntry(sReadEnglishButtonContents) + 1) - sReadEnglishButtonContents.IndexOf(";"));

                        sButtonContentEnglishFunctionHolder = sButtonContentEnglishFunctionHolder.Substring(sButtonContentEnglishFunctionHolder.IndexOf(";") + 1);
                    }
                    else
                    {
                        // Example: in "a;Apple;\nb;Bee;\n" the key "b" is at 9, the newline before
                        // it at 8 and the one after at 15. The 7-character slice "\nb;Bee;" trims
                        // to "b;Bee;", and the text after the first ';' is "Bee;".
                        if (sReadEnglishButtonContents.IndexOf("\n", IndexOfEntry(sReadEnglishButtonContents) + 1) > -1)
                        {
                            // The slice runs from the newline before the key to the newline after
                            // it, so Trim removes both.
                            sButtonContentEnglishFunctionHolder = sReadEnglishButtonContents.Substring(sReadEnglishButtonContents.LastIndexOf("\n", 
                                IndexOfEntry(sReadEnglishButtonContents)), sReadEnglishButtonContents.IndexOf("\n", IndexOfEntry(sReadEnglishButtonContents) + 1) - sReadEnglishButtonContents.LastIndexOf("\n", IndexOfEntry(sReadEnglishButtonContents))).Trim();
                            sButtonContentEnglishFunctionHolder = sButtonContentEnglishFunctionHolder.Substring(sButtonContentEnglishFunctionHolder.IndexOf(";") + 1);
                        }
                        else
                        {
                            // Handles a last line with no line break. IndexOfEntry only matches
                            // right after a newline, so LastIndexOf finds the one at index - 1.
                            // The slice "\nb;Bee;" runs to the end of the file, and the text after
                            // its first ';' is "Bee;".
                            sButtonContentEnglishFunctionHolder = sReadEnglishButtonContents.Substring(sReadEnglishButtonContents.LastIndexOf("\n", IndexOfEntry(sReadEnglishButtonContents)));
                            sButtonContentEnglishFunctionHolder = sButtonContentEnglishFunctionHolder.Substring(sButtonContentEnglishFunctionHolder.IndexOf(";") + 1);
                        }
                    }
                    // Keeps the text only up to its first ';', so "Bee;" becomes "Bee". A name
                    // stored as "X;Y;" is read as "X".
                    if (sButtonContentEnglishFunctionHolder.IndexOf(";") != -1)
                    {
                        sButtonContentEnglishFunctionHolder = sButtonContentEnglishFunctionHolder.Substring(0, sButtonContentEnglishFunctionHolder.IndexOf(";"));
                    }

                    if (sReadEnglishButtonContents.IndexOf("\n", IndexOfEntry(sReadEnglishButtonContents) + 1) > -1)
                    {
                        sButtonContentEnglishBottom = sReadEnglishButtonContents.Substring(sReadEnglishButtonContents.IndexOf("\n", IndexOfEntry(sReadEnglishButtonContents) + 1));
                    }
                    else
                    {
                        sButtonContentEnglishBottom = "";
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }

                // As in LoadToolTips, an empty name leaves the not-found message in the script box
                // until a checkbox match replaces it.
                if (sButtonContentEnglishFunctionHolder == "")
                {
                    tboxReadEdit.Text = srefunctionnotfound;
                }
                else
                {
                    buttoncontentEnglishTbox.Text = sButtonContentEnglishFunctionHolder;
                }
            }
            else
            {
                MessageBox.Show(englishCheckboxNamesPathAndFilename + srefilenotexist);
            }

            // Same steps on the translated checkbox-name file, run only for a non-English
            // language.
            if (CheckFileExists(currentTranslatedCheckboxNamesPathAndFilename) && MainWindow.osLang != "en")
            {
                string sReadTranslatedButtonContents = "";
                sReadTranslatedButtonContents = File.ReadAllText(currentTranslatedCheckboxNamesPathAndFilename);

                sButtonContentTranslateTop = sReadTranslatedButtonContents.TrimEnd() + Environment.NewLine;
                try
                {
                    sButtonContentTranslateTop = sReadTranslatedButtonContents.Substring(0, IndexOfEntry(sReadTranslatedButtonContents));
                    if (sButtonContentTranslateTop.Length == 0)
                    {
                        sButtonContentTranslateFunctionHolder = sReadTranslatedButtonContents.Substring(sReadTranslatedButtonContents.IndexOf(";", 
                            IndexOfEntry(sReadTranslatedButtonContents) + 1), 
                            sReadTranslatedButtonContents.IndexOf("\n", IndexOfEntry(sReadTranslatedButtonContents) + 1) - sReadTranslatedButtonContents.IndexOf(";"));

                        sButtonContentTranslateFunctionHolder = sButtonContentTranslateFunctionHolder.Substring(sButtonContentTranslateFunctionHolder.IndexOf(";") + 1);
                    }
                    else
                    {
                        if (sReadTranslatedButtonContents.IndexOf("\n", IndexOfEntry(sReadTranslatedButtonContents) + 1) > -1)
                        {
                            sButtonContentTranslateFunctionHolder = sReadTranslatedButtonContents.Substring(sReadTranslatedButtonContents.LastIndexOf("\n", IndexOfEntry(sReadTranslatedButtonContents)), sReadTranslatedButtonContents.IndexOf("\n", IndexOfEntry(sReadTranslatedButtonContents) + 1) - sReadTranslatedButtonContents.LastIndexOf("\n", IndexOfEntry(sReadTranslatedButtonContents))).Trim();
                            sButtonContentTranslateFunctionHolder = sButtonContentTranslateFunctionHolder.Substring(sButtonContentTranslateFunctionHolder.IndexOf(";") + 1);
                        }
                        else
                        {
                            sButtonContentTranslateFunctionHolder = sReadTranslatedButtonContents.Substring(sReadTranslatedButtonContents.LastIndexOf("\n", IndexOfEntry(sReadTranslatedButtonContents)));
                            sButtonContentTranslateFunctionHolder = sButtonContentTranslateFunctionHolder.Substring(sButtonContentTranslateFunctionHolder.IndexOf(";") + 1);
                        }
                    }
                    if (sButtonContentTranslateFunctionHolder.IndexOf(";") != -1)
                    {
                        sButtonContentTranslateFunctionHolder = sButtonContentTranslateFunctionHolder.Substring(0, sButtonContentTranslateFunctionHolder.IndexOf(";"));
                    }

                    if (sReadTranslatedButtonContents.IndexOf("\n", IndexOfEntry(sReadTranslatedButtonContents) + 1) > -1)
                    {
                        sButtonContentTranslateBottom = sReadTranslatedButtonContents.Substring(sReadTranslatedButtonContents.IndexOf("\n", IndexOfEntry(sReadTranslatedButtonContents) + 1));
                    }
                    else
                    {
                        sButtonContentTranslateBottom = "";
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }

                if (sButtonContentTranslateFunctionHolder == "")
                {
                    tboxReadEdit.Text = srefunctionnotfound;
                }
                else
                {
                    checkboxcontentTranslateTbox.Text = sButtonContentTranslateFunctionHolder;
                }
            }
            else
            {
                if(MainWindow.osLang != "en")
                    MessageBox.Show(currentTranslatedCheckboxNamesPathAndFilename + srefilenotexist);
            }
        }

        /// <summary>
        /// The index of this window's entry in a "name;text;" file: the name at the start of a line
        /// and followed by ';', so the same letters inside another name or a text are passed over.
        /// -1 when the file has no such entry.
        /// </summary>
        private int IndexOfEntry(string fileText)
        {
            // The leading newline lets a key at the very start of the file match. The index found
            // in the longer string equals the key's index in fileText. Example: for "a;x;\nb;y;"
            // and key "b", "\nb;" is at 5 in "\na;x;\nb;y;", and "b" is at 5 in the file. The
            // compare is ordinal, so case must match exactly.
            return ("\n" + fileText).IndexOf("\n" + sJustFunctionName + ";", StringComparison.Ordinal);
        }

        /// <summary>
        /// Returns File.Exists as it is, so a missing path, or one that cannot be checked, gives
        /// false.
        /// </summary>
        public bool CheckFileExists(string strFileName)
        {
            if (File.Exists(strFileName))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Uses white for the "dark" theme captured at construction and black for any other value.
        /// This undoes the red that FlashStatusBarTbck sets.
        /// </summary>
        private void ChangeStatusBarColourToDefault()
        {
            if (stheme == "dark")
            {
                lblReadEditStatus.Foreground = new SolidColorBrush(Colors.White);
            }
            else
            {
                lblReadEditStatus.Foreground = new SolidColorBrush(Colors.Black);
            }
        }

        /// <summary>
        /// When the sending text box is locked, the status turns red and shows the read-mode
        /// message again. For an editable box, the colour only returns to its default.
        /// </summary>
        private void FlashStatusBarTbck(Object sender, RoutedEventArgs e)
        {
            TextBox thisTbx = sender as TextBox;

            if (thisTbx.IsReadOnly == true)
            {
                lblReadEditStatus.Foreground = new SolidColorBrush(Colors.Red);
                lblReadEditStatus.Text = sreadmodemessage;
            }
            else
            {
                ChangeStatusBarColourToDefault();
            }
        }

        /// <summary>
        /// Runs on every close, saved or not, so the main window's advanced-tab refresh is called
        /// even after read-only viewing.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            MainWindow.mW.ADDRefreshAdvancedDebloaterTab();
        }
    }
}
