/*
 * Defines the entries used to pick a UI scale and a language, each keeping its values as strings.
 * Each entry's handler stores the entry in a MainWindow static before calling the application's
 * main window to apply it.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ModernWpf.Controls;

namespace Windows10Debloater
{
    public class WDAccessibilityScale
    {
        public String Header { get; set; }

        public String HeightAdjustInPixels { get; set; }

        public WDAccessibilityScale()
        {
        }
        public WDAccessibilityScale(String header, String heightAdjustInPixels)
        {
            this.Header = header;//just copy the values from the constructor to the class properties.
            this.HeightAdjustInPixels = heightAdjustInPixels;
        }

        /// <summary>
        /// The current scale is recorded first, so it is already in place when ScaleUI is called on
        /// the application's main window.
        /// </summary>
        public void AccessibilityScaleFunction(object sender, EventArgs e)
        {
            MainWindow.currentWDAccessibilityScale = this;
            ((MainWindow)System.Windows.Application.Current.MainWindow).ScaleUI();
        }
    }

    public class WDLanguage
    {
        public String Name { get; set; }

        public String Code { get; set; }

        public String HeightInPixels { get; set; }

        public String WidthInPixels { get; set; }

        public String HeightInPixels2 { get; set; }

        public String WidthInPixels2 { get; set; }

        public WDLanguage()
        {
        }

        public WDLanguage(String name, String code, String heightInPixels, String widthInPixels, String heightInPixels2, String widthInPixels2)
        {
            this.Name = name;//just copy the values from the constructor to the class properties.
            this.Code = code;
            this.HeightInPixels = heightInPixels;
            this.WidthInPixels = widthInPixels;
            this.HeightInPixels2 = heightInPixels2;
            this.WidthInPixels2 = widthInPixels2;
        }

        /// <summary>
        /// Sets osLang to this entry's code and records the entry as current, both before
        /// ChangeLanguage runs. Other windows, such as the read/edit window, compare osLang with
        /// "en" to hide their translated fields.
        /// </summary>
        public void LanguageFunction(object sender, EventArgs e)
        {
            MainWindow.osLang = this.Code;
            MainWindow.currentWDLanguage = this;
            ((MainWindow)System.Windows.Application.Current.MainWindow).ChangeLanguage();
        }
    }
}
