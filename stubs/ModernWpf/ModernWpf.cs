// Stand-in for the ModernWpf package, which NuGet does not serve. It holds only the members this
// program calls: a message box that shows a plain WPF message box, and a theme manager that
// recolours the application's window and text box brushes. It is compiled into the app by
// src/Windows10Debloater.csproj.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ModernWpf
{
    public enum ApplicationTheme
    {
        Light,
        Dark
    }

    public class ThemeManager
    {
        private ApplicationTheme applicationTheme = ApplicationTheme.Light;

        public static ThemeManager Current { get; } = new ThemeManager();

        /// <summary>
        /// Setting the theme puts light or dark background and text brushes under the system colour
        /// keys in the application's resources, which the default window and text box styles read.
        /// Buttons, checkboxes, tabs and menus keep their fixed light faces and dark text.
        /// </summary>
        public ApplicationTheme ApplicationTheme
        {
            get { return applicationTheme; }
            set
            {
                applicationTheme = value;
                bool dark = value == ApplicationTheme.Dark;
                Brush background = dark ? new SolidColorBrush(Color.FromRgb(32, 32, 32)) : Brushes.White;
                Brush text = dark ? Brushes.White : Brushes.Black;
                ResourceDictionary resources = Application.Current.Resources;
                resources[SystemColors.WindowBrushKey] = background;
                resources[SystemColors.WindowTextBrushKey] = text;
                // A text box draws on the window brush but its default text is the control text
                resources[typeof(TextBox)] = new Style(typeof(TextBox)) { Setters = { new Setter(Control.ForegroundProperty, text) } };
            }
        }
    }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            return System.Windows.MessageBox.Show(messageBoxText);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return System.Windows.MessageBox.Show(messageBoxText, caption, button, icon);
        }
    }
}

namespace ModernWpf.Controls { }

namespace ModernWpf.Controls.Primitives { }

namespace ModernWpf.Media.Animation { }
