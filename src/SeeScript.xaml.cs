/*
 * Displays script text read-only in a window, and shows a localized placeholder message when no
 * text was passed.
 */
using System.Windows;

namespace Windows10Debloater
{
    /// <summary>
    /// Interaction logic for SeeScript.xaml
    /// </summary>
    public partial class SeeScript : Window
    {
        /// <summary>
        /// The title reuses the see-script button caption.
        /// </summary>
        string sseescripttitle = MainWindow.saddseescriptbtn;
        string schosennothingmessage = MainWindow.saddchosenothingmessage;
        string sclosebtn = MainWindow.saddclosebtn;
        public SeeScript(string functionHolder)
        {
            InitializeComponent();
            Title = sseescripttitle;
            SeeScriptBTNClose.Content = sclosebtn;
            // Null or empty input shows the placeholder. The non-short-circuit | runs both
            // comparisons, which is harmless because string equality accepts null.
            if (functionHolder == "" | functionHolder == null)
            {
                SeeScriptTBOutput.Text = schosennothingmessage;
            }
            else
            {
                SeeScriptTBOutput.Text = functionHolder;
            }
            SeeScriptTBOutput.IsReadOnly = true;
        }
        private void SeeScriptBTNClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
