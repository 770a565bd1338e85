/*
 * Package definition as a protobuf-net contract with change notification. Each setter returns
 * early on an equal value; otherwise it stores the value and raises PropertyChanged under the
 * property's name. ProtoMember numbers 1 to 7 set the field tags in a .pck file, so changing them
 * stops existing files from reading back into the same properties. The four Specification fields
 * start as new instances, so DefinitionCreator can set their Rate and add rows without null
 * checks.
 */
using Livet;
using ProtoBuf;

namespace ReCalcPackagePrice.Models.Package
{
    /// <summary>
    /// パッケージ定義。.pckファイルとして保存される。
    /// </summary>
    [ProtoContract]
    public class Definition : NotificationObject
    {
        /// <summary>
        /// 名称
        /// </summary>
        [ProtoMember(1)]
        public string Name
        {
            get { return _Name; }
            set
            {
                // Strings compare by value, so assigning the same text again raises nothing.
                if (_Name == value)
                    return;
                _Name = value;
                RaisePropertyChanged("Name");
            }
        }

        private string _Name;

        /// <summary>
        /// 形状
        /// </summary>
        [ProtoMember(2)]
        public string Shape
        {
            get { return _Shape; }
            set
            {
                if (_Shape == value)
                    return;
                _Shape = value;
                RaisePropertyChanged("Shape");
            }
        }

        private string _Shape;

        /// <summary>
        /// 標準単価
        /// </summary>
        [ProtoMember(3)]
        public decimal StandardPrice
        {
            get { return _StandardPrice; }
            set
            {
                // Decimal equality ignores scale. Setting 1.00 over 1.0 counts as equal and keeps
                // the old scale.
                if (_StandardPrice == value)
                    return;
                _StandardPrice = value;
                RaisePropertyChanged("StandardPrice");
            }
        }

        private decimal _StandardPrice;

        /// <summary>
        /// 機械
        /// </summary>
        [ProtoMember(4)]
        public Specification MachineSpec
        {
            get { return _MachineSpec; }
            set
            {
                // Only replacing the whole spec raises MachineSpec. Edits inside it raise the
                // Specification's own PropertyChanged and the collection's own events.
                if (_MachineSpec == value)
                    return;
                _MachineSpec = value;
                RaisePropertyChanged("MachineSpec");
            }
        }

        /// <summary>
        /// The initializer runs for every constructed instance, so a spec exists even before any
        /// rows are added.
        /// </summary>
        private Specification _MachineSpec = new Specification();

        /// <summary>
        /// 労務
        /// </summary>
        [ProtoMember(5)]
        public Specification LaborSpec
        {
            get { return _LaborSpec; }
            set
            {
                if (_LaborSpec == value)
                    return;
                _LaborSpec = value;
                RaisePropertyChanged("LaborSpec");
            }
        }

        private Specification _LaborSpec = new Specification();

        /// <summary>
        /// 材料
        /// </summary>
        [ProtoMember(6)]
        public Specification MaterialSpec
        {
            get { return _MaterialSpec; }
            set
            {
                if (_MaterialSpec == value)
                    return;
                _MaterialSpec = value;
                RaisePropertyChanged("MaterialSpec");
            }
        }

        private Specification _MaterialSpec = new Specification();

        /// <summary>
        /// 市場
        /// </summary>
        [ProtoMember(7)]
        public Specification MarketPriceSpec
        {
            get { return _MarketPriceSpec; }
            set
            {
                if (_MarketPriceSpec == value)
                    return;
                _MarketPriceSpec = value;
                RaisePropertyChanged("MarketPriceSpec");
            }
        }

        /// <summary>
        /// The package row holds no market rate. DefinitionCreator.Create sets this Rate to the sum
        /// of its rows' rates.
        /// </summary>
        private Specification _MarketPriceSpec = new Specification();
    }
}
