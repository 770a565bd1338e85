/*
 * Builds a composite unit price from an ordered list of price parts and reports validation errors
 * for its text fields through IDataErrorInfo. Price is not stored: each read runs CalculatePrice
 * over the parts. CalculatePrice splits ordinary parts into expense and material amounts, applies
 * percentage and rounding markers in list order, and divides the total by BaseQuantity. A Price
 * notification is raised when items are added to, removed from or replaced in the part list.
 * DeepClone copies both the part list and the error map, so the copy can be edited on its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Livet;
using ProtoBuf;

namespace ReCalcPackagePrice.Models.Package
{
    /// <summary>
    /// 合成単価
    /// </summary>
    [ProtoContract]
    public class ConstructionPriceComposition : NotificationObject, IPricePart, IDataErrorInfo
    {
        /// <summary>
        /// 単価構成要素
        /// </summary>
        [ProtoMember(1)]
        public System.Collections.ObjectModel.ObservableCollection<IPricePart> PricePartsCollection
        {
            get { return _PricePartsCollection; }
            set
            {
                // Assigning a new collection here does not attach the Price handler that the
                // constructor puts on its own list; DeepClone attaches one itself after assigning.
                if (_PricePartsCollection == value)
                    return;
                _PricePartsCollection = value;
                RaisePropertyChanged("PricePartsCollection");
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<IPricePart> _PricePartsCollection;

        /// <summary>
        /// TRUE ⇔ ※原価管理費は除かない（諸経費扱い）
        /// </summary>
        [ProtoMember(2)]
        public bool IsExpenses
        {
            get { return _IsExpenses; }
            set
            {
                if (_IsExpenses == value)
                    return;
                _IsExpenses = value;
                RaisePropertyChanged("IsExpenses");
            }
        }

        private bool _IsExpenses;

        /// <summary>
        /// 基礎数量
        /// </summary>
        [ProtoMember(3)]
        public decimal BaseQuantity
        {
            get { return _BaseQuantity; }
            set
            {
                if (_BaseQuantity == value)
                    return;
                _BaseQuantity = value;
                RaisePropertyChanged("BaseQuantity");
            }
        }

        private decimal _BaseQuantity;

        public PricePartType Type
        {
            // A parent composition's CalculatePrice sends this type through its default branch and
            // uses its Price, Quantity and IsExpenses like any ordinary part, so compositions can
            // nest.
            get { return PricePartType.SokoTanka; }
        }

        /// <summary>
        /// 費目
        /// </summary>
        public string CategoryName
        {
            get { return _CategoryName; }
            set
            {
                if (_CategoryName == value)
                    return;
                _CategoryName = value;
                RaisePropertyChanged("CategoryName");
            }
        }

        private string _CategoryName;

        /// <summary>
        /// 名称(略)
        /// </summary>
        public string ShortName
        {
            get { return _ShortName; }
            set
            {
                if (_ShortName == value)
                    return;
                _ShortName = value;
                // Length is counted in Shift_JIS bytes, where a half-width character takes one
                // byte and a full-width one takes two. So "ABC" counts 3 and "あいう" counts 6
                // against the limit. The error is keyed by this property's name and is set before
                // the change notification is raised.
                if (shiftJisEnc.GetByteCount(_ShortName) > StringMaxLength.ShortName)
                    SetError(String.Format("略称は半角{0}文字までです。(現在{1}文字)", StringMaxLength.ShortName, shiftJisEnc.GetByteCount(_ShortName)));
                else
                    ClearError();
                RaisePropertyChanged("ShortName");
            }
        }

        private string _ShortName;


        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                if (_Name == value)
                    return;
                _Name = value;
                if (shiftJisEnc.GetByteCount(_Name) > StringMaxLength.Name)
                    SetError(String.Format("名称は半角{0}文字までです。(現在{1}文字)", StringMaxLength.Name, shiftJisEnc.GetByteCount(_Name)));
                else
                    ClearError();
                RaisePropertyChanged("Name");
            }
        }

        private string _Name;


        /// <summary>
        /// 形状寸法
        /// </summary>
        public string Shape
        {
            get { return _Shape; }
            set
            {
                if (_Shape == value)
                    return;
                _Shape = value;
                if (shiftJisEnc.GetByteCount(_Shape) > StringMaxLength.Shape)
                    SetError(String.Format("名称は半角{0}文字までです。(現在{1}文字)", StringMaxLength.Shape, shiftJisEnc.GetByteCount(_Shape)));
                else
                    ClearError();
                RaisePropertyChanged("Shape");
            }
        }

        private string _Shape;

        public UsablePriceTypeId PriceType
        {
            get { return _PriceType; }
            set
            {
                if (_PriceType == value)
                    return;
                _PriceType = value;
                RaisePropertyChanged("PriceType");
            }
        }

        private UsablePriceTypeId _PriceType;

        /// <summary>
        /// 単価
        /// </summary>
        public string Price
        {
            // Computed on every read, and the setter discards input. Changes to a part's own
            // values or to BaseQuantity raise no Price notification here.
            get { return CalculatePrice().ToString() ; }
            set { }
        }

        /// <summary>
        /// 数量
        /// </summary>
        public string Quantity
        {
            get { return _Quantity; }
            set
            {
                if (_Quantity == value)
                    return;
                _Quantity = value;
                RaisePropertyChanged("Quantity");
            }
        }

        private string _Quantity;

        private decimal CalculatePrice()
        {
            // unitAmount collects expense lines rounded one by one plus percentage additions.
            // materialAmount collects non-expense lines without rounding. adjustingValue holds
            // only the result of the most recent rounding marker. Each marker acts only on amounts
            // from the parts before it.
            var unitAmount = new decimal(0);
            var materialAmount = new decimal(0);
            var adjustingValue = new decimal(0);
            decimal temp;
            // Without a chosen rounding setting nothing is rounded, as in PriceCalculator.
            var setting = App.CurrentRoundingSetting ?? new RoundingSetting();

            foreach (var each in PricePartsCollection)
            {
                switch (each.Type)
                {
                    // adjustingValue becomes the rounded-up total minus the total: if Rounding
                    // turns 12345 into 12350, it is 5. It is assigned, not added, so a later
                    // marker overrides it, and parts after this marker are not covered by it.
                    case PricePartType.AdjustedByAddition:
                        // 内補費
                        temp = unitAmount + materialAmount;
                        // 設定されている端数処理で引く。
                        adjustingValue = -(temp - PriceCalculator.Rounding(temp, RoundingPosition.SignificantDigitFour, RoundingType.RoundUp));
                        break;
                    // Works like the addition case but rounds down: if Rounding turns 12345 into
                    // 12340, adjustingValue is -5.
                    case PricePartType.AdjustedBySubtraction:
                        // 内補費
                        temp = unitAmount + materialAmount;
                        // 設定されている端数処理で引く。
                        adjustingValue = -(temp - PriceCalculator.Rounding(temp, RoundingPosition.SignificantDigitFour, RoundingType.RoundDown));
                        break;
                    // Only unitAmount is scaled, not materialAmount. With unitAmount 1000 and
                    // Quantity "0.1", the rounded 100 is added, giving 1100.
                    case PricePartType.AdjustedByPercent:
                        // 割合調整値をすでに計算された額に加える。
                        unitAmount += PriceCalculator.Rounding(unitAmount * decimal.Parse(each.Quantity ?? "0"), setting.CalcuratedPricePosition, setting.CalcuratedPriceType);
                        break;
                    // Every other type, including a nested composition, is an ordinary line.
                    // decimal.Parse throws if its Price or Quantity is null or not a number, and
                    // that ends the whole calculation.
                    default:
                        if (each.IsExpenses)
                        {
                            // Each expense line is rounded with the setting's calculated-price
                            // position and type before it is summed.
                            unitAmount += PriceCalculator.Rounding(decimal.Parse(each.Price) * decimal.Parse(each.Quantity),
                                setting.CalcuratedPricePosition,
                                setting.CalcuratedPriceType);
                        }
                        else
                        {
                            materialAmount += decimal.Parse(each.Price) * decimal.Parse(each.Quantity);
                        }
                        break;
                }
            }

            // BaseQuantity is zero until it is set; there is nothing to divide by then, and the price
            // is 0. The result is not rounded.
            if (BaseQuantity == 0)
                return 0;
            // With unitAmount 1100, materialAmount 234.5, adjustingValue 0.5 and BaseQuantity 10,
            // the price is 1335 / 10 = 133.5.
            return (unitAmount + materialAmount + adjustingValue) / BaseQuantity;
        }

        public ConstructionPriceComposition()
        {
            PricePartsCollection = new System.Collections.ObjectModel.ObservableCollection<IPricePart>();
            // Keeps Price bindings current when parts are added, removed or replaced.
            PricePartsCollection.CollectionChanged += (sender, e) => { RaisePropertyChanged("Price"); };
        }

        public IPricePart DeepClone()
        {
            // MemberwiseClone shares the errors dictionary and the collection, so both are swapped
            // for copies below, and the new list raises the clone's Price as the constructor's does.
            var temp = (ConstructionPriceComposition)MemberwiseClone();
            temp.errors = new Dictionary<string, string>(errors);
            // Each part is cloned through its own DeepClone, so nested compositions are copied
            // recursively.
            temp.PricePartsCollection = DeepClone(PricePartsCollection);
            temp.PricePartsCollection.CollectionChanged += (sender, e) => { temp.RaisePropertyChanged("Price"); };
            return temp;
        }

        private System.Collections.ObjectModel.ObservableCollection<IPricePart> DeepClone(IEnumerable<IPricePart> list)
        {
            return new System.Collections.ObjectModel.ObservableCollection<IPricePart>(list.Select(x => x.DeepClone()));
        }

        #region IDataErrorInfo メンバ

        /// <summary>
        /// Only the indexer reports errors; reading Error throws.
        /// </summary>
        public string Error
        {
            get { throw new NotSupportedException(); }
        }

        public string this[string columnName]
        {
            get
            {
                // Returns null for a property with no recorded error.
                if (errors.ContainsKey(columnName))
                    return errors[columnName];

                return null;
            }
        }

        Dictionary<string, string> errors = new Dictionary<string, string>();

        /// <summary>
        /// Used only to count bytes for the length limits on ShortName, Name and Shape.
        /// </summary>
        private System.Text.Encoding shiftJisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");

        /// <summary>
        /// The key defaults to the calling property's name. Calling again overwrites the message
        /// and raises HasError again.
        /// </summary>
        protected void SetError(string errorMessage, [CallerMemberName]string propertyName = "")
        {
            errors[propertyName] = errorMessage;
            this.RaisePropertyChanged("HasError");
        }

        /// <summary>
        /// HasError is raised only when an entry was actually removed.
        /// </summary>
        protected void ClearError([CallerMemberName]string propertyName = "")
        {
            if (errors.ContainsKey(propertyName))
            {
                errors.Remove(propertyName);
                this.RaisePropertyChanged("HasError");
            }
        }

        public bool HasError
        {
            get
            {
                return errors.Count != 0;
            }
        }
        #endregion
    }
}
