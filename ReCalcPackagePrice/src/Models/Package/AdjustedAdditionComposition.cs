/*
 * Stands in a ConstructionPriceComposition's part list as a marker that makes CalculatePrice round
 * the running total up and keep the difference as an adjustment. Every property returns a fixed
 * value and every setter discards its input, so only the Type it reports has any effect.
 */
using Livet;

namespace ReCalcPackagePrice.Models.Package
{
    /// <summary>
    /// プラス調整部分
    /// </summary>
    public class AdjustedAdditionComposition : NotificationObject, IPricePart
    {
        public PricePartType Type
        {
            // CalculatePrice switches on this value, and for this type it never reads the Quantity
            // and Price of "0".
            get { return PricePartType.AdjustedByAddition; }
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
            get { return "プラス調整"; }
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
        public string Quantity
        {
            get { return "0"; }
            set { }
        }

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
            return (AdjustedAdditionComposition)MemberwiseClone();
        }
    }
}
