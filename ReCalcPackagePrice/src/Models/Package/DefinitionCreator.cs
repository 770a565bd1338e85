/*
 * Builds a package Definition from database rows. Create reads the package definition and its
 * specification rows, copies the machine, labour and material rates, and turns each row into a
 * Composition whose criteria and estimate parts come from GetPricePart. GetPricePart produces one
 * of four results: a provisional-price part when the shape is missing, an adjusted part for
 * TypeId.KeisanShiki shapes named プラス調整, マイナス調整 or 率, a construction part with recursively built
 * children for TypeId.SekoTanka, or otherwise a unit price part. SetCorrectionValue moves the
 * night and snow offsets of a shape ID into App flags, and Create reads those flags.
 */
using System.Linq;

namespace ReCalcPackagePrice.Models.Package
{
    public static class DefinitionCreator
    {
        /// <summary>
        /// tblパッケージ定義とその tblパッケージ規格 からパッケージ定義を作る。
        /// 積算単価は起動時の地域で引き、夜間・除雪補正が有効なら労務・機械の形状IDに補正値を足す。
        /// </summary>
        public static Definition Create(TypeId typeId, int categoryKey, int nameId, int shapeId)
        {
            // The accessor is disposed when Create returns. Every lookup, including those made
            // inside GetPricePart, runs within this block.
            using (var dba = DbAccessor.GetInstance(true))
            {
                var package = dba.GetPackageDefinitions(typeId, categoryKey, nameId, shapeId);
                var definition = new Definition
                {
                    Name = dba.GetName(typeId, categoryKey, nameId).名称,
                    Shape = dba.GetShape(typeId, categoryKey, nameId, shapeId).形状,
                    StandardPrice = package.標準単価,
                };
                definition.MachineSpec.Rate = package.機械規格構成比;
                definition.LaborSpec.Rate = package.労務規格構成比;
                definition.MaterialSpec.Rate = package.材料規格構成比;

                // SpecificationId の並び（機械・労務・材料・市場）で引く
                var specs = new[] { definition.MachineSpec, definition.LaborSpec, definition.MaterialSpec, definition.MarketPriceSpec };
                // Rows go in ID order, so each spec's CompositionCollection keeps that order.
                foreach (var row in package.PackageSpecification.OrderBy(x => x.ID))
                {
                    var estimateShapeId = row.積算単価形状ID;
                    // Only IDs below SnowCorrectionValue get an offset, and each row gets at most
                    // one. Example: with night correction on, a Roumu row with shape 35 becomes
                    // 20035, while a row stored as 20035 stays as it is.
                    if (estimateShapeId < App.SnowCorrectionValue)
                    {
                        if (row.規格 == SpecificationId.Roumu && App.IsNightCorrection)
                            estimateShapeId += App.NightCorrectionValue;
                        else if (row.規格 == SpecificationId.Kikai && App.IsSnowCorrection)
                            estimateShapeId += App.SnowCorrectionValue;
                    }
                    // For types other than TypeId.KisoTanka this is the startup region. A null
                    // result falls back to the row's own price type ID.
                    var estimatePriceTypeId = RegionalIdRecalculator.Calculate(row.積算単価種別ID, row.積算単価分類ID, row.積算単価名称ID) ?? row.積算単価単価種類ID;

                    // The specs array is indexed by 規格, so a value outside 0 to 3 throws
                    // IndexOutOfRangeException. The criteria part uses the stored shape and price
                    // type IDs, while the estimate part uses the adjusted ones.
                    specs[(int)row.規格].CompositionCollection.Add(new Composition
                    {
                        Rate = row.構成比,
                        IsRentalPrice = row.賃料,
                        CriteriaPrice = GetPricePart(row.基準単価種別ID, row.基準単価分類ID, row.基準単価名称ID, row.基準単価形状ID, row.基準単価単価種類ID, row.基準単価仮単価, dba),
                        EstimatePrice = GetPricePart(row.積算単価種別ID, row.積算単価分類ID, row.積算単価名称ID, estimateShapeId, estimatePriceTypeId, row.積算単価仮単価, dba),
                    });
                }
                // With no market rows this sum is 0.
                definition.MarketPriceSpec.Rate = definition.MarketPriceSpec.CompositionCollection.Sum(x => x.Rate);
                return definition;
            }
        }

        /// <summary>
        /// 基礎単価の部分。その単価種類IDの単価がなければ単価は 0。
        /// </summary>
        public static IPricePart GetUnitPriceComposition(TypeId typeId, int categoryKey, int nameId, int shapeId, int priceTypeId, DbAccessor dba)
        {
            // A provisional price of 0 means a missing shape or unit price row yields price "0".
            return GetPricePart(typeId, categoryKey, nameId, shapeId, priceTypeId, 0, dba);
        }

        /// <summary>
        /// 施工単価の部分。tbl施工単価 の行がなければ単価 0 の基礎単価の部分になる。
        /// </summary>
        public static IPricePart GetConstructionPriceComposition(TypeId typeId, int categoryKey, int nameId, int shapeId, DbAccessor dba)
        {
            // Both the price type ID and the provisional price are passed as 0. A type other than
            // TypeId.SekoTanka, or one with no construction rows, falls through to a unit price
            // part built with those values.
            return GetPricePart(typeId, categoryKey, nameId, shapeId, 0, 0, dba);
        }

        /// <summary>
        /// 形状IDに含まれる補正値（夜間、次に除雪）から App の補正を有効にし、補正値を外した形状IDを返す。
        /// </summary>
        public static int SetCorrectionValue(int shapeId)
        {
            // Night is tested first because its offset is the larger one. Example: 30035 turns
            // night on and leaves 10035, which turns snow on and leaves 35.
            if (shapeId >= App.NightCorrectionValue)
            {
                App.IsNightCorrection = true;
                shapeId -= App.NightCorrectionValue;
            }
            if (shapeId >= App.SnowCorrectionValue)
            {
                App.IsSnowCorrection = true;
                shapeId -= App.SnowCorrectionValue;
            }
            return shapeId;
        }

        /// <summary>
        /// 種別・分類・名称・形状が指す単価の部分を作る。計算式は形状の文字で調整部分になる。
        /// 指す形状がなければ仮単価だけの基礎単価の部分、単価の行がなければ名称と仮単価の基礎単価の部分。
        /// </summary>
        static IPricePart GetPricePart(TypeId typeId, int categoryKey, int nameId, int shapeId, int priceTypeId, decimal provisionalPrice, DbAccessor dba)
        {
            // ToList runs the shape query before FirstOrDefault, so the match is made in memory. A
            // missing shape gets no names, only quantity "1" and the provisional price.
            var shape = dba.GetShapes(typeId, categoryKey, nameId).ToList().FirstOrDefault(x => x.形状ID == shapeId);
            if (shape == null)
                return new UnitPriceComposition { Price = provisionalPrice.ToString(), Quantity = "1" };

            // Any other shape text falls through to the checks below. The adjusted parts are not
            // passed to Describe.
            if (typeId == TypeId.KeisanShiki)
            {
                switch (shape.形状)
                {
                    case "プラス調整":
                        return new AdjustedAdditionComposition();
                    case "マイナス調整":
                        return new AdjustedSubtractionComposition();
                    case "率":
                        return new AdjustedPercentComposition();
                }
            }

            if (typeId == TypeId.SekoTanka)
            {
                // Each construction row becomes a child built by calling GetPricePart again on its
                // linked IDs, so nested construction prices expand recursively. The row's quantity
                // replaces the "1" the child was created with.
                var rows = dba.GetConstructionPrice(typeId, categoryKey, nameId, shapeId).ToList();
                if (rows.Count > 0)
                {
                    var construction = Describe(new ConstructionPriceComposition { BaseQuantity = shape.基準数量 }, shape, dba);
                    foreach (var row in rows.OrderBy(x => x.複合ID))
                    {
                        var part = GetPricePart(row.Links種別ID, row.Links分類ID, row.Links名称ID, row.Links形状ID, row.単価種類ID, row.仮単価, dba);
                        part.Quantity = row.数量.ToString();
                        part.IsExpenses = row.計算式対象フラグ;
                        construction.PricePartsCollection.Add(part);
                    }
                    return construction;
                }
            }

            // Only TypeId.KisoTanka looks up a stored price. Other types, and a basic price with
            // no row for the price type, use the provisional price.
            var price = typeId == TypeId.KisoTanka ? dba.GetUnitPrice(typeId, categoryKey, nameId, shapeId, priceTypeId) : null;
            var unit = Describe(new UnitPriceComposition(), shape, dba);
            // The price is stored as decimal.ToString() text, and PriceCalculator reads it back
            // with decimal.Parse in the current culture.
            unit.Price = (price != null ? price.定価 : provisionalPrice).ToString();
            return unit;
        }

        /// <summary>
        /// 費目・略称・名称・形状・単価IDを写し、数量を 1 にする。
        /// </summary>
        static T Describe<T>(T part, ShapeTable shape, DbAccessor dba) where T : IPricePart
        {
            // Null name fields become empty strings, because UnitPriceComposition's setters pass
            // the value to GetByteCount. CategoryName has no such check.
            part.CategoryName = dba.GetCategory(shape.種別ID, shape.分類ID).分類名称;
            part.ShortName = shape.NameTable.略称 ?? "";
            part.Name = shape.NameTable.名称 ?? "";
            part.Shape = shape.形状 ?? "";
            part.PriceType = shape.NameTable.単価ID;
            part.Quantity = "1";
            return part;
        }
    }
}
