/*
 * Maps two database tables for LINQ to SQL: UnitPriceTable rows keyed by 種別ID, 分類ID, 名称ID, 形状ID
 * and 単価種類ID, and ConstructionPriceTable rows keyed by the same four IDs plus 複合ID. Each row can
 * point up to a ShapeTable row through its own four IDs. A ConstructionPriceTable row also owns
 * child sets of UnitPriceTable rows and of other ConstructionPriceTable rows whose four IDs equal
 * its Links columns. Setters raise PropertyChanging before and PropertyChanged after a real
 * change, which lets a change-tracking DataContext see edits. Key columns must be settled before a
 * parent reference is loaded or assigned; assigning a parent instead copies the parent's IDs into
 * them.
 */
namespace ReCalcPackagePrice
{
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

	/// <summary>
	/// Row of tbl基礎単価 holding 定価, 歩掛 and 原価; its first four key columns serve as the foreign key to
	/// both the ConstructionPriceTable parent and the ShapeTable parent, so the two references
	/// share the same columns.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="tbl基礎単価")]
	public class UnitPriceTable : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single static args object with an empty property name is reused for every
		/// PropertyChanging raise, so no allocation is made per set, but listeners are never told
		/// which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private TypeId _種別ID;
		
		private int _分類ID;
		
		private int _名称ID;

		private int _形状ID;

		private int _単価種類ID;

		private decimal _単価;

		private decimal _歩掛;

		private decimal _原価;

		/// <summary>
		/// Starts as the default struct, neither loaded nor assigned; HasLoadedOrAssignedValue
		/// becomes true once the context loads it or a setter assigns it, even when the assigned
		/// value is null.
		/// </summary>
		private EntityRef<ConstructionPriceTable> _ConstructionPrice;

        private EntityRef<ShapeTable> _ShapeTable;

		public UnitPriceTable()
		{
			this._ConstructionPrice = default(EntityRef<ConstructionPriceTable>);
            this._ShapeTable = default(EntityRef<ShapeTable>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_種別ID", IsPrimaryKey=true)]
        public TypeId 種別ID
		{
			get
			{
				return this._種別ID;
			}
			// Throws while either parent reference is loaded or assigned, because these columns
			// are the foreign key and changing them alone would leave the reference pointing at a
			// row with other IDs; to move the row, reassign the parent, which rewrites the key
			// fields directly.
			set
			{
				if ((this._種別ID != value))
				{
                    if (this._ConstructionPrice.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    else if (this._ShapeTable.HasLoadedOrAssignedValue) 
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
			// Same guard as 種別ID: fails once either parent reference is loaded or assigned.
			set
			{
				if ((this._分類ID != value))
				{
					if (this._ConstructionPrice.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    else if (this._ShapeTable.HasLoadedOrAssignedValue)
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
			// Same guard as 種別ID.
			set
			{
				if ((this._名称ID != value))
				{
					if (this._ConstructionPrice.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    else if (this._ShapeTable.HasLoadedOrAssignedValue)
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
			// Same guard as 種別ID.
			set
			{
				if ((this._形状ID != value))
				{
					if (this._ConstructionPrice.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    else if (this._ShapeTable.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }

					this.SendPropertyChanging();
					this._形状ID = value;
					this.SendPropertyChanged("形状ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_単価種類ID", IsPrimaryKey=true)]
		public int 単価種類ID
		{
			get
			{
				return this._単価種類ID;
			}
			// Part of the primary key but of neither foreign key, so no parent-reference guard is
			// needed here.
			set
			{
				if ((this._単価種類ID != value))
				{
					this.SendPropertyChanging();
					this._単価種類ID = value;
					this.SendPropertyChanged("単価種類ID");
				}
			}
		}
		
		/// <summary>
		/// Exposed as 定価 but backed by _単価 and the 単価 column; change notifications carry the
		/// property name 定価, not the column name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_単価")]
		public decimal 定価
		{
			get
			{
				return this._単価;
			}
			set
			{
				if ((this._単価 != value))
				{
					this.SendPropertyChanging();
					this._単価 = value;
					this.SendPropertyChanged("定価");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_歩掛")]
		public decimal 歩掛
		{
			get
			{
				return this._歩掛;
			}
			set
			{
				if ((this._歩掛 != value))
				{
					this.SendPropertyChanging();
					this._歩掛 = value;
					this.SendPropertyChanged("歩掛");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_原価")]
		public decimal 原価
		{
			get
			{
				return this._原価;
			}
			set
			{
				if ((this._原価 != value))
				{
					this.SendPropertyChanging();
					this._原価 = value;
					this.SendPropertyChanged("原価");
				}
			}
		}

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "ConstructionPriceTable_UnitPriceTable", Storage = "_ConstructionPrice", ThisKey = "種別ID,分類ID,名称ID,形状ID", OtherKey = "Links種別ID,Links分類ID,Links名称ID,Links形状ID", IsForeignKey = true)]
        public ConstructionPriceTable ConstructionPriceTable
        {
            get
            {
                return this._ConstructionPrice.Entity;
            }
            set
            {
                ConstructionPriceTable previousValue = this._ConstructionPrice.Entity;
                // Runs on a real change and also on the first assignment of any value, including
                // null before anything was loaded, so the reference ends up marked as assigned.
                if (((previousValue != value)
                            || (this._ConstructionPrice.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._ConstructionPrice.Entity = null;
                        previousValue.UnitPriceTable.Remove(this);
                    }
                    this._ConstructionPrice.Entity = value;
                    if ((value != null))
                    {
                        value.UnitPriceTable.Add(this);
                        // Key fields are written directly, bypassing the guarded setters that
                        // would throw now and raising no per-column notifications; for example a
                        // parent whose Links分類ID is 3 leaves this row's 分類ID at 3. The parent's
                        // Links values are copied, not its own key.
                        this._種別ID = value.Links種別ID;
                        this._分類ID = value.Links分類ID;
                        this._名称ID = value.Links名称ID;
                        this._形状ID = value.Links形状ID;
                    }
                    else
                    {
                        // Detaching resets all four key fields to TypeId.UserData and zeros.
                        this._種別ID = TypeId.UserData;
                        this._分類ID = default(int);
                        this._名称ID = default(int);
                        this._形状ID = default(int);
                    }
                    this.SendPropertyChanged("ConstructionPriceTable");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "ShapeTable_UnitPriceTable", Storage = "_ShapeTable", ThisKey = "種別ID,分類ID,名称ID,形状ID", OtherKey = "種別ID,分類ID,名称ID,形状ID", IsForeignKey = true)]
        public ShapeTable ShapeTable
        {
            get 
            {
                return this._ShapeTable.Entity; 
            }
            set 
            {
                global::ReCalcPackagePrice.ShapeTable previousValue = this._ShapeTable.Entity;
                // Same pattern as ConstructionPriceTable: clear own reference, leave the old shape
                // row's set, join the new one, then copy keys.
                if (((previousValue != value) || (this._ShapeTable.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._ShapeTable.Entity = null;
                        previousValue.UnitPriceTable.Remove(this);
                    }
                    this._ShapeTable.Entity = value;
                    if ((value != null))
                    {
                        value.UnitPriceTable.Add(this);
                        // Copies the shape row's own four IDs into the same fields the
                        // ConstructionPriceTable reference writes, so whichever parent is assigned
                        // last decides the key.
                        this._種別ID = value.種別ID;
                        this._分類ID = value.分類ID;
                        this._名称ID = value.名称ID;
                        this._形状ID = value.形状ID;
                    }
                    else
                    {
                        this._種別ID = TypeId.UserData;
                        this._分類ID = default(int);
                        this._名称ID = default(int);
                        this._形状ID = default(int);
                    }
                    this.SendPropertyChanged("ShapeTable");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before every field change; because of the shared empty-name args, listeners only
		/// learn that something on this row is changing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds fresh args each call carrying the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Row of tbl施工単価 with 数量, 単価種類ID, 計算式対象フラグ and 仮単価. Its own four IDs are the foreign key to a
	/// ShapeTable row and to a parent ConstructionPriceTable, while its four Links columns are the
	/// values its children match on.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="tbl施工単価")]
	public class ConstructionPriceTable : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private TypeId _種別ID;
		
		private int _分類ID;
		
		private int _名称ID;
		
		private int _形状ID;
		
		/// <summary>
		/// Fifth part of the primary key and part of no association, so rows that differ only in
		/// 複合ID share the same parents.
		/// </summary>
		private int _複合ID;
		
		/// <summary>
		/// The four Links values are what UnitPriceTable rows and child ConstructionPriceTable rows
		/// copy into their own IDs when this row is assigned as their parent.
		/// </summary>
		private TypeId _Links種別ID;
		
		private int _Links分類ID;
		
		private int _Links名称ID;

		private int _Links形状ID;
		
		private decimal _数量;
		
		private int _単価種類ID;

        private bool _計算式対象フラグ;

		private decimal _仮単価;

        /// <summary>
        /// Child UnitPriceTable rows whose 種別ID to 形状ID equal this row's Links values; the add and
        /// remove callbacks keep each child's back-reference in step.
        /// </summary>
        private EntitySet<UnitPriceTable> _UnitPriceTable;

		/// <summary>
		/// Children in the self-association; on each child the matching reference is
		/// ConstructionPrice1.
		/// </summary>
		private EntitySet<ConstructionPriceTable> _ConstructionPrice2;

		/// <summary>
		/// Parent in the self-association: the row whose Links values equal this row's own four
		/// IDs.
		/// </summary>
		private EntityRef<ConstructionPriceTable> _ConstructionPrice1;

        private EntityRef<ShapeTable> _ShapeTable;

		public ConstructionPriceTable()
		{
			// The callbacks run whenever an entity is added to or removed from the set.
			this._UnitPriceTable = new EntitySet<UnitPriceTable>(new Action<UnitPriceTable>(this.attach_UnitPriceTable), new Action<UnitPriceTable>(this.detach_UnitPriceTable));
			this._ConstructionPrice2 = new EntitySet<ConstructionPriceTable>(new Action<ConstructionPriceTable>(this.attach_ConstructionPrice2), new Action<ConstructionPriceTable>(this.detach_ConstructionPrice2));
			this._ConstructionPrice1 = default(EntityRef<ConstructionPriceTable>);
            this._ShapeTable = default(EntityRef<ShapeTable>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_種別ID", IsPrimaryKey=true)]
		public TypeId 種別ID
		{
			get
			{
				return this._種別ID;
			}
			// Guarded against both ConstructionPrice1 and ShapeTable, the two references these
			// columns feed.
			set
			{
				if ((this._種別ID != value))
				{
					if (this._ConstructionPrice1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    else if (this._ShapeTable.HasLoadedOrAssignedValue)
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
			// Same guard as 種別ID.
			set
			{
				if ((this._分類ID != value))
				{
					if (this._ConstructionPrice1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    else if (this._ShapeTable.HasLoadedOrAssignedValue)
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
			// Same guard as 種別ID.
			set
			{
				if ((this._名称ID != value))
				{
					if (this._ConstructionPrice1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    else if (this._ShapeTable.HasLoadedOrAssignedValue)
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
			// Same guard as 種別ID.
			set
			{
				if ((this._形状ID != value))
				{
					if (this._ConstructionPrice1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    else if (this._ShapeTable.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }

					this.SendPropertyChanging();
					this._形状ID = value;
					this.SendPropertyChanged("形状ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_複合ID", IsPrimaryKey=true)]
		public int 複合ID
		{
			get
			{
				return this._複合ID;
			}
			// Not part of any foreign key, so no guard.
			set
			{
				if ((this._複合ID != value))
				{
					this.SendPropertyChanging();
					this._複合ID = value;
					this.SendPropertyChanged("複合ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Links種別ID")]
		public TypeId Links種別ID
		{
			get
			{
				return this._Links種別ID;
			}
			// Links setters have no guard: children already attached keep the IDs they copied
			// earlier and are not updated when these change.
			set
			{
				if ((this._Links種別ID != value))
				{
					this.SendPropertyChanging();
					this._Links種別ID = value;
					this.SendPropertyChanged("Links種別ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Links分類ID")]
		public int Links分類ID
		{
			get
			{
				return this._Links分類ID;
			}
			set
			{
				if ((this._Links分類ID != value))
				{
					this.SendPropertyChanging();
					this._Links分類ID = value;
					this.SendPropertyChanged("Links分類ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Links名称ID")]
		public int Links名称ID
		{
			get
			{
				return this._Links名称ID;
			}
			set
			{
				if ((this._Links名称ID != value))
				{
					this.SendPropertyChanging();
					this._Links名称ID = value;
					this.SendPropertyChanged("Links名称ID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Links形状ID")]
		public int Links形状ID
		{
			get
			{
				return this._Links形状ID;
			}
			set
			{
				if ((this._Links形状ID != value))
				{
					this.SendPropertyChanging();
					this._Links形状ID = value;
					this.SendPropertyChanged("Links形状ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_数量")]
		public decimal 数量
		{
			get
			{
				return this._数量;
			}
			set
			{
				if ((this._数量 != value))
				{
					this.SendPropertyChanging();
					this._数量 = value;
					this.SendPropertyChanged("数量");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_単価種類ID")]
		public int 単価種類ID
		{
			get
			{
				return this._単価種類ID;
			}
			set
			{
				if ((this._単価種類ID != value))
				{
					this.SendPropertyChanging();
					this._単価種類ID = value;
					this.SendPropertyChanged("単価種類ID");
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_計算式対象フラグ")]
        public bool 計算式対象フラグ
        {
            get
            {
                return this._計算式対象フラグ;
            }
            set
            {
                if ((this._計算式対象フラグ != value))
                {
                    this.SendPropertyChanging();
                    this._計算式対象フラグ = value;
                    this.SendPropertyChanged("計算式対象フラグ");
                }
            }
        }

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_仮単価")]
		public decimal 仮単価
		{
			get
			{
				return this._仮単価;
			}
			set
			{
				if ((this._仮単価 != value))
				{
					this.SendPropertyChanging();
					this._仮単価 = value;
					this.SendPropertyChanged("仮単価");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ConstructionPriceTable_UnitPriceTable", Storage="_UnitPriceTable", ThisKey="Links種別ID,Links分類ID,Links名称ID,Links形状ID", OtherKey="種別ID,分類ID,名称ID,形状ID")]
		public EntitySet<UnitPriceTable> UnitPriceTable
		{
			get
			{
				return this._UnitPriceTable;
			}
			set
			{
				// Assign replaces the set's contents instead of replacing the field, so the
				// property keeps returning the same EntitySet instance with its callbacks.
				this._UnitPriceTable.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ConstructionPriceTable_ConstructionPriceTable", Storage="_ConstructionPrice2", ThisKey="Links種別ID,Links分類ID,Links名称ID,Links形状ID", OtherKey="種別ID,分類ID,名称ID,形状ID")]
		public EntitySet<ConstructionPriceTable> ConstructionPriceTable1
		{
			get
			{
				return this._ConstructionPrice2;
			}
			set
			{
				// Same contents-replacing Assign as UnitPriceTable.
				this._ConstructionPrice2.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ConstructionPriceTable_ConstructionPriceTable", Storage="_ConstructionPrice1", ThisKey="種別ID,分類ID,名称ID,形状ID", OtherKey="Links種別ID,Links分類ID,Links名称ID,Links形状ID", IsForeignKey=true)]
		public ConstructionPriceTable ConstructionPrice1
		{
			get
			{
				return this._ConstructionPrice1.Entity;
			}
			set
			{
				ConstructionPriceTable previousValue = this._ConstructionPrice1.Entity;
				// Same first-assignment rule as the other references.
				if (((previousValue != value) 
							|| (this._ConstructionPrice1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove so the detach_ConstructionPrice2 callback on the
						// old parent, which sets this property to null, finds no change and does
						// not recurse.
						this._ConstructionPrice1.Entity = null;
						previousValue.ConstructionPriceTable1.Remove(this);
					}
					this._ConstructionPrice1.Entity = value;
					if ((value != null))
					{
						// The attach_ConstructionPrice2 callback reassigns this same parent, which
						// is already stored, so it does nothing.
						value.ConstructionPriceTable1.Add(this);
						// The parent's Links values become this row's four IDs; ShapeTable writes
						// the same fields, so the last parent assigned wins.
						this._種別ID = value.Links種別ID;
						this._分類ID = value.Links分類ID;
						this._名称ID = value.Links名称ID;
						this._形状ID = value.Links形状ID;
					}
					else
					{
                        // Detaching resets the four IDs to TypeId.UserData and zeros.
                        this._種別ID = TypeId.UserData;
						this._分類ID = default(int);
						this._名称ID = default(int);
						this._形状ID = default(int);
					}
					this.SendPropertyChanged("ConstructionPrice1");
				}
			}
		}

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "ShapeTable_ConstructionPriceTable", Storage = "_ShapeTable", ThisKey = "種別ID,分類ID,名称ID,形状ID", OtherKey = "種別ID,分類ID,名称ID,形状ID", IsForeignKey = true)]
        public ShapeTable ShapeTable
        {
            get 
            { 
                return this._ShapeTable.Entity; 
            }
            set 
            {
                global::ReCalcPackagePrice.ShapeTable previousValue = this._ShapeTable.Entity;
                // Follows the same order as ConstructionPrice1: own reference cleared before
                // leaving the old shape row's set, then set, added, and keys copied.
                if (((previousValue != value) || (this._ShapeTable.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();

                    if ((previousValue != null))
                    {
                        this._ShapeTable.Entity = null;
                        previousValue.ConstructionPriceTable.Remove(this);
                    }
                    this._ShapeTable.Entity = value;
                    if ((value != null))
                    {
                        value.ConstructionPriceTable.Add(this);
                        // Takes the shape row's own four IDs, overwriting any copied from
                        // ConstructionPrice1.
                        this._種別ID = value.種別ID;
                        this._分類ID = value.分類ID;
                        this._名称ID = value.名称ID;
                        this._形状ID = value.形状ID;
                    }
                    else
                    {
                        this._種別ID = TypeId.UserData;
                        this._分類ID = default(int);
                        this._名称ID = default(int);
                        this._形状ID = default(int);
                    }
                    this.SendPropertyChanged("ShapeTable");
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
		
		/// <summary>
		/// Run by _UnitPriceTable on add: this parent raises PropertyChanging, then the child's
		/// setter stores the reference and copies this row's Links IDs into the child's key.
		/// </summary>
		private void attach_UnitPriceTable(UnitPriceTable entity)
		{
			this.SendPropertyChanging();
			entity.ConstructionPriceTable = this;
		}
		
		/// <summary>
		/// Run on removal: the child's setter drops the reference and resets its key to
		/// TypeId.UserData and zeros.
		/// </summary>
		private void detach_UnitPriceTable(UnitPriceTable entity)
		{
			this.SendPropertyChanging();
			entity.ConstructionPriceTable = null;
		}
		
		/// <summary>
		/// Run by _ConstructionPrice2 on add; the child copies this row's Links IDs through its
		/// ConstructionPrice1 setter.
		/// </summary>
		private void attach_ConstructionPrice2(ConstructionPriceTable entity)
		{
			this.SendPropertyChanging();
			entity.ConstructionPrice1 = this;
		}
		
		/// <summary>
		/// Run on removal; the child's ConstructionPrice1 setter resets its four IDs.
		/// </summary>
		private void detach_ConstructionPrice2(ConstructionPriceTable entity)
		{
			this.SendPropertyChanging();
			entity.ConstructionPrice1 = null;
		}
	}
}
