/*
 * One of a package's four specs: its rate and the composition rows behind it, stored by
 * protobuf-net as fields 1 and 2. Replacing the collection raises PropertyChanged. Adding or
 * removing rows raises only the collection's own CollectionChanged.
 */
using System.Collections.ObjectModel;
using Livet;
using ProtoBuf;

namespace ReCalcPackagePrice.Models.Package
{
    /// <summary>
    /// 規格（機械・労務・材料・市場）ごとの構成
    /// </summary>
    [ProtoContract]
    public class Specification : NotificationObject
    {
        /// <summary>
        /// 規格構成比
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
        /// 規格を構成する行
        /// </summary>
        [ProtoMember(2)]
        public ObservableCollection<Composition> CompositionCollection
        {
            get { return _CompositionCollection; }
            set
            {
                if (_CompositionCollection == value)
                    return;
                _CompositionCollection = value;
                RaisePropertyChanged("CompositionCollection");
            }
        }

        /// <summary>
        /// Starts empty, so DefinitionCreator can add rows straight away.
        /// </summary>
        private ObservableCollection<Composition> _CompositionCollection = new ObservableCollection<Composition>();
    }
}
