using System.Windows;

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
    }
}
