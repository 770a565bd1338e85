using System.ComponentModel;
using System.Windows;
using ReCalcPackagePrice.ViewModels;

namespace ReCalcPackagePrice.Views
{
    /// <summary>
    /// EditConstructionPriceWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class EditConstructionPriceWindow : Window
    {
        public EditConstructionPriceWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ((EditConstructionPriceViewModel)DataContext).Initialize();
        }

        /// <summary>
        /// The view model decides whether the window may close: until CanClose is true the close
        /// is cancelled and CloseCanceledCallback asks about the changes and closes it itself.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            var vm = (EditConstructionPriceViewModel)DataContext;
            if (vm.CanClose)
                return;
            e.Cancel = true;
            vm.CloseCanceledCallback();
        }
    }
}
