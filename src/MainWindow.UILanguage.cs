/*
 * Applies the loaded UI language to the main window. ChangeUILanguage first copies every display
 * string from dictStringStringUI into the window's string fields. It then writes those fields into
 * menu headers, tab captions, button content and tooltips, and finally calls five further methods
 * in a fixed order. The dictionary must already hold the new language's entries; a missing or bad
 * entry stops loading at that key, but the control updates still run with whatever the fields then
 * hold. Two key handlers turn a Return key press into a direct call of a search click handler.
 */
using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Windows.Controls;
using System.Windows;
using System.Security.Principal;
using System.Windows.Threading;
using System.Windows.Input;
using Microsoft.Win32;
using ModernWpf;

namespace Windows10Debloater
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Refreshes the whole window in three stages: read the strings, apply them to controls,
        /// then hand off to the helper calls at the end. The first try block reads keys strictly in
        /// order, so a KeyNotFoundException on one key stops the reads there. Fields above that key
        /// carry the new language and fields below it keep their previous values. The catch only
        /// reports the error, so the control assignments after it still run.
        /// </summary>
        public void ChangeUILanguage()
        {
            try
            {
                swindowtitle = dictStringStringUI["swindowtitle"];

                soptionsmenu = dictStringStringUI["soptionsmenu"];
                sopenmenuitem = dictStringStringUI["sopenmenuitem"];
                sopenps1menuitem = dictStringStringUI["sopenps1menuitem"];
                sdebloatpresetmenuitem = dictStringStringUI["sdebloatpresetmenuitem"];
                swindowsdefaultpresetmenuitem = dictStringStringUI["swindowsdefaultpresetmenuitem"];
                soppositemenuitem = dictStringStringUI["soppositemenuitem"];
                sclearallmenuitem = dictStringStringUI["sclearallmenuitem"];
                smodemenu = dictStringStringUI["smodemenu"];
                snormalmenuitem = dictStringStringUI["snormalmenuitem"];
                seditmenuitem = dictStringStringUI["seditmenuitem"];
                slanguagemenu = dictStringStringUI["slanguagemenu"];
                sthememenu = dictStringStringUI["sthememenu"];
                sdarkmenuitem = dictStringStringUI["sdarkmenuitem"];
                slightmenuitem = dictStringStringUI["slightmenuitem"];
                saccessibilitymenu = dictStringStringUI["saccessibilitymenu"];
                sscaledownmenuitem = dictStringStringUI["sscaledownmenuitem"];
                sscalemenuitem = dictStringStringUI["sscalemenuitem"];
                sscaleupmenuitem = dictStringStringUI["sscaleupmenuitem"];
                saboutmenu = dictStringStringUI["saboutmenu"];
                sdonatemenu = dictStringStringUI["sdonatemenu"];

                sezdebloatertbk = dictStringStringUI["sezdebloatertbk"];
                sezdscriptscrollbarstbk = dictStringStringUI["sezdscriptscrollbarstbk"];
                sezdreadbtn = dictStringStringUI["sezdreadbtn"];
                sezdeditbtn = dictStringStringUI["sezdeditbtn"];
                sezdrunscriptbtn = dictStringStringUI["sezdrunscriptbtn"];
                sezdoutputtbk = dictStringStringUI["sezdoutputtbk"];
                sezdclearbtn = dictStringStringUI["sezdclearbtn"];

                // A missing key from here on also stops every later read in this block, including
                // the message, search and advanced-debloater strings further down.
                sthirdpartytab = dictStringStringUI["sthirdpartytab"];
                sbrowsersthirdpartytab = dictStringStringUI["sbrowsersthirdpartytab"];
                scommunicationsthirdpartytab = dictStringStringUI["scommunicationsthirdpartytab"];
                sdevelopmentthirdpartytab = dictStringStringUI["sdevelopmentthirdpartytab"];
                sdocumentthirdpartytab = dictStringStringUI["sdocumentthirdpartytab"];
                sgamesthirdpartytab = dictStringStringUI["sgamesthirdpartytab"];
                smicrosofttoolsthirdpartytab = dictStringStringUI["smicrosofttoolsthirdpartytab"];
                smultimediatoolsthirdpartytab = dictStringStringUI["smultimediatoolsthirdpartytab"];
                sprotoolsthirdpartytab = dictStringStringUI["sprotoolsthirdpartytab"];
                sutilitiesthirdpartytab = dictStringStringUI["sutilitiesthirdpartytab"];

                swindowsapptab = dictStringStringUI["swindowsapptab"];
                sprivacytelemetrytab = dictStringStringUI["sprivacytelemetrytab"];
                suipersonalizationtab = dictStringStringUI["suipersonalizationtab"];
                sonedrivetab = dictStringStringUI["sonedrivetab"];
                ssystemtab = dictStringStringUI["ssystemtab"];
                sstartmenutab = dictStringStringUI["sstartmenutab"];
                suwpappstab = dictStringStringUI["suwpappstab"];
                sgamingtab = dictStringStringUI["sgamingtab"];
                sdefendersecuritytab = dictStringStringUI["sdefendersecuritytab"];
                scontextmenutab = dictStringStringUI["scontextmenutab"];
                sothertab = dictStringStringUI["sothertab"];

                soutputtab = dictStringStringUI["soutputtab"];

                sftdoutputpowershellbtn = dictStringStringUI["sftdoutputpowershellbtn"];
                sftdsavebtn = dictStringStringUI["sftdsavebtn"];
                sftdsaveasbtn = dictStringStringUI["sftdsaveasbtn"];
                sftdoutputradiobuttonsbtn = dictStringStringUI["sftdoutputradiobuttonsbtn"];
                sftdrbtnsavebtn = dictStringStringUI["sftdrbtnsavebtn"];
                sftdrbtnsaveasbtn = dictStringStringUI["sftdrbtnsaveasbtn"];
                sftdrunpowershellbtn = dictStringStringUI["sftdrunpowershellbtn"];

                // These messages are only stored here for use by other methods. The exception is
                // serroruitxtmessage, which is also the prefix of the error box in this method's
                // catch blocks.
                swelcomemessage = dictStringStringUI["swelcomemessage"];
                sftdoutputmessage = dictStringStringUI["sftdoutputmessage"];
                sftdothermessage = dictStringStringUI["sftdothermessage"];
                seditmodemessage = dictStringStringUI["seditmodemessage"];
                snormalmodemessage = dictStringStringUI["snormalmodemessage"];
                sftdrbtnselectionfileloadmessage = dictStringStringUI["sftdrbtnselectionfileloadmessage"];
                sftdrbtnselectionfileloadnotcompmessage = dictStringStringUI["sftdrbtnselectionfileloadnotcompmessage"];
                sftdselectionfilenotfoundmessage = dictStringStringUI["sftdselectionfilenotfoundmessage"];
                sftdrbtnoutputmessage = dictStringStringUI["sftdrbtnoutputmessage"];
                sftdrbtnfilecreatemessage = dictStringStringUI["sftdrbtnfilecreatemessage"];
                sftdrbtnsavedchangesmessage = dictStringStringUI["sftdrbtnsavedchangesmessage"];
                sftdps1rbtnselectionfileloadmessage = dictStringStringUI["sftdps1rbtnselectionfileloadmessage"];
                sftdps1rbtnselectionfileloadnotcompmessage = dictStringStringUI["sftdps1rbtnselectionfileloadnotcompmessage"];
                sftdps1rbtnoutputmessage = dictStringStringUI["sftdps1rbtnoutputmessage"];
                sftdps1rbtnfilecreatemessage = dictStringStringUI["sftdps1rbtnfilecreatemessage"];
                sftdps1rbtnsavedchangesmessage = dictStringStringUI["sftdps1rbtnsavedchangesmessage"];
                saddchangessavedmessage = dictStringStringUI["saddchangessavedmessage"];

                sftdoppositemessage = dictStringStringUI["sftdoppositemessage"];
                sftdclearallmessage = dictStringStringUI["sftdclearallmessage"];
                sftddebloatpreset = dictStringStringUI["sftddebloatpreset"];
                sftddefaultpreset = dictStringStringUI["sftddefaultpreset"];
                sezdbtnpressedlongwaitmessage = dictStringStringUI["sezdbtnpressedlongwaitmessage"];
                sezdbtnpressedmessage = dictStringStringUI["sezdbtnpressedmessage"];
                sezdreadmodemessage = dictStringStringUI["sezdreadmodemessage"];
                sezdeditmodemessage = dictStringStringUI["sezdeditmodemessage"];
                sftdrereadedittitle = dictStringStringUI["sftdrereadedittitle"];
                sftdrechangessavedmessage = dictStringStringUI["sftdrechangessavedmessage"];
                sftdrefilenotexist = dictStringStringUI["sftdrefilenotexist"];

                sfiledoesnotexistmessage = dictStringStringUI["sfiledoesnotexistmessage"];
                srequiredfilesarenotfoundmessage = dictStringStringUI["srequiredfilesarenotfoundmessage"];
                sezdsummaryofscriptmessage = dictStringStringUI["sezdsummaryofscriptmessage"];
                // This key sits midway through the read order, so which prefix an error shows
                // depends on where the failure happens. If a key read before it is missing (for
                // example "sthirdpartytab"), the error box shows the serroruitxtmessage from the
                // previous load. If a key read after it fails (for example "sftdsearchbtn"), the
                // new value is already in place.
                serroruitxtmessage = dictStringStringUI["serroruitxtmessage"];
                serrorscriptmessage = dictStringStringUI["serrorscriptmessage"];
                sftdemptytboxmessage = dictStringStringUI["sftdemptytboxmessage"];
                sftdrefunctionnotfound = dictStringStringUI["sftdrefunctionnotfound"];

                sftdsearchbtn = dictStringStringUI["sftdsearchbtn"];
                sftdsearchtbk = dictStringStringUI["sftdsearchtbk"];
                sftdsearchradiobuttontbk = dictStringStringUI["sftdsearchradiobuttontbk"];
                sftdclearbtn = dictStringStringUI["sftdclearbtn"];
                sftdmainsearchtbk = dictStringStringUI["sftdmainsearchtbk"];

                sextramenuitem = dictStringStringUI["sextramenuitem"];
                sfixwingetmenuitem  = dictStringStringUI["sfixwingetmenuitem"];
                sdoyouwanttofixmessage = dictStringStringUI["sdoyouwanttofixmessage"];

                sadvanceddebloatertbk = dictStringStringUI["sadvanceddebloatertbk"];
                sadddesktoppresetbtn = dictStringStringUI["sadddesktoppresetbtn"];
                saddlaptoppresetbtn = dictStringStringUI["saddlaptoppresetbtn"];
                saddminimalpresetbtn = dictStringStringUI["saddminimalpresetbtn"];
                saddvmpresetbtn = dictStringStringUI["saddvmpresetbtn"];
                saddseescriptbtn = dictStringStringUI["saddseescriptbtn"];
                saddundoalltbk = dictStringStringUI["saddundoalltbk"];
                saddundoallbtn = dictStringStringUI["saddundoallbtn"];
                saddrunscripttbk = dictStringStringUI["saddrunscripttbk"];
                saddrunscriptbtn = dictStringStringUI["saddrunscriptbtn"];
                saddstatusbarmessage = dictStringStringUI["saddstatusbarmessage"];

                sadvancedrunoutputtitle = dictStringStringUI["sadvancedrunoutputtitle"];
                saddundoallmessageboxmessage = dictStringStringUI["saddundoallmessageboxmessage"];
                saddundoallmessageboxcaption = dictStringStringUI["saddundoallmessageboxcaption"];
                saddrunscriptmessageboxmessage = dictStringStringUI["saddrunscriptmessageboxmessage"];
                saddrunscriptmessageboxcaption = dictStringStringUI["saddrunscriptmessageboxcaption"];
                saddchosenothingmessage = dictStringStringUI["saddchosenothingmessage"];
                saddclosebtn = dictStringStringUI["saddclosebtn"];

                swdlswtitle = dictStringStringUI["swdlswtitle"];
                sbtnclose = dictStringStringUI["sbtnclose"];
                stblckwdlswexplain = dictStringStringUI["stblckwdlswexplain"];

                // int.Parse throws FormatException for non-numeric text and OverflowException for
                // values beyond the Int32 range. Either one lands in the same catch, so the eight
                // name and tooltip strings read after it keep their old values. A stored "3"
                // simply gives 3.
                numLanguageItemsCol = int.Parse(dictStringStringUI["numLanguageItemsCol"]);

                stooltipenglish = dictStringStringUI["stooltipenglish"];
                stooltiptranslation = dictStringStringUI["stooltiptranslation"];

                sbuttonnameenglish = dictStringStringUI["sbuttonnameenglish"];
                sbuttonnametranslation = dictStringStringUI["sbuttonnametranslation"];

                scheckboxnameenglish = dictStringStringUI["scheckboxnameenglish"];
                scheckboxnametranslation = dictStringStringUI["scheckboxnametranslation"];

                sradiobuttonnameenglish = dictStringStringUI["sradiobuttonnameenglish"];
                sradiobuttonnametranslation = dictStringStringUI["sradiobuttonnametranslation"];
            }
            catch (Exception ex) {ModernWpf.MessageBox.Show(serroruitxtmessage + ex.ToString());}

            // From here on, controls are written from the fields whatever the load above managed
            // to read. A partial load therefore shows a mix of new and old text rather than
            // leaving the window blank. These assignments are not inside a try, so an exception
            // here reaches the caller.
            this.Title = swindowtitle;

            optionsmenu.Header = soptionsmenu;
            openmenuitem.Header = sopenmenuitem;
            openps1menuitem.Header = sopenps1menuitem;
            debloatpresetmenuitem.Header = sdebloatpresetmenuitem;
            windowsdefaultpresetmenuitem.Header = swindowsdefaultpresetmenuitem;
            oppositemenuitem.Header = soppositemenuitem;
            clearallmenuitem.Header = sclearallmenuitem;
            modemenu.Header = smodemenu;
            normalmenuitem.Header = snormalmenuitem;
            editmenuitem.Header = seditmenuitem;
            languagemenu.Header = slanguagemenu;
            accessibilitymenu.Header = saccessibilitymenu;
            aboutmenu.Header = saboutmenu;
            donatemenu.Header = sdonatemenu;

            // ezdebloatertbk is outside the guarded block below, so an exception from it reaches
            // the caller, while the other EZD controls are guarded.
            ezdebloatertbk.Text = sezdebloatertbk;
            // Any exception in these six assignments is swallowed with no message. The assignments
            // after the failing one are skipped, and the method then carries on with the rest of
            // the window.
            try
            {
                ezdscriptscrollbarstbk.Text = sezdscriptscrollbarstbk;
                ezdreadbtn.Content = sezdreadbtn;
                ezdeditbtn.Content = sezdeditbtn;
                ezdrunscriptbtn.Content = sezdrunscriptbtn;
                ezdoutputtbk.Text = sezdoutputtbk;
                ezdclearbtn.Content = sezdclearbtn;
            }
            catch { }
            
            // As above, a missing key keeps the old text of the fields after it and the rest of
            // the window still changes.
            try
            {
                sezdebloatertabtbk = dictStringStringUI["sezdebloatertabtbk"];
                sadvanceddebloatertabtbk = dictStringStringUI["sadvanceddebloatertabtbk"];
                sfinetuningdebloatertabtbk = dictStringStringUI["sfinetuningdebloatertabtbk"];
            }
            catch (Exception ex) {ModernWpf.MessageBox.Show(serroruitxtmessage + ex.ToString());}
            // The tab captions below use fields filled by the first try block. The three tab
            // strings just read are applied further down, after the advanced-debloater controls.
            thirdpartytabtbk.Text = sthirdpartytab;
            browsersthirdpartytabtbk.Text = sbrowsersthirdpartytab;
            communicationsthirdpartytabtbk.Text = scommunicationsthirdpartytab;
            developmentthirdpartytabtbk.Text = sdevelopmentthirdpartytab;
            documentthirdpartytabtbk.Text = sdocumentthirdpartytab;
            gamesthirdpartytabtbk.Text = sgamesthirdpartytab;
            microsofttoolsthirdpartytabtbk.Text = smicrosofttoolsthirdpartytab;
            multimediatoolsthirdpartytabtbk.Text = smultimediatoolsthirdpartytab;
            protoolsthirdpartytabtbk.Text = sprotoolsthirdpartytab;
            utilitiesthirdpartytabtbk.Text = sutilitiesthirdpartytab;

            windowsapptabtbk.Text = swindowsapptab;
            privacytelemetrytabtbk.Text = sprivacytelemetrytab;
            uipersonalizationtabtbk.Text = suipersonalizationtab;
            onedrivetabtbk.Text = sonedrivetab;
            systemtabtbk.Text = ssystemtab;
            startmenutabtbk.Text = sstartmenutab;
            uwpappstabtbk.Text = suwpappstab;
            gamingtabtbk.Text = sgamingtab;
            defendersecuritytabtbk.Text = sdefendersecuritytab;
            contextmenutabtbk.Text = scontextmenutab;
            othertabtbk.Text = sothertab;

            outputtabtbk.Text = soutputtab;

            // Each of these buttons gets the same string as its content and its tooltip, so both
            // switch language together.
            ftdoutputpowershellbtn.Content = sftdoutputpowershellbtn;
            ftdoutputpowershellbtn.ToolTip = sftdoutputpowershellbtn;
            ftdsavebtn.Content = sftdsavebtn;
            ftdsavebtn.ToolTip = sftdsavebtn;
            ftdsaveasbtn.Content = sftdsaveasbtn;
            ftdsaveasbtn.ToolTip = sftdsaveasbtn;
            ftdoutputradiobuttonsbtn.Content = sftdoutputradiobuttonsbtn;
            ftdoutputradiobuttonsbtn.ToolTip = sftdoutputradiobuttonsbtn;
            ftdrbtnsavebtn.Content = sftdrbtnsavebtn;
            ftdrbtnsavebtn.ToolTip = sftdrbtnsavebtn;
            ftdrbtnsaveasbtn.Content = sftdrbtnsaveasbtn;
            ftdrbtnsaveasbtn.ToolTip = sftdrbtnsaveasbtn;
            ftdrunpowershellbtn.Content = sftdrunpowershellbtn;
            ftdrunpowershellbtn.ToolTip = sftdrunpowershellbtn;

            advanceddebloatertbk.Text = sadvanceddebloatertbk;
            adddesktoppresetbtn.Content = sadddesktoppresetbtn;
            addlaptopresetbtn.Content = saddlaptoppresetbtn;
            addminimalpresetbtn.Content = saddminimalpresetbtn;
            addvmpresetbtn.Content = saddvmpresetbtn;
            addseescriptbtn.Content = saddseescriptbtn;
            addundoalltbk.Text = saddundoalltbk;
            addundoallbtn.Content = saddundoallbtn;
            addrunscripttbk.Text = saddrunscripttbk;
            addrunscriptbtn.Content = saddrunscriptbtn;

            thememenu.Header = sthememenu;
            darkmenuitem.Header = sdarkmenuitem;
            lightmenuitem.Header = slightmenuitem;

            // These three read the fields filled by the second try block. A key missing there
            // leaves its tab, and those after it, with the text from the earlier load.
            ezdebloatertabtbk.Text = sezdebloatertabtbk;
            advanceddebloatertabtbk.Text = sadvanceddebloatertabtbk;
            finetuningdebloatertabtbk.Text = sfinetuningdebloatertabtbk;

            // One string, sftdsearchbtn, labels both search buttons and both search tab captions.
            // sftdsearchradiobuttontbk and sftdclearbtn are likewise shared by the per-tab and
            // main search controls. Only the two labels set from sftdsearchtbk and
            // sftdmainsearchtbk differ between the pair.
            ftdsearchbtn.Content = sftdsearchbtn;
            ftdmainsearch.Content = sftdsearchbtn;
            ftdsearchtabtbk.Text = sftdsearchbtn;
            ftdmainsearchtabtbk.Text = sftdsearchbtn;
            ftdsearchtbk.Text = sftdsearchtbk;
            ftdmainsearchtbk.Text = sftdmainsearchtbk;
            ftdsearchradiobuttontbk.Text = sftdsearchradiobuttontbk;
            ftdmainsearchradiobuttontbk.Text = sftdsearchradiobuttontbk;
            ftdclearbtn.Content = sftdclearbtn;
            ftdmainclearbtn.Content = sftdclearbtn;

            // These calls run after every field and control above is set, so any of them that
            // reads these fields gets the new language.
            ADDAddTTBasedOnLang();
            // Captions before tooltips: an EZD tooltip starts with its button's caption.
            EZDChangeBCBasedOnLang();
            EZDChangeTTBasedOnLang();

            GetAllCurrentTTFileNamesForAllThreeModules();

            OutputStatusBarMessage("", "");
        }

        /// <summary>
        /// Only Return starts the search; in WPF Key.Enter and Key.Return are the same value, so
        /// Enter matches too. e.Handled is left false, so the key event keeps routing after the
        /// search call.
        /// </summary>
        private void FTDTboxMainSearchTab_EnterKeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Return)
            {
                // Calls the click handler directly with the window as sender and a fresh
                // RoutedEventArgs. Any code in the handler that reads sender therefore sees this
                // window, not a button, as the source.
                FTDMainSearchRbtns_Click(this, new RoutedEventArgs());
            }
        }

        /// <summary>
        /// Works like the main-search handler but calls the per-tab search handler instead. Other
        /// keys are ignored, and e.Handled is likewise left unset.
        /// </summary>
        private void FTDTboxSearchTab_EnterKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                FTDSearchRbtns_Click(this, new RoutedEventArgs());
            }
        }
    }
}
