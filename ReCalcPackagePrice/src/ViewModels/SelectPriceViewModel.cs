/*
 * Drives the price picker dialog. The opener fills Categories before showing it, and Initialize
 * opens a database accessor that lives until the view model is disposed. Picking a category loads
 * its names through ChangeNames, and picking a shape enables AcceptCommand. Accept sets
 * DialogResult and closes the window, after which the opener reads SelectedShape.
 */
using Livet;
using Livet.Messaging;
using Livet.Messaging.Windows;
using ReCalcPackagePrice.Models;
using System.Collections.Generic;
using System.ComponentModel;
using Livet.Commands;

namespace ReCalcPackagePrice.ViewModels
{
    public class SelectPriceViewModel : ViewModel
    {
        /// <summary>
        /// Opened in Initialize and registered with CompositeDisposable, so it is released along
        /// with the view model; ChangeNames needs Initialize to have run first.
        /// </summary>
        DbAccessor dba;

        //今回紐づけたいカテゴリ一覧
        Category _Categories { get; set; }
        public Category Categories
        {
            get { return _Categories; }
            set
            {
                if (_Categories == value)
                    return;
                _Categories = value;
                RaisePropertyChanged();
            }
        }

        List<NameTable> _Names;
        public List<NameTable> Names
        {
            get { return _Names; }
            set
            {
                if (_Names == value)
                    return;
                _Names = value;
                RaisePropertyChanged();
            }
        }

        Category _SelectedItem { get; set; }
        public Category SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                if (_SelectedItem == value)
                    return;
                _SelectedItem = value;
                RaisePropertyChanged();
            }
        }

        ShapeTable _SelectedShape;
        public ShapeTable SelectedShape
        {
            get { return _SelectedShape; }
            set
            {
                if (_SelectedShape == value)
                    return;
                _SelectedShape = value;
                RaisePropertyChanged();
                // Evaluates CanAccept again, so the accept command follows whether a shape is
                // chosen.
                AcceptCommand.RaiseCanExecuteChanged();
            }
        }

        bool _DialogResult;
        public bool DialogResult
        {
            get { return _DialogResult; }
            set
            {
                if (_DialogResult == value)
                    return;
                _DialogResult = value;
                RaisePropertyChanged();
            }
        }

                

        /// <summary>
        /// Starts with an empty Category, so callers can add trees to Categories without creating
        /// it first.
        /// </summary>
        public SelectPriceViewModel()
        {
            Categories = new Category();
        }

        #region View初期表示用メソッド
        public void Initialize()
        {
            dba = DbAccessor.GetInstance(true);
            this.CompositeDisposable.Add(dba);
        }
        #endregion

        #region 分類リストボックスに変更があった場合名称リストボックスに反映

        ViewModelCommand _ChangeNamesCommand;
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
            // No selection, or a category without details, clears the names list instead of
            // querying the database.
            if (SelectedItem == null || !SelectedItem.HasDetails)
            {
                Names = null;
            }
            else
            {
                Names = dba.GetNames(SelectedItem.TypeId, SelectedItem.CategoryKey);
            }
        }

        #endregion

        #region AcceptCommand

        ViewModelCommand _AcceptCommand;
        public ViewModelCommand AcceptCommand
        {
            get
            {
                if (_AcceptCommand == null)
                    _AcceptCommand = new ViewModelCommand(Accept, CanAccept);
                return _AcceptCommand;
            }
        }
        public bool CanAccept()
        {
            if (SelectedShape != null)
                return true;
            else
                return false;
        }
        /// <summary>
        /// DialogResult is set before the close message, so it is already true when the opener
        /// resumes; closing the window any other way leaves it at its default of false.
        /// </summary>
        public void Accept()
        {
            //選択を実施したのでダイアログで選択したよーゼば拾ってくだされって意味を込めたBool値を格納して閉じる
            DialogResult = true;
            Messenger.Raise(new WindowActionMessage(WindowAction.Close, "Close"));
        }
        #endregion
    }
}
