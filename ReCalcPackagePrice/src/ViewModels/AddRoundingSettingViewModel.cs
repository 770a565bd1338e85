/*
 * View model for the window that creates a new rounding setting. Initialize fills the position and
 * type lists and creates an empty RoundingSetting, then re-evaluates the save command on every
 * property change of that setting. Saving requires unsaved changes and no validation errors, runs
 * only after the user confirms, and closes the window only when the file was actually written.
 */
using Livet;
using Livet.Commands;
using Livet.Messaging;
using Livet.EventListeners;
using Livet.Messaging.Windows;
using System.Collections.ObjectModel;
using Microsoft.Win32;
using System.IO;
using ReCalcPackagePrice.Models;

namespace ReCalcPackagePrice.ViewModels
{
    public class AddRoundingSettingViewModel : ViewModel
    {
        #region ViewModel

        #region public プロパティ - 丸め指定

        private ObservableCollection<RoundingPositionMap> _RoundingPositionItemsSource;

        /// <summary>
        /// List of position choices built by RoundingPositionMap.Create for a selection control.
        /// </summary>
        public ObservableCollection<RoundingPositionMap> RoundingPositionItemsSource
        {
            get { return _RoundingPositionItemsSource; }
            set
            {
                if (_RoundingPositionItemsSource == value)
                    return;
                _RoundingPositionItemsSource = value;
                RaisePropertyChanged("RoundingPositionItemsSource");
            }
        }

        #endregion
        #region public プロパティ - 端数処理方法

        private ObservableCollection<RoundingTypeMap> _RoundingTypeItemsSource;

        /// <summary>
        /// List of rounding type choices built by RoundingTypeMap.Create.
        /// </summary>
        public ObservableCollection<RoundingTypeMap> RoundingTypeItemsSource
        {
            get { return _RoundingTypeItemsSource; }
            set
            {
                if (_RoundingTypeItemsSource == value)
                    return;
                _RoundingTypeItemsSource = value;
                RaisePropertyChanged("RoundingTypeItemsSource");
            }
        }
        #endregion
        #region public プロパティ - 端数処理設定

        private RoundingSetting _RSetting;

        public RoundingSetting RSetting
        {
            get { return _RSetting; }
            set
            {
                if (_RSetting == value)
                    return;
                _RSetting = value;
                RaisePropertyChanged("RSetting");
            }
        }
        #endregion

        #region Public メソッド - Initialize()
        /// <summary>
        /// Must run before the command is used; until then RSetting is null and CanSaveSetting
        /// returns false.
        /// </summary>
        public void Initialize()
        {
            RoundingPositionItemsSource = RoundingPositionMap.Create();
            RoundingTypeItemsSource = RoundingTypeMap.Create();
            RSetting = new RoundingSetting();
            // The handler is attached only to the instance created here; a RoundingSetting
            // assigned later through RSetting would not refresh the command.
            RSetting.PropertyChanged += (obj, args) => { SaveSettingCommand.RaiseCanExecuteChanged(); };
        }
        #endregion

        #region SaveSettingCommand イベント通知リスナーコマンド
        private ListenerCommand<ConfirmationMessage> _SaveSettingCommand;

        public ListenerCommand<ConfirmationMessage> SaveSettingCommand
        {
            get
            {
                // Created lazily on first access and reused afterwards.
                if (_SaveSettingCommand == null)
                    _SaveSettingCommand = new ListenerCommand<ConfirmationMessage>(SaveSetting, CanSaveSetting);
                return _SaveSettingCommand;
            }
        }

        public bool CanSaveSetting()
        {
            if (RSetting == null)
                return false;
            // A new setting starts with IsDirty false, so saving stays disabled until the user
            // changes a value.
            if (RSetting.IsDirty == false)
                return false;
            if (RSetting.HasError == true)
                return false;
            return true;
        }

        public void SaveSetting(ConfirmationMessage parameter)
        {
            // A null Response counts as no; SaveToFile returns false when the user refuses to
            // overwrite, and then the window stays open.
            if ((parameter.Response ?? false) && RSetting.SaveToFile())
            {
                Messenger.Raise(new WindowActionMessage(WindowAction.Close));
            }
        }
        #endregion

        #endregion
    }
}
