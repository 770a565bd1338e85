using System;

namespace ReCalcPackagePrice.Models.Package
{
    public static class DefinitionCreator
    {
        public static Definition Create(TypeId typeId, int categoryKey, int nameId, int shapeId)
        {
            throw new NotImplementedException();
        }

        public static IPricePart GetUnitPriceComposition(TypeId typeId, int categoryKey, int nameId, int shapeId, int priceTypeId, DbAccessor dba)
        {
            throw new NotImplementedException();
        }

        public static IPricePart GetConstructionPriceComposition(TypeId typeId, int categoryKey, int nameId, int shapeId, DbAccessor dba)
        {
            throw new NotImplementedException();
        }

        public static int SetCorrectionValue(int shapeId)
        {
            throw new NotImplementedException();
        }
    }
}
