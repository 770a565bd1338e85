/*
 * Checks the package model: a Definition survives a protobuf round trip with each concrete part
 * type intact, UnitPriceComposition limits its text fields by Shift_JIS byte count, and a
 * deep-cloned ConstructionPriceComposition validates apart from its original.
 */
using System.IO;
using ReCalcPackagePrice.Models;
using ReCalcPackagePrice.Models.Package;
using Xunit;

namespace ReCalcPackagePrice.Tests
{
    public class PackageModelTests
    {
        // ConstructionPriceComposition is left out: saving reads its Price, which touches App (WPF).
        [Fact]
        public void DefinitionSavedAndReadBackKeepsEachPartType()
        {
            var d = new Definition { Name = "舗装", StandardPrice = 301.98m };
            d.LaborSpec.Rate = 32.84m;
            // The labor row mixes a unit price with a percent adjustment, so reading it back shows
            // whether each subtype is restored, not just the base type.
            d.LaborSpec.CompositionCollection.Add(new Composition
            {
                Rate = 100,
                IsRentalPrice = true,
                CriteriaPrice = new UnitPriceComposition { Name = "普通作業員", Price = "22800", Quantity = "1" },
                EstimatePrice = new AdjustedPercentComposition { Quantity = "0.05" },
            });
            // A row built from default adjusted parts checks that their types alone survive, with
            // no field values set.
            d.MarketPriceSpec.CompositionCollection.Add(new Composition { CriteriaPrice = new AdjustedAdditionComposition(), EstimatePrice = new AdjustedSubtractionComposition() });
            var path = Path.GetTempFileName();
            ProtobufSerializer.Serialize(path, d);
            var r = ProtobufSerializer.Deserialize<Definition>(path);
            // The temp file is deleted before the asserts, so a failed assert leaves no file
            // behind.
            File.Delete(path);

            Assert.Equal(301.98m, r.StandardPrice);
            Assert.Equal(32.84m, r.LaborSpec.Rate);
            var labor = r.LaborSpec.CompositionCollection[0];
            Assert.True(labor.IsRentalPrice);
            var unit = Assert.IsType<UnitPriceComposition>(labor.CriteriaPrice);
            Assert.Equal("普通作業員", unit.Name);
            Assert.Equal("22800", unit.Price);
            Assert.Equal("0.05", Assert.IsType<AdjustedPercentComposition>(labor.EstimatePrice).Quantity);
            Assert.IsType<AdjustedAdditionComposition>(r.MarketPriceSpec.CompositionCollection[0].CriteriaPrice);
            Assert.IsType<AdjustedSubtractionComposition>(r.MarketPriceSpec.CompositionCollection[0].EstimatePrice);
        }

        [Theory]
        [InlineData("ShortName", 8)]
        [InlineData("Name", 48)]
        [InlineData("Shape", 60)]
        public void UnitPriceCompositionLimitsShiftJisBytes(string property, int limit)
        {
            var part = new UnitPriceComposition();
            var setter = typeof(UnitPriceComposition).GetProperty(property);
            // Each 'あ' takes two Shift_JIS bytes and 'a' one, so for ShortName four 'あ' are 8
            // bytes and the extra 'a' makes 9, one over the limit.
            setter.SetValue(part, new string('あ', limit / 2) + "a");
            // The indexer takes a property name and gives that property's error text, non-null
            // while it is over the limit.
            Assert.NotNull(part[property]);
            setter.SetValue(part, new string('あ', limit / 2));
            // At exactly the limit the error clears, so the limit is inclusive and the earlier
            // error does not linger.
            Assert.False(part.HasError);
        }

        [Fact]
        public void ConstructionPriceCloneKeepsItsOwnErrors()
        {
            var original = new ConstructionPriceComposition { ShortName = "a" };
            var clone = (ConstructionPriceComposition)original.DeepClone();
            // Five 'あ' are ten Shift_JIS bytes, over the limit, so only the clone should report an
            // error.
            clone.ShortName = new string('あ', 5);
            Assert.NotNull(clone["ShortName"]);
            Assert.False(original.HasError);
        }
    }
}
