/*
 * Backs the dialog that asks which 損料 basis to use. Initialize fills the combo box with two
 * entries, defaults the selection to 2 and resets DialogResult. Accept sets DialogResult and
 * closes the window, and the caller then reads SelectedValue.
 */
using Livet.Commands;
using System.Collections.ObjectModel;

namespace ReCalcPackagePrice.ViewModels
{
    /// <summary>
    /// Pairs a display label with a SonryoType number; Initialize creates the two entries that are
    /// offered.
    /// </summary>
    public class ComboItem
    {
        public string Name { get; set; }
        public int SonryoType { get; set; }
    }

    public class SelectSonryoTypeViewModel : Livet.ViewModel
    {
        #region DialogResult変更通知プロパティ
        bool _DialogResult;

        public bool DialogResult
        {
            get
            { return _DialogResult; }
            set
            {
                if (_DialogResult == value)
                    return;
                _DialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }
        #endregion

        #region SelectedValue変更通知プロパティ
        private int _SelectedValue;

        /// <summary>
        /// Holds a SonryoType number, 2 or 3 among the listed entries, and is 2 after Initialize.
        /// ChangePrice passes it on to the regional ID recalculation.
        /// </summary>
        public int SelectedValue
        {
            get
            { return _SelectedValue; }
            set
            {
                if (_SelectedValue == value)
                    return;
                _SelectedValue = value;
                RaisePropertyChanged("SelectedValue");
            }
        }
        #endregion

        #region ComboBox項目変更通知プロパティ
        private ObservableCollection<ComboItem> _ComboBoxItemsSource;

        public ObservableCollection<ComboItem> ComboBoxItemsSource
        {
            get
            { return _ComboBoxItemsSource; }
            set
            { 
                if (_ComboBoxItemsSource == value)
                    return;
                _ComboBoxItemsSource = value;
                RaisePropertyChanged("ComboBoxItemsSource");
            }
        }
        #endregion

        #region DialogViewアタッチ後に呼ばれるメソッド
        public void Initialize()
        {
            //ListBoxItemSourceをInitialize
            ComboBoxItemsSource = new ObservableCollection<ComboItem>() {
                new ComboItem(){ Name = "運転1時間(1日)当たり", SonryoType=2 },
                new ComboItem(){ Name = "供用1日当たり", SonryoType=3 },
            };

            //今の所デフォルトでチェックは運転時間付けておく
            SelectedValue = 2;

            //falseで初期化。
            DialogResult = false;
        }
        #endregion

        #region AcceptCommand
        Livet.Commands.ViewModelCommand _AcceptCommand;

        public ViewModelCommand AcceptCommand
        {
            get
            {
                if (_AcceptCommand == null)
                {
                    _AcceptCommand = new ViewModelCommand(Accept);
                }
                return _AcceptCommand;
            }
        }

        public void Accept()
        {
            // DialogResult must be set before the close request, because the caller checks it
            // after the modal window returns and abandons the change when it is false.
            DialogResult = true;
            Messenger.Raise(new Livet.Messaging.Windows.WindowActionMessage(Livet.Messaging.Windows.WindowAction.Close));
        }
        #endregion
    }
}
