/*
 * Maps three database tables to LINQ to SQL entity classes and keeps the links between them
 * consistent in memory. UnitsTable owns a set of ShapeTable rows joined on 単位ID. PackageDefinition
 * owns a set of PackageSpecification rows joined on the four columns 種別ID, 分類ID, 名称ID and 形状ID,
 * and it also points at one ShapeTable through those same four columns. Every column setter
 * ignores an unchanged value; otherwise it raises PropertyChanging before the write and
 * PropertyChanged after it. Reference setters and the sets' attach/detach callbacks update both
 * ends of a link together, and they copy key columns from the parent or reset them to defaults.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace ReCalcPackagePrice
{
	/// <summary>
	///単位マスター
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="tbl単位")]
	public class UnitsTable : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Primary key of tbl単位 and the value matched against ShapeTable.単位ID in the
		/// UnitsTable_ShapeTable association; it is a byte, so it ranges from 0 to 255.
		/// </summary>
		private byte _単位ID;
		private string _単位名;
		private byte _順序ID;
		/// <summary>
		/// Child ShapeTable rows. The attach and detach callbacks passed in the constructor keep
		/// each child's UnitsTable reference in step with membership in this set.
		/// </summary>
		private EntitySet<ShapeTable> _ShapeTable;

		public UnitsTable()
		{
			// The callbacks are bound here, so adding a ShapeTable to this set points that row at
			// this unit and removing it clears the row's reference.
			_ShapeTable = new EntitySet<ShapeTable>(attach_ShapeTable, detach_ShapeTable);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_単位ID", IsPrimaryKey=true)]
		public byte 単位ID
		{
			get
			{
				return this._単位ID;
			}
			set
			{
				// Equal values return without raising either event, so reassigning the current key
				// never marks the entity as changed.
				if ((this._単位ID != value))
				{
					// PropertyChanging must fire before the field is overwritten, because a change
					// tracker listening to it needs the old state to still be in place.
					this.SendPropertyChanging();
					this._単位ID = value;
					this.SendPropertyChanged("単位ID");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the column as non-nullable in the mapping, but the setter itself
		/// accepts null and only skips the write when the value is unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_単位名", CanBeNull=false)]
		public string 単位名
		{
			get
			{
				return this._単位名;
			}
			set
			{
				if ((this._単位名 != value))
				{
					this.SendPropertyChanging();
					this._単位名 = value;
					this.SendPropertyChanged("単位名");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_順序ID")]
		public byte 順序ID
		{
			get
			{
				return this._順序ID;
			}
			set
			{
				if ((this._順序ID != value))
				{
					this.SendPropertyChanging();
					this._順序ID = value;
					this.SendPropertyChanged("順序ID");
				}
			}
		}
		
		/// <summary>
		/// ThisKey and OtherKey both name 単位ID, so a ShapeTable belongs to this unit when its 単位ID
		/// equals this row's 単位ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitsTable_ShapeTable", Storage="_ShapeTable", ThisKey="単位ID", OtherKey="単位ID")]
		public EntitySet<ShapeTable> ShapeTable
		{
			get
			{
				return this._ShapeTable;
			}
			set
			{
				// Assign replaces the set's contents with the given sequence instead of swapping
				// the EntitySet instance, so the attach/detach callbacks bound in the constructor
				// stay in effect.
				this._ShapeTable.Assign(value);
			}
		}

		#region INotifyPropertyChangingEx

        public event PropertyChangingEventHandler PropertyChanging;
        protected virtual void SendPropertyChanging()
        {
            // The handler is copied to a local before the null test, so a subscriber that detaches
            // between the test and the call cannot cause a null invocation.
            PropertyChangingEventHandler __handler = this.PropertyChanging;
            if ((__handler != null))
            {
                __handler(this, emptyChangingEventArgs);
            }
        }
        /// <summary>
        /// One shared instance with an empty property name serves every PropertyChanging
        /// notification, so listeners learn that this entity is about to change but not which
        /// property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		#endregion

		#region INotifyPropertyChangedEx

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler __handler = this.PropertyChanged;
            if ((__handler != null))
            {
                // Unlike the changing notification, a new args object is built for each call so
                // that it carries the specific property name.
                __handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

		#endregion
			
		/// <summary>
		/// Raising PropertyChanging on the parent before linking marks the parent as touched; the
		/// child's UnitsTable setter then records the back-reference.
		/// </summary>
		private void attach_ShapeTable(ShapeTable entity)
		{
			this.SendPropertyChanging();
			entity.UnitsTable = this;
		}
		
		/// <summary>
		/// Mirrors attach_ShapeTable. The removed child's reference is cleared, and whatever that
		/// setter does with its own key column decides the child's 単位ID afterwards.
		/// </summary>
		private void detach_ShapeTable(ShapeTable entity)
		{
			this.SendPropertyChanging();
			entity.UnitsTable = null;
		}
	}
	/// <summary>
	///パッケージ規格マスター
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="tblパッケージ規格")]
	public class PackageSpecification : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// The first four key fields (through _形状ID) double as the foreign key to
		/// PackageDefinition. Their setters refuse changes once that reference is loaded or
		/// assigned.
		/// </summary>
		private TypeId _種別ID;
		private int _分類ID;
		private int _名称ID;
		private int _形状ID;
		/// <summary>
		/// 規格 and ID complete the six-column composite primary key, and unlike the four foreign key
		/// columns they are never guarded by the PackageDefinition reference.
		/// </summary>
		private SpecificationId _規格;
		private int _ID;
		private decimal _構成比;
		private string _規格名称;
		private bool _賃料;
		private TypeId _基準単価種別ID;
		private int _基準単価分類ID;
		private int _基準単価名称ID;
		private int _基準単価形状ID;
		private int _基準単価単価種類ID;
		private decimal _基準単価仮単価;
		private TypeId _積算単価種別ID;
		private int _積算単価分類ID;
		private int _積算単価名称ID;
		private int _積算単価形状ID;
		private int _積算単価単価種類ID;
		private decimal _積算単価仮単価;
		/// <summary>
		/// Single reference to the owning PackageDefinition. Its setter is the only place that
		/// copies the four shared key columns from the parent.
		/// </summary>
		private EntityRef<PackageDefinition> _PackageDefinition;

		public PackageSpecification()
		{
			// Starts as an empty reference with nothing loaded or assigned, so the four foreign
			// key columns can be set freely until a PackageDefinition is attached.
			this._PackageDefinition = default(EntityRef<PackageDefinition>);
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
					// Once the parent reference holds a value, the key must come from that parent;
					// changing it here would make the column disagree with the reference, so it
					// throws instead.
					if (this._PackageDefinition.HasLoadedOrAssignedValue)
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
					if (this._PackageDefinition.HasLoadedOrAssignedValue)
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
					if (this._PackageDefinition.HasLoadedOrAssignedValue)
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
					if (this._PackageDefinition.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._形状ID = value;
					this.SendPropertyChanged("形状ID");
				}
			}
		}

		/// <summary>
		/// Part of the primary key but not of the foreign key, so it can change even while
		/// PackageDefinition is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_規格", IsPrimaryKey=true)]
		public SpecificationId 規格
		{
			get
			{
				return this._規格;
			}
			set
			{
				if ((this._規格 != value))
				{
					this.SendPropertyChanging();
					this._規格 = value;
					this.SendPropertyChanged("規格");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", IsPrimaryKey=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// 構成比 is a plain decimal column with no range check; whatever is assigned is stored and
		/// reported as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_構成比")]
		public decimal 構成比
		{
			get
			{
				return this._構成比;
			}
			set
			{
				if ((this._構成比 != value))
				{
					this.SendPropertyChanging();
					this._構成比 = value;
					this.SendPropertyChanged("構成比");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_規格名称", CanBeNull=false)]
		public string 規格名称
		{
			get
			{
				return this._規格名称;
			}
			set
			{
				if ((this._規格名称 != value))
				{
					this.SendPropertyChanging();
					this._規格名称 = value;
					this.SendPropertyChanged("規格名称");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_賃料")]
		public bool 賃料
		{
			get
			{
				return this._賃料;
			}
			set
			{
				if ((this._賃料 != value))
				{
					this.SendPropertyChanging();
					this._賃料 = value;
					this.SendPropertyChanged("賃料");
				}
			}
		}
		
		/// <summary>
		/// 基準単価種別ID through 基準単価仮単価 form one group of five key-like IDs plus a decimal. None is
		/// mapped as an association in this class, so nothing checks them against another row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_基準単価種別ID")]
		public TypeId 基準単価種別ID
		{
			get
			{
				return this._基準単価種別ID;
			}
			set
			{
				if ((this._基準単価種別ID != value))
				{
					this.SendPropertyChanging();
					this._基準単価種別ID = value;
					this.SendPropertyChanged("基準単価種別ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_基準単価分類ID")]
		public int 基準単価分類ID
		{
			get
			{
				return this._基準単価分類ID;
			}
			set
			{
				if ((this._基準単価分類ID != value))
				{
					this.SendPropertyChanging();
					this._基準単価分類ID = value;
					this.SendPropertyChanged("基準単価分類ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_基準単価名称ID")]
		public int 基準単価名称ID
		{
			get
			{
				return this._基準単価名称ID;
			}
			set
			{
				if ((this._基準単価名称ID != value))
				{
					this.SendPropertyChanging();
					this._基準単価名称ID = value;
					this.SendPropertyChanged("基準単価名称ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_基準単価形状ID")]
		public int 基準単価形状ID
		{
			get
			{
				return this._基準単価形状ID;
			}
			set
			{
				if ((this._基準単価形状ID != value))
				{
					this.SendPropertyChanging();
					this._基準単価形状ID = value;
					this.SendPropertyChanged("基準単価形状ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_基準単価単価種類ID")]
		public int 基準単価単価種類ID
		{
			get
			{
				return this._基準単価単価種類ID;
			}
			set
			{
				if ((this._基準単価単価種類ID != value))
				{
					this.SendPropertyChanging();
					this._基準単価単価種類ID = value;
					this.SendPropertyChanged("基準単価単価種類ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_基準単価仮単価")]
		public decimal 基準単価仮単価
		{
			get
			{
				return this._基準単価仮単価;
			}
			set
			{
				if ((this._基準単価仮単価 != value))
				{
					this.SendPropertyChanging();
					this._基準単価仮単価 = value;
					this.SendPropertyChanged("基準単価仮単価");
				}
			}
		}
		
		/// <summary>
		/// 積算単価種別ID through 積算単価仮単価 mirror the 基準単価 group column for column and have the same
		/// unchecked setters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_積算単価種別ID")]
		public TypeId 積算単価種別ID
		{
			get
			{
				return this._積算単価種別ID;
			}
			set
			{
				if ((this._積算単価種別ID != value))
				{
					this.SendPropertyChanging();
					this._積算単価種別ID = value;
					this.SendPropertyChanged("積算単価種別ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_積算単価分類ID")]
		public int 積算単価分類ID
		{
			get
			{
				return this._積算単価分類ID;
			}
			set
			{
				if ((this._積算単価分類ID != value))
				{
					this.SendPropertyChanging();
					this._積算単価分類ID = value;
					this.SendPropertyChanged("積算単価分類ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_積算単価名称ID")]
		public int 積算単価名称ID
		{
			get
			{
				return this._積算単価名称ID;
			}
			set
			{
				if ((this._積算単価名称ID != value))
				{
					this.SendPropertyChanging();
					this._積算単価名称ID = value;
					this.SendPropertyChanged("積算単価名称ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_積算単価形状ID")]
		public int 積算単価形状ID
		{
			get
			{
				return this._積算単価形状ID;
			}
			set
			{
				if ((this._積算単価形状ID != value))
				{
					this.SendPropertyChanging();
					this._積算単価形状ID = value;
					this.SendPropertyChanged("積算単価形状ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_積算単価単価種類ID")]
		public int 積算単価単価種類ID
		{
			get
			{
				return this._積算単価単価種類ID;
			}
			set
			{
				if ((this._積算単価単価種類ID != value))
				{
					this.SendPropertyChanging();
					this._積算単価単価種類ID = value;
					this.SendPropertyChanged("積算単価単価種類ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_積算単価仮単価")]
		public decimal 積算単価仮単価
		{
			get
			{
				return this._積算単価仮単価;
			}
			set
			{
				if ((this._積算単価仮単価 != value))
				{
					this.SendPropertyChanging();
					this._積算単価仮単価 = value;
					this.SendPropertyChanged("積算単価仮単価");
				}
			}
		}
		
		/// <summary>
		/// IsForeignKey=true makes this the dependent end. The four ThisKey columns must match
		/// PackageDefinition's four OtherKey columns, and this link is the other end of
		/// PackageDefinition.PackageSpecification.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PackageDefinition_PackageSpecification", Storage="_PackageDefinition", ThisKey="種別ID,分類ID,名称ID,形状ID", OtherKey="種別ID,分類ID,名称ID,形状ID", IsForeignKey=true)]
		public PackageDefinition PackageDefinition
		{
			get
			{
				return this._PackageDefinition.Entity;
			}
			set
			{
				PackageDefinition previousValue = this._PackageDefinition.Entity;
				// The HasLoadedOrAssignedValue test lets a first assignment of null still run. For
				// example, on a new object, setting null leaves previous and value both null but
				// resets the keys and marks the reference as assigned, after which the key setters
				// throw on change.
				if (((previousValue != value) 
							|| (this._PackageDefinition.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removing this row from the old parent's
						// set, so the detach callback, which sets this property to null, finds
						// previous and new both null and returns at once.
						this._PackageDefinition.Entity = null;
						previousValue.PackageSpecification.Remove(this);
					}
					// The new parent is stored before it is added to its set. The attach callback
					// then sets this property to the same parent, meets the equality test and does
					// nothing, which stops the two ends from calling each other again.
					this._PackageDefinition.Entity = value;
					if ((value != null))
					{
						value.PackageSpecification.Add(this);
						// Key fields are written directly, not through their setters, because
						// those setters would throw now that the reference is assigned; as a
						// result no per-column change events fire. For example, a parent with 分類ID
						// 3 and 名称ID 7 gives this row 分類ID 3 and 名称ID 7.
						this._種別ID = value.種別ID;
						this._分類ID = value.分類ID;
						this._名称ID = value.名称ID;
						this._形状ID = value.形状ID;
					}
					else
					{
						// Detaching resets all four foreign key columns to their type defaults (0
						// for the ints). The row then points at no definition, while 規格 and ID
						// keep their values.
						this._種別ID = default(TypeId);
						this._分類ID = default(int);
						this._名称ID = default(int);
						this._形状ID = default(int);
					}
					this.SendPropertyChanged("PackageDefinition");
				}
			}
		}

		#region INotifyPropertyChangingEx

        /// <summary>
        /// Same notification pattern as in UnitsTable. Each entity class declares its own events
        /// and its own static args instance.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        protected virtual void SendPropertyChanging()
        {
            PropertyChangingEventHandler __handler = this.PropertyChanging;
            if ((__handler != null))
            {
                __handler(this, emptyChangingEventArgs);
            }
        }
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		#endregion

		#region INotifyPropertyChangedEx

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler __handler = this.PropertyChanged;
            if ((__handler != null))
            {
                __handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

		#endregion
	}
	/// <summary>
	///パッケージ定義マスター
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="tblパッケージ定義")]
	public class PackageDefinition : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// The four key fields are both this table's composite primary key and the foreign key to
		/// ShapeTable, so their setters are guarded by _ShapeTable.
		/// </summary>
		private TypeId _種別ID;
		private int _分類ID;
		private int _名称ID;
		private int _形状ID;
		private decimal _標準単価;
		private int _積算単位ID;
		private decimal _機械規格構成比;
		private decimal _労務規格構成比;
		private decimal _材料規格構成比;
		private GeneratePriceId _生成単価区分;
		/// <summary>
		/// Child specification rows matched on the four shared key columns; the constructor binds
		/// attach/detach callbacks to it.
		/// </summary>
		private EntitySet<PackageSpecification> _PackageSpecification;
		/// <summary>
		/// Reference to the ShapeTable row with the same four key values. Its setter copies those
		/// values into this row's key fields.
		/// </summary>
		private EntityRef<ShapeTable> _ShapeTable;

		public PackageDefinition()
		{
			// Binding the callbacks here means that adding to or removing from
			// PackageSpecification also rewrites the child's PackageDefinition reference, and
			// through it the child's four key columns.
			this._PackageSpecification = new EntitySet<PackageSpecification>(attach_PackageSpecification, detach_PackageSpecification);
			this._ShapeTable = default(EntityRef<ShapeTable>);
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
					// Blocked for the same reason as in PackageSpecification: once ShapeTable is
					// loaded or assigned, this key is owned by that reference.
					if (this._ShapeTable.HasLoadedOrAssignedValue)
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
					if (this._ShapeTable.HasLoadedOrAssignedValue)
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
					if (this._ShapeTable.HasLoadedOrAssignedValue)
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
					if (this._ShapeTable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._形状ID = value;
					this.SendPropertyChanged("形状ID");
				}
			}
		}
		
		/// <summary>
		/// 標準単価 and the three 構成比 columns below are unvalidated decimals; the setters only check
		/// whether the value changed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_標準単価")]
		public decimal 標準単価
		{
			get
			{
				return this._標準単価;
			}
			set
			{
				if ((this._標準単価 != value))
				{
					this.SendPropertyChanging();
					this._標準単価 = value;
					this.SendPropertyChanged("標準単価");
				}
			}
		}
		
		/// <summary>
		/// 積算単位ID is stored as an int with no association mapped here, so no row lookup or
		/// consistency check happens on assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_積算単位ID")]
		public int 積算単位ID
		{
			get
			{
				return this._積算単位ID;
			}
			set
			{
				if ((this._積算単位ID != value))
				{
					this.SendPropertyChanging();
					this._積算単位ID = value;
					this.SendPropertyChanged("積算単位ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_機械規格構成比")]
		public decimal 機械規格構成比
		{
			get
			{
				return this._機械規格構成比;
			}
			set
			{
				if ((this._機械規格構成比 != value))
				{
					this.SendPropertyChanging();
					this._機械規格構成比 = value;
					this.SendPropertyChanged("機械規格構成比");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_労務規格構成比")]
		public decimal 労務規格構成比
		{
			get
			{
				return this._労務規格構成比;
			}
			set
			{
				if ((this._労務規格構成比 != value))
				{
					this.SendPropertyChanging();
					this._労務規格構成比 = value;
					this.SendPropertyChanged("労務規格構成比");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_材料規格構成比")]
		public decimal 材料規格構成比
		{
			get
			{
				return this._材料規格構成比;
			}
			set
			{
				if ((this._材料規格構成比 != value))
				{
					this.SendPropertyChanging();
					this._材料規格構成比 = value;
					this.SendPropertyChanged("材料規格構成比");
				}
			}
		}
		
		/// <summary>
		/// The enum-typed 生成単価区分 is compared with != like the other columns, so setting the same
		/// member raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_生成単価区分")]
		public GeneratePriceId 生成単価区分
		{
			get
			{
				return this._生成単価区分;
			}
			set
			{
				if ((this._生成単価区分 != value))
				{
					this.SendPropertyChanging();
					this._生成単価区分 = value;
					this.SendPropertyChanged("生成単価区分");
				}
			}
		}
		
		/// <summary>
		/// The parent end of the same association named on PackageSpecification.PackageDefinition;
		/// both sides list the four key columns in the same order.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PackageDefinition_PackageSpecification", Storage="_PackageSpecification", ThisKey="種別ID,分類ID,名称ID,形状ID", OtherKey="種別ID,分類ID,名称ID,形状ID")]
		public EntitySet<PackageSpecification> PackageSpecification
		{
			get
			{
				return this._PackageSpecification;
			}
			set
			{
				this._PackageSpecification.Assign(value);
			}
		}
		
		/// <summary>
		/// Dependent end of ShapeTable_PackageDefinition. ShapeTable is assigned a single
		/// PackageDefinition here rather than a set, so the link is updated as two plain
		/// references.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ShapeTable_PackageDefinition", Storage="_ShapeTable", ThisKey="種別ID,分類ID,名称ID,形状ID", OtherKey="種別ID,分類ID,名称ID,形状ID", IsForeignKey=true)]
		public ShapeTable ShapeTable
		{
			get
			{
				return this._ShapeTable.Entity;
			}
			set
			{
				ShapeTable previousValue = this._ShapeTable.Entity;
				// Same guard as PackageSpecification.PackageDefinition: an unchanged target is
				// skipped unless the reference has never been loaded or assigned.
				if (((previousValue != value) 
							|| (this._ShapeTable.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing this side first means that when the old ShapeTable's
						// PackageDefinition is set to null, any change that reaches back here sees
						// an already-empty reference.
						this._ShapeTable.Entity = null;
						previousValue.PackageDefinition = null;
					}
					this._ShapeTable.Entity = value;
					if ((value != null))
					{
						// The back-reference is set after _ShapeTable.Entity, so a reciprocal call
						// that sets this ShapeTable again finds it unchanged and stops.
						value.PackageDefinition = this;
						this._種別ID = value.種別ID;
						this._分類ID = value.分類ID;
						this._名称ID = value.名称ID;
						this._形状ID = value.形状ID;
					}
					else
					{
						// With no ShapeTable the four key fields fall back to their defaults, and
						// this row's primary key changes with them.
						this._種別ID = default(TypeId);
						this._分類ID = default(int);
						this._名称ID = default(int);
						this._形状ID = default(int);
					}
					this.SendPropertyChanged("ShapeTable");
				}
			}
		}

		#region INotifyPropertyChangingEx

        /// <summary>
        /// Same notification pattern as the other two classes; the shared empty-name args instance
        /// belongs to this class alone.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        protected virtual void SendPropertyChanging()
        {
            PropertyChangingEventHandler __handler = this.PropertyChanging;
            if ((__handler != null))
            {
                __handler(this, emptyChangingEventArgs);
            }
        }
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		#endregion

		#region INotifyPropertyChangedEx

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler __handler = this.PropertyChanged;
            if ((__handler != null))
            {
                __handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

		#endregion
			
		/// <summary>
		/// Called by the EntitySet when a specification is added. The child's reference setter then
		/// copies this definition's four keys into it.
		/// </summary>
		private void attach_PackageSpecification(PackageSpecification entity)
		{
			this.SendPropertyChanging();
			entity.PackageDefinition = this;
		}
		
		/// <summary>
		/// Called when a specification leaves the set. Setting the child's reference to null resets
		/// its four foreign key columns to defaults.
		/// </summary>
		private void detach_PackageSpecification(PackageSpecification entity)
		{
			this.SendPropertyChanging();
			entity.PackageDefinition = null;
		}
	}
}
