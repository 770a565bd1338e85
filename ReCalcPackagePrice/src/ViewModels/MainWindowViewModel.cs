/*
 * Drives the main window. Initialize opens a DbAccessor that lives as long as the view model,
 * builds the package-definition category tree, loads the rounding settings and expands the tree to
 * App.Ids.CategoryId. A category selection is pushed in from the window's code-behind and fills
 * Names through ChangeNames. A category with details plus a selected shape enables the detail
 * window. The detail, settings and add-rounding windows open modally through Livet messages, and
 * the main window is hidden while a detail window is open. The snow and night correction flags and
 * the current rounding setting are stored in App, not in this class.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Livet;
using Livet.Commands;
using Livet.Messaging;
using Livet.Messaging.Windows;
using ReCalcPackagePrice.Models;

namespace ReCalcPackagePrice.ViewModels
{
    public class MainWindowViewModel : ViewModel
    {
        /// <summary>
        /// Opened in Initialize and added to CompositeDisposable, so it is disposed with the view
        /// model. ChangeNames queries through it, so Initialize must run first.
        /// </summary>
        DbAccessor dba;

        #region プロパティ

        #region SelectedCategory変更通知プロパティ

        private Category _SelectedCategory;
        public Category SelectedCategory
        {
            get
            { return _SelectedCategory; }
            set
            {
                // Raising CanExecuteChanged here and in SelectedShape keeps the detail command in
                // step with both inputs that CanShowDetailWindow reads.
                if (_SelectedCategory == value)
                    return;

                _SelectedCategory = value;
                RaisePropertyChanged("SelectedCategory");
                ShowDetailWindowCommand.RaiseCanExecuteChanged();
            }
        }


        #endregion


        #region Categories変更通知プロパティ

        private Category _Categories;
        public Category Categories
        {
            get
            { return _Categories; }
            set
            {
                if (_Categories == value)
                    return;

                _Categories = value;
                RaisePropertyChanged("Categories");
            }
        }

        #endregion

        #region Names変更通知プロパティ

        private List<NameTable> _Names;
        public List<NameTable> Names
        {
            get
            { return _Names; }
            set
            {
                if (_Names == value)
                    return;

                _Names = value;
                RaisePropertyChanged("Names");
            }
        }

        #endregion


        #region SelectedShape変更通知プロパティ

        private ShapeTable _SelectedShape;
        public ShapeTable SelectedShape
        {
            get
            { return _SelectedShape; }
            set
            {
                if (_SelectedShape == value)
                    return;
                _SelectedShape = value;
                RaisePropertyChanged("SelectedShape");
                ShowDetailWindowCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion




        #region Visible変更通知プロパティ

        private Visibility _Visible;
        public Visibility Visible
        {
            get
            { return _Visible; }
            set
            {
                if (_Visible == value)
                    return;
                _Visible = value;
                RaisePropertyChanged("Visible");
            }
        }

        #endregion

        #region SettingsItemsSource 変更通知プロパティ

        private ObservableCollection<RoundingSetting> _SettingsItemsSource;

        public ObservableCollection<RoundingSetting> SettingsItemsSource
        {
            get { return _SettingsItemsSource; }
            set
            {
                if (_SettingsItemsSource == value)
                    return;
                _SettingsItemsSource = value;
                RaisePropertyChanged("SettingsItemsSource");
                ShowSettingWindowCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion

        #region SettingSelectedValue 変更通知プロパティ

        private RoundingSetting _SettingSelectedValue;

        public RoundingSetting SettingSelectedValue
        {
            get { return _SettingSelectedValue; }
            set
            {
                if (_SettingSelectedValue == value)
                    return;
                _SettingSelectedValue = value;

                // The selection is mirrored into App.CurrentRoundingSetting. Clearing the
                // selection therefore sets the application-wide setting to null as well.
                App.CurrentRoundingSetting = value;

                RaisePropertyChanged("SettingSelectedValue");
            }
        }
        #endregion

        /// <summary>
        /// Has no backing field, since the value lives in App. UpdateCorrectionValue re-raises the
        /// notification after a detail window closes, so the binding reads App again.
        /// </summary>
        public bool IsSnowCorrection
        {
            get { return App.IsSnowCorrection; }
            set
            {
                App.IsSnowCorrection = value;
                RaisePropertyChanged("IsSnowCorrection");
            }
        }

        public bool IsNightCorrection
        {
            get { return App.IsNightCorrection; }
            set
            {
                App.IsNightCorrection = value;
                RaisePropertyChanged("IsNightCorrection");
            }
        }

        #endregion


        #region コマンド


        #region ChangeNamesCommand
        private ViewModelCommand _ChangeNamesCommand;

        public ViewModelCommand ChangeNamesCommand
        {
            get
            {
                if (_ChangeNamesCommand == null)
                    _ChangeNamesCommand = new ViewModelCommand(ChangeNames);
                return _ChangeNamesCommand;
            }
        }

        public void ChangeNames()
        {
            // A missing selection, or a category without details, clears the names list instead of
            // querying the database.
            if(SelectedCategory == null ||
                !SelectedCategory.HasDetails)
            {
                this.Names = null;
                return;
            }
        
            this.Names =
                dba.GetNames(
                    this.SelectedCategory.TypeId,
                    this.SelectedCategory.CategoryKey);
        }
        #endregion

        #region ShowDetailWindowCommand
        ViewModelCommand _ShowDetailWindowCommand;
        public ViewModelCommand ShowDetailWindowCommand
        {
            get
            {
                if (_ShowDetailWindowCommand == null)
                {
                    _ShowDetailWindowCommand = new ViewModelCommand(ShowDetailWindow, CanShowDetailWindow);
                }

                return _ShowDetailWindowCommand;
            }
        }

        public Boolean CanShowDetailWindow()
        {
            //保存データであり、選択されたアイテムなら表示できる
            if (this.SelectedCategory != null && this.SelectedCategory.HasDetails && this.SelectedShape != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 詳細画面を表示する
        /// </summary>
        public void ShowDetailWindow()
        {
            // CanShowDetailWindow requires SelectedShape to be non-null, so the command only
            // reaches this line with a shape whose IDs are passed to the detail view model.
            PackageDetailViewModel pdVM = new PackageDetailViewModel();
            pdVM.IDs = this.SelectedShape.GetIDs();

            TransitionMessage tm =
                new TransitionMessage(
                    typeof(ReCalcPackagePrice.Views.PackageDetailWindow),
                    pdVM,
                    TransitionMode.Modal
                    );
            // Raise returns only after the modal window closes. The finally block restores the
            // main window even if opening the detail window throws.
            try
            {
                this.Visible = Visibility.Hidden;
                this.Messenger.Raise(tm);
                UpdateCorrectionValue();
            }
            finally
            {
                this.Visible = Visibility.Visible;
            }
        }
        #endregion

        #region ShowSettingWindowCommand

        private ViewModelCommand _ShowSettingWindowCommand;

        public ViewModelCommand ShowSettingWindowCommand
        {
            get
            {
                if (_ShowSettingWindowCommand == null)
                {
                    _ShowSettingWindowCommand = new ViewModelCommand(ShowSettingWindow, CanShowSettingWindow);
                }

                return _ShowSettingWindowCommand;
            }
        }

        public bool CanShowSettingWindow()
        {
            if (SettingsItemsSource != null && SettingsItemsSource.Count > 0)
                return true;
            return false;
        }

        public void ShowSettingWindow()
        {
            SettingsViewModel svm = new SettingsViewModel();
            // The settings window receives the same collection instance that the combo box is
            // bound to, not a copy.
            svm.RoundingSettingsItemsSource = SettingsItemsSource;

            var tm = new TransitionMessage(typeof(ReCalcPackagePrice.Views.SettingsWindow), svm, TransitionMode.Modal);
            this.Messenger.Raise(tm);
        }
        #endregion

        #region ShowAddRoundingSettingWindowCommand

        private ViewModelCommand _ShowAddRoundingSettingWindowCommand;

        public ViewModelCommand ShowAddRoundingSettingWindowCommand
        {
            get
            {
                if (_ShowAddRoundingSettingWindowCommand == null)
                {
                    _ShowAddRoundingSettingWindowCommand = new ViewModelCommand(ShowAddRoundingSettingWindow);
                }

                return _ShowAddRoundingSettingWindowCommand;
            }
        }

        public void ShowAddRoundingSettingWindow()
        {
            AddRoundingSettingViewModel rsvm = new AddRoundingSettingViewModel();
            var tm = new TransitionMessage(typeof(ReCalcPackagePrice.Views.AddRoundingSettingWindow), rsvm, TransitionMode.Modal);
            this.Messenger.Raise(tm);

            // Runs after the modal dialog closes. It reloads the list and selects the setting
            // named by rsvm.RSetting, so RSetting must be non-null by then.
            LoadRoundingSettingComboBoxItems(rsvm.RSetting.Name);
        }

        #endregion



        #endregion

        #region メソッド

        public void Initialize()
        {
            // GetInstance throws when App.DbFilePath is blank or the file is missing, and then
            // none of the steps below run.
            dba = DbAccessor.GetInstance();

            this.CompositeDisposable.Add(dba);

            this.Categories = new Category();
            // Categories is a wrapper collection holding a single root node for package
            // definitions, expanded by default.
            this.Categories.Add(dba.GetHierarchicalCategoies(TypeId.PackageTeigi));
            this.Categories[0].IsExpanded = true;

            LoadRoundingSettingComboBoxItems();

            // Expands the tree down to the category whose key equals App.Ids.CategoryId and
            // selects it. App.Ids must be non-null here.
            ExpandCategory(Categories[0].Children);
        }

        /// <summary>
        /// Depth-first search that stops at the first match. Each ancestor on the path to the match
        /// is expanded as the recursion unwinds. For example, if the key matches a 小 node, that
        /// node is selected and expanded, then its 中 and 大 parents are expanded.
        /// </summary>
        bool ExpandCategory(Category category)
        {
            // n O(n^2)
            foreach (var item in category)
            {
                // 階層があれば、再起する
                if ( item.Children != null && 0 < item.Children.Count)
                {
                    if (ExpandCategory(item.Children))
                    {
                        item.IsExpanded = true;
                        return true;
                    }
                }

                // A node is compared with the key only after a search of its children finds no
                // match.
                if (item.CategoryKey == App.Ids.CategoryId)
                {
                    item.IsExpanded = true;
                    item.IsSelected = true;
                    return true;
                }
            }

            return false;
        }

        private void LoadRoundingSettingComboBoxItems(string settingName = "")
        {
            // Read before the list is replaced: the window's combo box clears its bound selection,
            // and with it App.CurrentRoundingSetting, when its items change.
            var current = App.CurrentRoundingSetting;

            // Replacing the collection raises CanExecuteChanged for the settings command, which is
            // enabled only when at least one setting was loaded.
            SettingsItemsSource = RoundingSetting.LoadFromFiles();

            // プログラム設定ファイルにも明示しているものがなければ抜ける
            if (current == null && string.IsNullOrWhiteSpace(settingName))
                return;

            // 外部から指定があれば、それを設定する（置換対象想定）
            if (string.IsNullOrWhiteSpace(settingName))
                settingName = current.Name;

            // An explicit name takes priority over the previous selection. If no loaded setting
            // has that name, SingleOrDefault gives null, which clears both the selection and
            // App.CurrentRoundingSetting. Two settings with the same name make SingleOrDefault
            // throw.
            SettingSelectedValue
                = SettingsItemsSource
                .Where(x => { return x.Name == settingName; })
                .SingleOrDefault();
        }

        public void ShowDetailWindowDirect()
        {
            // Does nothing when the application was not given IDs to open directly.
            if (App.Ids == null)
                return;

            PackageDetailViewModel pdVM = new PackageDetailViewModel();
            pdVM.IDs = App.Ids;

            TransitionMessage tm
                = new TransitionMessage(
                    typeof(ReCalcPackagePrice.Views.PackageDetailWindow),
                    pdVM,
                    TransitionMode.Modal
                    );
            try
            {
                this.Visible = Visibility.Hidden;
                this.Messenger.Raise(tm);
                UpdateCorrectionValue();
            }
            finally
            {
                // If the detail view model requests shutdown, the main window stays hidden and its
                // close is queued on the UI dispatcher rather than raised inside the finally
                // block.
                if (pdVM.NeedsShutdown)
                    DispatcherHelper.UIDispatcher.BeginInvoke(
                        (Action)
                        (() =>
                        {
                            this.Messenger.Raise(new WindowActionMessage(WindowAction.Close, "WindowAction"));
                        }));
                else
                    this.Visible = Visibility.Visible;
            }
        }

        /// <summary>
        ///     検討表画面で保持している除雪補正、または夜間施工補正の状態に合わせて
        ///     施工単価の表示の更新を行う。
        /// </summary>
        public void UpdateCorrectionValue()
        {
            // Both flags read straight from App, so raising the notifications is enough to make
            // the bindings pick up the current values.
            this.RaisePropertyChanged("IsSnowCorrection");
            this.RaisePropertyChanged("IsNightCorrection");
        }
        #endregion
    }
}
