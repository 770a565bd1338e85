namespace ReCalcPackagePrice {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="tbl形状")]
	public class ShapeTable : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private TypeId _種別ID;
		
		private int _分類ID;
		
		private int _名称ID;
		
		private int _形状ID;
		
		private System.Nullable<int> _形状順序;

		private string _形状;
		
		private decimal _基準数量;
		
		private System.Nullable<byte> _単位ID;

		private EntityRef<PackageDefinition> _PackageDefinition;

		private EntitySet<UnitPriceTable> _UnitPriceTable;

		private EntitySet<ConstructionPriceTable> _ConstructionPriceTable;

		private EntityRef<NameTable> _NameTable;

		private EntityRef<UnitsTable> _UnitsTable;

		internal global::ReCalcPackagePrice.Models.Identification GetIDs() {
			return new global::ReCalcPackagePrice.Models.Identification {
						TypeId = 種別ID,
						CategoryId = 分類ID,
						NameId = 名称ID,
						ShapeId = 形状ID,
						Name = NameTable.名称,
						Shape = 形状
			};
		}

		public ShapeTable()
		{
			this._PackageDefinition = default(EntityRef<PackageDefinition>);
			this._UnitPriceTable = new EntitySet<UnitPriceTable>(new Action<UnitPriceTable>(this.attach_UnitPriceTable), new Action<UnitPriceTable>(this.detach_UnitPriceTable));
			this._ConstructionPriceTable = new EntitySet<ConstructionPriceTable>(new Action<ConstructionPriceTable>(this.attach_ConstructionPriceTable), new Action<ConstructionPriceTable>(this.detach_ConstructionPriceTable));
			this._NameTable = default(EntityRef<NameTable>);
			this._UnitsTable = default(EntityRef<UnitsTable>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_種別ID", IsPrimaryKey=true)]
		public TypeId 種別ID
		{
			get
			{
				return this._種別ID;
			}
			set
			{
				if ((this._種別ID != value))
				{
					if (this._NameTable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._種別ID = value;
					this.SendPropertyChanged("種別ID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_分類ID", IsPrimaryKey=true)]
		public int 分類ID
		{
			get
			{
				return this._分類ID;
			}
			set
			{
				if ((this._分類ID != value))
				{
					if (this._NameTable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._分類ID = value;
					this.SendPropertyChanged("分類ID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_名称ID", IsPrimaryKey=true)]
		public int 名称ID
		{
			get
			{
				return this._名称ID;
			}
			set
			{
				if ((this._名称ID != value))
				{
					if (this._NameTable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._名称ID = value;
					this.SendPropertyChanged("名称ID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_形状ID", IsPrimaryKey=true)]
		public int 形状ID
		{
			get
			{
				return this._形状ID;
			}
			set
			{
				if ((this._形状ID != value))
				{
					this.SendPropertyChanging();
					this._形状ID = value;
					this.SendPropertyChanged("形状ID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_形状順序")]
		public System.Nullable<int> 形状順序
		{
			get
			{
				return this._形状順序;
			}
			set
			{
				if ((this._形状順序 != value))
				{
					this.SendPropertyChanging();
					this._形状順序 = value;
					this.SendPropertyChanged("形状順序");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_形状")]
		public string 形状
		{
			get
			{
				return this._形状;
			}
			set
			{
				if ((this._形状 != value))
				{
					this.SendPropertyChanging();
					this._形状 = value;
					this.SendPropertyChanged("形状");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_基準数量")]
		public decimal 基準数量
		{
			get
			{
				return this._基準数量;
			}
			set
			{
				if ((this._基準数量 != value))
				{
					this.SendPropertyChanging();
					this._基準数量 = value;
					this.SendPropertyChanged("基準数量");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_単位ID")]
		public System.Nullable<byte> 単位ID
		{
			get
			{
				return this._単位ID;
			}
			set
			{
				if ((this._単位ID != value))
				{
					if (this._UnitsTable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._単位ID = value;
					this.SendPropertyChanged("単位ID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ShapeTable_PackageDefinition", Storage="_PackageDefinition", ThisKey="種別ID,分類ID,名称ID,形状ID", OtherKey="種別ID,分類ID,名称ID,形状ID", IsUnique=true, IsForeignKey=false)]
		public PackageDefinition PackageDefinition
		{
			get
			{
				return this._PackageDefinition.Entity;
			}
			set
			{
				PackageDefinition previousValue = this._PackageDefinition.Entity;
				if (((previousValue != value) 
							|| (this._PackageDefinition.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PackageDefinition.Entity = null;
						previousValue.ShapeTable = null;
					}
					this._PackageDefinition.Entity = value;
					if ((value != null))
					{
						value.ShapeTable = this;
					}
					this.SendPropertyChanged("PackageDefinition");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ShapeTable_UnitPriceTable", Storage="_UnitPriceTable", ThisKey="種別ID,分類ID,名称ID,形状ID", OtherKey="種別ID,分類ID,名称ID,形状ID")]
		public EntitySet<UnitPriceTable> UnitPriceTable
		{
			get
			{
				return this._UnitPriceTable;
			}
			set
			{
				this._UnitPriceTable.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ShapeTable_ConstructionPriceTable", Storage="_ConstructionPriceTable", ThisKey="種別ID,分類ID,名称ID,形状ID", OtherKey="種別ID,分類ID,名称ID,形状ID")]
		public EntitySet<ConstructionPriceTable> ConstructionPriceTable
		{
			get
			{
				return this._ConstructionPriceTable;
			}
			set
			{
				this._ConstructionPriceTable.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="NameTable_ShapeTable", Storage="_NameTable", ThisKey="種別ID,分類ID,名称ID", OtherKey="種別ID,分類ID,名称ID", IsForeignKey=true)]
		public NameTable NameTable
		{
			get
			{
				return this._NameTable.Entity;
			}
			set
			{
				NameTable previousValue = this._NameTable.Entity;
				if (((previousValue != value) 
							|| (this._NameTable.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._NameTable.Entity = null;
						previousValue.ShapeTable.Remove(this);
					}
					this._NameTable.Entity = value;
					if ((value != null))
					{
						value.ShapeTable.Add(this);
						this._種別ID = value.種別ID;
						this._分類ID = value.分類ID;
						this._名称ID = value.名称ID;
					}
					else
					{
						this._種別ID = default(TypeId);
						this._分類ID = default(int);
						this._名称ID = default(int);
					}
					this.SendPropertyChanged("NameTable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitsTable_ShapeTable", Storage="_UnitsTable", ThisKey="単位ID", OtherKey="単位ID", IsForeignKey=true)]
		public UnitsTable UnitsTable
		{
			get
			{
				return this._UnitsTable.Entity;
			}
			set
			{
				UnitsTable previousValue = this._UnitsTable.Entity;
				if (((previousValue != value) 
							|| (this._UnitsTable.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UnitsTable.Entity = null;
						previousValue.ShapeTable.Remove(this);
					}
					this._UnitsTable.Entity = value;
					if ((value != null))
					{
						value.ShapeTable.Add(this);
						this._単位ID = value.単位ID;
					}
					else
					{
						this._単位ID = default(Nullable<byte>);
					}
					this.SendPropertyChanged("UnitsTable");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_UnitPriceTable(UnitPriceTable entity)
		{
			this.SendPropertyChanging();
			entity.ShapeTable = this;
		}
		
		private void detach_UnitPriceTable(UnitPriceTable entity)
		{
			this.SendPropertyChanging();
			entity.ShapeTable = null;
		}

		private void attach_ConstructionPriceTable(ConstructionPriceTable entity)
		{
			this.SendPropertyChanging();
			entity.ShapeTable = this;
		}
		
		private void detach_ConstructionPriceTable(ConstructionPriceTable entity)
		{
			this.SendPropertyChanging();
			entity.ShapeTable = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="tbl分類")]
	public class CategoryTable : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private TypeId _種別ID;
		
		private short _大分類ID;
		
		private short _中分類ID;
		
		private short _小分類ID;
		
		private short _細分類ID;
		
		private string _分類名称;
		
		private bool _LinksID;
		
		private byte _単価分類ID;
		
		private byte _明細分類ID;
		
		private int _単価種別ID;
		
		private System.Nullable<byte> _中分類順序;
		
		private System.Nullable<byte> _小分類順序;
		
		private System.Nullable<byte> _細分類順序;

		internal int GetCategoryKey()
		{
			return 9938375 * 大分類ID + 46225 * 中分類ID + 215 * 小分類ID + 細分類ID;
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_種別ID", IsPrimaryKey=true)]
		public TypeId 種別ID
		{
			get
			{
				return this._種別ID;
			}
			set
			{
				if ((this._種別ID != value))
				{
					this.SendPropertyChanging();
					this._種別ID = value;
					this.SendPropertyChanged("種別ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_大分類ID", IsPrimaryKey=true)]
		public short 大分類ID
		{
			get
			{
				return this._大分類ID;
			}
			set
			{
				if ((this._大分類ID != value))
				{
					this.SendPropertyChanging();
					this._大分類ID = value;
					this.SendPropertyChanged("大分類ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_中分類ID", IsPrimaryKey=true)]
		public short 中分類ID
		{
			get
			{
				return this._中分類ID;
			}
			set
			{
				if ((this._中分類ID != value))
				{
					this.SendPropertyChanging();
					this._中分類ID = value;
					this.SendPropertyChanged("中分類ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_小分類ID", IsPrimaryKey=true)]
		public short 小分類ID
		{
			get
			{
				return this._小分類ID;
			}
			set
			{
				if ((this._小分類ID != value))
				{
					this.SendPropertyChanging();
					this._小分類ID = value;
					this.SendPropertyChanged("小分類ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_細分類ID", IsPrimaryKey=true)]
		public short 細分類ID
		{
			get
			{
				return this._細分類ID;
			}
			set
			{
				if ((this._細分類ID != value))
				{
					this.SendPropertyChanging();
					this._細分類ID = value;
					this.SendPropertyChanged("細分類ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_分類名称", CanBeNull=false)]
		public string 分類名称
		{
			get
			{
				return this._分類名称;
			}
			set
			{
				if ((this._分類名称 != value))
				{
					this.SendPropertyChanging();
					this._分類名称 = value;
					this.SendPropertyChanged("分類名称");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LinksID")]
		public bool LinksID
		{
			get
			{
				return this._LinksID;
			}
			set
			{
				if ((this._LinksID != value))
				{
					this.SendPropertyChanging();
					this._LinksID = value;
					this.SendPropertyChanged("LinksID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_単価分類ID")]
		public byte 単価分類ID
		{
			get
			{
				return this._単価分類ID;
			}
			set
			{
				if ((this._単価分類ID != value))
				{
					this.SendPropertyChanging();
					this._単価分類ID = value;
					this.SendPropertyChanged("単価分類ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_明細分類ID")]
		public byte 明細分類ID
		{
			get
			{
				return this._明細分類ID;
			}
			set
			{
				if ((this._明細分類ID != value))
				{
					this.SendPropertyChanging();
					this._明細分類ID = value;
					this.SendPropertyChanged("明細分類ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_単価種別ID")]
		public int 単価種別ID
		{
			get
			{
				return this._単価種別ID;
			}
			set
			{
				if ((this._単価種別ID != value))
				{
					this.SendPropertyChanging();
					this._単価種別ID = value;
					this.SendPropertyChanged("単価種別ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_中分類順序")]
		public System.Nullable<byte> 中分類順序
		{
			get
			{
				return this._中分類順序;
			}
			set
			{
				if ((this._中分類順序 != value))
				{
					this.SendPropertyChanging();
					this._中分類順序 = value;
					this.SendPropertyChanged("中分類順序");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_小分類順序")]
		public System.Nullable<byte> 小分類順序
		{
			get
			{
				return this._小分類順序;
			}
			set
			{
				if ((this._小分類順序 != value))
				{
					this.SendPropertyChanging();
					this._小分類順序 = value;
					this.SendPropertyChanged("小分類順序");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_細分類順序")]
		public System.Nullable<byte> 細分類順序
		{
			get
			{
				return this._細分類順序;
			}
			set
			{
				if ((this._細分類順序 != value))
				{
					this.SendPropertyChanging();
					this._細分類順序 = value;
					this.SendPropertyChanged("細分類順序");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	public class DataClassesDataContext : System.Data.Linq.DataContext
	{
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		public DataClassesDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public DataClassesDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public DataClassesDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public DataClassesDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

		internal System.Data.Linq.Table<CategoryTable> CategoryTable {
			get {
				return this.GetTable<CategoryTable>();
			}
		}
		
		public System.Data.Linq.Table<NameTable> NameTable {
			get {
				return this.GetTable<NameTable>();
			}
		}
		
		public System.Data.Linq.Table<ShapeTable> ShapeTable {
			get {
				return this.GetTable<ShapeTable>();
			}
		}
		
		public System.Data.Linq.Table<UnitsTable> UnitsTable {
			get {
				return this.GetTable<UnitsTable>();
			}
		}
		
		public System.Data.Linq.Table<PackageSpecification> PackageSpecification {
			get {
				return this.GetTable<PackageSpecification>();
			}
		}
		
		public System.Data.Linq.Table<PackageDefinition> PackageDefinition {
			get {
				return this.GetTable<PackageDefinition>();
			}
		}
		
		public System.Data.Linq.Table<UnitPriceTable> UnitPriceTable {
			get {
				return this.GetTable<UnitPriceTable>();
			}
		}
		
		public System.Data.Linq.Table<ConstructionPriceTable> ConstructionPriceTable {
			get {
				return this.GetTable<ConstructionPriceTable>();
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="tbl名称")]
	public class NameTable : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private TypeId _種別ID;
		
		private int _分類ID;
		
		private int _名称ID;
		
		private System.Nullable<int> _名称順序;
		
		private string _略称;
		
		private string _名称;
		
		private UsablePriceTypeId _単価ID;
		
		private EntitySet<ShapeTable> _ShapeTable;

		public NameTable()
		{
			this._ShapeTable = new EntitySet<ShapeTable>(new Action<ShapeTable>(this.attach_ShapeTable), new Action<ShapeTable>(this.detach_ShapeTable));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_種別ID", IsPrimaryKey=true)]
		public TypeId 種別ID
		{
			get
			{
				return this._種別ID;
			}
			set
			{
				if ((this._種別ID != value))
				{
					this.SendPropertyChanging();
					this._種別ID = value;
					this.SendPropertyChanged("種別ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_分類ID", IsPrimaryKey=true)]
		public int 分類ID
		{
			get
			{
				return this._分類ID;
			}
			set
			{
				if ((this._分類ID != value))
				{
					this.SendPropertyChanging();
					this._分類ID = value;
					this.SendPropertyChanged("分類ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_名称ID", IsPrimaryKey=true)]
		public int 名称ID
		{
			get
			{
				return this._名称ID;
			}
			set
			{
				if ((this._名称ID != value))
				{
					this.SendPropertyChanging();
					this._名称ID = value;
					this.SendPropertyChanged("名称ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_名称順序")]
		public System.Nullable<int> 名称順序
		{
			get
			{
				return this._名称順序;
			}
			set
			{
				if ((this._名称順序 != value))
				{
					this.SendPropertyChanging();
					this._名称順序 = value;
					this.SendPropertyChanged("名称順序");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_略称")]
		public string 略称
		{
			get
			{
				return this._略称;
			}
			set
			{
				if ((this._略称 != value))
				{
					this.SendPropertyChanging();
					this._略称 = value;
					this.SendPropertyChanged("略称");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_名称")]
		public string 名称
		{
			get
			{
				return this._名称;
			}
			set
			{
				if ((this._名称 != value))
				{
					this.SendPropertyChanging();
					this._名称 = value;
					this.SendPropertyChanged("名称");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_単価ID")]
		public UsablePriceTypeId 単価ID
		{
			get
			{
				return this._単価ID;
			}
			set
			{
				if ((this._単価ID != value))
				{
					this.SendPropertyChanging();
					this._単価ID = value;
					this.SendPropertyChanged("単価ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="NameTable_ShapeTable", Storage="_ShapeTable", ThisKey="種別ID,分類ID,名称ID", OtherKey="種別ID,分類ID,名称ID")]
		public EntitySet<ShapeTable> ShapeTable
		{
			get
			{
				return this._ShapeTable;
			}
			set
			{
				this._ShapeTable.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_ShapeTable(ShapeTable entity)
		{
			this.SendPropertyChanging();
			entity.NameTable = this;
		}
		
		private void detach_ShapeTable(ShapeTable entity)
		{
			this.SendPropertyChanging();
			entity.NameTable = null;
		}
	}
}
