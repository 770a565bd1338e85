using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ReCalcPackagePrice.ViewModels;

namespace ReCalcPackagePrice.Views
{
    /// <summary>
    /// PackageDetailWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class PackageDetailWindow : Window
    {
        public PackageDetailWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ((PackageDetailViewModel)DataContext).Initialize();
        }

        /// <summary>
        /// A row's double click edits its 構成比. EditRateCommand takes { grid name, index in the
        /// spec's collection }; the grid's Tag holds its name, and the index is looked up because
        /// a sorted grid shows rows in another order.
        /// </summary>
        private void Row_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var row = (DataGridRow)sender;
            var grid = ItemsControl.ItemsControlFromItemContainer(row);
            var index = ((IList)grid.ItemsSource).IndexOf(row.Item);
            ((PackageDetailViewModel)DataContext).EditRateCommand.Execute(new object[] { grid.Tag, index });
        }
    }
}
