/*
 * Checks PriceCalculator: Rounding at each kind of position and direction, and
 * CalcuratePackagePrice on two worked definitions, one unrounded and rounded only at the end, one
 * rounded at every step.
 */
using System;
using System.Collections.ObjectModel;
using ReCalcPackagePrice.Models;
using ReCalcPackagePrice.Models.Package;
using Xunit;
using P = ReCalcPackagePrice.Models.RoundingPosition;
using T = ReCalcPackagePrice.Models.RoundingType;

namespace ReCalcPackagePrice.Tests
{
    public class PriceCalculatorTests
    {
        /// <summary>
        /// Round goes half away from zero (-250 to -300), RoundUp moves away from zero (-1.21 to
        /// -1.3, 12.3 to 13) and RoundDown toward it (-12.35 to -12.3).
        /// </summary>
        [Theory]
        [InlineData("1234.5", P.None, T.RoundUp, "1234.5")]
        [InlineData("123456", P.SignificantDigitTwo, T.Round, "120000")]
        [InlineData("0.012345", P.SignificantDigitThree, T.RoundDown, "0.0123")]
        [InlineData("-250", P.LessThenHundred, T.Round, "-300")]
        [InlineData("12.3", P.LessThenOne, T.RoundUp, "13")]
        [InlineData("-12.35", P.AfterTheDecimalPointOne, T.RoundDown, "-12.3")]
        [InlineData("-1.21", P.AfterTheDecimalPointOne, T.RoundUp, "-1.3")]
        [InlineData("320.188", P.AfterTheDecimalPointTwentyEight, T.RoundUp, "320.188")]
        [InlineData("320.188", P.AfterTheDecimalPointTwentyNine, T.Round, "320.188")]
        public void Rounding(string value, P position, T type, string expected)
        {
            Assert.Equal(decimal.Parse(expected), PriceCalculator.Rounding(decimal.Parse(value), position, type));
        }

        static Specification Spec(decimal rate, params Composition[] rows)
        {
            return new Specification { Rate = rate, CompositionCollection = new ObservableCollection<Composition>(rows) };
        }

        /// <summary>
        /// Each row's ratio is estimate over criteria, so only Price is set on its two unit prices.
        /// </summary>
        static Composition Row(decimal rate, string criteria, string estimate)
        {
            return new Composition { Rate = rate, CriteriaPrice = new UnitPriceComposition { Price = criteria }, EstimatePrice = new UnitPriceComposition { Price = estimate } };
        }

        [Fact]
        public void WorkedFigure()
        {
            // The spec rates add up to 100, so nothing is left over outside the specs.
            var d = new Definition
            {
                StandardPrice = 301.98m,
                MachineSpec = Spec(49.10m, Row(100, "21300", "22365")),
                LaborSpec = Spec(32.84m, Row(100, "22800", "23800")),
                MaterialSpec = Spec(18.06m, Row(100, "110", "123")),
            };
            var s = new RoundingSetting { CalcuratedPricePosition = P.SignificantDigitFour, CalcuratedPriceType = T.RoundUp };
            // Unrounded, the ratios weighted by spec rate give 1.05×0.4910 + (23800/22800)×0.3284
            // + (123/110)×0.1806 ≈ 1.0603, and ×301.98 ≈ 320.188; four significant digits rounded
            // up give 320.2.
            Assert.Equal(320.2m, PriceCalculator.CalcuratePackagePrice(d, s));
            // A null setting applies no rounding, so the raw 320.188… is rounded here only for
            // comparison.
            Assert.Equal(320.19m, Math.Round(PriceCalculator.CalcuratePackagePrice(d, null), 2));
        }

        [Fact]
        public void EachStepRoundsWithItsPairAndAnEmptySpecAddsNothing()
        {
            // The empty machine spec contributes nothing even though its rate of 30 is set.
            var d = new Definition
            {
                StandardPrice = 1234,
                MachineSpec = Spec(30),
                LaborSpec = Spec(50, Row(40, "94", "98"), Row(70, "68", "8")),
                MarketPriceSpec = Spec(10, Row(10, "9", "6")),
            };
            var s = new RoundingSetting
            {
                CalcurationProcessPosition = P.AfterTheDecimalPointThree, CalcurationProcessType = T.RoundUp,
                CalcuratedCorrectionValuePosition = P.AfterTheDecimalPointTwo, CalcuratedCorrectionValueType = T.Round,
                CalcuratedPricePosition = P.LessThenOne, CalcuratedPriceType = T.RoundDown,
            };
            // 行 0.418 + 0.083 → 規格 0.501×50/110 → 0.228、市場 0.067、残り 0.1 → 0.395 → 0.40 → 493.6 → 493
            Assert.Equal(493m, PriceCalculator.CalcuratePackagePrice(d, s));
        }
    }
}
