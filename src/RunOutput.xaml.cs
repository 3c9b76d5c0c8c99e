/*
 * Displays a given output text read-only in a window with a localized title and a close button.
 */
using System.Windows;

namespace Windows10Debloater
{
    /// <summary>
    /// Interaction logic for RunOutput.xaml
    /// </summary>
    public partial class RunOutput : Window
    {
        /// <summary>
        /// Caption strings are copied from MainWindow's statics when the window is created.
        /// </summary>
        string srunoutputtitle = MainWindow.sadvancedrunoutputtitle;
        string sclosebtn = MainWindow.saddclosebtn;
        public RunOutput(string output)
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
