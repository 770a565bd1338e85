/*
 * Backs the package detail window. Initialize builds a package definition from the IDs, replaces
 * it with a saved copy from the pck folder when one exists, and hooks change listeners so that
 * PackagePrice, which is recomputed on every read, is announced again. The edit and change
 * commands open modal dialogs through Livet messages and read the dialog's view model once it
 * closes. A returned price part is written back, through SetNewPricePart, into whichever selected
 * composition row holds the original. EditRate writes an edited rate straight into the chosen
 * specification. ReflectOnKsPublic prints an argument line, saves the definition to the hidden
 * file path, sets NeedsShutdown and closes the window.
 */
using System;
using Livet;
using Livet.Commands;
using Livet.EventListeners;
using Livet.Messaging;
using Livet.Messaging.Windows;
using md = ReCalcPackagePrice.Models;
using pck = ReCalcPackagePrice.Models.Package;
using vw = ReCalcPackagePrice.Views;
using System.IO;
using System.Windows;

namespace ReCalcPackagePrice.ViewModels
{
    public class PackageDetailViewModel : ViewModel
    {
        #region ファイルフィールド
        pck::Definition _PackageDefinition;
        /// <summary>
        /// Rows currently selected in the four composition grids. IsEstimate and SetNewPricePart
        /// compare a price part against these by reference to find the row that owns it, so a part
        /// held by no selected row is never replaced.
        /// </summary>
        pck::Composition _SelectedMaterialCompositionItem;
        pck::Composition _SelectedLaborCompositonItem;
        pck::Composition _SelectedMachineCompositionItem;
        pck::Composition _SelectedMarketCompositionItem;
        /// <summary>
        /// Key set (type, category, name, shape) that Initialize uses to build the definition. It
        /// must be assigned before Initialize runs, and Initialize may rewrite its ShapeId.
        /// </summary>
        md::Identification _IDs;
        bool _NeedsShutdown;

        ListenerCommand<object> _EditRateCommand;
        ListenerCommand<pck::IPricePart> _EditPriceCommand;
        ListenerCommand<pck::IPricePart> _ChangePriceCommand;
        ViewModelCommand _ReflectOnKsPublicCommand;
        #endregion

        public void Initialize()
        {
            try
            {
                // A shape ID above SnowCorrectionValue, with neither correction flag on, goes
                // through SetCorrectionValue before the definition is created; when either flag is
                // on, the ID is used unchanged.
                if (IDs.ShapeId > App.SnowCorrectionValue && !(App.IsSnowCorrection | App.IsNightCorrection))
                {
                    IDs.ShapeId = pck::DefinitionCreator.SetCorrectionValue(IDs.ShapeId);
                }
                // Both properties only read App flags, so these raises just make the view read
                // them again.
                RaisePropertyChanged("IsSnowCorrection");
                RaisePropertyChanged("IsNightCorrection");
                this.PackageDefinition = pck::DefinitionCreator.Create(IDs.TypeId, IDs.CategoryId, IDs.NameId, IDs.ShapeId);
                // A saved definition in StartupPath\pck under ModifiedPackagePriceFileName takes
                // precedence over the freshly created one. GetHiddenFilePath uses the same folder
                // and name when the name is set, so a package saved by ReflectOnKsPublic is loaded
                // again here.
                string hiddenPckPath = System.IO.Path.Combine(App.StartupPath, "pck", App.ModifiedPackagePriceFileName);
                if (File.Exists(hiddenPckPath))
                {
                    try
                    {
                        this.PackageDefinition = md::ProtobufSerializer.Deserialize<pck::Definition>(hiddenPckPath);
                    }
                    catch(Exception ex)
                    {
                        // A file that cannot be deserialized is reported in a message box and the
                        // exception still propagates, so Initialize stops before any listener is
                        // attached.
                        MessageBox.Show(ex.Message);
                        throw;
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }

            // The listeners attach to whichever definition is in place after loading, so they must
            // come after both assignments above. A property change on the definition or on its
            // LaborSpec raises PackagePrice again.
            CompositeDisposable.Add(new PropertyChangedEventListener(PackageDefinition, (sender, e) => RaisePropertyChanged("PackagePrice")));
            CompositeDisposable.Add(new PropertyChangedEventListener(PackageDefinition.LaborSpec, (sender, e) => RaisePropertyChanged("PackagePrice")));
        }

        #region プロパティ
        /// <summary>
        /// Recomputed by PriceCalculator on every read and never cached, so raising PackagePrice is
        /// enough to refresh the total; it is 0 until Initialize has created a definition.
        /// </summary>
        public decimal PackagePrice
        {
            get
            {
                if (PackageDefinition == null) return 0;
                return md::PriceCalculator.CalcuratePackagePrice(this.PackageDefinition);
            }
        }

        public bool IsSnowCorrection
        {
            get
            {
                return App.IsSnowCorrection;
            }
        }

        public bool IsNightCorrection
        {
            get
            {
                return App.IsNightCorrection;
            }
        }

        /// <summary>
        /// The digit settings live on App, so a change here is shared with every other reader of
        /// App.QuantityDisplayDigits or App.PriceDisplayDigits; the equality check skips a
        /// redundant notification.
        /// </summary>
        public int QuantityDisplayDigits
        {
            get
            {
                return App.QuantityDisplayDigits;
            }
            set
            {
                if (App.QuantityDisplayDigits == value)
                    return;
                App.QuantityDisplayDigits = value;
                RaisePropertyChanged("QuantityDisplayDigits");
            }
        }

        public int PriceDisplayDigits
        {
            get
            {
                return App.PriceDisplayDigits;
            }
            set
            {
                if (App.PriceDisplayDigits == value)
                    return;
                App.PriceDisplayDigits = value;
                RaisePropertyChanged("PriceDisplayDigits");
            }
        }

        public pck::Definition PackageDefinition
        {
            get
            { return _PackageDefinition; }
            // Only Initialize assigns this; a new instance also raises PackagePrice, because the
            // total depends on it.
            private set
            {
                if (_PackageDefinition == value)
                    return;
                _PackageDefinition = value;
                RaisePropertyChanged("PackageDefinition");
                RaisePropertyChanged("PackagePrice");
            }
        }

        public pck::Composition SelectedMaterialCompositionItem
        {
            get { return _SelectedMaterialCompositionItem; }
            set
            {
                if (_SelectedMaterialCompositionItem == value)
                    return;
                _SelectedMaterialCompositionItem = value;
                RaisePropertyChanged("SelectedMaterialCompositionItem");
            }
        }

        public pck::Composition SelectedLaborCompositonItem
        {
            get { return _SelectedLaborCompositonItem; }
            set
            {
                if (_SelectedLaborCompositonItem == value)
                    return;
                _SelectedLaborCompositonItem = value;
                RaisePropertyChanged("SelectedLaborCompositonItem");
            }
        }

        public pck::Composition SelectedMachineCompositionItem
        {
            get { return _SelectedMachineCompositionItem; }
            set
            {
                if (_SelectedMachineCompositionItem == value)
                    return;
                _SelectedMachineCompositionItem = value;
                RaisePropertyChanged("SelectedMachineCompositionItem");
            }
        }

        public pck::Composition SelectedMarketCompositionItem
        {
            get { return _SelectedMarketCompositionItem; }
            set
            {
                if (_SelectedMarketCompositionItem == value)
                    return;
                _SelectedMarketCompositionItem = value;
                RaisePropertyChanged("SelectedMarketCompositionItem");
            }
        }

        public md::Identification IDs
        {
            get { return _IDs; }
            set
            {
                if (_IDs == value)
                    return;
                _IDs = value;
                RaisePropertyChanged("IDs");
            }
        }

        /// <summary>
        /// クローズ処理を行うかを示す値を取得します。
        /// trueは行うことを指します。
        /// </summary>
        public bool NeedsShutdown
        {
            // Becomes true only in ReflectOnKsPublic, before the close request is queued;
            // otherwise it stays false.
            get { return _NeedsShutdown; }
            private set { _NeedsShutdown = value; }
        }
        #endregion

        #region EditRateCommand

        public ListenerCommand<object> EditRateCommand
        {
            get
            {
                if (_EditRateCommand == null)
                    _EditRateCommand = new ListenerCommand<object>(EditRate);
                return _EditRateCommand;
            }
        }

        /// <summary>
        /// Expects parameter as an object array: element 0 is the grid name and element 1 is the
        /// row index as a boxed int, since any other boxed numeric type fails the unbox. The
        /// current rate is shown in a modal EditRateWindow and, when the dialog reports success,
        /// parsed back into that row.
        /// </summary>
        public void EditRate(object parameter)
        {
            //使用するViewModelのインスタンスを作る
            var vm = new EditRateViewModel();

            //GridNameと配列のインデックスを取得
            var items = (object[])parameter;
            var gridType = items[0].ToString();
            var index = (int)items[1];
            
            pck::Specification spec;
            // The grid name picks the specification: 機械 selects MachineSpec, 労務 LaborSpec, 材料
            // MaterialSpec and 市場 MarketPriceSpec. Any other name throws ArgumentException before
            // a dialog is shown.
            switch (gridType)
            {
                case "機械":
                    spec = PackageDefinition.MachineSpec;
                    break;
                case "労務":
                    spec = PackageDefinition.LaborSpec;
                    break;
                case "材料":
                    spec = PackageDefinition.MaterialSpec;
                    break;
                case "市場":
                    spec = PackageDefinition.MarketPriceSpec;
                    break;
                default:
                    throw new ArgumentException("指定された種類は存在しません");
            }

            //表の２列目の値を入力されている状態にして表示される状態にする
            vm.Rate = spec.CompositionCollection[index].Rate.ToString();

            //メッセージを作る
            var message = new TransitionMessage(typeof(vw::EditRateWindow),
                                               vm,
                                               TransitionMode.Modal);
            //メッセージを送信
            Messenger.Raise(message);

            // A modal transition returns only after the window closes, so DialogResult is final
            // here; false leaves the rate untouched.
            if (!vm.DialogResult)
            {
                return;
            }

            // Decimal.Parse uses the current culture and throws on text that is not a number; in
            // that case the rate stays as it was and PackagePrice is not raised.
            spec.CompositionCollection[index].Rate = Decimal.Parse(vm.Rate);
            RaisePropertyChanged("PackagePrice");
        }
        #endregion

        #region EditPriceCommand

        public ListenerCommand<pck::IPricePart> EditPriceCommand
        {
            get
            {
                if (_EditPriceCommand == null)
                {
                    _EditPriceCommand = new ListenerCommand<pck::IPricePart>(EditPrice);
                }
                return _EditPriceCommand;
            }
        }

        /// <summary>
        /// Opens the edit window that matches the part's concrete type. Afterwards at most one of
        /// the two casts succeeds, and only a dialog view model reporting IsChanged supplies a
        /// replacement part; otherwise nothing is written.
        /// </summary>
        public void EditPrice(pck::IPricePart parameter)
        {
            var message = GetTransitionMessage(parameter, WindowType.Edit);

            Messenger.Raise(message);

            //値を書き換えたＶＭを取得する
            var unitVM = (message.TransitionViewModel as EditUnitPriceViewModel);
            var consVM = (message.TransitionViewModel as EditConstructionPriceViewModel);

            pck::IPricePart newPart = null;
            //基礎単価可編集
            if (unitVM != null && unitVM.IsChanged)
            {
                newPart = unitVM.UnitPriceComposition;
            }
            //施工単価可編集
            else if (consVM != null && consVM.IsChanged)
            {
                newPart = consVM.ConstructionPriceComposition;
            }
            else
                return;

            // The edited part replaces the original in whichever selected row references it;
            // SetNewPricePart decides the search order.
            SetNewPricePart(parameter, newPart);

            //通知を出す。
            RaisePropertyChanged("PackagePrice");
        }

        #endregion

        #region ChangePriceCommand

        public ListenerCommand<pck::IPricePart> ChangePriceCommand
        {
            get
            {
                if (_ChangePriceCommand == null)
                {
                    _ChangePriceCommand = new ListenerCommand<pck::IPricePart>(ChangePrice);
                }
                return _ChangePriceCommand;
            }
        }

        /// <summary>
        /// Lets the user pick a different price from the database. It runs a SelectPriceWindow
        /// dialog, an optional 損料 basis dialog and a regional ID recalculation, then builds a new
        /// composition for the picked shape and puts it in place of the original part.
        /// </summary>
        public void ChangePrice(pck::IPricePart parameter)
        {
            var message = GetTransitionMessage(parameter, WindowType.Change);

            Messenger.Raise(message);

            //値を書き換えたＶＭを取得する
            var tvm = message.TransitionViewModel as SelectPriceViewModel;
            if (tvm.DialogResult)
            {
                pck::IPricePart newPart = null;

                // A 損料 price asks which basis to use; its 単価種類ID goes to the recalculation.
                // The name is read through a new accessor, as the selector's one is disposed.
                int sonryoType = -1;
                using (var dba = md::DbAccessor.GetInstance())
                    if (dba.GetName(tvm.SelectedShape.種別ID, tvm.SelectedShape.分類ID, tvm.SelectedShape.名称ID).単価ID == UsablePriceTypeId.SonryoTanka)
                    {
                        var svm = new SelectSonryoTypeViewModel();
                        Messenger.Raise(new TransitionMessage(typeof(vw::SelectSonryoTypeWindow), svm, TransitionMode.Modal));
                        // Cancelling the basis dialog abandons the whole change, and nothing has
                        // been modified at this point.
                        if (!svm.DialogResult)
                            return;
                        sonryoType = svm.SelectedValue;
                    }

                // sonryoType stays -1 unless the basis dialog supplied one. A null result from the
                // recalculation ends the change without touching the definition.
                var regionalId = md::RegionalIdRecalculator.Calculate(tvm.SelectedShape.種別ID, tvm.SelectedShape.分類ID, tvm.SelectedShape.名称ID, sonryoType);
                int localRegionId = 0;

                if (regionalId.HasValue)
                    localRegionId = regionalId.Value;
                else
                    return;

                string selectedComposition;
                // The shape ID may be offset below, so it is copied into a local and the dialog's
                // SelectedShape keeps the picked value.
                int originalShapeId = tvm.SelectedShape.形状ID;
               
                // Offsets apply only when the part is the estimate price of the selected labor or
                // machine row. A criteria price, or a part in the market or material row, keeps
                // the picked shape ID.
                if (IsEstimate(parameter, out selectedComposition))
                {
                    //種別が積算の場合は夜間、降雪補正値を考える
                    if (selectedComposition == "Labor" && App.IsNightCorrection && originalShapeId < App.SnowCorrectionValue)
                    {
                        // Only a shape ID below SnowCorrectionValue is offset, so one already at
                        // or above it is used as is. A labor row gets NightCorrectionValue added
                        // when night correction is on.
                        originalShapeId += App.NightCorrectionValue;
                    }
                    else
                        if (selectedComposition == "Machine" && App.IsSnowCorrection && originalShapeId < App.SnowCorrectionValue)
                    {
                        // A machine row gets SnowCorrectionValue added instead, under the snow
                        // correction flag.
                        originalShapeId += App.SnowCorrectionValue;
                    }
                }
               

                // KisoTanka builds a unit price composition that takes the recalculated regional
                // ID, and SekoTanka builds a construction price composition without it. Any other
                // 種別ID leaves newPart null. The accessor is opened only for these calls and
                // disposed afterwards.
                using (var dba = md::DbAccessor.GetInstance(true))
                {
                    switch (tvm.SelectedShape.種別ID)
                    {
                        case TypeId.KisoTanka:
                            newPart = pck::DefinitionCreator.GetUnitPriceComposition(tvm.SelectedShape.種別ID,
                                                                       tvm.SelectedShape.分類ID,
                                                                       tvm.SelectedShape.名称ID,
                                                                       originalShapeId,
                                                                       localRegionId,
                                                                       dba
                                                                       );
                            break;
                        case TypeId.SekoTanka:
                            newPart = pck::DefinitionCreator.GetConstructionPriceComposition(tvm.SelectedShape.種別ID,
                                                                       tvm.SelectedShape.分類ID,
                                                                       tvm.SelectedShape.名称ID,
                                                                       originalShapeId,
                                                                       dba);
                            break;
                    }
                }

                SetNewPricePart(parameter, newPart);

                //通知を出す。
                RaisePropertyChanged("PackagePrice");
            }
        }

        /// <summary>
        /// ChangePriceに渡された値が、選択中のいずれかのCompositionの積算価格として使われているかどうか判定する用
        /// </summary>
        /// <param name="originalPart">価格構成部分のインスタンス。</param>
        /// <param name="selectedCompositionName">使われているCompositionの種類（"Labor"、"Machine"、"Other"）</param>
        /// <returns>積算価格として使われていた場合はtrue。それ以外の場合はfalse</returns>
        bool IsEstimate(pck::IPricePart originalPart, out string selectedCompositionName)
        {
            // Rows are checked in the order labor, machine, market, material, comparing
            // EstimatePrice by reference, and the first match wins. A match in the market or
            // material row and the no-match case all report Other, so only the return value tells
            // them apart.
            if (SelectedLaborCompositonItem != null &&
                SelectedLaborCompositonItem.EstimatePrice == originalPart)
            {
                selectedCompositionName = "Labor";
                return true;
            }
            else if (SelectedMachineCompositionItem != null &&
                SelectedMachineCompositionItem.EstimatePrice == originalPart)
            {
                    selectedCompositionName = "Machine";
                    return true;
            }
            else if (SelectedMarketCompositionItem != null &&
                       SelectedMarketCompositionItem.EstimatePrice == originalPart)
            {
                selectedCompositionName = "Other";
                return true;
            }
            else if (SelectedMaterialCompositionItem != null &&
                       SelectedMaterialCompositionItem.EstimatePrice == originalPart)
            {
                selectedCompositionName = "Other";
                return true;
            }
            else
            {
                selectedCompositionName = "Other";
                return false;
            }
        }
        #endregion

        #region ReflectOnKsPublicCommand

        public ViewModelCommand ReflectOnKsPublicCommand
        {
            get
            {
                if (_ReflectOnKsPublicCommand == null)
                    _ReflectOnKsPublicCommand = new ViewModelCommand(ReflectOnKsPublic);
                return _ReflectOnKsPublicCommand;
            }
        }

        /// <summary>
        /// Hands the result outward: the argument line goes to standard output, the definition is
        /// saved to the hidden file, and then the window is closed.
        /// </summary>
        public void ReflectOnKsPublic()
        {
            var hiddenPath = GetHiddenFilePath();        
            // Fields are joined by double underscores after /ARGS. With CategoryId 1, NameId 2 and
            // ShapeId 3, the line begins /ARGS__1__2__3__, followed by the current total, the
            // hidden file's name without its folder, and the package name and shape. The IDs come
            // from App.Ids, not from this view model's IDs.
            var formula = string.Format("/ARGS__{0}__{1}__{2}__{3}__{4}__{5}__{6}", App.Ids.CategoryId,
                                                                                    App.Ids.NameId,
                                                                                    App.Ids.ShapeId,
                                                                                    PackagePrice,
                                                                                    Path.GetFileName(hiddenPath),
                                                                                    this.PackageDefinition.Name,
                                                                                    this.PackageDefinition.Shape);
            Console.WriteLine(formula);

            // The file is written after the line is printed, to the same path whose file name the
            // line carries.
            md::ProtobufSerializer.Serialize( hiddenPath,this.PackageDefinition);
        
            NeedsShutdown = true;

            // BeginInvoke queues the close on the UI dispatcher, so it runs after this command has
            // returned rather than inside it.
            DispatcherHelper.UIDispatcher.BeginInvoke(
                    new Action(() => this.Messenger.Raise(new WindowActionMessage(Livet.Messaging.Windows.WindowAction.Close, "WindowAction")))
                );

            return;
        }

        #endregion

        enum WindowType { Edit, Change }
        /// <summary>
        /// EditConstructionPriceWindowか、EditUnitPriceWindowかを判断して、EditPriceMessageを返す
        /// </summary>
        Livet.Messaging.TransitionMessage GetTransitionMessage(pck::IPricePart parts, WindowType windowType)
        {
            //EditコマンドとChangeコマンドの違い
            //Editコマンドではデータベースから引っ張ってきたりしない
            //Changeコマンドだと選択済みの種別、分類、名称、形状は選択状態にしておきたいので		

            var type = parts.GetType();
            // The Edit case matches the part's exact runtime type, so a subclass of either
            // composition falls through to the null return. The Change case ignores the part and
            // returns a SelectPriceWindow message keyed ShowEditableWindow.
            switch (windowType)
            {
                //価格構成明細表で編集するとき		
                case WindowType.Edit:
                    if (type == typeof(pck::UnitPriceComposition))
                    {
                        var vm = new EditUnitPriceViewModel();
                        vm.UnitPriceComposition = parts as pck::UnitPriceComposition;

                        return new TransitionMessage(typeof(vw::EditUnitPriceWindow),
                                                    vm,
                                                    TransitionMode.Modal);
                    }
                    else if (type == typeof(pck::ConstructionPriceComposition))
                    {
                        var vm = new EditConstructionPriceViewModel();
                        vm.ConstructionPriceComposition = parts as pck::ConstructionPriceComposition;

                        return new TransitionMessage(typeof(vw::EditConstructionPriceWindow),
                                                    vm,
                                                    TransitionMode.Modal);
                    }
                    else
                        break;
                //価格構成明細表で最終単価を選択するとき		
                case WindowType.Change:
                    var model = new SelectPriceViewModel();

                    using (var dba = md::DbAccessor.GetInstance(true))
                    {
                        // Both category trees, unit price and construction price, are loaded
                        // before the dialog opens. This accessor is disposed here, and the dialog
                        // opens its own in Initialize.
                        model.Categories.Add(dba.GetHierarchicalCategoies(TypeId.KisoTanka));
                        model.Categories.Add(dba.GetHierarchicalCategoies(TypeId.SekoTanka));
                    }
                  

                    return new TransitionMessage(typeof(vw::SelectPriceWindow),
                                                        model,
                                                        TransitionMode.Modal,
                                                        "ShowEditableWindow");
            }
            return null;
        }

        /// <summary>
        /// 対象の価格構成部分クラスを取得して新しい価格構成部分に適宜代入する
        /// </summary>
        void SetNewPricePart(pck::IPricePart originalPart, pck::IPricePart newPart)
        {
            // Searches the selected rows in the order labor, machine, market, material, checking
            // CriteriaPrice before EstimatePrice within each row. Only the first reference match
            // is replaced; if no selected row holds the original part, nothing changes.
            if (SelectedLaborCompositonItem != null &&
                SelectedLaborCompositonItem.CriteriaPrice == originalPart)
            {
                SelectedLaborCompositonItem.CriteriaPrice = newPart;
            }
            else if (SelectedLaborCompositonItem != null &&
                SelectedLaborCompositonItem.EstimatePrice == originalPart)
            {
                SelectedLaborCompositonItem.EstimatePrice = newPart;
            }
            else if (SelectedMachineCompositionItem != null &&
                SelectedMachineCompositionItem.CriteriaPrice == originalPart)
            {
                SelectedMachineCompositionItem.CriteriaPrice = newPart;
            }
            else if (SelectedMachineCompositionItem != null &&
                SelectedMachineCompositionItem.EstimatePrice == originalPart)
            {
                SelectedMachineCompositionItem.EstimatePrice = newPart;
            }
            else if (SelectedMarketCompositionItem != null &&
                SelectedMarketCompositionItem.CriteriaPrice == originalPart)
            {
                SelectedMarketCompositionItem.CriteriaPrice = newPart;
            }
            else if (SelectedMarketCompositionItem != null &&
                SelectedMarketCompositionItem.EstimatePrice == originalPart)
            {
                SelectedMarketCompositionItem.EstimatePrice = newPart;
            }
            else if (SelectedMaterialCompositionItem != null &&
                SelectedMaterialCompositionItem.CriteriaPrice == originalPart)
            {
                SelectedMaterialCompositionItem.CriteriaPrice = newPart;
            }
            else if (SelectedMaterialCompositionItem != null &&
                SelectedMaterialCompositionItem.EstimatePrice == originalPart)
            {
                SelectedMaterialCompositionItem.EstimatePrice = newPart;
            }
        }

     

        /// <summary>
        /// 提供部へ送信するための.pckファイル（隠しファイルです）
        /// の保存パスを取得する。
        /// </summary>
        string GetHiddenFilePath()
        {
            //Randomクラスは使用しないこと。ネストをした際にランダムなブツ取るかもしれない。
            var tmpPckFileName = "";
            // A blank configured name falls back to a random name ending in .pck, so each save
            // goes to a new file that Initialize never looks for. A configured name makes the save
            // overwrite the file that Initialize loads.
            if (string.IsNullOrWhiteSpace(App.ModifiedPackagePriceFileName))
            {
                tmpPckFileName = Path.GetRandomFileName() + ".pck";
            }
            else
            {
                tmpPckFileName = App.ModifiedPackagePriceFileName;
            }

            return Path.Combine(App.StartupPath, @"pck", tmpPckFileName);
        }
    }
}
