using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Windows10Debloater
{
    /// <summary>
    /// Interaction logic for FTDReadEdit.xaml
    /// </summary>
    public partial class FTDReadEdit : Window
    {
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
        string sradiobuttonnameenglish = MainWindow.sradiobuttonnameenglish;
        string sradiobuttonnametranslation = MainWindow.sradiobuttonnametranslation;

        string functionNameReadEdit = "";
        //function number and function name e.g. "3. Function Name" is received from MainWindow - the function number won't 
        //be used, however

        string topScript = "";
        //holds all text of functions file before function that will be read/edited 

        string bottomScript = "";
        //holds all text of functions file after function that will be read/edited

        string functionHolder = "";
        //holds just function that will be read/edited
        string sJustFunctionName = "";

        string sCurrentLanguage = MainWindow.sCurrentLanguage;

        //english tooltip support
        string sToolTipEnglishTop = "";
        string sToolTipEnglishFunctionHolder = "";
        string sToolTipEnglishBottom = "";
        string englishToolTipsPathAndFilename = MainWindow.englishFTDToolTipsPathAndFilename;

        //english radio button content support
        string englishRadioButtonNamesPathAndFilename = MainWindow.englishFTDRadioButtonNamesPathAndFilename;

        //translated tooltip support
        string sToolTipTranslateTop = "";
        string sToolTipTranslateFunctionHolder = "";
        string sToolTipTranslateBottom = "";

        //english radio button content support
        string sButtonContentEnglishTop = "";
        string sButtonContentEnglishFunctionHolder = "";
        string sButtonContentEnglishBottom = "";


        //translated radio button content support
        string sButtonContentTranslateTop = "";
        string sButtonContentTranslateFunctionHolder = "";
        string sButtonContentTranslateBottom = "";


        string currentTranslatedToolTipsPathAndFilename = MainWindow.currentTranslatedToolTipsPathAndFilenameFTD;

        //radiobutton content
        string currentTranslatedRadioButtonNamesPathAndFilename = MainWindow.currentTranslatedRadioButtonNamesPathAndFilenameFTD;


        public FTDReadEdit(string functionName, RadioButton rbtn)
        {

            InitializeComponent();
            // This path is read from MainWindow again when the window is built rather than only
            // when the field is initialised, so the current translation file is used.
            currentTranslatedToolTipsPathAndFilename = MainWindow.currentTranslatedToolTipsPathAndFilenameFTD;

            functionNameReadEdit = functionName;
            this.Title = srereadedittitle + " " +  functionNameReadEdit;
            tboxReadEdit.IsReadOnly = true;
            tooltipEnglishTbox.IsReadOnly = true;
            tooltipTranslateTbox.IsReadOnly = true;
            buttoncontentEnglishTbox.IsReadOnly = true;
            buttoncontentTranslateTbox.IsReadOnly = true;
            lblReadEditStatus.Text = sreadmodemessage;

            tooltipTranslateTb.Text = stooltiptranslation + ": " + sCurrentLanguage;
            radiobuttoncontentEnglishTb.Text = sradiobuttonnameenglish;
            radiobuttoncontentTranslateTb.Text = sradiobuttonnametranslation + ": " + sCurrentLanguage;


            readEditReadBtn.Content = sreadbtn;
            readEditReadBtn.ToolTip = sreadbtn;

            readEditBtn.Content = seditbtn;
            readEditBtn.ToolTip = seditbtn;

            readEditSaveBtn.Content = ssavebtn;
            readEditSaveBtn.ToolTip = ssavebtn;

            // The text after the first space is the bare function name used as the key in the
            // tooltip and label files, so "3. Function Name" gives "Function Name"; with no space
            // in the argument IndexOf returns -1 and Substring throws here.
            sJustFunctionName = functionNameReadEdit.Substring(functionNameReadEdit.IndexOf(" ")).Trim();

            // For English only the English tooltip and label boxes are shown; the translated ones
            // are hidden and are not read or written.
            if (MainWindow.osLang == "en")
            {
                tooltipTranslateTb.Visibility = Visibility.Hidden;
                tooltipTranslateTbox.Visibility = Visibility.Hidden;
                radiobuttoncontentTranslateTb.Visibility = Visibility.Hidden;
                buttoncontentTranslateTbox.Visibility = Visibility.Hidden;
            }

            // Tooltips and labels are loaded before the script, so the script text box ends up
            // holding the function or its own not-found message, and that replaces any not-found
            // message written by these two loaders.
            LoadToolTips();
            LoadButtonContents();

            LoadFunctionScript();
        }

        /// <summary>
        /// Read mode selected, textbox turns into readonly mode where the text in textbox can be viewed/read but not edited 
        /// </summary>
        public void ReadButton(Object sender, RoutedEventArgs e)
        {
            tboxReadEdit.IsReadOnly = true;
            tooltipEnglishTbox.IsReadOnly = true;
            tooltipTranslateTbox.IsReadOnly = true;
            buttoncontentEnglishTbox.IsReadOnly = true;
            buttoncontentTranslateTbox.IsReadOnly = true;
            lblReadEditStatus.Text = sreadmodemessage;
        }
        /// <summary>
        /// Edit mode selected, textbox turns into edit mode where the text in textbox can be edited
        /// </summary>
        public void EditButton(Object sender, RoutedEventArgs e)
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
        /// Changes are saved to the functions file, the tooltip files and the radio button name files. 
        /// </summary>
        public void SaveButton(Object sender, RoutedEventArgs e)
        {
            ChangeStatusBarColourToDefault();

            //save whole functions text file with the changed function
            string fileSave = "";
            fileSave += topScript;
            fileSave += tboxReadEdit.Text;
            fileSave += bottomScript;
            // The file is rebuilt as top + edited block + bottom, so it is only written when
            // LoadFunctionScript cut the function out of it; otherwise it is left as it is.
            if (functionHolder != "")
            {
                System.IO.File.WriteAllText(functionsFileName, fileSave);
            }

            //english tooltips

            //combine sToolTipEnglishTop, tooltipEnglishTbox.Text, sToolTipEnglishBottom and save

            string tempToolTipEnf = "";
            tempToolTipEnf += sToolTipEnglishTop;
            // Each entry is written back as name;text; and the bottom part begins at the newline
            // that ended the old entry, so the line layout of the file stays as it was.
            tempToolTipEnf += sJustFunctionName + ";" + tooltipEnglishTbox.Text + ";";
            tempToolTipEnf += sToolTipEnglishBottom;
            // A label file is left as it is when its entry had no text and its box is still empty:
            // nothing changed, and a missing entry is not added without a text.
            if (sToolTipEnglishFunctionHolder != "" || tooltipEnglishTbox.Text != "")
            {
                System.IO.File.WriteAllText(englishToolTipsPathAndFilename, tempToolTipEnf);
            }




            //english button content

            //combine sButtonContentEnglishTop, buttoncontentEnglishTbox.Text, sButtonContentEnglishBottom and save
            string tempButtonrbtnEn = "";
            tempButtonrbtnEn += sButtonContentEnglishTop;
            tempButtonrbtnEn += sJustFunctionName + ";" + buttoncontentEnglishTbox.Text + ";";
            tempButtonrbtnEn += sButtonContentEnglishBottom;
            if (sButtonContentEnglishFunctionHolder != "" || buttoncontentEnglishTbox.Text != "")
            {
                System.IO.File.WriteAllText(englishRadioButtonNamesPathAndFilename, tempButtonrbtnEn);
            }


            //translated tooltips and button content
            if (MainWindow.osLang != "en")
            {
                //tooltips
                //combine sToolTipTranslateTop, tooltipTranslateTbox.Text, sToolTipTranslateBottom and save
                string tempToolTipTrans = "";
                tempToolTipTrans += sToolTipTranslateTop;
                tempToolTipTrans += sJustFunctionName + ";" + tooltipTranslateTbox.Text + ";";
                tempToolTipTrans += sToolTipTranslateBottom;
                if (sToolTipTranslateFunctionHolder != "" || tooltipTranslateTbox.Text != "")
                {
                    System.IO.File.WriteAllText(currentTranslatedToolTipsPathAndFilename, tempToolTipTrans);
                }

                //button content
                //combine sButtonContentTranslateTop, buttoncontentTranslateTbox.Text, sButtonContentTranslateBottom and save
                string tempButtonrbtnTrans = "";
                tempButtonrbtnTrans += sButtonContentTranslateTop;
                tempButtonrbtnTrans += sJustFunctionName + ";" + buttoncontentTranslateTbox.Text + ";";
                tempButtonrbtnTrans += sButtonContentTranslateBottom;
                if (sButtonContentTranslateFunctionHolder != "" || buttoncontentTranslateTbox.Text != "")
                {
                    System.IO.File.WriteAllText(currentTranslatedRadioButtonNamesPathAndFilename, tempButtonrbtnTrans);
                }

                lblReadEditStatus.Text = srechangessavedmessage + " " + englishToolTipsPathAndFilename + ", " + currentTranslatedToolTipsPathAndFilename + ", " + englishRadioButtonNamesPathAndFilename + ", " + currentTranslatedRadioButtonNamesPathAndFilename +
                    ", " + functionsFileName + "!";
            }
            else
            {
                lblReadEditStatus.Text = srechangessavedmessage + " " + englishToolTipsPathAndFilename + ", " + englishRadioButtonNamesPathAndFilename + ", " + functionsFileName + "!";
            }
            
        }

        public void LoadToolTips()
        {
            //english
            if (CheckFileExists(englishToolTipsPathAndFilename))
            {
                string fileRead = "";

                fileRead = System.IO.File.ReadAllText(englishToolTipsPathAndFilename);
                // Top starts as the whole file: when the entry is missing, the Substring below throws
                // and Save adds the entry at the end on a line of its own, keeping the other entries.
                sToolTipEnglishTop = fileRead.TrimEnd() + Environment.NewLine;
                try
                {
                    //get top portion of file 
                    sToolTipEnglishTop = fileRead.Substring(0, IndexOfEntry(fileRead));

                    //if there is no portion, get the function by finding the sJustFunctionName then find the first ; after that as its the 
                    //function name then find the last one from that point

                    if (sToolTipEnglishTop.Length == 0)
                    {
                        // When the name is at the very start of the file, the text is taken from
                        // the first ";" up to the end of that line; the ";" characters left in it
                        // are removed further down.
                        sToolTipEnglishFunctionHolder = fileRead.Substring(fileRead.IndexOf(";", (IndexOfEntry(fileRead) + 1)), (fileRead.IndexOf("\n", IndexOfEntry(fileRead) + 1)
                            - fileRead.IndexOf(";")));
                    }

                    else
                    {
                        // A name on the last line has no newline after it, so the rest of the file
                        // after the name is used, starting after the first ";".
                        if (fileRead.IndexOf("\n", IndexOfEntry(fileRead)+1) == -1)
                        {
                            sToolTipEnglishFunctionHolder = fileRead.Substring(IndexOfEntry(fileRead) +
                                sJustFunctionName.Length);
                            sToolTipEnglishFunctionHolder = sToolTipEnglishFunctionHolder.Substring(sToolTipEnglishFunctionHolder.IndexOf(";")+1);
                        }

                        else
                        {
                            sToolTipEnglishFunctionHolder = fileRead.Substring(IndexOfEntry(fileRead) +
                                sJustFunctionName.Length,  fileRead.IndexOf("\n", IndexOfEntry(fileRead) + 1) - (IndexOfEntry(fileRead) +
                                sJustFunctionName.Length));
                            sToolTipEnglishFunctionHolder = sToolTipEnglishFunctionHolder.Substring(sToolTipEnglishFunctionHolder.IndexOf(";") + 1);
                        }
                        
                    }

                    // Stripping every ";" turns "tip;" into "tip", which leaves a tooltip that
                    // contains ";" in its text changed as well.
                    if (sToolTipEnglishFunctionHolder.IndexOf(";") != -1)
                    {
                        sToolTipEnglishFunctionHolder = sToolTipEnglishFunctionHolder.Replace(";", "");
                    }
                    

                    //get bottom of test file after the portion we're changing
                    if (fileRead.IndexOf("\n", (IndexOfEntry(fileRead) + 1)) != -1)
                    {
                        sToolTipEnglishBottom = fileRead.Substring(fileRead.IndexOf("\n", IndexOfEntry(fileRead) + 1));
                    }
                    
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }


                // An empty result means the entry was not found, and the message goes into the
                // script text box, where LoadFunctionScript, which runs later, will overwrite it.
                if (sToolTipEnglishFunctionHolder == "")
                {
                    tboxReadEdit.Text = srefunctionnotfound;
                }


                else
                {
                    tooltipEnglishTbox.Text = sToolTipEnglishFunctionHolder.Trim();
                }
            }
            else
            {
                MessageBox.Show(englishToolTipsPathAndFilename + srefilenotexist);
            }

            //translated
            //if file exists and current language is not English, get the text, manipulate it and put it in the translated tooltip textbox
            if (CheckFileExists(currentTranslatedToolTipsPathAndFilename) && MainWindow.osLang != "en")
            {
                string fileRead = "";

                fileRead = System.IO.File.ReadAllText(currentTranslatedToolTipsPathAndFilename);
                sToolTipTranslateTop = fileRead.TrimEnd() + Environment.NewLine;
                try
                {
                    //get top portion of file 
                    sToolTipTranslateTop = fileRead.Substring(0, IndexOfEntry(fileRead));

                    //if there is no portion, get the function by finding the sJustFunctionName then find the first ; after that as its the 
                    //function name then find the last one from that point

                    if (sToolTipTranslateTop.Length == 0)
                    {
                        sToolTipTranslateFunctionHolder = fileRead.Substring(fileRead.IndexOf(";", (IndexOfEntry(fileRead) + 1)), (fileRead.IndexOf("\n", IndexOfEntry(fileRead) + 1)
                            - fileRead.IndexOf(";")));
                    }

                    else
                    {
                        if (fileRead.IndexOf("\n", IndexOfEntry(fileRead) + 1) == -1)
                        {
                            sToolTipTranslateFunctionHolder = fileRead.Substring(IndexOfEntry(fileRead) +
                                sJustFunctionName.Length);
                            sToolTipTranslateFunctionHolder = sToolTipTranslateFunctionHolder.Substring(sToolTipTranslateFunctionHolder.IndexOf(";") + 1);
                        }

                        else
                        {
                            sToolTipTranslateFunctionHolder = fileRead.Substring(IndexOfEntry(fileRead) +
                                sJustFunctionName.Length, fileRead.IndexOf("\n", IndexOfEntry(fileRead) + 1) - (IndexOfEntry(fileRead) +
                                sJustFunctionName.Length));
                            sToolTipTranslateFunctionHolder = sToolTipTranslateFunctionHolder.Substring(sToolTipTranslateFunctionHolder.IndexOf(";") + 1);
                        }
                    }

                    if (sToolTipTranslateFunctionHolder.IndexOf(";") != -1)
                    {
                        sToolTipTranslateFunctionHolder = sToolTipTranslateFunctionHolder.Replace(";", "");
                    }


                    //get bottom of test file after the portion we're changing
                    if (fileRead.IndexOf("\n", (IndexOfEntry(fileRead) + 1)) != -1)
                    {
                        sToolTipTranslateBottom = fileRead.Substring(fileRead.IndexOf("\n", IndexOfEntry(fileRead) + 1));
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
                    tooltipTranslateTbox.Text = sToolTipTranslateFunctionHolder.Trim();
                }
            }
            else
            {
                //no translated tooltip file is needed when the language is English
                if (MainWindow.osLang != "en")
                {
                    MessageBox.Show(currentTranslatedToolTipsPathAndFilename + srefilenotexist);
                }
                
            }
        }

        public void LoadFunctionScript()
        {
            //get whole script
            if (CheckFileExists(functionsFileName))
            {
                string fileRead = "";

                fileRead = System.IO.File.ReadAllText(functionsFileName);
                try
                {
                    //get top portion of file 
                    topScript = fileRead.Substring(0, fileRead.LastIndexOf("#", fileRead.IndexOf(functionNameReadEdit)));

                    // The next "Function" after this one; the last function in the file runs to its end.
                    int iNextFunction = fileRead.IndexOf("Function", fileRead.IndexOf(functionNameReadEdit) + 1);
                    if (iNextFunction == -1) { iNextFunction = fileRead.Length - 1; }

                    //get the function with what's before it, e.g. # Function 10, and after it, e.g. what the next function is:
                    //# Function 17 - last } before "Function" which is what last #Function _ was found at, add { on because stops 1 character early
                    functionHolder = fileRead.Substring(fileRead.LastIndexOf("#", fileRead.IndexOf(functionNameReadEdit)), 
                        fileRead.LastIndexOf("}", iNextFunction)
                        - (fileRead.LastIndexOf("#", fileRead.IndexOf(functionNameReadEdit)) - 1));

                    //get bottom of test file after the portion we're changing
                    bottomScript = fileRead.Substring(fileRead.LastIndexOf("}", iNextFunction));
                    //remove the first character which is }
                    bottomScript = bottomScript.Substring(1);
                }
                catch(Exception)
                {
                }


                if (functionHolder == "")
                {
                    tboxReadEdit.Text = srefunctionnotfound;
                }

                
                else
                {
                    tboxReadEdit.Text = functionHolder;
                }
            }
            else
            {
                MessageBox.Show(functionsFileName + srefilenotexist);
            }
        }


        public void LoadButtonContents()
        {
            //english
            if (CheckFileExists(englishRadioButtonNamesPathAndFilename))
            {
                string fileRead = "";

                fileRead = System.IO.File.ReadAllText(englishRadioButtonNamesPathAndFilename);
                sButtonContentEnglishTop = fileRead.TrimEnd() + Environment.NewLine;
                try
                {
                    //get top portion of file 
                    sButtonContentEnglishTop = fileRead.Substring(0, IndexOfEntry(fileRead));

                    //if there is no portion, don't start last index of "\" as none would be found, nor first index of ";" as none would be found
                    //just find first ";" and first index off "\n" and get substring between those two, i.e. without that portion; then remove ";"
                    if (sButtonContentEnglishTop.Length == 0)
                    {
                        sButtonContentEnglishFunctionHolder = fileRead.Substring(fileRead.IndexOf(";",
                            (IndexOfEntry(fileRead) + 1)), (fileRead.IndexOf("\n", IndexOfEntry(fileRead) + 1)
                            - fileRead.IndexOf(";")));
                        sButtonContentEnglishFunctionHolder = sButtonContentEnglishFunctionHolder.Substring(sButtonContentEnglishFunctionHolder.IndexOf(";") + 1);
                    }

                    else
                    {
                        if (fileRead.IndexOf("\n",
                            IndexOfEntry(fileRead) + 1) > -1)
                        {
                            // For a label on a later line the text runs from the newline before
                            // the name to the newline after it and is trimmed, then cut after the
                            // first ";", so "Name;Label;" gives "Label;".
                            sButtonContentEnglishFunctionHolder = fileRead.Substring(fileRead.LastIndexOf("\n",
                            IndexOfEntry(fileRead)), (fileRead.IndexOf("\n", IndexOfEntry(fileRead) + 1)
                            - fileRead.LastIndexOf("\n", IndexOfEntry(fileRead)))).Trim();

                            sButtonContentEnglishFunctionHolder = sButtonContentEnglishFunctionHolder.Substring(sButtonContentEnglishFunctionHolder.IndexOf(";") + 1);
                        }

                        else
                        {
                            sButtonContentEnglishFunctionHolder = fileRead.Substring(fileRead.LastIndexOf("\n",
                            IndexOfEntry(fileRead)));
                            sButtonContentEnglishFunctionHolder = sButtonContentEnglishFunctionHolder.Substring(sButtonContentEnglishFunctionHolder.IndexOf(";") + 1);
                        }


                    }



                    // Unlike the tooltips, a label keeps only the text before its next ";", so
                    // anything after a ";" in the label is dropped rather than joined up.
                    if (sButtonContentEnglishFunctionHolder.IndexOf(";") != -1)
                    {
                        sButtonContentEnglishFunctionHolder = sButtonContentEnglishFunctionHolder.Substring(0, sButtonContentEnglishFunctionHolder.IndexOf(";"));
                    }



                    //get bottom of test file after the portion we're changing
                    if (fileRead.IndexOf("\n", (IndexOfEntry(fileRead) + 1)) > -1)
                    {
                        sButtonContentEnglishBottom = fileRead.Substring(fileRead.IndexOf("\n", IndexOfEntry(fileRead) + 1));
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
                MessageBox.Show(englishRadioButtonNamesPathAndFilename + srefilenotexist);
            }



            //translated
            if (CheckFileExists(currentTranslatedRadioButtonNamesPathAndFilename) && MainWindow.osLang != "en")
            {
                string fileRead = "";

                fileRead = System.IO.File.ReadAllText(currentTranslatedRadioButtonNamesPathAndFilename);
                sButtonContentTranslateTop = fileRead.TrimEnd() + Environment.NewLine;
                try
                {
                    //get top portion of file 
                    sButtonContentTranslateTop = fileRead.Substring(0, IndexOfEntry(fileRead));

                    //if there is no portion, don't start last index of "\" as none would be found, nor first index of ";" as none would be found
                    //just find first ";" and first index off "\n" and get substring between those two, i.e. without that portion; then remove ";"
                    if (sButtonContentTranslateTop.Length == 0)
                    {
                        sButtonContentTranslateFunctionHolder = fileRead.Substring(fileRead.IndexOf(";",
                            (IndexOfEntry(fileRead) + 1)), (fileRead.IndexOf("\n", IndexOfEntry(fileRead) + 1)
                            - fileRead.IndexOf(";")));
                        sButtonContentTranslateFunctionHolder = sButtonContentTranslateFunctionHolder.Substring(sButtonContentTranslateFunctionHolder.IndexOf(";") + 1);
                    }

                    else
                    {
                        if (fileRead.IndexOf("\n",IndexOfEntry(fileRead) + 1) > -1)
                        {
                            sButtonContentTranslateFunctionHolder = fileRead.Substring(fileRead.LastIndexOf("\n",
                            IndexOfEntry(fileRead)), (fileRead.IndexOf("\n", IndexOfEntry(fileRead) + 1)
                            - fileRead.LastIndexOf("\n", IndexOfEntry(fileRead)))).Trim();

                            sButtonContentTranslateFunctionHolder = sButtonContentTranslateFunctionHolder.Substring(sButtonContentTranslateFunctionHolder.IndexOf(";") + 1);
                        }
                        else
                        {
                            sButtonContentTranslateFunctionHolder = fileRead.Substring(fileRead.LastIndexOf("\n",
                            IndexOfEntry(fileRead)));
                            sButtonContentTranslateFunctionHolder = sButtonContentTranslateFunctionHolder.Substring(sButtonContentTranslateFunctionHolder.IndexOf(";") + 1);
                        }
                        


                    }


                    if (sButtonContentTranslateFunctionHolder.IndexOf(";") != -1)
                    {
                        sButtonContentTranslateFunctionHolder = sButtonContentTranslateFunctionHolder.Substring(0, sButtonContentTranslateFunctionHolder.IndexOf(";"));
                    }



                    //get bottom of test file after the portion we're changing
                    if (fileRead.IndexOf("\n", (IndexOfEntry(fileRead) + 1)) > -1)
                    {
                        sButtonContentTranslateBottom = fileRead.Substring(fileRead.IndexOf("\n", IndexOfEntry(fileRead) + 1));
                    }
                    else
                    {
                        //last entry in the file, nothing follows it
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
                    buttoncontentTranslateTbox.Text = sButtonContentTranslateFunctionHolder;
                }
            }
            else
            {
                //no translated radio button names file is needed when the language is English
                if (MainWindow.osLang != "en")
                {
                    MessageBox.Show(currentTranslatedRadioButtonNamesPathAndFilename + srefilenotexist);
                }

            }
        }




        /// <summary>
        /// The index of this window's entry in a "name;text;" file: the name at the start of a line
        /// and followed by ';', so the same letters inside another name or a text are passed over.
        /// -1 when the file has no such entry.
        /// </summary>
        private int IndexOfEntry(string fileText)
        {
            return ("\n" + fileText).IndexOf("\n" + sJustFunctionName + ";", StringComparison.Ordinal);
        }

        /// <summary>
        /// Returns whether the path names an existing file; callers show a file-does-not-exist
        /// message when it is false.
        /// </summary>
        public bool CheckFileExists(string strFileName)
        {
            bool bResult;

            if (System.IO.File.Exists(strFileName))
            {
                bResult = true;
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }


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
        /// Fires when any text box gets focus; in read mode it turns the status text red and
        /// repeats the read-mode message to show that editing is off, and in edit mode it restores
        /// the theme colour.
        /// </summary>
        private void FlashStatusBarTbck(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;

            if (tb.IsReadOnly)
            {
                lblReadEditStatus.Foreground = new SolidColorBrush(Colors.Red);
                lblReadEditStatus.Text = sreadmodemessage;
            }
            else
            {
                ChangeStatusBarColourToDefault();
            }
        }


        //when RE window is closed, refresh fine tuning tabs in case button names in radiobuttons changed
        //none of the function names can be changed by Read/Edit so thats not an issue, only button names for the radiobuttons
        //functions are safe guarded anyway

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Refreshes the main window tabs on close so radio button labels edited here show up
            // there; this runs whether or not anything was saved.
            MainWindow.mW.FTDRefreshFineTuningDebloaterTab();
        }
    }
}
