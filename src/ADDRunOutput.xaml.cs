/*
 * Shows the output string passed to the constructor in a read-only text box. The title and
 * close-button text are read from main-window statics when the window is built, and the button
 * only closes the window.
 */
using System.Windows;

namespace Windows10Debloater
{
    public partial class ADDRunOutput : Window
    {
        string srunoutputtitle = MainWindow.sadvancedrunoutputtitle;
        string sclosebtn = MainWindow.saddclosebtn;

        public ADDRunOutput(string output)
        {
            InitializeComponent();
            Title = srunoutputtitle;
            RunOutputBTNClose.Content = sclosebtn;

            RunOutputTBOutput.Text = output;
            RunOutputTBOutput.IsReadOnly = true;
        }

        private void RunOutputBTNClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
