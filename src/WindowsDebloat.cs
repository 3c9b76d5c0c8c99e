using System;
using System.Windows;
using System.Management.Automation.Runspaces;
using System.Management.Automation;
using Microsoft.Win32;
using System.Windows.Navigation;
using ModernWpf;
using ModernWpf.Controls;
using MessageBox = ModernWpf.MessageBox;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;
using System.Windows.Controls;
using System.Diagnostics;

namespace Windows10Debloater
{
    public partial class WDLanguageSelectionWindow : Window
    {
        /// <summary>
        /// These initializers read MainWindow's values once, when the window is constructed, so a
        /// later change there shows only in a window opened afterwards.
        /// </summary>
        private string swdlswtitle = MainWindow.swdlswtitle;
        private string sbtnclose = MainWindow.sbtnclose;
        private string stblckwdlswexplain = MainWindow.stblckwdlswexplain;
        private int numLanguageItemsCol = MainWindow.numLanguageItemsCol;
        public WDLanguageSelectionWindow()
        {
            InitializeComponent();
            NameUIControls();
            MakeLanguageMenu();
        }
        public void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void NameUIControls()
        {
            Title = swdlswtitle;
            btnClose.Content = sbtnclose;
            tblckWDLSWExplain.Text = stblckwdlswexplain;
        }
        private void MakeLanguageMenu()
        {
            StackPanel sPanel1 = new StackPanel();
            StackPanel sPanel2 = new StackPanel();
            StackPanel sPanel3 = new StackPanel();
            // The outer panel runs horizontally so the three inner panels sit side by side as
            // columns.
            wDLSWStackPanel.Orientation = Orientation.Horizontal;
            wDLSWStackPanel.Children.Add(sPanel1);
            wDLSWStackPanel.Children.Add(sPanel2);
            wDLSWStackPanel.Children.Add(sPanel3);
            int cnt = 0;
            foreach (WDLanguage tlLang in MainWindow.listWDLanguage)
            {
                cnt = cnt + 1;
                StackPanel sPanel = new StackPanel();
                // The count is 1-based, so with numLanguageItemsCol at 10, items 1 to 10 fill the
                // first column, 11 to 20 the second and 21 to 30 the third.
                if (cnt <= numLanguageItemsCol)
                {
                    sPanel = sPanel1;
                }
                else if (cnt <= (numLanguageItemsCol * 2))
                {
                    sPanel = sPanel2;
                }
                else if (cnt <= (numLanguageItemsCol * 3))
                {
                    sPanel = sPanel3;
                }
                sPanel.Orientation = Orientation.Vertical;
                Button btnLang = new Button();
                btnLang.Content = tlLang.Name.ToString().Trim();
                btnLang.Height = 40;
                btnLang.Width = 300;
                btnLang.Padding = new Thickness(5, 5, 5, 5);
                btnLang.Margin = new Thickness(5, 5, 5, 5);
                // What choosing a language does is left wholly to the language's LanguageFunction
                // handler.
                btnLang.Click += tlLang.LanguageFunction;
                sPanel.Children.Add(btnLang);
            }
        }
    }

    /// <summary>
    /// Interaction logic for About.xaml
    /// </summary>
    public partial class About : Window
    {
        private string sabouttitle = MainWindow.saboutmenu;
        private string theme = MainWindow.themeSettingDarkLight;
        public About()
        {
            InitializeComponent();
            Title = sabouttitle;
            //get version dot together
            System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(executingAssembly.Location);
            string programVersion = myFileVersionInfo.FileVersion;
            string trimversion = programVersion.Substring(0, programVersion.Length - 2);
            txtBlckVersion.Text = "Version " + trimversion;
            FileVersionInfo myFileVersionInfoCopyright = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly().Location);
            string programCopyright = myFileVersionInfoCopyright.LegalCopyright;
            string programCopyrightBeforeYear = programCopyright.Substring(0, programCopyright.IndexOf("©") + 1);
            string year = programCopyright.Substring(programCopyright.IndexOf("©") + 1);
            string trimCopyright = programCopyrightBeforeYear.Substring(programCopyrightBeforeYear.IndexOf(" ")).Trim() + " 2020 - " + year.Trim();
            txtBlckCopyright.Text = trimCopyright;
        }
        void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // The link's address is handed to explorer.exe rather than opened inside the window.
            System.Diagnostics.Process.Start("explorer.exe", e.Uri.ToString());
        }
    }

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The program starts with the main window, which builds itself in code.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            // The base startup runs before the main window is created and shown.
            base.OnStartup(e);
            new MainWindow().Show();
        }
    }
}
