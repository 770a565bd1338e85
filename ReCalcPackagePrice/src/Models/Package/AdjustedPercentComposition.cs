/*
 * Marks a percentage adjustment inside a ConstructionPriceComposition's parts. The rate travels in
 * Quantity, which is the only property with state. Quantity raises a change notification and is
 * written by protobuf as member 1, while the other properties are fixed and their setters discard
 * input.
 */
using Livet;
using ProtoBuf;

namespace ReCalcPackagePrice.Models.Package
{
    /// <summary>
    /// 割合調整部分
    /// </summary>
    [ProtoContract]
    public class AdjustedPercentComposition : NotificationObject, IPricePart
    {
        public PricePartType Type
        {
            get { return PricePartType.AdjustedByPercent; }
        }

        public string CategoryName
        {
            get { return null; }
            set { }
        }

        public string ShortName
        {
            get { return null; }
            set { }
        }

        public string Name
        {
            get { return "諸雑費"; }
            set { }
        }

        public string Shape
        {
            get { return "率"; }
            set { }
        }

        public UsablePriceTypeId PriceType
        {
            get { return UsablePriceTypeId.Default; }
            set { }
        }

        /// <summary>
        /// 数量
        /// </summary>
        [ProtoMember(1)]
        public string Quantity
        {
            get
            {
                // CalculatePrice parses this as a decimal factor on the running expense amount, so
                // "0.05" on an amount of 1000 adds the rounded 50. A null value is read as "0" and
                // adds nothing.
                return _Quantity;
            }
            set
            {
                if (_Quantity == value)
                    return;
                _Quantity = value;
                RaisePropertyChanged("Quantity");
            }
        }
        private string _Quantity;

        /// <summary>
        /// 単価
        /// </summary>
        public string Price
        {
            get { return "0"; }
            set { }
        }

        public bool IsExpenses
        {
            get { return false; }
            set { }
        }

        public IPricePart DeepClone()
        {
            // The only field is an immutable string, so the memberwise copy shares nothing that
            // can change.
            return (AdjustedPercentComposition)MemberwiseClone();
        }
    }
}
