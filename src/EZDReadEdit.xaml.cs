/*
 * Shows and edits one button's entry across several text files. The entry is its script body in
 * the functions file, found after a "<#name#>" marker, and its tooltip and button-name texts in
 * files of "name;text;" lines, in English and, when MainWindow.osLang is not "en", in the current
 * translation. The constructor runs every loader, and each one splits its file into the text
 * before the entry, the entry's text and the text after it, keeping the parts in fields. Read and
 * Edit switch all five boxes between read-only and editable. Save rebuilds each file from the
 * stored outer parts with the current box text between them, and closing the window asks the main
 * window to refresh.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Windows10Debloater
{
    /// <summary>
    /// Interaction logic for EZDReadEdit.xaml
    /// </summary>
    public partial class EZDReadEdit : System.Windows.Window
    {
        /// <summary>
        /// These field initializers copy the MainWindow values once, when the window is created, so
        /// later changes to those values do not reach a window that is already open.
        /// </summary>
        string stheme = MainWindow.themeSettingDarkLight;
        string sreadbtn = MainWindow.sezdreadbtn;
        string seditbtn = MainWindow.sezdeditbtn;
        string ssavebtn = MainWindow.sftdsavebtn;
        string sreadmodemessage = MainWindow.sezdreadmodemessage;
        string seditmodemessage = MainWindow.sezdeditmodemessage;
        string stooltiptranslation = MainWindow.stooltiptranslation;
        string sbuttonnameenglish = MainWindow.sbuttonnameenglish;
        string sbuttonnametranslation = MainWindow.sbuttonnametranslation;
        string srereadedittitle = MainWindow.sftdrereadedittitle;
        string srechangessavedmessage = MainWindow.sftdrechangessavedmessage;
        string srefilenotexist = MainWindow.sftdrefilenotexist;
        string srefunctionnotfound = MainWindow.sftdrefunctionnotfound;
        /// <summary>
        /// Path of the functions file, read by LoadFunctionScript and fully rewritten by
        /// SaveButton.
        /// </summary>
        string functionsFileName = MainWindow.fileNameEZDTxt;
        /// <summary>
        /// Holds the button's bare Name until LoadFunctionScript wraps it in the "&lt;#…#&gt;"
        /// marker, and the marked form after that.
        /// </summary>
        string functionNameReadEdit = "";
        /// <summary>
        /// The parts of the functions file around the edited body: topScript ends with the marker
        /// itself, functionHolder is the body as read, and bottomScript starts at the next "&lt;#".
        /// Save takes the body from the box and uses functionHolder only to decide whether to
        /// write.
        /// </summary>
        string topScript = "";
        string bottomScript = "";
        string functionHolder = "";
        /// <summary>
        /// The bare button Name, which is the key of every "name;text;" label file.
        /// </summary>
        string sJustFunctionName = "";
        string sCurrentLanguage = MainWindow.sCurrentLanguage;
        /// <summary>
        /// For each label file, Top is the text before the entry, FunctionHolder is the entry's
        /// text as loaded, and Bottom is the text from the line break that ends the entry. The
        /// translated set below follows the same rules, and every part stays empty when its file is
        /// missing.
        /// </summary>
        string sToolTipEnglishTop = "";
        string sToolTipEnglishFunctionHolder = "";
        string sToolTipEnglishBottom = "";
        string sButtonContentEnglishTop = "";
        string sButtonContentEnglishFunctionHolder = "";
        string sButtonContentEnglishBottom = "";
        /// <summary>
        /// The English label files are loaded and saved whatever the OS language is.
        /// </summary>
        string englishToolTipsPathAndFilename = MainWindow.englishEZDToolTipsPathAndFilename;
        string englishButtonContentsPathAndFilename = MainWindow.englishEZDButtonNamesPathAndFilename;
        string sToolTipTranslateTop = "";
        string sToolTipTranslateFunctionHolder = "";
        string sToolTipTranslateBottom = "";
        string sButtonContentTranslateTop = "";
        string sButtonContentTranslateFunctionHolder = "";
        string sButtonContentTranslateBottom = "";
        /// <summary>
        /// The translated label files are only touched when MainWindow.osLang is not "en".
        /// </summary>
        string currentTranslatedToolTipsPathAndFilename = MainWindow.currentTranslatedToolTipsPathAndFilenameEZD;
        string currentTranslatedButtonContentsPathAndFilename = MainWindow.currentTranslatedButtonNamesPathAndFilenameEZD;
        /// <summary>
        /// The functionName argument, which is only passed back to the main window when this window
        /// closes.
        /// </summary>
        string sFunctionName = "";
        /// <summary>
        /// The button's Name, not functionName, keys every file lookup and forms the window title.
        /// All boxes start read-only, so the window opens in read mode.
        /// </summary>
        public EZDReadEdit(string functionName, Button btn)
        {
            InitializeComponent();
            functionNameReadEdit = btn.Name;
            sFunctionName = functionName;
            this.Title = srereadedittitle + " " + functionNameReadEdit;
            tboxReadEdit.IsReadOnly = true;
            tooltipEnglishTbox.IsReadOnly = true;
            tooltipTranslateTbox.IsReadOnly = true;
            buttoncontentEnglishTbox.IsReadOnly = true;
            buttoncontentTranslateTbox.IsReadOnly = true;
            lblReadEditStatus.Text = sreadmodemessage;
            tooltipTranslateTb.Text = stooltiptranslation + ": " + sCurrentLanguage;
            buttoncontentEnglishTb.Text = sbuttonnameenglish;
            buttoncontentTranslateTb.Text = sbuttonnametranslation + ": " + sCurrentLanguage;
            readEditReadBtn.Content = sreadbtn;
            readEditReadBtn.ToolTip = sreadbtn;
            readEditBtn.Content = seditbtn;
            readEditBtn.ToolTip = seditbtn;
            readEditSaveBtn.Content = ssavebtn;
            readEditSaveBtn.ToolTip = ssavebtn;
            sJustFunctionName = functionNameReadEdit;
            // With an English OS the translated boxes are hidden, and the loaders and Save skip
            // the translated files as well.
            if (MainWindow.osLang == "en")
            {
                tooltipTranslateTb.Visibility = Visibility.Hidden;
                tooltipTranslateTbox.Visibility = Visibility.Hidden;
                buttoncontentTranslateTb.Visibility = Visibility.Hidden;
                buttoncontentTranslateTbox.Visibility = Visibility.Hidden;
            }
            // LoadFunctionScript has to run last because it adds the markers to
            // functionNameReadEdit. It also sets tboxReadEdit last, so when the functions file
            // exists, its result replaces any not-found text a label loader put there.
            LoadToolTips();
            LoadButtonContents();
            LoadFunctionScript();
        }
        /// <summary>
        /// Locks all five boxes again and shows the read-mode message. The box contents are kept,
        /// and the status colour is left as it was.
        /// </summary>
        public void ReadButton(object sender, RoutedEventArgs e)
        {
            tboxReadEdit.IsReadOnly = true;
            tooltipEnglishTbox.IsReadOnly = true;
            tooltipTranslateTbox.IsReadOnly = true;
            buttoncontentEnglishTbox.IsReadOnly = true;
            buttoncontentTranslateTbox.IsReadOnly = true;
            lblReadEditStatus.Text = sreadmodemessage;
        }
        /// <summary>
        /// Resets the colour first so that a red read-mode warning from FlashStatusBarTbck does not
        /// carry over onto the edit-mode message.
        /// </summary>
        public void EditButton(object sender, RoutedEventArgs e)
        {
            ChangeStatusBarColourToDefault();
            tboxReadEdit.IsReadOnly = false;
            tooltipEnglishTbox.IsReadOnly = false;
            tooltipTranslateTbox.IsReadOnly = false;
            buttoncontentEnglishTbox.IsReadOnly = false;
            buttoncontentTranslateTbox.IsReadOnly = false;
            lblReadEditStatus.Text = seditmodemessage;
        }
        /// <summary>
        /// Every file is fully rewritten from the parts split off at load time plus the current box
        /// contents. A label entry that was not found is added at the end of its file, and the
        /// functions file is only written when its function was cut out of it.
        /// </summary>
        public void SaveButton(object sender, RoutedEventArgs e)
        {
            // Resets the colour so the saved message is not shown in red. Save works in either
            // mode and writes whatever the boxes hold. The parts are not re-read, so every save
            // rebuilds from what was loaded when the window opened, and changes made to these
            // files since then are overwritten.
            ChangeStatusBarColourToDefault();
            // save functions file
            string strSaveLine = "";
            // topScript ends with the marker, so the box text follows it directly, and whatever
            // line break the box text ends with is the only thing that separates it from the next
            // marker in bottomScript.
            strSaveLine = strSaveLine + topScript;
            strSaveLine = strSaveLine + tboxReadEdit.Text;
            strSaveLine = strSaveLine + bottomScript;
            if (functionHolder != "")
            {
                // RemoveEmptyLines shortens runs of line breaks in the rebuilt functions text; the
                // label files are written without it.
                System.IO.File.WriteAllText(functionsFileName, RemoveEmptyLines(strSaveLine));
            }

            // save english tooltip
            string strSaveLineTooltipEnglish = "";
            // The entry is rebuilt as name;text; from the box. Top ends with the line break before
            // the entry and Bottom begins with the one after it, so the line keeps its place.
            // Anything that stood between the entry's second ';' and its "\n", such as a "\r", is
            // not written back.
            strSaveLineTooltipEnglish = strSaveLineTooltipEnglish + sToolTipEnglishTop;
            strSaveLineTooltipEnglish = strSaveLineTooltipEnglish + sJustFunctionName + ";" + tooltipEnglishTbox.Text + ";";
            strSaveLineTooltipEnglish = strSaveLineTooltipEnglish + sToolTipEnglishBottom;
            // A label file is left as it is when its entry had no text and its box is still empty:
            // nothing changed, and a missing entry is not added without a text.
            if (sToolTipEnglishFunctionHolder != "" || tooltipEnglishTbox.Text != "")
            {
                System.IO.File.WriteAllText(englishToolTipsPathAndFilename, strSaveLineTooltipEnglish);
            }

            // save english buttoncontent
            string strSaveLineButtonContentEnglish = "";
            strSaveLineButtonContentEnglish = strSaveLineButtonContentEnglish + sButtonContentEnglishTop;
            strSaveLineButtonContentEnglish = strSaveLineButtonContentEnglish + sJustFunctionName + ";" + buttoncontentEnglishTbox.Text + ";";
            strSaveLineButtonContentEnglish = strSaveLineButtonContentEnglish + sButtonContentEnglishBottom;
            if (sButtonContentEnglishFunctionHolder != "" || buttoncontentEnglishTbox.Text != "")
            {
                System.IO.File.WriteAllText(englishButtonContentsPathAndFilename, strSaveLineButtonContentEnglish);
            }

            // when not English, save other 2 files
            if (MainWindow.osLang != "en")
            {
                // save translated tooltip
                string strSaveLineTooltipTranslate = "";
                // Only reached for a non-English OS, where the loaders filled the translated
                // parts.
                strSaveLineTooltipTranslate = strSaveLineTooltipTranslate + sToolTipTranslateTop;
                strSaveLineTooltipTranslate = strSaveLineTooltipTranslate + sJustFunctionName + ";" + tooltipTranslateTbox.Text + ";";
                strSaveLineTooltipTranslate = strSaveLineTooltipTranslate + sToolTipTranslateBottom;
                if (sToolTipTranslateFunctionHolder != "" || tooltipTranslateTbox.Text != "")
                {
                    System.IO.File.WriteAllText(currentTranslatedToolTipsPathAndFilename, strSaveLineTooltipTranslate);
                }

                // save translated buttoncontent
                string strSaveLineButtonContentTranslate = "";
                strSaveLineButtonContentTranslate = strSaveLineButtonContentTranslate + sButtonContentTranslateTop;
                strSaveLineButtonContentTranslate = strSaveLineButtonContentTranslate + sJustFunctionName + ";" + buttoncontentTranslateTbox.Text + ";";
                strSaveLineButtonContentTranslate = strSaveLineButtonContentTranslate + sButtonContentTranslateBottom;
                if (sButtonContentTranslateFunctionHolder != "" || buttoncontentTranslateTbox.Text != "")
                {
                    System.IO.File.WriteAllText(currentTranslatedButtonContentsPathAndFilename, strSaveLineButtonContentTranslate);
                }

                lblReadEditStatus.Text = srechangessavedmessage + " " + englishToolTipsPathAndFilename + ", " + currentTranslatedToolTipsPathAndFilename + ", " + currentTranslatedButtonContentsPathAndFilename + ", " + functionsFileName + "!";
            }
            else
            {
                lblReadEditStatus.Text = srechangessavedmessage + " " + englishToolTipsPathAndFilename + ", " + englishButtonContentsPathAndFilename + ", " + functionsFileName + "!";
            }
        }
        /// <summary>
        /// The label files hold one "name;text;" entry per line. Each is split into the text before
        /// the entry, the text between the first two ';' after the name, and the text from the
        /// entry's line break onwards, so that saving can rebuild the file with only that text
        /// changed. The first line that starts with the name and ';' is the one used.
        /// </summary>
        public void LoadToolTips()
        {
            // A missing file shows a message and leaves all three English tooltip parts empty, so
            // a later save with text in the box creates the file holding that single entry.
            if (CheckFileExists(englishToolTipsPathAndFilename))
            {
                string strTooltips = "";
                strTooltips = System.IO.File.ReadAllText(englishToolTipsPathAndFilename);
                // Top starts as the whole file: when the entry is missing, the Substring below throws
                // and Save adds the entry at the end on a line of its own, keeping the other entries.
                sToolTipEnglishTop = strTooltips.TrimEnd() + Environment.NewLine;
                // A missing entry is not handled quietly: the exception from the failed Substring
                // is shown in a message box, and loading then goes on.
                try
                {
                    // get english tooltip top of function
                    sToolTipEnglishTop = strTooltips.Substring(0, IndexOfEntry(strTooltips));
                    // An entry at index 0 leaves Top empty, and its text is cut from the first ';'
                    // up to the line's "\n". For "A;tipA;\nB;tipB;\n" and name A, that is
                    // Substring(1, 7 - 1), giving ";tipA;", then "tipA;" after its first ';', and
                    // "tipA" after the cut below.
                    if (sToolTipEnglishTop.Length == 0)
                    {
                        sToolTipEnglishFunctionHolder = strTooltips.Substring(strTooltips.IndexOf(";", IndexOfEntry(strTooltips) + 1), strTooltips.IndexOf("\n", IndexOfEntry(strTooltips) + 1) - strTooltips.IndexOf(";"));
                        sToolTipEnglishFunctionHolder = sToolTipEnglishFunctionHolder.Substring(sToolTipEnglishFunctionHolder.IndexOf(";") + 1);
                    }
                    else
                    {
                        // A line break after the entry means more lines follow, so the entry's
                        // line is bounded on both sides. Without one, the entry is the last line
                        // of the file.
                        if (((strTooltips.IndexOf("\n", IndexOfEntry(strTooltips) + 1)) > -1))
                        {
                            // For "A;tipA;\nB;tipB;\n" and name B (at index 8), this takes the
                            // span from the "\n" at 7 up to the "\n" at 15. That is "\nB;tipB;",
                            // trimmed to "B;tipB;", and then the next line gives "tipB;".
                            sToolTipEnglishFunctionHolder = strTooltips.Substring(strTooltips.LastIndexOf("\n", IndexOfEntry(strTooltips)), strTooltips.IndexOf("\n", IndexOfEntry(strTooltips) + 1) - strTooltips.LastIndexOf("\n", IndexOfEntry(strTooltips))).Trim();
                            sToolTipEnglishFunctionHolder = sToolTipEnglishFunctionHolder.Substring(sToolTipEnglishFunctionHolder.IndexOf(";") + 1);
                        }
                        else
                        {
                            // The last line runs to the end of the file. For "A;tipA;\nB;tipB;"
                            // and name B at 8, LastIndexOf gives the "\n" at 7, so this takes
                            // "\nB;tipB;", and the next line leaves "tipB;".
                            sToolTipEnglishFunctionHolder = strTooltips.Substring(strTooltips.LastIndexOf("\n", IndexOfEntry(strTooltips)));
                            sToolTipEnglishFunctionHolder = sToolTipEnglishFunctionHolder.Substring(sToolTipEnglishFunctionHolder.IndexOf(";") + 1);
                        }
                    }
                    // Cuts at the next ';', so the text is whatever lies between the entry's first
                    // two ';'. Without a second ';', all the rest taken above is kept, and a ';'
                    // typed into the box ends the text on the next load.
                    if (!(sToolTipEnglishFunctionHolder.IndexOf(";") == -1))
                    {
                        sToolTipEnglishFunctionHolder = sToolTipEnglishFunctionHolder.Substring(0, sToolTipEnglishFunctionHolder.IndexOf(";"));
                    }
                    // get english tooltip bottom of function
                    if (((strTooltips.IndexOf("\n", IndexOfEntry(strTooltips) + 1)) > -1))
                    {
                        // Bottom starts at the "\n" that ends the entry's line, so Save puts that
                        // line break straight after the rebuilt entry. With no line break after
                        // the entry, Bottom is empty.
                        sToolTipEnglishBottom = strTooltips.Substring(strTooltips.IndexOf("\n", IndexOfEntry(strTooltips) + 1));
                    }
                    else
                    {
                        sToolTipEnglishBottom = "";
                    }
                }
                catch (Exception excpt)
                {
                    System.Windows.MessageBox.Show(excpt.ToString());
                }
                // An empty result, which includes an entry such as "B;;", puts the not-found
                // message into the script box; the tooltip box stays empty.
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
                System.Windows.MessageBox.Show(englishToolTipsPathAndFilename + srefilenotexist);
            }
            // The translated tooltip file is read only for a non-English OS, with the same
            // splitting, error display and not-found handling as the English file above.
            if (CheckFileExists(currentTranslatedToolTipsPathAndFilename) && MainWindow.osLang != "en")
            {
                string strTooltipsTranslate = "";
                strTooltipsTranslate = System.IO.File.ReadAllText(currentTranslatedToolTipsPathAndFilename);
                sToolTipTranslateTop = strTooltipsTranslate.TrimEnd() + Environment.NewLine;
                try
                {
                    // get translated tooltip top of function
                    sToolTipTranslateTop = strTooltipsTranslate.Substring(0, IndexOfEntry(strTooltipsTranslate));
                    if (sToolTipTranslateTop.Length == 0)
                    {
                        sToolTipTranslateFunctionHolder = strTooltipsTranslate.Substring(strTooltipsTranslate.IndexOf(";", IndexOfEntry(strTooltipsTranslate) + 1), strTooltipsTranslate.IndexOf("\n", IndexOfEntry(strTooltipsTranslate) + 1) - strTooltipsTranslate.IndexOf(";"));
                        sToolTipTranslateFunctionHolder = sToolTipTranslateFunctionHolder.Substring(sToolTipTranslateFunctionHolder.IndexOf(";") + 1);
                    }
                    else
                    {
                        if (((strTooltipsTranslate.IndexOf("\n", IndexOfEntry(strTooltipsTranslate) + 1)) > -1))
                        {
                            sToolTipTranslateFunctionHolder = strTooltipsTranslate.Substring(strTooltipsTranslate.LastIndexOf("\n", IndexOfEntry(strTooltipsTranslate)), strTooltipsTranslate.IndexOf("\n", IndexOfEntry(strTooltipsTranslate) + 1) - strTooltipsTranslate.LastIndexOf("\n", IndexOfEntry(strTooltipsTranslate))).Trim();
                            sToolTipTranslateFunctionHolder = sToolTipTranslateFunctionHolder.Substring(sToolTipTranslateFunctionHolder.IndexOf(";") + 1);
                        }
                        else
                        {
                            sToolTipTranslateFunctionHolder = strTooltipsTranslate.Substring(strTooltipsTranslate.LastIndexOf("\n", IndexOfEntry(strTooltipsTranslate)));
                            sToolTipTranslateFunctionHolder = sToolTipTranslateFunctionHolder.Substring(sToolTipTranslateFunctionHolder.IndexOf(";") + 1);
                        }
                    }
                    if (!(sToolTipTranslateFunctionHolder.IndexOf(";") == -1))
                    {
                        sToolTipTranslateFunctionHolder = sToolTipTranslateFunctionHolder.Substring(0, sToolTipTranslateFunctionHolder.IndexOf(";"));
                    }
                    // get translated tooltip bottom of function
                    if (((strTooltipsTranslate.IndexOf("\n", IndexOfEntry(strTooltipsTranslate) + 1)) > -1))
                    {
                        sToolTipTranslateBottom = strTooltipsTranslate.Substring(strTooltipsTranslate.IndexOf("\n", IndexOfEntry(strTooltipsTranslate) + 1));
                    }
                    else
                    {
                        sToolTipTranslateBottom = "";
                    }
                }
                catch (Exception excpt)
                {
                    System.Windows.MessageBox.Show(excpt.ToString());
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
                // A missing translated file is only reported when translations are in use.
                if (MainWindow.osLang != "en")
                {
                    System.Windows.MessageBox.Show(currentTranslatedToolTipsPathAndFilename + srefilenotexist);
                }
            }
        }
        /// <summary>
        /// Splits the English and translated button-name files exactly as LoadToolTips splits the
        /// tooltip files, using the same IndexOfEntry key, and fills the two button-name boxes.
        /// Each method holds its own copy of the splitting steps, so a change to the format has to
        /// be made in both.
        /// </summary>
        public void LoadButtonContents()
        {
            if (CheckFileExists(englishButtonContentsPathAndFilename))
            {
                string strButtonContents = "";
                strButtonContents = System.IO.File.ReadAllText(englishButtonContentsPathAndFilename);
                // This is the same whole-file fallback as sToolTipEnglishTop, and it is kept only
                // when the entry is missing and the Substring below throws.
                sButtonContentEnglishTop = strButtonContents.TrimEnd() + Environment.NewLine;
                try
                {
                    // get english buttoncontent top of function
                    sButtonContentEnglishTop = strButtonContents.Substring(0, IndexOfEntry(strButtonContents));
                    if (sButtonContentEnglishTop.Length == 0)
                    {
                        sButtonContentEnglishFunctionHolder = strButtonContents.Substring(strButtonContents.IndexOf(";", IndexOfEntry(strButtonContents) + 1), strButtonContents.IndexOf("\n", IndexOfEntry(strButtonContents) + 1) - strButtonContents.IndexOf(";"));
                        sButtonContentEnglishFunctionHolder = sButtonContentEnglishFunctionHolder.Substring(sButtonContentEnglishFunctionHolder.IndexOf(";") + 1);
                    }
                    else
                    {
                        if (((strButtonContents.IndexOf("\n", IndexOfEntry(strButtonContents) + 1)) > -1))
                        {
                            sButtonContentEnglishFunctionHolder = strButtonContents.Substring(strButtonContents.LastIndexOf("\n", IndexOfEntry(strButtonContents)), strButtonContents.IndexOf("\n", IndexOfEntry(strButtonContents) + 1) - strButtonContents.LastIndexOf("\n", IndexOfEntry(strButtonContents))).Trim();
                            sButtonContentEnglishFunctionHolder = sButtonContentEnglishFunctionHolder.Substring(sButtonContentEnglishFunctionHolder.IndexOf(";") + 1);
                        }
                        else
                        {
                            sButtonContentEnglishFunctionHolder = strButtonContents.Substring(strButtonContents.LastIndexOf("\n", IndexOfEntry(strButtonContents)));
                            sButtonContentEnglishFunctionHolder = sButtonContentEnglishFunctionHolder.Substring(sButtonContentEnglishFunctionHolder.IndexOf(";") + 1);
                        }
                    }
                    if (!(sButtonContentEnglishFunctionHolder.IndexOf(";") == -1))
                    {
                        sButtonContentEnglishFunctionHolder = sButtonContentEnglishFunctionHolder.Substring(0, sButtonContentEnglishFunctionHolder.IndexOf(";"));
                    }
                    // get english buttoncontent bottom of function
                    if (((strButtonContents.IndexOf("\n", IndexOfEntry(strButtonContents) + 1)) > -1))
                    {
                        sButtonContentEnglishBottom = strButtonContents.Substring(strButtonContents.IndexOf("\n", IndexOfEntry(strButtonContents) + 1));
                    }
                    else
                    {
                        sButtonContentEnglishBottom = "";
                    }
                }
                catch (Exception excpt)
                {
                    System.Windows.MessageBox.Show(excpt.ToString());
                }
                // An empty text counts as not found here too, and the message goes into the script
                // box.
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
                System.Windows.MessageBox.Show(englishButtonContentsPathAndFilename + srefilenotexist);
            }
            // The translated button-name file is only read when the OS language is not "en".
            if (CheckFileExists(currentTranslatedButtonContentsPathAndFilename) && MainWindow.osLang != "en")
            {
                string strButtonContentsTranslate = "";
                strButtonContentsTranslate = System.IO.File.ReadAllText(currentTranslatedButtonContentsPathAndFilename);
                sButtonContentTranslateTop = strButtonContentsTranslate.TrimEnd() + Environment.NewLine;
                try
                {
                    // get translated buttoncontent top of function
                    sButtonContentTranslateTop = strButtonContentsTranslate.Substring(0, IndexOfEntry(strButtonContentsTranslate));
                    if (sButtonContentTranslateTop.Length == 0)
                    {
                        sButtonContentTranslateFunctionHolder = strButtonContentsTranslate.Substring(strButtonContentsTranslate.IndexOf(";", IndexOfEntry(strButtonContentsTranslate) + 1), strButtonContentsTranslate.IndexOf("\n", IndexOfEntry(strButtonContentsTranslate) + 1) - strButtonContentsTranslate.IndexOf(";"));
                        sButtonContentTranslateFunctionHolder = sButtonContentTranslateFunctionHolder.Substring(sButtonContentTranslateFunctionHolder.IndexOf(";") + 1);
                    }
                    else
                    {
                        if (((strButtonContentsTranslate.IndexOf("\n", IndexOfEntry(strButtonContentsTranslate) + 1)) > -1))
                        {
                            sButtonContentTranslateFunctionHolder = strButtonContentsTranslate.Substring(strButtonContentsTranslate.LastIndexOf("\n", IndexOfEntry(strButtonContentsTranslate)), strButtonContentsTranslate.IndexOf("\n", IndexOfEntry(strButtonContentsTranslate) + 1) - strButtonContentsTranslate.LastIndexOf("\n", IndexOfEntry(strButtonContentsTranslate))).Trim();
                            sButtonContentTranslateFunctionHolder = sButtonContentTranslateFunctionHolder.Substring(sButtonContentTranslateFunctionHolder.IndexOf(";") + 1);
                        }
                        else
                        {
                            sButtonContentTranslateFunctionHolder = strButtonContentsTranslate.Substring(strButtonContentsTranslate.LastIndexOf("\n", IndexOfEntry(strButtonContentsTranslate)));
                            sButtonContentTranslateFunctionHolder = sButtonContentTranslateFunctionHolder.Substring(sButtonContentTranslateFunctionHolder.IndexOf(";") + 1);
                        }
                    }
                    if (!(sButtonContentTranslateFunctionHolder.IndexOf(";") == -1))
                    {
                        sButtonContentTranslateFunctionHolder = sButtonContentTranslateFunctionHolder.Substring(0, sButtonContentTranslateFunctionHolder.IndexOf(";"));
                    }
                    // get translated buttoncontent bottom of function
                    if (((strButtonContentsTranslate.IndexOf("\n", IndexOfEntry(strButtonContentsTranslate) + 1)) > -1))
                    {
                        sButtonContentTranslateBottom = strButtonContentsTranslate.Substring(strButtonContentsTranslate.IndexOf("\n", IndexOfEntry(strButtonContentsTranslate) + 1));
                    }
                    else
                    {
                        sButtonContentTranslateBottom = "";
                    }
                }
                catch (Exception excpt)
                {
                    System.Windows.MessageBox.Show(excpt.ToString());
                }
                if (sButtonContentTranslateFunctionHolder == "")
                {
                    tboxReadEdit.Text = srefunctionnotfound;
                }
                else
                {
                    buttoncontentTranslateTbox.Text = sButtonContentTranslateFunctionHolder;
                }
            }
            else
            {
                if (MainWindow.osLang != "en")
                {
                    System.Windows.MessageBox.Show(currentTranslatedButtonContentsPathAndFilename + srefilenotexist);
                }
            }
        }
        /// <summary>
        /// Splits the functions file around the body that follows this button's marker and shows
        /// that body in the script box. The body runs up to the next "&lt;#", whichever marker that
        /// is.
        /// </summary>
        public void LoadFunctionScript()
        {
            // The markers are added only here, after the constructor has copied the bare name into
            // sJustFunctionName. The text files are keyed by the bare name, and the functions file
            // by the "<#name#>" form.
            functionNameReadEdit = "<#" + functionNameReadEdit + "#>";
            // A missing functions file leaves all three parts empty, so Save then never writes the
            // functions file.
            if (CheckFileExists(functionsFileName))
            {
                string strFunctions = "";
                strFunctions = System.IO.File.ReadAllText(functionsFileName);
                try
                {
                    // For the file "<#A#>\nabc\n<#B#>" and name A, the marker is at 0 and is 5
                    // characters long, so the top part is "<#A#>". The body is the 5 characters
                    // from index 5 up to the next "<#" at 10, which gives "\nabc\n".
                    topScript = strFunctions.Substring(0, strFunctions.IndexOf(functionNameReadEdit) + functionNameReadEdit.Length);
                    // The length is the next "<#" position minus the body start. When no "<#"
                    // follows the marker, IndexOf gives -1 and the length is negative. The
                    // exception is then swallowed below, leaving functionHolder empty while
                    // topScript is already set.
                    functionHolder = strFunctions.Substring(strFunctions.IndexOf(functionNameReadEdit) + functionNameReadEdit.Length, strFunctions.IndexOf("<#", strFunctions.IndexOf(functionNameReadEdit) + 1) - (strFunctions.IndexOf(functionNameReadEdit) + functionNameReadEdit.Length));
                    // The bottom part starts at the next marker, after the body's last line break.
                    // In the example above that is index 10, giving "<#B#>".
                    bottomScript = strFunctions.Substring(strFunctions.IndexOf("<#", strFunctions.IndexOf(functionNameReadEdit) + 1));
                }
                catch (Exception)
                {
                    // not worried about doing anything with exception here
                }
                // An empty body counts as not found, even when the marker exists with nothing
                // between it and the next one, and Save then leaves the functions file as it is.
                if (functionHolder == "")
                {
                    tboxReadEdit.Text = srefunctionnotfound;
                }
                else
                {
                    // The body keeps its leading and trailing line breaks, and Save writes them
                    // back as they stand in the box.
                    tboxReadEdit.Text = functionHolder;
                }
            }
            else
            {
                System.Windows.MessageBox.Show(functionsFileName + srefilenotexist);
            }
        }
        /// <summary>
        /// The index of this window's entry in a "name;text;" file: the name at the start of a line
        /// and followed by ';', so the same letters inside another name or a text are passed over.
        /// -1 when the file has no such entry.
        /// </summary>
        private int IndexOfEntry(string fileText)
        {
            // For "A;x;\nAB;y;\n" and name AB, the prefixed text "\nA;x;\nAB;y;\n" has "\nAB;" at
            // 5, which is also where "AB" starts in the file text. Name A matches only at 0, not
            // inside "AB". The leading "\n" lets the first line match too, and the comparison is
            // ordinal.
            return ("\n" + fileText).IndexOf("\n" + sJustFunctionName + ";", StringComparison.Ordinal);
        }
        /// <summary>
        /// A plain wrapper over File.Exists, which also returns false for a null or empty path.
        /// </summary>
        public bool CheckFileExists(string strFileName)
        {
            bool bRet;
            if (System.IO.File.Exists(strFileName))
            {
                bRet = true;
            }
            else
            {
                bRet = false;
            }
            return bRet;
        }
        /// <summary>
        /// Any theme value other than "dark" gives black text.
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
        /// A read-only sender turns the status text red and restores the read-mode message; an
        /// editable one gets the theme colour back. The sender is cast with "as", so it has to be a
        /// TextBox.
        /// </summary>
        private void FlashStatusBarTbck(object sender, RoutedEventArgs e)
        {
            TextBox objTextBox = sender as TextBox;
            if (objTextBox.IsReadOnly == true)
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
        /// Runs on every close, whether or not anything was saved, and passes the functionName the
        /// window was opened with rather than the button Name.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // refresh on close
            MainWindow.mW.EZDRefreshEZDebloaterTabRefreshButton(sFunctionName);
        }
        /// <summary>
        /// Repeats the replacement until no three Environment.NewLine sequences in a row remain,
        /// each triple becoming one. Three line breaks become one, four become two, and five become
        /// three and then one. Line breaks that are not Environment.NewLine, such as a bare "\n",
        /// are not matched.
        /// </summary>
        private string RemoveEmptyLines(string sb)
        {
            while (sb.ToString().Contains(Environment.NewLine + Environment.NewLine + Environment.NewLine))
            {
                sb = sb.Replace(Environment.NewLine + Environment.NewLine + Environment.NewLine, Environment.NewLine);
            }
            return sb;
        }
    }
}
