/*
 * Plain holder for the four IDs that pick one unit price, plus its name and shape text. App.Ids is
 * filled from -t, -c, -n and -s.
 */
namespace ReCalcPackagePrice.Models
{
    /// <summary>
    /// 種別・分類・名称・形状で一つの単価を指し示すID群と、その名称・形状
    /// </summary>
    public class Identification
    {
        public TypeId TypeId { get; set; }

        public int CategoryId { get; set; }

        public int NameId { get; set; }

        public int ShapeId { get; set; }

        public string Name { get; set; }

        public string Shape { get; set; }
    }
}
