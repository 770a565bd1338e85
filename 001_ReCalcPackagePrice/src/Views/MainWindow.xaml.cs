using Microsoft.Win32;
using ReCalcPackagePrice.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;

namespace ReCalcPackagePrice.Views
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : RibbonWindow
    {
        /// <summary>
        /// Bindings and commands live in the view model; this code-behind only loads the XAML.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }

    }
}
