using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Management.Automation;
using ModernWpf.Controls;
using ModernWpf;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using ModernWpf.Controls.Primitives;

namespace Windows10Debloater
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// A global static field of the MainWindow class
        /// </summary>
        public static MainWindow mW;
    }
}
