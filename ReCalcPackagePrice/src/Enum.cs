/*
 * Declares the enumerations and string length limits shared by the database queries and view
 * models. These cover price kinds, market names, record type IDs and price generation modes.
 */
using System.Data.Linq.Mapping;

/// <summary>
/// 施工単価の数
/// </summary>
public enum PricePartType
{
    KisoTanka,
    SokoTanka,
    AdjustedByAddition,
    AdjustedBySubtraction,
    AdjustedByPercent
};

/// <summary>
/// 単価種別
/// </summary>
public enum UsablePriceTypeId : byte
{
    Default = 0,
    KisoTanka = 1,
    TiikiTanka = 2,
    SekoTanka = 3,
    SonryoTanka = 4,
    KenTanka = 5
};

/// <summary>
/// 市場名
/// </summary>
public enum SpecificationId : byte
{
    Kikai,
    Roumu,
    Zairyo,
    Sijo
};

/// <summary>
/// 種別ID
/// </summary>
public enum TypeId :byte
{
    /// <summary>
    /// Members take the values 0 to 4 in declaration order, and DbAccessor compares them directly
    /// with the 種別ID column, so reordering them changes which rows every query matches.
    /// </summary>
    UserData,
    KisoTanka,
    SekoTanka,
    KeisanShiki,
    PackageTeigi
};

public enum GeneratePriceId : byte
{
    All = 0,
    Normal = 1,
    Limitation = 2,
    NightTime = 3
};

namespace ReCalcPackagePrice
{
    public struct StringMaxLength
    {
        public const int ShortName = 8; // 略称
        public const int Name = 48; // 名称
        public const int Shape = 60; // 形状
        public const int UnitName = 6; // 単位
    }
}
