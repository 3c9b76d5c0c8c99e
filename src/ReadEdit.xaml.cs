/*
 * Shows one function from a module file in a textbox and saves edits back into that file. Loading
 * splits the file text into three parts: the text before the function's leading '#', the function
 * through its closing brace, and the rest. Only the middle part is displayed. The outer parts stay
 * in fields so that saving can join them around the textbox text and rewrite the whole file. The
 * Read and Edit buttons only toggle whether the textbox accepts typing.
 */
using System;
using System.IO;
using System.Windows;

namespace Windows10Debloater
{
    /// <summary>
    /// Interaction logic for ReadEdit.xaml
    /// </summary>
    public partial class ReadEdit : Window
    {
        /// <summary>
        /// Localized captions and messages, copied from MainWindow's static strings when the window
        /// is created.
        /// </summary>
        private readonly string sreadbtn = MainWindow.sezdreadbtn;
        private readonly string seditbtn = MainWindow.sezdeditbtn;
        private readonly string ssavebtn = MainWindow.sftdsavebtn;
        private readonly string sreadmodemessage = MainWindow.sezdreadmodemessage;
        private readonly string seditmodemessage = MainWindow.sezdeditmodemessage;
        private readonly string srereadedittitle = MainWindow.sftdrereadedittitle;
        private readonly string srechangessavedmessage = MainWindow.sftdrechangessavedmessage;
        private readonly string srefilenotexist = MainWindow.sftdrefilenotexist;

        private readonly string moduleFileName = MainWindow.fileNameFTDFunctionsTxt;
        private string functionNameReadEdit = "";
        /// <summary>
        /// Text before and after the shown function. loadFunctionScript sets these, and SaveButton
        /// rejoins them around the edited text.
        /// </summary>
        private string topSophiaModule = "";
        private string bottomSophiaModule = "";
        private string functionHolder = "";

        public ReadEdit(string fn)
        {
            InitializeComponent();
            // This must be set before loadFunctionScript runs, because the split searches the file
            // for this name.
            functionNameReadEdit = fn;
            Title = srereadedittitle + functionNameReadEdit;
            //Load selected function text into textbox and set to read only
            retb.IsReadOnly = true;
            lblreStatus.Text = sreadmodemessage;

            rereadbtn.Content = sreadbtn;
            reeditbtn.Content = seditbtn;
            resavebtn.Content = ssavebtn;
            loadFunctionScript();
        }

        public void ReadButton(object sender, RoutedEventArgs e)
        {
            retb.IsReadOnly = true;
            lblreStatus.Text = sreadmodemessage;
        }
        public void EditButton(object sender, RoutedEventArgs e)
        {
            retb.IsReadOnly = false;
            lblreStatus.Text = seditmodemessage;
        }
        public void SaveButton(object sender, RoutedEventArgs e)
        {
            var currentEdits = "";
            // Joining in this order restores the file's original layout, and WriteAllText replaces
            // the whole file rather than appending to it.
            currentEdits += topSophiaModule;
            currentEdits += retb.Text;
            currentEdits += bottomSophiaModule;
            File.WriteAllText(moduleFileName, currentEdits);
            lblreStatus.Text = srechangessavedmessage + moduleFileName + "!";
        }

        public void loadFunctionScript()
        {
            if (CheckFileExists(moduleFileName))
            {
                var allModuleText = "";
                allModuleText = System.IO.File.ReadAllText(moduleFileName);
                // Splits off top half of Module based on functionName
                //#
                //Function <functionname>
                topSophiaModule = allModuleText.Substring(0, (allModuleText.LastIndexOf("#", allModuleText.IndexOf(functionNameReadEdit))));

                // isolates function based on the first # found after the top module that has functionName in it
                // # 
                // Function <functionname> {
                // functionBody
                // }
                // stops at last } before the next # followed by "Function", or at the last } of the
                // module for its last function
                int iNextFunction = allModuleText.IndexOf("Function", allModuleText.IndexOf(functionNameReadEdit) + 1);
                // If no later "Function" keyword exists, the backward search for the closing brace
                // starts from the file's last character.
                if (iNextFunction == -1) iNextFunction = allModuleText.Length - 1;
                // The length is the '}' index minus the '#' index plus one, so the brace is
                // included. With '#' at 10 and '}' at 40, characters 10 through 40 (31 characters)
                // are taken.
                functionHolder = allModuleText.Substring((allModuleText.LastIndexOf("#", allModuleText.IndexOf(functionNameReadEdit))), (((allModuleText.LastIndexOf("}", iNextFunction))) - ((allModuleText.LastIndexOf("#", allModuleText.IndexOf(functionNameReadEdit))) - 1)));
                bottomSophiaModule = allModuleText.Substring((allModuleText.LastIndexOf("}", iNextFunction)));
                // Drops the brace already kept in functionHolder, so the top part, the function
                // and the bottom part together equal the original text.
                bottomSophiaModule = bottomSophiaModule.Substring(1);
                retb.Text = functionHolder;
            }
            else // if unable to read file
            {
                MessageBox.Show(moduleFileName + srefilenotexist);
            }
        }

        public bool CheckFileExists(string strFileName)
        {
            if (File.Exists(strFileName))
                return true;
            else
                return false;
        }
    }
}
