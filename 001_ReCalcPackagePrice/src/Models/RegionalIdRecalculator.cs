using System;

namespace ReCalcPackagePrice.Models
{
    public static class RegionalIdRecalculator
    {
        public static int? Calculate(TypeId typeId, int categoryKey, int nameId, int regionalId = -1)
        {
            throw new NotImplementedException();
        }
    }
}
