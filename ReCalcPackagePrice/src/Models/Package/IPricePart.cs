/*
 * Defines the protobuf-net contract for price parts, so stored parts deserialize back into their
 * concrete composition class.
 */
using ProtoBuf;

namespace ReCalcPackagePrice.Models.Package
{
    /// <summary>
    /// Each ProtoInclude tag names one subtype; changing a tag makes existing serialized data read
    /// as a different type.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(101, typeof(UnitPriceComposition))]
    [ProtoInclude(102, typeof(ConstructionPriceComposition))]
    [ProtoInclude(103, typeof(AdjustedAdditionComposition))]
    [ProtoInclude(104, typeof(AdjustedPercentComposition))]
    [ProtoInclude(105, typeof(AdjustedSubtractionComposition))]
    public interface IPricePart
    {
        /// <summary>
        /// Has no ProtoMember, so it is not serialized.
        /// </summary>
        PricePartType Type { get; }

        [ProtoMember(1)]
        string CategoryName { get; set; }

        [ProtoMember(2)]
        string ShortName { get; set; }

        [ProtoMember(3)]
        string Name { get; set; }

        [ProtoMember(4)]
        string Shape { get; set; }

        [ProtoMember(5)]
        UsablePriceTypeId PriceType { get; set; }

        [ProtoMember(6)]
        string Quantity { get; set; }

        [ProtoMember(7)]
        string Price { get; set; }

        [ProtoMember(8)]
        bool IsExpenses { get; set; }

        IPricePart DeepClone();
    }
}
