using System.ComponentModel;
using System.Windows;
using ReCalcPackagePrice.ViewModels;

namespace ReCalcPackagePrice.Views
{
    /// <summary>
    /// EditUnitPriceWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class EditUnitPriceWindow : Window
    {
        public EditUnitPriceWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ((EditUnitPriceViewModel)DataContext).Initialize();
        }

        /// <summary>
        /// The view model decides whether the window may close: until CanClose is true the close
        /// is cancelled and CloseCanceledCallback asks about the changes and closes it itself.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            var vm = (EditUnitPriceViewModel)DataContext;
            if (vm.CanClose)
                return;
            e.Cancel = true;
            vm.CloseCanceledCallback();
        }
    }
}
