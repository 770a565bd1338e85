/*
 * Code-behind for the settings window; it only builds the XAML content and adds no logic.
 */
using System.Windows;

namespace ReCalcPackagePrice.Views
{
    /// <summary>
    /// SettingsWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SettingsWindow : Window
    {
        public SettingsWindow()
        {
            InitializeComponent();
        }
    }
}
