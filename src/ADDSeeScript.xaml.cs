/*
 * Shows the script text passed to the constructor in a read-only box. The window is titled with
 * the main window's see-script label, and its close button only closes it.
 */
using System.Windows;

namespace Windows10Debloater
{
    public partial class ADDSeeScript : Window
    {
        string sseescripttitle = MainWindow.saddseescriptbtn;
        string sclosebtn = MainWindow.saddclosebtn;

        public ADDSeeScript(string functionHolder)
        {
            InitializeComponent();
            Title = sseescripttitle;
            SeeScriptBtnClose.Content = sclosebtn;

            SeeScriptTboxOutput.Text = functionHolder;
            SeeScriptTboxOutput.IsReadOnly = true;
        }

        private void SeeScriptBtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
