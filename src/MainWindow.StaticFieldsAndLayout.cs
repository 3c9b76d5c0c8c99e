/*
 * Holds the window's shared state and builds its whole control tree in code. The static fields
 * hold data shared by every MainWindow instance: the OS and selected language, the theme setting,
 * relative config and localization paths, checkbox-to-string maps and English default captions.
 * InitializeComponent creates each control, stores it in its internal field, attaches its event
 * handler and nests it under a Viewbox-scaled grid of menu, tabs and status line. Buttons, menu
 * items and tab headers get no text here, so their captions are assigned elsewhere through these
 * fields. Two static helpers build the repeated scrolling list tab and search bar layouts.
 */
using Microsoft.Win32;
using ModernWpf.Controls;
using ModernWpf.Controls.Primitives;
using System.Collections.Generic;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Windows;
using System.Windows.Controls;

namespace Windows10Debloater
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Starts as a new instance rather than null, so it can be read before any scale setting is
        /// applied.
        /// </summary>
        public static WDAccessibilityScale currentWDAccessibilityScale = new WDAccessibilityScale();

        //OS Language
        public static string osLang = "en";

        //Current Language
        public static string sCurrentLanguage = "English";

        //Config Theme Setting -- default is Blank
        public static string themeSettingDarkLight = "";

        #region EZ Debloater
        /// <summary>
        /// These paths are relative, so file APIs resolve them against the process's current
        /// directory, which is not necessarily the executable's folder.
        /// </summary>
        public static string fileNameEZDTxt = @"Config\ezdebloater\ezdebloater.txt";
        public static string englishEZDToolTipsPathAndFilename = @"Localizations\ezdebloater\ezdtooltips_en.txt";
        public static string englishEZDButtonNamesPathAndFilename = @"Localizations\ezdebloater\ezdbuttonnames_en.txt";
        #endregion

        #region Advanced Debloater
        /// <summary>
        /// Keyed by CheckBox instance, so lookups match the control object itself, not its caption;
        /// being static, the maps outlive any one window and are shared between windows.
        /// </summary>
        public static Dictionary<CheckBox, string> dictCboxStringADDScript = new Dictionary<CheckBox, string>();
        public static Dictionary<CheckBox, string> dictCboxStringADDScriptEnglish = new Dictionary<CheckBox, string>();
        public static Dictionary<CheckBox, string> dictCboxStringADDScriptCopy = new Dictionary<CheckBox, string>();

        public static string englishADDToolTipsPathAndFilename = @"Localizations\advanceddebloater\addtooltips_en.txt";
        public static string englishADDCheckboxNamesPathAndFilename = @"Localizations\advanceddebloater\addcheckboxnames_en.txt";
        #endregion

        #region Fine Tuning Debloater
        public static string fileNameFTDFunctionsTxt = @"Config\finetuningdebloater\functions.txt";

        public static string englishFTDToolTipsPathAndFilename = @"Localizations\finetuningdebloater\ftdtooltips_en.txt";
        public static string englishFTDRadioButtonNamesPathAndFilename = @"Localizations\finetuningdebloater\ftdradiobuttonnames_en.txt";
        #endregion

        #region Debloater Paths
        /// <summary>
        /// These start empty and hold a translation path only after other code assigns one.
        /// </summary>
        public static string currentTranslatedToolTipsPathAndFilenameEZD = "";
        public static string currentTranslatedButtonNamesPathAndFilenameEZD = "";

        public static string currentTranslatedToolTipsPathAndFilenameADD = "";
        public static string currentTranslatedCheckboxNamesPathAndFilenameADD = "";

        public static string currentTranslatedToolTipsPathAndFilenameFTD = "";
        public static string currentTranslatedRadioButtonNamesPathAndFilenameFTD = "";
        #endregion

        #region Translation Strings
        /// <summary>
        /// English defaults held in plain static fields; replacing one changes what later readers
        /// get but not text already copied into a control.
        /// </summary>
        public static string saboutmenu = "About";

        public static string sezdreadbtn = "Read";
        public static string sezdeditbtn = "Edit";

        public static string sftdsavebtn = "Save";

        public static string saddchangessavedmessage = "Saved to memory.";
        public static string sezdreadmodemessage = "Read Mode: Can not change/modify.";
        public static string sezdeditmodemessage = "Edit Mode: Please be careful.";

        public static string sftdrereadedittitle = "Read/Edit: ";
        public static string sftdrechangessavedmessage = "Changes saved to: ";
        public static string sftdrefilenotexist = "file does not exist! Can not continue to read or edit.";

        public static string stooltipenglish = "ToolTip English";
        public static string stooltiptranslation = "ToolTip Translation";

        public static string sbuttonnameenglish = "Button Name English";
        public static string sbuttonnametranslation = "Button Name Translation";

        public static string scheckboxnameenglish = "Checkbox Name English";
        public static string scheckboxnametranslation = "Checkbox Name Translation";

        public static string sradiobuttonnameenglish = "Radiobutton Name English";
        public static string sradiobuttonnametranslation = "Radiobutton Name Translation";

        public static string sftdrefunctionnotfound = "Function does not exist. Error in Config files";

        public static string saddseescriptbtn = "See Script";
        public static string sadvancedrunoutputtitle = "Run Output";
        public static string saddchosenothingmessage = "You did not select any preset or checkboxes";
        public static string saddclosebtn = "Close";
        #endregion

        #region Language Selection
        public static List<WDLanguage> listWDLanguage = new List<WDLanguage>();
        /// <summary>
        /// Starts as a default WDLanguage rather than null, so reading it before a language is
        /// chosen does not throw.
        /// </summary>
        public static WDLanguage currentWDLanguage = new WDLanguage();

        public static string swdlswtitle = "Language Selection Window";
        public static string sbtnclose = "Close";
        public static string stblckwdlswexplain = "Select the button you want the Debloater's language to change to:";

        public static int numLanguageItemsCol = 8;
        #endregion

        #region Layout
        /// <summary>
        /// A Viewbox scales its single child uniformly to the space it gets, so the whole layout
        /// grows or shrinks with the window instead of reflowing.
        /// </summary>
        internal Viewbox vbMainWindow;
        internal Grid grid1;

        internal MenuItem optionsmenu;
        internal MenuItem openps1menuitem;
        internal MenuItem openmenuitem;
        internal MenuItem debloatpresetmenuitem;
        internal MenuItem windowsdefaultpresetmenuitem;
        internal MenuItem oppositemenuitem;
        internal MenuItem clearallmenuitem;
        internal MenuItem modemenu;
        internal MenuItem normalmenuitem;
        internal MenuItem editmenuitem;
        internal MenuItem languagemenu;
        internal MenuItem thememenu;
        internal MenuItem darkmenuitem;
        internal MenuItem lightmenuitem;
        internal MenuItem accessibilitymenu;
        internal MenuItem aboutmenu;
        internal MenuItem donatemenu;

        /// <summary>
        /// Holds the EZ, Advanced and Fine Tuning tabs; because SelectionChanged bubbles, its
        /// handler also receives selection changes from nested selectors such as Tabs2 and
        /// ThirdPartyTabs.
        /// </summary>
        internal TabControl Tabs1;

        internal TabItem ezdebloatertabitem;
        internal TextBlock ezdebloatertabtbk;
        internal DockPanel ezStackPanel;
        /// <summary>
        /// Kept in a field, unlike the grid's first column, so code outside this method can reach
        /// the right-hand column.
        /// </summary>
        internal ColumnDefinition secondcolumn;
        internal TextBlock ezdebloatertbk;
        internal StackPanel spEZDColOne;
        internal StackPanel spEZDColTwo;
        /// <summary>
        /// Six rows: caption, script box, button row, output caption, output box, clear button;
        /// rows 1 and 4 get one star each, so the script and output boxes split the leftover height
        /// equally while the other rows size to content.
        /// </summary>
        internal Grid gezdebloaterrightside;
        internal TextBlock ezdscriptscrollbarstbk;
        internal TextBox ezdTboxInput;
        /// <summary>
        /// Three equal columns hold the Read, Edit and Run buttons in that order.
        /// </summary>
        internal Grid gezdebloaterreadeditrunbuttons;
        internal Button ezdreadbtn;
        internal Button ezdeditbtn;
        internal Button ezdrunscriptbtn;
        internal TextBlock ezdoutputtbk;
        internal TextBox eztbOutput;
        internal Button ezdclearbtn;

        internal TabItem advanceddebloatertabitem;
        internal TextBlock advanceddebloatertabtbk;
        internal TextBlock advanceddebloatertbk;
        internal Button adddesktoppresetbtn;
        internal Button addlaptopresetbtn;
        internal Button addminimalpresetbtn;
        internal Button addvmpresetbtn;
        /// <summary>
        /// Added last to the Advanced tab's DockPanel inside a ScrollViewer, so with the default
        /// LastChildFill it takes the space between the top-docked text and preset row and the
        /// bottom-docked button row.
        /// </summary>
        internal StackPanel addMainStackPanel;
        internal Button addseescriptbtn;
        internal TextBlock addundoalltbk;
        internal Button addundoallbtn;
        internal TextBlock addrunscripttbk;
        internal Button addrunscriptbtn;

        internal TabItem finetuningtabitem;
        internal TextBlock finetuningdebloatertabtbk;
        /// <summary>
        /// Holds, in order, the third-party tab (itself a TabControl), eleven category list tabs,
        /// the search tab and the output tab.
        /// </summary>
        internal TabControl Tabs2;

        internal TabItem tabItemThirdParty;
        internal TextBlock thirdpartytabtbk;
        /// <summary>
        /// Holds nine category list tabs followed by a search tab.
        /// </summary>
        internal TabControl ThirdPartyTabs;
        internal TabItem tabItemBrowsersThirdParty;
        internal TextBlock browsersthirdpartytabtbk;
        internal StackPanel spBrowsersThird;
        internal TabItem tabItemCommunicationsThirdParty;
        internal TextBlock communicationsthirdpartytabtbk;
        internal StackPanel spCommunicationsThird;
        internal TabItem tabItemDevelopmentThirdParty;
        internal TextBlock developmentthirdpartytabtbk;
        internal StackPanel spDevelopmentThird;
        internal TabItem tabItemDocumentThirdParty;
        internal TextBlock documentthirdpartytabtbk;
        internal StackPanel spDocumentThird;
        internal TabItem tabItemGamesThirdParty;
        internal TextBlock gamesthirdpartytabtbk;
        internal StackPanel spGamesThird;
        internal TabItem tabItemMicrosoftToolsThirdParty;
        internal TextBlock microsofttoolsthirdpartytabtbk;
        internal StackPanel spMicrosoftToolsThird;
        internal TabItem tabItemMultimediaToolsThirdParty;
        internal TextBlock multimediatoolsthirdpartytabtbk;
        internal StackPanel spMultimediaToolsThird;
        internal TabItem tabItemProToolsThirdParty;
        internal TextBlock protoolsthirdpartytabtbk;
        internal StackPanel spProToolsThird;
        internal TabItem tabItemUtilitiesThirdParty;
        internal TextBlock utilitiesthirdpartytabtbk;
        internal StackPanel spUtilitiesThird;

        internal TabItem SearchThirdPartyTabItem;
        internal TextBlock ftdsearchtabtbk;
        internal DockPanel stiDockPanel;
        internal TextBox tboxsearch;
        internal Button ftdsearchbtn;
        internal TextBlock ftdsearchtbk;
        internal TextBlock ftdsearchradiobuttontbk;
        internal Button ftdclearbtn;

        internal TabItem tabItemWindowsApps;
        internal TextBlock windowsapptabtbk;
        internal StackPanel spWindowsApps;
        internal TabItem tabItemPrivacyTelemetry;
        internal TextBlock privacytelemetrytabtbk;
        internal StackPanel spPrivacyTelemetry;
        internal TabItem tabItemUIPersonalization;
        internal TextBlock uipersonalizationtabtbk;
        internal StackPanel spUIPersonalization;
        internal TabItem tabItemOneDrive;
        internal TextBlock onedrivetabtbk;
        internal StackPanel spOneDrive;
        internal TabItem tabItemSystem;
        internal TextBlock systemtabtbk;
        internal StackPanel spSystem;
        internal TabItem tabItemStartMenu;
        internal TextBlock startmenutabtbk;
        internal StackPanel spStartMenu;
        internal TabItem tabItemUWPApps;
        internal TextBlock uwpappstabtbk;
        internal StackPanel spUWPApps;
        internal TabItem tabItemGaming;
        internal TextBlock gamingtabtbk;
        internal StackPanel spGaming;
        internal TabItem tabItemDefenderSecurity;
        internal TextBlock defendersecuritytabtbk;
        internal StackPanel spDefenderSecurity;
        internal TabItem tabItemContextMenu;
        internal TextBlock contextmenutabtbk;
        internal StackPanel spContextMenu;
        internal TabItem tabItemOther;
        internal TextBlock othertabtbk;
        internal StackPanel spOther;

        internal TabItem searchtabitem;
        internal TextBlock ftdmainsearchtabtbk;
        internal DockPanel searchDockPanel;
        internal TextBox tboxmainsearch;
        internal Button ftdmainsearch;
        internal TextBlock ftdmainsearchtbk;
        internal TextBlock ftdmainsearchradiobuttontbk;
        internal Button ftdmainclearbtn;

        internal TabItem outputtabitem;
        internal TextBlock outputtabtbk;
        /// <summary>
        /// Added after the bottom-docked button row, so it fills the rest of the output tab; unlike
        /// eztbOutput it accepts returns and is editable.
        /// </summary>
        internal TextBox tboxOutput;
        internal Button ftdoutputpowershellbtn;
        internal Button ftdsavebtn;
        internal Button ftdsaveasbtn;
        internal Button ftdoutputradiobuttonsbtn;
        internal Button ftdrbtnsavebtn;
        internal Button ftdrbtnsaveasbtn;
        internal Button ftdrunpowershellbtn;

        /// <summary>
        /// Placed in grid row 2, the auto-height row below the tabs.
        /// </summary>
        internal TextBlock tbkStatus;

        /// <summary>
        /// Rows 0 and 2 of grid1 size to content and row 1 takes the rest, so the tabs get whatever
        /// height the menu and status line leave. Each control is created, stored and wired before
        /// it is added to its parent. Only the EZ, Advanced, Fine Tuning and output tab items get a
        /// Name, so code that tells tabs apart by Name can recognize only those four.
        /// </summary>
        private void InitializeComponent()
        {
            vbMainWindow = new Viewbox();
            grid1 = new Grid();
            grid1.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid1.RowDefinitions.Add(new RowDefinition());
            grid1.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            vbMainWindow.Child = grid1;
            Content = vbMainWindow;

            //Menu
            Menu mainMenu = new Menu();

            optionsmenu = new MenuItem();
            openps1menuitem = new MenuItem();
            openps1menuitem.Click += FTDOpenPS1Menu_Click;
            openmenuitem = new MenuItem();
            openmenuitem.Click += FTDOpenMenu_Click;
            debloatpresetmenuitem = new MenuItem();
            debloatpresetmenuitem.Click += FTDDebloatPresetMenu_Click;
            windowsdefaultpresetmenuitem = new MenuItem();
            windowsdefaultpresetmenuitem.Click += FTDDefaultPresetMenu_Click;
            oppositemenuitem = new MenuItem();
            oppositemenuitem.Click += FTDOppositeMenu_Click;
            clearallmenuitem = new MenuItem();
            clearallmenuitem.Click += FTDClearAllMenu_Click;
            optionsmenu.Items.Add(openps1menuitem);
            optionsmenu.Items.Add(openmenuitem);
            optionsmenu.Items.Add(debloatpresetmenuitem);
            optionsmenu.Items.Add(windowsdefaultpresetmenuitem);
            optionsmenu.Items.Add(oppositemenuitem);
            optionsmenu.Items.Add(clearallmenuitem);
            mainMenu.Items.Add(optionsmenu);

            modemenu = new MenuItem();
            normalmenuitem = new MenuItem();
            normalmenuitem.Click += NormalMenu_Click;
            editmenuitem = new MenuItem();
            editmenuitem.Click += EditMenu_Click;
            modemenu.Items.Add(normalmenuitem);
            modemenu.Items.Add(editmenuitem);
            mainMenu.Items.Add(modemenu);

            languagemenu = new MenuItem();
            languagemenu.Click += LanguageMenu_Click;
            mainMenu.Items.Add(languagemenu);

            thememenu = new MenuItem();
            darkmenuitem = new MenuItem();
            darkmenuitem.Click += DarkMenu_Click;
            lightmenuitem = new MenuItem();
            lightmenuitem.Click += LightMenu_Click;
            thememenu.Items.Add(darkmenuitem);
            thememenu.Items.Add(lightmenuitem);
            mainMenu.Items.Add(thememenu);

            accessibilitymenu = new MenuItem();
            mainMenu.Items.Add(accessibilitymenu);

            aboutmenu = new MenuItem();
            aboutmenu.Click += AboutMenu_Click;
            mainMenu.Items.Add(aboutmenu);

            donatemenu = new MenuItem();
            donatemenu.Click += DonateMenu_Click;
            mainMenu.Items.Add(donatemenu);

            Grid.SetRow(mainMenu, 0);
            grid1.Children.Add(mainMenu);

            //Main tabs
            Tabs1 = new TabControl();
            Tabs1.SelectionChanged += TabControl_SelectionChanged;
            Grid.SetRow(Tabs1, 1);
            grid1.Children.Add(Tabs1);

            //EZ Debloater
            ezdebloatertabtbk = new TextBlock();
            ezStackPanel = new DockPanel();
            ezdebloatertabitem = new TabItem { Name = "ezdebloatertabitem", Header = ezdebloatertabtbk, Content = ezStackPanel };
            Tabs1.Items.Add(ezdebloatertabitem);

            Grid ezGrid = new Grid();
            ezGrid.ColumnDefinitions.Add(new ColumnDefinition());
            secondcolumn = new ColumnDefinition();
            ezGrid.ColumnDefinitions.Add(secondcolumn);
            ezStackPanel.Children.Add(ezGrid);

            StackPanel ezLeftSide = new StackPanel();
            ezdebloatertbk = new TextBlock { TextWrapping = TextWrapping.Wrap };
            ezLeftSide.Children.Add(ezdebloatertbk);
            Grid ezButtonColumns = new Grid();
            ezButtonColumns.ColumnDefinitions.Add(new ColumnDefinition());
            ezButtonColumns.ColumnDefinitions.Add(new ColumnDefinition());
            spEZDColOne = new StackPanel();
            spEZDColTwo = new StackPanel();
            Grid.SetColumn(spEZDColOne, 0);
            Grid.SetColumn(spEZDColTwo, 1);
            ezButtonColumns.Children.Add(spEZDColOne);
            ezButtonColumns.Children.Add(spEZDColTwo);
            ezLeftSide.Children.Add(ezButtonColumns);
            Grid.SetColumn(ezLeftSide, 0);
            ezGrid.Children.Add(ezLeftSide);

            gezdebloaterrightside = new Grid();
            for (int i = 0; i < 6; i++)
            {
                gezdebloaterrightside.RowDefinitions.Add(new RowDefinition { Height = (i == 1 || i == 4) ? new GridLength(1, GridUnitType.Star) : GridLength.Auto });
            }
            ezdscriptscrollbarstbk = new TextBlock { TextWrapping = TextWrapping.Wrap };
            Grid.SetRow(ezdscriptscrollbarstbk, 0);
            gezdebloaterrightside.Children.Add(ezdscriptscrollbarstbk);
            ezdTboxInput = new TextBox
            {
                AcceptsReturn = true,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto
            };
            Grid.SetRow(ezdTboxInput, 1);
            gezdebloaterrightside.Children.Add(ezdTboxInput);

            gezdebloaterreadeditrunbuttons = new Grid();
            gezdebloaterreadeditrunbuttons.ColumnDefinitions.Add(new ColumnDefinition());
            gezdebloaterreadeditrunbuttons.ColumnDefinitions.Add(new ColumnDefinition());
            gezdebloaterreadeditrunbuttons.ColumnDefinitions.Add(new ColumnDefinition());
            ezdreadbtn = new Button();
            ezdreadbtn.Click += EZDReadButton;
            Grid.SetColumn(ezdreadbtn, 0);
            gezdebloaterreadeditrunbuttons.Children.Add(ezdreadbtn);
            ezdeditbtn = new Button();
            ezdeditbtn.Click += EZDEditButton;
            Grid.SetColumn(ezdeditbtn, 1);
            gezdebloaterreadeditrunbuttons.Children.Add(ezdeditbtn);
            ezdrunscriptbtn = new Button();
            ezdrunscriptbtn.Click += EZDRunScript_Click;
            Grid.SetColumn(ezdrunscriptbtn, 2);
            gezdebloaterreadeditrunbuttons.Children.Add(ezdrunscriptbtn);
            Grid.SetRow(gezdebloaterreadeditrunbuttons, 2);
            gezdebloaterrightside.Children.Add(gezdebloaterreadeditrunbuttons);

            ezdoutputtbk = new TextBlock();
            Grid.SetRow(ezdoutputtbk, 3);
            gezdebloaterrightside.Children.Add(ezdoutputtbk);
            eztbOutput = new TextBox
            {
                IsReadOnly = true,
                TextWrapping = TextWrapping.Wrap,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto
            };
            Grid.SetRow(eztbOutput, 4);
            gezdebloaterrightside.Children.Add(eztbOutput);
            ezdclearbtn = new Button();
            ezdclearbtn.Click += EZDClear_Click;
            Grid.SetRow(ezdclearbtn, 5);
            gezdebloaterrightside.Children.Add(ezdclearbtn);

            Grid.SetColumn(gezdebloaterrightside, 1);
            ezGrid.Children.Add(gezdebloaterrightside);

            //Advanced Debloater
            advanceddebloatertabtbk = new TextBlock();
            DockPanel addDockPanel = new DockPanel();
            advanceddebloatertabitem = new TabItem { Name = "advanceddebloatertabitem", Header = advanceddebloatertabtbk, Content = addDockPanel };
            Tabs1.Items.Add(advanceddebloatertabitem);

            advanceddebloatertbk = new TextBlock { TextWrapping = TextWrapping.Wrap };
            DockPanel.SetDock(advanceddebloatertbk, Dock.Top);
            addDockPanel.Children.Add(advanceddebloatertbk);

            StackPanel addPresetPanel = new StackPanel { Orientation = Orientation.Horizontal };
            adddesktoppresetbtn = new Button();
            adddesktoppresetbtn.Click += ADDDesktopPreset_Click;
            addPresetPanel.Children.Add(adddesktoppresetbtn);
            addlaptopresetbtn = new Button();
            addlaptopresetbtn.Click += ADDLaptopPreset_Click;
            addPresetPanel.Children.Add(addlaptopresetbtn);
            addminimalpresetbtn = new Button();
            addminimalpresetbtn.Click += ADDMinimalPreset_Click;
            addPresetPanel.Children.Add(addminimalpresetbtn);
            addvmpresetbtn = new Button();
            addvmpresetbtn.Click += ADDVMPreset_Click;
            addPresetPanel.Children.Add(addvmpresetbtn);
            DockPanel.SetDock(addPresetPanel, Dock.Top);
            addDockPanel.Children.Add(addPresetPanel);

            StackPanel addBottomPanel = new StackPanel { Orientation = Orientation.Horizontal };
            addseescriptbtn = new Button();
            addseescriptbtn.Click += ADDSeeScript_Click;
            addBottomPanel.Children.Add(addseescriptbtn);
            addundoalltbk = new TextBlock();
            addBottomPanel.Children.Add(addundoalltbk);
            addundoallbtn = new Button();
            addundoallbtn.Click += ADDUndoAll_Click;
            addBottomPanel.Children.Add(addundoallbtn);
            addrunscripttbk = new TextBlock();
            addBottomPanel.Children.Add(addrunscripttbk);
            addrunscriptbtn = new Button();
            addrunscriptbtn.Click += ADDRunScript_Click;
            addBottomPanel.Children.Add(addrunscriptbtn);
            DockPanel.SetDock(addBottomPanel, Dock.Bottom);
            addDockPanel.Children.Add(addBottomPanel);

            addMainStackPanel = new StackPanel();
            addDockPanel.Children.Add(new ScrollViewer { Content = addMainStackPanel, VerticalScrollBarVisibility = ScrollBarVisibility.Auto });

            //Fine Tuning Debloater
            finetuningdebloatertabtbk = new TextBlock();
            Tabs2 = new TabControl();
            finetuningtabitem = new TabItem { Name = "finetuningtabitem", Header = finetuningdebloatertabtbk, Content = Tabs2 };
            Tabs1.Items.Add(finetuningtabitem);

            //Third party
            thirdpartytabtbk = new TextBlock();
            ThirdPartyTabs = new TabControl();
            tabItemThirdParty = new TabItem { Header = thirdpartytabtbk, Content = ThirdPartyTabs };
            Tabs2.Items.Add(tabItemThirdParty);

            browsersthirdpartytabtbk = new TextBlock();
            spBrowsersThird = new StackPanel();
            tabItemBrowsersThirdParty = CreateListTabItem(browsersthirdpartytabtbk, spBrowsersThird);
            ThirdPartyTabs.Items.Add(tabItemBrowsersThirdParty);

            communicationsthirdpartytabtbk = new TextBlock();
            spCommunicationsThird = new StackPanel();
            tabItemCommunicationsThirdParty = CreateListTabItem(communicationsthirdpartytabtbk, spCommunicationsThird);
            ThirdPartyTabs.Items.Add(tabItemCommunicationsThirdParty);

            developmentthirdpartytabtbk = new TextBlock();
            spDevelopmentThird = new StackPanel();
            tabItemDevelopmentThirdParty = CreateListTabItem(developmentthirdpartytabtbk, spDevelopmentThird);
            ThirdPartyTabs.Items.Add(tabItemDevelopmentThirdParty);

            documentthirdpartytabtbk = new TextBlock();
            spDocumentThird = new StackPanel();
            tabItemDocumentThirdParty = CreateListTabItem(documentthirdpartytabtbk, spDocumentThird);
            ThirdPartyTabs.Items.Add(tabItemDocumentThirdParty);

            gamesthirdpartytabtbk = new TextBlock();
            spGamesThird = new StackPanel();
            tabItemGamesThirdParty = CreateListTabItem(gamesthirdpartytabtbk, spGamesThird);
            ThirdPartyTabs.Items.Add(tabItemGamesThirdParty);

            microsofttoolsthirdpartytabtbk = new TextBlock();
            spMicrosoftToolsThird = new StackPanel();
            tabItemMicrosoftToolsThirdParty = CreateListTabItem(microsofttoolsthirdpartytabtbk, spMicrosoftToolsThird);
            ThirdPartyTabs.Items.Add(tabItemMicrosoftToolsThirdParty);

            multimediatoolsthirdpartytabtbk = new TextBlock();
            spMultimediaToolsThird = new StackPanel();
            tabItemMultimediaToolsThirdParty = CreateListTabItem(multimediatoolsthirdpartytabtbk, spMultimediaToolsThird);
            ThirdPartyTabs.Items.Add(tabItemMultimediaToolsThirdParty);

            protoolsthirdpartytabtbk = new TextBlock();
            spProToolsThird = new StackPanel();
            tabItemProToolsThirdParty = CreateListTabItem(protoolsthirdpartytabtbk, spProToolsThird);
            ThirdPartyTabs.Items.Add(tabItemProToolsThirdParty);

            utilitiesthirdpartytabtbk = new TextBlock();
            spUtilitiesThird = new StackPanel();
            tabItemUtilitiesThirdParty = CreateListTabItem(utilitiesthirdpartytabtbk, spUtilitiesThird);
            ThirdPartyTabs.Items.Add(tabItemUtilitiesThirdParty);

            //Third party search
            ftdsearchtabtbk = new TextBlock();
            stiDockPanel = new DockPanel();
            SearchThirdPartyTabItem = new TabItem { Header = ftdsearchtabtbk, Content = stiDockPanel };
            ThirdPartyTabs.Items.Add(SearchThirdPartyTabItem);

            tboxsearch = new TextBox();
            tboxsearch.KeyDown += FTDTboxSearchTab_EnterKeyDown;
            ftdsearchbtn = new Button();
            ftdsearchbtn.Click += FTDSearchRbtns_Click;
            ftdsearchtbk = new TextBlock();
            ftdsearchradiobuttontbk = new TextBlock();
            ftdclearbtn = new Button();
            ftdclearbtn.Click += FTDClearSearchRbtns_Click;
            BuildSearchPanel(stiDockPanel, tboxsearch, ftdsearchbtn, ftdsearchtbk, ftdsearchradiobuttontbk, ftdclearbtn);

            //Windows categories
            windowsapptabtbk = new TextBlock();
            spWindowsApps = new StackPanel();
            tabItemWindowsApps = CreateListTabItem(windowsapptabtbk, spWindowsApps);
            Tabs2.Items.Add(tabItemWindowsApps);

            privacytelemetrytabtbk = new TextBlock();
            spPrivacyTelemetry = new StackPanel();
            tabItemPrivacyTelemetry = CreateListTabItem(privacytelemetrytabtbk, spPrivacyTelemetry);
            Tabs2.Items.Add(tabItemPrivacyTelemetry);

            uipersonalizationtabtbk = new TextBlock();
            spUIPersonalization = new StackPanel();
            tabItemUIPersonalization = CreateListTabItem(uipersonalizationtabtbk, spUIPersonalization);
            Tabs2.Items.Add(tabItemUIPersonalization);

            onedrivetabtbk = new TextBlock();
            spOneDrive = new StackPanel();
            tabItemOneDrive = CreateListTabItem(onedrivetabtbk, spOneDrive);
            Tabs2.Items.Add(tabItemOneDrive);

            systemtabtbk = new TextBlock();
            spSystem = new StackPanel();
            tabItemSystem = CreateListTabItem(systemtabtbk, spSystem);
            Tabs2.Items.Add(tabItemSystem);

            startmenutabtbk = new TextBlock();
            spStartMenu = new StackPanel();
            tabItemStartMenu = CreateListTabItem(startmenutabtbk, spStartMenu);
            Tabs2.Items.Add(tabItemStartMenu);

            uwpappstabtbk = new TextBlock();
            spUWPApps = new StackPanel();
            tabItemUWPApps = CreateListTabItem(uwpappstabtbk, spUWPApps);
            Tabs2.Items.Add(tabItemUWPApps);

            gamingtabtbk = new TextBlock();
            spGaming = new StackPanel();
            tabItemGaming = CreateListTabItem(gamingtabtbk, spGaming);
            Tabs2.Items.Add(tabItemGaming);

            defendersecuritytabtbk = new TextBlock();
            spDefenderSecurity = new StackPanel();
            tabItemDefenderSecurity = CreateListTabItem(defendersecuritytabtbk, spDefenderSecurity);
            Tabs2.Items.Add(tabItemDefenderSecurity);

            contextmenutabtbk = new TextBlock();
            spContextMenu = new StackPanel();
            tabItemContextMenu = CreateListTabItem(contextmenutabtbk, spContextMenu);
            Tabs2.Items.Add(tabItemContextMenu);

            othertabtbk = new TextBlock();
            spOther = new StackPanel();
            tabItemOther = CreateListTabItem(othertabtbk, spOther);
            Tabs2.Items.Add(tabItemOther);

            //Main search
            ftdmainsearchtabtbk = new TextBlock();
            searchDockPanel = new DockPanel();
            searchtabitem = new TabItem { Header = ftdmainsearchtabtbk, Content = searchDockPanel };
            Tabs2.Items.Add(searchtabitem);

            tboxmainsearch = new TextBox();
            tboxmainsearch.KeyDown += FTDTboxMainSearchTab_EnterKeyDown;
            ftdmainsearch = new Button();
            ftdmainsearch.Click += FTDMainSearchRbtns_Click;
            ftdmainsearchtbk = new TextBlock();
            ftdmainsearchradiobuttontbk = new TextBlock();
            ftdmainclearbtn = new Button();
            ftdmainclearbtn.Click += FTDClearMainSearchRbtns_Click;
            BuildSearchPanel(searchDockPanel, tboxmainsearch, ftdmainsearch, ftdmainsearchtbk, ftdmainsearchradiobuttontbk, ftdmainclearbtn);

            //Output
            outputtabtbk = new TextBlock();
            DockPanel outputDockPanel = new DockPanel();
            outputtabitem = new TabItem { Name = "outputtabitem", Header = outputtabtbk, Content = outputDockPanel };
            Tabs2.Items.Add(outputtabitem);

            StackPanel outputButtonPanel = new StackPanel { Orientation = Orientation.Horizontal };
            ftdoutputpowershellbtn = new Button();
            ftdoutputpowershellbtn.Click += FTDOutputPowerShell;
            outputButtonPanel.Children.Add(ftdoutputpowershellbtn);
            ftdsavebtn = new Button();
            ftdsavebtn.Click += FTDPS1SaveBtn;
            outputButtonPanel.Children.Add(ftdsavebtn);
            ftdsaveasbtn = new Button();
            ftdsaveasbtn.Click += FTDPS1SaveAsBtn;
            outputButtonPanel.Children.Add(ftdsaveasbtn);
            ftdoutputradiobuttonsbtn = new Button();
            ftdoutputradiobuttonsbtn.Click += FTDOutputRbtns;
            outputButtonPanel.Children.Add(ftdoutputradiobuttonsbtn);
            ftdrbtnsavebtn = new Button();
            ftdrbtnsavebtn.Click += FTDSaveRbtnsBtn;
            outputButtonPanel.Children.Add(ftdrbtnsavebtn);
            ftdrbtnsaveasbtn = new Button();
            ftdrbtnsaveasbtn.Click += FTDSaveAsRbtnsButton;
            outputButtonPanel.Children.Add(ftdrbtnsaveasbtn);
            ftdrunpowershellbtn = new Button();
            ftdrunpowershellbtn.Click += FTDRunPSBtn;
            outputButtonPanel.Children.Add(ftdrunpowershellbtn);
            DockPanel.SetDock(outputButtonPanel, Dock.Bottom);
            outputDockPanel.Children.Add(outputButtonPanel);

            tboxOutput = new TextBox
            {
                AcceptsReturn = true,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto
            };
            outputDockPanel.Children.Add(tboxOutput);

            //Status
            tbkStatus = new TextBlock();
            Grid.SetRow(tbkStatus, 2);
            grid1.Children.Add(tbkStatus);
        }

        /// <summary>
        /// Wraps the list in a vertically scrolling ScrollViewer so long lists scroll inside the
        /// tab; taking the header TextBlock instead of a string lets its text be changed later
        /// through the caller's field.
        /// </summary>
        private static TabItem CreateListTabItem(TextBlock header, StackPanel list)
        {
            return new TabItem
            {
                Header = header,
                Content = new ScrollViewer { Content = list, VerticalScrollBarVisibility = ScrollBarVisibility.Auto }
            };
        }

        /// <summary>
        /// Only places controls the caller has already created and wired: a row holding the search
        /// box and button, then the two text blocks and the clear button beneath it.
        /// </summary>
        private static void BuildSearchPanel(DockPanel panel, TextBox searchBox, Button searchButton, TextBlock searchTbk, TextBlock radioButtonTbk, Button clearButton)
        {
            StackPanel searchBar = new StackPanel();
            StackPanel searchRow = new StackPanel { Orientation = Orientation.Horizontal };
            // A horizontal StackPanel gives each child only its desired width, so without a
            // minimum an empty TextBox would be just a few pixels wide.
            searchBox.MinWidth = 200;
            searchRow.Children.Add(searchBox);
            searchRow.Children.Add(searchButton);
            searchBar.Children.Add(searchRow);
            searchBar.Children.Add(searchTbk);
            searchBar.Children.Add(radioButtonTbk);
            searchBar.Children.Add(clearButton);
            // Dock.Top keeps the bar at the top once further children follow it; while it is the
            // panel's last child, the default LastChildFill gives it the remaining space instead.
            DockPanel.SetDock(searchBar, Dock.Top);
            panel.Children.Add(searchBar);
        }
        #endregion
    }
}
