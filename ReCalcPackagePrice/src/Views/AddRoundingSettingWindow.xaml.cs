using System.Windows;
using System.Windows.Controls;
using Livet.Messaging;
using ReCalcPackagePrice.ViewModels;

namespace ReCalcPackagePrice.Views
{
    /// <summary>
    /// AddRoundingSettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class AddRoundingSettingWindow : Window
    {
        public AddRoundingSettingWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ((AddRoundingSettingViewModel)DataContext).Initialize();
        }

        /// <summary>
        /// SaveSettingCommand takes the answered confirmation. Click runs before the button's
        /// command, so the answer is asked here and handed over as its CommandParameter.
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            var message = new ConfirmationMessage("保存しますか？", "確認", MessageBoxImage.Question, MessageBoxButton.YesNo);
            ((AddRoundingSettingViewModel)DataContext).Messenger.Raise(message);
            ((Button)sender).CommandParameter = message;
        }
    }
}
