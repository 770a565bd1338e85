using System.Windows;
using ReCalcPackagePrice.Models;
using ReCalcPackagePrice.ViewModels;

namespace ReCalcPackagePrice.Views
{
    /// <summary>
    /// SelectPriceWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SelectPriceWindow : Window
    {
        public SelectPriceWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ((SelectPriceViewModel)DataContext).Initialize();
        }

        /// <summary>
        /// TreeView.SelectedItem cannot be bound, so the selection is passed on here.
        /// </summary>
        private void Categories_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var vm = (SelectPriceViewModel)DataContext;
            vm.SelectedItem = e.NewValue as Category;
            vm.ChangeNamesCommand.Execute();
        }
    }
}
