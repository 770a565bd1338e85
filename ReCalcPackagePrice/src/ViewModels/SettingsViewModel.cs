using System.Collections.ObjectModel;
using System.Linq;
using Livet;
using Livet.Commands;
using ReCalcPackagePrice.Models;

namespace ReCalcPackagePrice.ViewModels
{
    /// <summary>
    /// Edits the saved rounding settings in place. The caller hands over its own list, so edits
    /// show in the main window at once, saved or not.
    /// </summary>
    public class SettingsViewModel : ViewModel
    {
        private ObservableCollection<RoundingSetting> _RoundingSettingsItemsSource;

        public ObservableCollection<RoundingSetting> RoundingSettingsItemsSource
        {
            get { return _RoundingSettingsItemsSource; }
            set
            {
                if (_RoundingSettingsItemsSource == value)
                    return;
                _RoundingSettingsItemsSource = value;
                RaisePropertyChanged("RoundingSettingsItemsSource");
            }
        }

        public ObservableCollection<RoundingPositionMap> RoundingPositionItemsSource { get; } = RoundingPositionMap.Create();

        public ObservableCollection<RoundingTypeMap> RoundingTypeItemsSource { get; } = RoundingTypeMap.Create();

        #region SaveCommand
        private ViewModelCommand _SaveCommand;

        public ViewModelCommand SaveCommand
        {
            get
            {
                if (_SaveCommand == null)
                    _SaveCommand = new ViewModelCommand(Save);
                return _SaveCommand;
            }
        }

        /// <summary>
        /// Writes each setting with unsaved changes; a renamed one moves its file to the new name.
        /// </summary>
        public void Save()
        {
            foreach (var setting in RoundingSettingsItemsSource.Where(x => x.IsDirty))
                setting.SaveChangesToFile();
        }
        #endregion
    }
}
