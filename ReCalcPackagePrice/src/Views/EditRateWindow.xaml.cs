/*
 * Code-behind for the rate editing window: on load it calls Initialize on its DataContext, which
 * must be an EditRateViewModel or the cast throws.
 */
using System.Windows;
using ReCalcPackagePrice.ViewModels;

namespace ReCalcPackagePrice.Views
{
    /// <summary>
    /// EditRateWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class EditRateWindow : Window
    {
        public EditRateWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ((EditRateViewModel)DataContext).Initialize();
        }
    }
}
