using ModernWpf.Controls;
using ModernWpf.Controls.Primitives;
using ModernWpf.Media.Animation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;

namespace Windows10Debloater
{
    public partial class MainWindow : Window
    {

        #region FTD Create New Button settings code.

        // Starts the function to determine what the user
        // is searching for from the main search box.
        private void FTDMainSearchRbtns_Click(object sender, RoutedEventArgs e)
        {
            // Clears the search results regardless
            // of what the user selected to clear.
            FTDClearMainSearchRbtns_Click(new object(), new RoutedEventArgs());

            // A string variable to hold the text from the search box.
            var userInput = tboxmainsearch.Text.ToLower();
            // An integer to hold the count of the radio button search results.
            int resultCount = 0;
            // Used to determine the location of the search results.
            bool boolbrowsersthirdparty = false;
            bool boolcommunicationsthirdparty = false;
            bool booldevelopmentthirdparty = false;
            bool booldocumentthirdparty = false;
            bool boolgamesthirdparty = false;
            bool boolmicrotoolsthirdparty = false;
            bool boolmultimediatoolsthirdparty = false;
            bool boolprotoolsthirdparty = false;
            bool boolutilitiesthirdparty = false;
            bool boolThirdParty = false;
            bool boolwindowsappssec = false;
            bool boolprivacytelemtwin10sec = false;
            bool booluipersonalizationsec = false;
            bool booluseronedrivesec = false;
            bool boolsystemsec = false;
            bool boolstartmenucortanasec = false;
            bool booluwpappssec = false;
            bool boolgamingedgegeforcewin10sec = false;
            bool booldefendersecuritysec = false;
            bool boolcontextmenusec = false;
            bool boolotherssec = false;

            // If statement that contains the search function and
            // highlights the search results.
            if (userInput != "")
            {
                // Browsers/ThirdParty category
                foreach (RadioButton rb in browsersthirdSec.RadioButtons)
                {
                    // The match is a case-insensitive substring test on the tooltip text; both
                    // sides are lowercased. Any radio button without a tooltip makes ToString
                    // throw a NullReferenceException here.
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        // A match is shown by replacing the button's whole template. The clear
                        // handler puts back the normal look through
                        // FTDChangeRbtnsThemeToCurrentSetting rather than by restoring this field.
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolbrowsersthirdparty = true;
                        // Any match in a third-party category also flags the parent Third Party
                        // tab, so the outer tab is highlighted as well as the inner one.
                        boolThirdParty = true;
                    }
                }
                // Communications/ThirdParty category
                foreach (RadioButton rb in communicationsthirdSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolcommunicationsthirdparty = true;
                        boolThirdParty = true;
                    }
                }
                // Development/ThirdParty category
                foreach (RadioButton rb in developmentthirdSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        booldevelopmentthirdparty = true;
                        boolThirdParty = true;
                    }
                }
                // Documents&Media/ThirdParty category
                foreach (RadioButton rb in documentthirdSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        booldocumentthirdparty = true;
                        boolThirdParty = true;
                    }
                }
                // Games/ThirdParty category
                foreach (RadioButton rb in gamesthirdSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolgamesthirdparty = true;
                        boolThirdParty = true;
                    }
                }
                // MicrosoftTools/ThirdParty category
                foreach (RadioButton rb in microsofttoolsthirdSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolmicrotoolsthirdparty = true;
                        boolThirdParty = true;
                    }
                }
                // MultimediaTools/ThirdParty category
                foreach (RadioButton rb in multimediatoolsthirdSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolmultimediatoolsthirdparty = true;
                        boolThirdParty = true;
                    }
                }
                // ProTools/ThirdParty category
                foreach (RadioButton rb in protoolsthirdSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolprotoolsthirdparty = true;
                        boolThirdParty = true;
                    }
                }
                // Utilities/ThirdParty category
                foreach (RadioButton rb in utilitiesthirdSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolutilitiesthirdparty = true;
                        boolThirdParty = true;
                    }
                }
                // WindowsApps category
                foreach (RadioButton rb in windowsAppsSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolwindowsappssec = true;
                    }
                }
                // PrivacyTelemetry category
                foreach (RadioButton rb in privacytelemetrySec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolprivacytelemtwin10sec = true;
                    }
                }
                // UIPersonalization category
                foreach (RadioButton rb in uipersonSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        booluipersonalizationsec = true;
                    }
                }
                // OneDrive category
                foreach (RadioButton rb in onedriveSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        booluseronedrivesec = true;
                    }
                }
                // System category
                foreach (RadioButton rb in systemSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolsystemsec = true;
                    }
                }
                // StartMenu&Cortana category
                foreach (RadioButton rb in startmenuSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolstartmenucortanasec = true;
                    }
                }
                // UWPApps category
                foreach (RadioButton rb in uwpappsSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        booluwpappssec = true;
                    }
                }
                // Gaming&Edge&GeForce&Win10Upgrade category
                foreach (RadioButton rb in gamingSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolgamingedgegeforcewin10sec = true;
                    }
                }
                // DefenderSecurity category
                foreach (RadioButton rb in defendersecuritySec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        booldefendersecuritysec = true;
                    }
                }
                // ContextMenu category
                foreach (RadioButton rb in contextmenuSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolcontextmenusec = true;
                    }
                }
                // Other category
                foreach (RadioButton rb in otherSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolotherssec = true;
                    }
                }
                // Color the Third Party TabItem header.
                if (boolThirdParty == true)
                {
                    // The parent tab needs both the brush and a non-zero thickness. Clearing only
                    // resets the thickness to 0, which is enough to hide the red border.
                    tabItemThirdParty.BorderBrush = Brushes.Red;
                    tabItemThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                // Color the single TabItem headers.
                // First column.
                if (boolbrowsersthirdparty == true)
                {
                    tabItemBrowsersThirdParty.BorderBrush = Brushes.Red;
                    tabItemBrowsersThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (boolcommunicationsthirdparty == true)
                {
                    tabItemCommunicationsThirdParty.BorderBrush = Brushes.Red;
                    tabItemCommunicationsThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (booldevelopmentthirdparty == true)
                {
                    tabItemDevelopmentThirdParty.BorderBrush = Brushes.Red;
                    tabItemDevelopmentThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (booldocumentthirdparty == true)
                {
                    tabItemDocumentThirdParty.BorderBrush = Brushes.Red;
                    tabItemDocumentThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (boolgamesthirdparty == true)
                {
                    tabItemGamesThirdParty.BorderBrush = Brushes.Red;
                    tabItemGamesThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                // Second column.
                if (boolmicrotoolsthirdparty == true)
                {
                    tabItemMicrosoftToolsThirdParty.BorderBrush = Brushes.Red;
                    tabItemMicrosoftToolsThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (boolmultimediatoolsthirdparty == true)
                {
                    tabItemMultimediaToolsThirdParty.BorderBrush = Brushes.Red;
                    tabItemMultimediaToolsThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (boolprotoolsthirdparty == true)
                {
                    tabItemProToolsThirdParty.BorderBrush = Brushes.Red;
                    tabItemProToolsThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (boolutilitiesthirdparty == true)
                {
                    tabItemUtilitiesThirdParty.BorderBrush = Brushes.Red;
                    tabItemUtilitiesThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                // The Win10 script categories have no parent flag, so only their own tab headers
                // are outlined.
                if (boolwindowsappssec == true)
                {
                    tabItemWindowsApps.BorderBrush = Brushes.Red;
                    tabItemWindowsApps.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (boolprivacytelemtwin10sec == true)
                {
                    tabItemPrivacyTelemetry.BorderBrush = Brushes.Red;
                    tabItemPrivacyTelemetry.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (booluipersonalizationsec == true)
                {
                    tabItemUIPersonalization.BorderBrush = Brushes.Red;
                    tabItemUIPersonalization.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (booluseronedrivesec == true)
                {
                    tabItemOneDrive.BorderBrush = Brushes.Red;
                    tabItemOneDrive.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (boolsystemsec == true)
                {
                    tabItemSystem.BorderBrush = Brushes.Red;
                    tabItemSystem.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (boolstartmenucortanasec == true)
                {
                    tabItemStartMenu.BorderBrush = Brushes.Red;
                    tabItemStartMenu.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (booluwpappssec == true)
                {
                    tabItemUWPApps.BorderBrush = Brushes.Red;
                    tabItemUWPApps.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (boolgamingedgegeforcewin10sec == true)
                {
                    tabItemGaming.BorderBrush = Brushes.Red;
                    tabItemGaming.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (booldefendersecuritysec == true)
                {
                    tabItemDefenderSecurity.BorderBrush = Brushes.Red;
                    tabItemDefenderSecurity.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (boolcontextmenusec == true)
                {
                    tabItemContextMenu.BorderBrush = Brushes.Red;
                    tabItemContextMenu.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (boolotherssec == true)
                {
                    tabItemOther.BorderBrush = Brushes.Red;
                    tabItemOther.BorderThickness = new Thickness(1, 1, 1, 1);
                }
            }
            // Show how many results were found by the search.
            ftdmainsearchradiobuttontbk.Text = sftdsearchradiobuttontbk + " " + resultCount.ToString();
            // The result records which search box produced the current highlights. Clearing resets
            // it to an empty string.
            searchUsedPreviously = "main";
        } // Ends the function to determine what the user
        // is searching for from the main search box.

        // Starts the function to clear to main search results of the radio button and expanders of search results.
        private void FTDClearMainSearchRbtns_Click(object sender, RoutedEventArgs e)
        {
            // The clear handlers wipe the highlights of both search boxes: the theme reset touches
            // every radio button, not just the ones in this box's categories.
            searchUsedPreviously = "";

            // Clears the currently colored radio buttons, make them
            // show their original color.
            FTDChangeRbtnsThemeToCurrentSetting();

            // Clears the borders on all the Third Party tabitem borders that
            // used the red boarder to indicate a search result.
            // First column.
            tabItemBrowsersThirdParty.BorderThickness = new Thickness(0);
            tabItemCommunicationsThirdParty.BorderThickness = new Thickness(0);
            tabItemDevelopmentThirdParty.BorderThickness = new Thickness(0);
            tabItemDocumentThirdParty.BorderThickness = new Thickness(0);
            tabItemGamesThirdParty.BorderThickness = new Thickness(0);
            // Second column.
            tabItemMicrosoftToolsThirdParty.BorderThickness = new Thickness(0);
            tabItemMultimediaToolsThirdParty.BorderThickness = new Thickness(0);
            tabItemProToolsThirdParty.BorderThickness = new Thickness(0);
            tabItemUtilitiesThirdParty.BorderThickness = new Thickness(0);
            // This clears the parent Third Party tab that only the main search outlines. The
            // third-party clear handler leaves it alone.
            tabItemThirdParty.BorderThickness = new Thickness(0);

            // Clears the borders on all the Win10Scripts tabitem borders that
            // used the red boarder to indicate a search result.
            tabItemWindowsApps.BorderThickness = new Thickness(0);
            tabItemPrivacyTelemetry.BorderThickness = new Thickness(0);
            tabItemUIPersonalization.BorderThickness = new Thickness(0);
            tabItemOneDrive.BorderThickness = new Thickness(0);
            tabItemSystem.BorderThickness = new Thickness(0);
            tabItemStartMenu.BorderThickness = new Thickness(0);
            tabItemUWPApps.BorderThickness = new Thickness(0);
            tabItemGaming.BorderThickness = new Thickness(0);
            tabItemDefenderSecurity.BorderThickness = new Thickness(0);
            tabItemContextMenu.BorderThickness = new Thickness(0);
            tabItemOther.BorderThickness = new Thickness(0);

            // Clear the textblock that holds the search count.
            ftdmainsearchradiobuttontbk.Text = sftdsearchradiobuttontbk;
        } // Ends the function to clear to main search results of the radio button and expanders of search results.

        // Starts the function to determine what the user
        // is searching for from the 3rd party search box.
        private void FTDSearchRbtns_Click(object sender, RoutedEventArgs e)
        {
            // Clears the search results regardless
            // of what the user selected to clear.
            FTDClearSearchRbtns_Click(new object(), new RoutedEventArgs());

            // A string variable to hold the text from the search box.
            var userInput = tboxsearch.Text.ToLower();

            // An integer to hold the count of the radio button search results.
            int resultCount = 0;

            // Used to determine the location of the search results.
            bool boolbrowsersthirdparty = false;
            bool boolcommunicationsthirdparty = false;
            bool booldevelopmentthirdparty = false;
            bool booldocumentthirdparty = false;
            bool boolgamesthirdparty = false;
            bool boolmicrotoolsthirdparty = false;
            bool boolmultimediatoolsthirdparty = false;
            bool boolprotoolsthirdparty = false;
            bool boolutilitiesthirdparty = false;

            // If statement that contains the search function and
            // highlights the search results.
            if (userInput != "")
            {
                // Browsers/ThirdParty category
                foreach (RadioButton rb in browsersthirdSec.RadioButtons)
                {
                    // This box searches only the nine third-party categories and never flags the
                    // parent Third Party tab.
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolbrowsersthirdparty = true;
                    }
                }
                // Communications/ThirdParty category
                foreach (RadioButton rb in communicationsthirdSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolcommunicationsthirdparty = true;
                    }
                }
                // Development/ThirdParty category
                foreach (RadioButton rb in developmentthirdSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        booldevelopmentthirdparty = true;
                    }
                }
                // Documents&Media/ThirdParty category
                foreach (RadioButton rb in documentthirdSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        booldocumentthirdparty = true;
                    }
                }
                // Games/ThirdParty category
                foreach (RadioButton rb in gamesthirdSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolgamesthirdparty = true;
                    }
                }
                // MicrosoftTools/ThirdParty category
                foreach (RadioButton rb in microsofttoolsthirdSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolmicrotoolsthirdparty = true;
                    }
                }
                // MultimediaTools/ThirdParty category
                foreach (RadioButton rb in multimediatoolsthirdSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolmultimediatoolsthirdparty = true;
                    }
                }
                // ProTools/ThirdParty category
                foreach (RadioButton rb in protoolsthirdSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolprotoolsthirdparty = true;
                    }
                }
                // Utilities/ThirdParty category
                foreach (RadioButton rb in utilitiesthirdSec.RadioButtons)
                {
                    if (rb.ToolTip.ToString().ToLower().Contains(userInput))
                    {
                        ControlTemplate ct = (ControlTemplate)FindResource("styleRbtnRed");
                        rb.Template = ct;
                        // Continues on along with the search and counts the search results.
                        resultCount++;
                        // Determines the tabitem the search results are in.
                        boolutilitiesthirdparty = true;
                    }
                }
                // Color the single TabItem headers.
                // First column.
                if (boolbrowsersthirdparty == true)
                {
                    tabItemBrowsersThirdParty.BorderBrush = Brushes.Red;
                    tabItemBrowsersThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (boolcommunicationsthirdparty == true)
                {
                    tabItemCommunicationsThirdParty.BorderBrush = Brushes.Red;
                    tabItemCommunicationsThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (booldevelopmentthirdparty == true)
                {
                    tabItemDevelopmentThirdParty.BorderBrush = Brushes.Red;
                    tabItemDevelopmentThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (booldocumentthirdparty == true)
                {
                    tabItemDocumentThirdParty.BorderBrush = Brushes.Red;
                    tabItemDocumentThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (boolgamesthirdparty == true)
                {
                    tabItemGamesThirdParty.BorderBrush = Brushes.Red;
                    tabItemGamesThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                // Second column.
                if (boolmicrotoolsthirdparty == true)
                {
                    tabItemMicrosoftToolsThirdParty.BorderBrush = Brushes.Red;
                    tabItemMicrosoftToolsThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (boolmultimediatoolsthirdparty == true)
                {
                    tabItemMultimediaToolsThirdParty.BorderBrush = Brushes.Red;
                    tabItemMultimediaToolsThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (boolprotoolsthirdparty == true)
                {
                    tabItemProToolsThirdParty.BorderBrush = Brushes.Red;
                    tabItemProToolsThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
                if (boolutilitiesthirdparty == true)
                {
                    tabItemUtilitiesThirdParty.BorderBrush = Brushes.Red;
                    tabItemUtilitiesThirdParty.BorderThickness = new Thickness(1, 1, 1, 1);
                }
            }
            // Show how many results were found by the search.
            ftdsearchradiobuttontbk.Text = sftdsearchradiobuttontbk + " " + resultCount.ToString();
            // Running this search replaces the marker set by the main search.
            searchUsedPreviously = "third";
        } // Ends the function to determine what the user
        // is searching for from the 3rd party search box.

        // Starts the function to clear to 3rd party search
        // results of the radio buttons and expanders of search results.
        private void FTDClearSearchRbtns_Click(object sender, RoutedEventArgs e)
        {
            // The main search's result count text is not reset here, and neither are the Win10 tab
            // borders; only this box's tabs and count are cleared.
            searchUsedPreviously = "";

            // Clears the currently colored radio buttons, make them
            // show their original color.
            FTDChangeRbtnsThemeToCurrentSetting();

            // Clears the borders on all the Third Party tabitem borders that
            // used the red boarder to indicate a search result.
            // First column.
            tabItemBrowsersThirdParty.BorderThickness = new Thickness(0);
            tabItemCommunicationsThirdParty.BorderThickness = new Thickness(0);
            tabItemDevelopmentThirdParty.BorderThickness = new Thickness(0);
            tabItemDocumentThirdParty.BorderThickness = new Thickness(0);
            tabItemGamesThirdParty.BorderThickness = new Thickness(0);
            // Second column.
            tabItemMicrosoftToolsThirdParty.BorderThickness = new Thickness(0);
            tabItemMultimediaToolsThirdParty.BorderThickness = new Thickness(0);
            tabItemProToolsThirdParty.BorderThickness = new Thickness(0);
            tabItemUtilitiesThirdParty.BorderThickness = new Thickness(0);

            // Clear the textblock that holds the search count.
            ftdsearchradiobuttontbk.Text = sftdsearchradiobuttontbk;
        }
        #endregion

        // Starts the function to change the UI to the selected
        // accessibility scale setting.
        public void ScaleUI()
        {
            if (modeProgramState == "edit")
            {
                // Height is the language's base height plus the scale's height adjustment,
                // multiplied by the scale's Header read as a percent. For example, with a base of
                // 700, an adjustment of 20 and a Header of "125", the height is (700 + 20) * 1.25
                // = 900. Header must be plain numeric text, because double.Parse throws on
                // anything else, and it uses the current culture.
                Height = (double.Parse(MainWindow.currentWDLanguage.HeightInPixels) + double.Parse(MainWindow.currentWDAccessibilityScale.HeightAdjustInPixels)) * (double.Parse(MainWindow.currentWDAccessibilityScale.Header) / 100);
                // Edit mode takes its width from WidthInPixels2 instead of WidthInPixels. The
                // height formula is the same in both branches, so only the width changes with the
                // mode.
                Width = double.Parse(MainWindow.currentWDLanguage.WidthInPixels2) * (double.Parse(MainWindow.currentWDAccessibilityScale.Header) / 100);
                // The header text is stored as it stands, not as the parsed number, because
                // ColorAccessibilityScales matches menu items by comparing this string exactly.
                sScaleSelected = MainWindow.currentWDAccessibilityScale.Header;

                // The highlight is repainted only after sScaleSelected is updated, so the marked
                // menu item always matches the scale that was just applied.
                ColorAccessibilityScales();
            }
            else
            {
                Height = (double.Parse(MainWindow.currentWDLanguage.HeightInPixels) + double.Parse(MainWindow.currentWDAccessibilityScale.HeightAdjustInPixels)) * (double.Parse(MainWindow.currentWDAccessibilityScale.Header) / 100);
                // The same percent scaling applies to the normal width. For example, a
                // WidthInPixels of 1000 with a Header of "150" gives a width of 1500. Adding the
                // height adjustment only applies to the height.
                Width = double.Parse(MainWindow.currentWDLanguage.WidthInPixels) * (double.Parse(MainWindow.currentWDAccessibilityScale.Header) / 100);
                sScaleSelected = MainWindow.currentWDAccessibilityScale.Header;

                ColorAccessibilityScales();
            }
        } // Ends the function to change the UI to the selected
          // accessibility scale setting.

        // Starts the function to color the accessibility scale menu item.
        private void ColorAccessibilityScales()
        {
            // Every item is reset to its style's default colors first. Without this, a previously
            // selected scale would stay highlighted next to the new one.
            foreach (MenuItem item in listMenuItemAS)
            {
                item.ClearValue(MenuItem.BackgroundProperty);
                item.ClearValue(MenuItem.ForegroundProperty);
            }

            // The brush is parsed once from an ARGB hex string and shared by the highlighted item.
            var acrylicBrush = (Brush)new BrushConverter().ConvertFrom("#FFa34054");

            foreach (MenuItem item in listMenuItemAS)
            {
                // Each menu item's DataContext must be a WDAccessibilityScale. Any other object
                // makes the cast throw, and a null DataContext makes reading tag.Header throw.
                WDAccessibilityScale tag = (WDAccessibilityScale)item.DataContext;
                // The comparison is an exact, case-sensitive string match. If no header is equal,
                // every item is left with its default colors.
                if (tag.Header == sScaleSelected)
                {
                    item.Foreground = Brushes.White;
                    item.Background = acrylicBrush;
                }
            }
        } // Ends the function to color the accessibility scale menu item.

        // Starts the function to create the list to hold the UI
        // language strings from the CSV language files.
        public void MakeUIList()
        {
            // All newlines, carriage returns, tabs and double quotes are stripped before
            // splitting. Because of this, a UI string can never contain any of those characters,
            // and a line break in the file does not act as a separator; only ';' does.
            stringUI = stringUI.Replace("\n", "").Replace("\r", "").Replace("\t", "").Replace("\"", "");
            // The split produces a flat, alternating sequence of key, value, key, value. A value
            // that contains its own ';' shifts every pair after it out of step.
            listStringUI = stringUI.Split(';').ToList();
        } // Ends the function to create the list to hold the UI
          // language strings from the CSV language files.

        // Starts the function to create the dictionary to hold the UI
        // language strings from the CSV language files.
        public void MakeUIDict()
        {
            // The dictionary is rebuilt from scratch, so entries from a previously loaded language
            // file never leak into the new one.
            dictStringStringUI = new Dictionary<string, string>();

            // This will store each entry from the language CSV file into
            // a dictionary (arrays) all with a key and value. Using the key
            // (language name string), this will allow to quickly get the
            // values (UI language strings).
            for (int i = 0; i < listStringUI.Count() - 1; i += 2)
            {
                // Skips any key entries that are duplicate.
                if (!dictStringStringUI.ContainsKey(listStringUI[i].Trim()))
                {
                    // The key at the even index i is paired with the value at i + 1. The loop
                    // bound of Count - 1 drops a trailing key that has no value, for example the
                    // empty piece left by a final ';'. Only the first occurrence of a key is kept,
                    // so later duplicates never override it.
                    dictStringStringUI.Add(listStringUI[i].Trim(), listStringUI[i + 1].Trim());
                }
            }
        } // Ends the function to create the dictionary to hold the UI
          // language strings from the CSV language files.

    }
}
