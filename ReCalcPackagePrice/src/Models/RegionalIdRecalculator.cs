/*
 * Chooses the price type ID used to look up an item's price. Types other than TypeId.KisoTanka use
 * the region ID directly. Basic prices check which price type IDs exist across the item's shapes.
 */
using System.Linq;

namespace ReCalcPackagePrice.Models
{
    public static class RegionalIdRecalculator
    {
        /// <summary>
        /// 選んだ単価を引く単価種類IDを返す。基礎単価はその地域の単価がなければ、
        /// 単価種類IDが一つだけのときはそれを、それもなければ null を返す。
        /// </summary>
        /// <param name="regionalId">地域ID（-1 なら起動時の地域）</param>
        public static int? Calculate(TypeId typeId, int categoryKey, int nameId, int regionalId = -1)
        {
            if (regionalId == -1)
                regionalId = App.RegionalId;
            if (typeId != TypeId.KisoTanka)
                return regionalId;

            using (var dba = DbAccessor.GetInstance(true))
            {
                // 形状を読み切ってから各形状の基礎単価を読む
                var ids = dba.GetShapes(typeId, categoryKey, nameId).ToList()
                    .SelectMany(x => x.UnitPriceTable)
                    .Select(x => x.単価種類ID)
                    .Distinct()
                    .ToList();
                // Example: IDs {3, 7} with region 7 give 7, {3} gives 3, and {3, 5} gives null.
                // DefinitionCreator.Create replaces null with the row's own price type ID.
                if (ids.Contains(regionalId))
                    return regionalId;
                if (ids.Count == 1)
                    return ids[0];
                return null;
            }
        }
    }
}
