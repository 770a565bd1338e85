using Microsoft.Win32;
using ReCalcPackagePrice.Models;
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
        /// Bindings and commands live in the view model; this code-behind only loads the XAML and
        /// passes the tree's selection on, since TreeView.SelectedItem cannot be bound.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Categories_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var vm = (MainWindowViewModel)DataContext;
            vm.SelectedCategory = e.NewValue as Category;
            vm.ChangeNamesCommand.Execute();
        }
    }
}
