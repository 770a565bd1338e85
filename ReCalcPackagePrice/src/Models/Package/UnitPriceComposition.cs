/*
 * Basic unit price part, used as a leaf in package and construction price trees. Each setter
 * returns early on an equal value, then raises PropertyChanged. ShortName, Name and Shape also
 * compare the byte count from shiftJisEnc with StringMaxLength and call SetError or ClearError
 * from ValidatableModel. Quantity and Price are kept as text, which PriceCalculator parses with
 * decimal.Parse.
 */
using System;
using ProtoBuf;

namespace ReCalcPackagePrice.Models.Package
{
    /// <summary>
    /// 基礎単価
    /// </summary>
    [ProtoContract]
    public class UnitPriceComposition : ValidatableModel, IPricePart
    {
        /// <summary>
        /// Fixed to PricePartType.KisoTanka for every instance.
        /// </summary>
        public PricePartType Type
        {
            get { return PricePartType.KisoTanka; }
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
                // The value is stored before the check, so an over-long name is kept and only
                // flagged. Assigning null over a non-null value sends null to GetByteCount, which
                // throws ArgumentNullException; Describe replaces null with an empty string.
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
                // Same store-then-check order as ShortName, against StringMaxLength.Name.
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
                // Same store-then-check order as ShortName, against StringMaxLength.Shape.
                if (shiftJisEnc.GetByteCount(_Shape) > StringMaxLength.Shape)
                    SetError(String.Format("形状は半角{0}文字までです。(現在{1}文字)", StringMaxLength.Shape, shiftJisEnc.GetByteCount(_Shape)));
                else
                    ClearError();
                RaisePropertyChanged("Shape");
            }
        }

        private string _Shape;

        /// <summary>
        /// Describe copies this from the name table's 単価ID.
        /// </summary>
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
                // Construction children get their row's quantity here after Describe has set "1".
                RaisePropertyChanged("Quantity");
            }
        }

        private string _Quantity;

        /// <summary>
        /// 単価
        /// </summary>
        public string Price
        {
            get { return _Price; }
            set
            {
                if (_Price == value)
                    return;
                _Price = value;
                // Held as text. A criteria part whose Price is "0" makes PriceCalculator's row
                // ratio throw DivideByZeroException.
                RaisePropertyChanged("Price");
            }
        }

        private string _Price;

        /// <summary>
        /// TRUE ⇔ ※原価管理費は除かない（諸経費扱い）
        /// </summary>
        public bool IsExpenses
        {
            // GetPricePart sets this from 計算式対象フラグ on construction rows.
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
        /// 値を写した別のインスタンスを返す。長さの検査は写すときにやり直される。
        /// </summary>
        public IPricePart DeepClone()
        {
            // The strings are shared with the source, which is harmless because strings are
            // immutable.
            return new UnitPriceComposition
            {
                CategoryName = CategoryName,
                ShortName = ShortName,
                Name = Name,
                Shape = Shape,
                PriceType = PriceType,
                Quantity = Quantity,
                Price = Price,
                IsExpenses = IsExpenses,
            };
        }
    }
}
