/*
 * Stands in a ConstructionPriceComposition's part list as a marker that makes CalculatePrice round
 * the running total down and keep the difference as the adjustment. Every property is fixed and
 * every setter discards its input.
 */
using Livet;

namespace ReCalcPackagePrice.Models.Package
{
    /// <summary>
    /// マイナス調整部分
    /// </summary>
    public class AdjustedSubtractionComposition : NotificationObject, IPricePart
    {
        public PricePartType Type
        {
            // CalculatePrice reads only this value for this part. A later addition or subtraction
            // marker replaces the adjustment this one produced instead of adding to it.
            get { return PricePartType.AdjustedBySubtraction; }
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
            get { return "マイナス調整"; }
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
            return (AdjustedSubtractionComposition)MemberwiseClone();
        }
    }
}
