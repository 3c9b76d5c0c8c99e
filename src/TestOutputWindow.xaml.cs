/*
 * Displays the given text in a box and closes when its button is clicked. The box is not made
 * read-only here.
 */
using System.Windows;

namespace Windows10Debloater
{
    public partial class TestOutputWindow : Window
    {
        string sOutput = "";

        public TestOutputWindow(string sInput)
        {
            InitializeComponent();
            sOutput = sInput;
            tbOutput.Text = sOutput;
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
