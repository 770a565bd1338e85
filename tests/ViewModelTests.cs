/*
 * Checks view model rules: a rate must parse as a number no less than zero, a unit price is edited
 * on a copy and OK needs a valid change, and a setting loaded from file starts clean.
 */
using System;
using System.IO;
using ReCalcPackagePrice.Models;
using ReCalcPackagePrice.Models.Package;
using ReCalcPackagePrice.ViewModels;
using Xunit;

namespace ReCalcPackagePrice.Tests
{
    public class ViewModelTests
    {
        [Fact]
        public void RateMustBeANumberNotBelowZero()
        {
            var vm = new EditRateViewModel();
            vm.Rate = "abc";
            // A non-number only disables OK here; the error text is checked with -1.
            Assert.False(vm.OkCommand.CanExecute());
            vm.Rate = "-1";
            Assert.NotNull(vm.GetErrors("Rate"));
            // Zero is the lowest allowed rate, and setting it clears the earlier error.
            vm.Rate = "0";
            Assert.True(vm.OkCommand.CanExecute());
            Assert.Null(vm.GetErrors("Rate"));
        }

        [Fact]
        public void UnitPriceIsEditedOnACopyAndOkNeedsAValidChange()
        {
            var original = new UnitPriceComposition { Name = "a", Price = "1" };
            var vm = new EditUnitPriceViewModel { UnitPriceComposition = original };
            vm.Initialize();
            // Right after Initialize nothing has changed, so OK stays disabled.
            Assert.False(vm.OkCommand.CanExecute());

            // Twenty-five 'あ' are 50 Shift_JIS bytes, over the name's 48-byte limit, so OK stays
            // disabled even though the name changed.
            vm.UnitPriceComposition.Name = new string('あ', 25);
            Assert.False(vm.OkCommand.CanExecute());
            vm.UnitPriceComposition.Name = "b";
            Assert.True(vm.OkCommand.CanExecute());
            // The original keeps its name, so the view model edited a copy.
            Assert.Equal("a", original.Name);
        }

        [Fact]
        public void RoundingSettingLoadsUnchanged()
        {
            var setting = new RoundingSetting { Name = "x", CalcuratedPricePosition = RoundingPosition.LessThenTen };
            // A setting built in code counts as changed, unlike one loaded from a file.
            Assert.True(setting.IsDirty);
            var path = Path.GetTempFileName();
            ProtobufSerializer.Serialize(path, setting);
            var loaded = RoundingSetting.LoadFromFile(path);
            File.Delete(path);

            Assert.False(loaded.IsDirty);
            Assert.Equal(RoundingPosition.LessThenTen, loaded.CalcuratedPricePosition);
            // The file is gone by now, so loading it again must throw ArgumentException.
            Assert.Throws<ArgumentException>(() => RoundingSetting.LoadFromFile(path));
        }
    }
}
