using System;
using ReCalcPackagePrice.Models.Package;

namespace ReCalcPackagePrice.Models
{
    public static class PriceCalculator
    {
        public static decimal Rounding(decimal value, RoundingPosition position, RoundingType type)
        {
            throw new NotImplementedException();
        }

        public static decimal CalcuratePackagePrice(Definition definition)
        {
            throw new NotImplementedException();
        }
    }
}
