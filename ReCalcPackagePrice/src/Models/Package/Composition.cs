/*
 * Describes one component in a price breakdown: its share as a rate, whether it is priced as a
 * rental, and two price parts, one for the base date and one at estimate time. Every property
 * raises a change notification only when the new value differs from the stored one. All five
 * properties are serialized by protobuf under fixed member numbers.
 */
using System;
using ProtoBuf;

namespace ReCalcPackagePrice.Models.Package
{
    /// <summary>
    /// Stored data is matched to properties by the member numbers 1 to 5, so renumbering or reusing
    /// them would misread data that was written earlier.
    /// </summary>
    [ProtoContract]
    public class Composition : Livet.NotificationObject
    {

        /// <summary>
        /// 構成比
        /// </summary>
        [ProtoMember(1)]
        public decimal Rate
        {
            get { return _Rate; }
            set
            {
                if (_Rate == value)
                    return;
                _Rate = value;
                RaisePropertyChanged("Rate");
            }
        }

        private decimal _Rate;

        /// <summary>
        /// 材料単価名称
        /// </summary>
        [Obsolete("Nameプロパティは混乱の原因になるので使用しないで下さい。代替もありません。")]
        [ProtoMember(2)]
        public string Name
        {
            get { return _Name; }
            set
            {
                if (_Name == value)
                    return;
                _Name = value;
                RaisePropertyChanged("Name");
            }
        }

        private string _Name;

        [ProtoMember(3)]
        public bool IsRentalPrice
        {
            get { return _IsRentalPrice; }
            set
            {
                if (_IsRentalPrice == value)
                    return;
                _IsRentalPrice = value;
                RaisePropertyChanged("IsRentalPrice");
            }
        }

        private bool _IsRentalPrice;

        /// <summary>
        /// 基準日単価構成要素
        /// </summary>
        [ProtoMember(4)]
        public IPricePart CriteriaPrice
        {
            get
            {
                return _CriteriaPrice;
            }
            set
            {
                // IPricePart is an interface, so == compares references here. Assigning a
                // different object with identical contents still replaces the part and raises the
                // notification.
                if (_CriteriaPrice == value)
                    return;
                _CriteriaPrice = value;
                RaisePropertyChanged("CriteriaPrice");
            }
        }

        private IPricePart _CriteriaPrice;

        /// <summary>
        /// 見積時単価構成要素
        /// </summary>
        [ProtoMember(5)]
        public IPricePart EstimatePrice
        {
            get { return _EstimatePrice; }
            set
            {
                if (_EstimatePrice == value)
                    return;
                _EstimatePrice = value;
                RaisePropertyChanged("EstimatePrice");
            }
        }

        private IPricePart _EstimatePrice;

        /// <summary>
        /// After the type check this is reference equality from the base class.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null, or an object of any other runtime type, returns false before the base
            // comparison runs.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return base.Equals(obj);
        }
    }
}
