/*
 * Computes a package's recalculated price and applies a RoundingSetting's rules.
 * CalcuratePackagePrice turns each composition row into a rate-weighted ratio of estimate to
 * criteria price, combines the ratios into a correction factor and multiplies the standard price
 * by it. When a setting is given, it rounds at three stages: process, correction value and final
 * price. Rounding converts the RoundingPosition number into a count of decimal places, and RoundAt
 * scales, cuts and scales back.
 */
using System;
using System.Linq;
using ReCalcPackagePrice.Models.Package;

namespace ReCalcPackagePrice.Models
{
    public static class PriceCalculator
    {
        /// <summary>
        /// 端数処理。位置は 1～5 が有効桁数、100 + n が 10^n 未満、200 + n が小数点以下 n 桁。
        /// 四捨五入は 5 を 0 から遠ざかる向きに上げ、切り上げは 0 から遠ざかる向き、切り捨ては 0 に近づく向き。
        /// </summary>
        public static decimal Rounding(decimal value, RoundingPosition position, RoundingType type)
        {
            var p = (int)position;
            if (p == 0)
                return value;
            if (p < 100)
            {
                // 先頭の桁の位（10^e）から有効桁数ぶんを残す
                var e = 0;
                // e ends up as the power of ten of the leading digit, and 0 for zero. Example:
                // 1234.5 with 2 significant digits gives e 3 and digits 2-1-3 = -2, so it becomes
                // 1200. 0.0456 gives e -2 and digits 3, so it becomes 0.046.
                for (var a = Math.Abs(value); a >= 10; a /= 10) e++;
                for (var a = Math.Abs(value); a != 0 && a < 1; a *= 10) e--;
                return RoundAt(value, p - 1 - e, type);
            }
            // Example: 102 gives digits -2, so 1250 with round-half-up becomes 1300.
            if (p < 200)
                return RoundAt(value, 100 - p, type);
            // Example: 202 gives two decimal places.
            return RoundAt(value, p - 200, type);
        }

        /// <summary>
        /// 小数点以下 digits 桁に丸める（負なら 10^-digits の倍数）。
        /// </summary>
        static decimal RoundAt(decimal value, int digits, RoundingType type)
        {
            // decimal は小数点以下 28 桁までなので、それより下は丸めるものがない。
            // 丸めても変わらない値は桁を掛けると溢れることがあるので、そのまま返す。
            if (digits > 28 || (digits >= 0 && value == Math.Round(value, digits)))
                return value;
            // unit is 10^|digits|. Negative digits divide first and multiply back.
            var unit = 1m;
            for (var i = 0; i < Math.Abs(digits); i++) unit *= 10;
            var scaled = digits >= 0 ? value * unit : value / unit;
            switch (type)
            {
                case RoundingType.RoundDown:
                    scaled = Math.Truncate(scaled);
                    break;
                case RoundingType.RoundUp:
                    // Floor on negatives moves away from zero, so -1.2 becomes -2.
                    scaled = scaled < 0 ? Math.Floor(scaled) : Math.Ceiling(scaled);
                    break;
                default:
                    // Midpoints move away from zero: 2.5 becomes 3 and -2.5 becomes -3.
                    scaled = Math.Round(scaled, MidpointRounding.AwayFromZero);
                    break;
            }
            return digits >= 0 ? scaled / unit : scaled * unit;
        }

        public static decimal CalcuratePackagePrice(Definition definition)
        {
            return CalcuratePackagePrice(definition, App.CurrentRoundingSetting);
        }

        /// <summary>
        /// 標準単価 × 補正値。補正値は機械・労務・材料の規格ごとの補正と、市場単価の行ごとの補正と、
        /// どの規格にも入らない残りの構成比の和。setting が null なら丸めない。
        /// </summary>
        public static decimal CalcuratePackagePrice(Definition definition, RoundingSetting setting)
        {
            // process applies the calculation-process rounding to each intermediate and does
            // nothing when setting is null. Price text that decimal.Parse cannot read throws
            // FormatException, and a zero criteria price throws DivideByZeroException.
            Func<decimal, decimal> process = x => setting == null ? x : Rounding(x, setting.CalcurationProcessPosition, setting.CalcurationProcessType);
            // 行ごと: 構成比/100 × 積算単価 / 基準単価
            Func<Composition, decimal> row = c => process(c.Rate / 100 * decimal.Parse(c.EstimatePrice.Price) / decimal.Parse(c.CriteriaPrice.Price));

            // Example: standard price 1000, machine rate 40 with one row of rate 40, estimate 110
            // and criteria 100. The machine part is 0.4 × 1.1 = 0.44, the remainder is
            // (100-40)/100 = 0.6, the correction is 1.04, and the price is 1040.
            var correction = 0m;
            foreach (var spec in new[] { definition.MachineSpec, definition.LaborSpec, definition.MaterialSpec })
            {
                // 行の構成比の和が規格の構成比になるよう比で均す。行のない規格は何も足さない
                var rateSum = spec.CompositionCollection.Sum(c => c.Rate);
                // A spec whose rows sum to 0, including one with no rows, is skipped to avoid
                // dividing by zero.
                if (rateSum != 0)
                    correction += process(spec.CompositionCollection.Sum(row) * spec.Rate / rateSum);
            }
            var market = definition.MarketPriceSpec.CompositionCollection;
            correction += market.Sum(row);
            // 市場単価は行の構成比をそのまま使うので、残りからも行の構成比の和を引く
            correction += (100 - definition.MachineSpec.Rate - definition.LaborSpec.Rate - definition.MaterialSpec.Rate - market.Sum(c => c.Rate)) / 100;

            // The correction is rounded before the multiplication, so the final rounding acts on
            // an already rounded factor.
            if (setting != null)
                correction = Rounding(correction, setting.CalcuratedCorrectionValuePosition, setting.CalcuratedCorrectionValueType);
            var price = definition.StandardPrice * correction;
            return setting == null ? price : Rounding(price, setting.CalcuratedPricePosition, setting.CalcuratedPriceType);
        }
    }
}
