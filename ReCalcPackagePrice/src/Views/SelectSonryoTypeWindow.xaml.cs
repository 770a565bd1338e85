/*
 * Code-behind for the sonryo type window: on load it calls Initialize on its DataContext, which
 * must be a SelectSonryoTypeViewModel or the cast throws.
 */
using System.Windows;
using ReCalcPackagePrice.ViewModels;

namespace ReCalcPackagePrice.Views
{
    /// <summary>
    /// SelectSonryoTypeWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SelectSonryoTypeWindow : Window
    {
        public SelectSonryoTypeWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ((SelectSonryoTypeViewModel)DataContext).Initialize();
        }
    }
}
