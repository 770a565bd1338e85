/*
 * Wraps an OLE DB connection to the Access file named by App.DbFilePath, plus a LINQ to SQL data
 * context built on that connection, and answers lookups keyed by type, category, name and shape.
 * Instances come only from GetInstance, and the caller owns them and must dispose them, which
 * releases both the connection and the context. Several lookups return deferred IQueryable
 * results, so callers must enumerate them while the instance is still alive.
 * GetHierarchicalCategoies opens its own short-lived instance to turn the flat category rows into
 * a four-level tree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows;
using ReCalcPackagePrice.Models;

namespace ReCalcPackagePrice.Models
{
    public class DbAccessor : Livet.NotificationObject, IDisposable
    {
        /// <summary>
        /// 接続に使用する、JETエンジンのバージョン
        /// </summary>
        const string PROVIDER = "Microsoft.Jet.OLEDB.4.0";

        /// <summary>
        /// The context is built on this connection in GetInstance. Neither field is replaced
        /// afterwards, and both are released together by Dispose(true).
        /// </summary>
        OleDbConnection conx;
        DataClassesDataContext dataContext;

        string dbFilePath;
        /// <summary>
        /// Assigned once by GetInstance. Reading it after Dispose throws ObjectDisposedException.
        /// </summary>
        public string DbFilePath
        {
            get
            {
                ThrowExceptionIfDisposed();
                return dbFilePath;
            }

            private set
            {
                dbFilePath = value;
            }
        }


        #region コンストラクタ、デストラクタ、Dispose関連処理

        /// <summary>
        /// Private, so every instance comes from GetInstance, which checks the file and wires up
        /// the connection and context.
        /// </summary>
        private DbAccessor()
        {
            InitializeDisposeFinalizePattern();
        }

        /// <summary>
        /// DBを開く
        /// </summary>
        /// <returns>成功した場合はインスタンス、失敗した場合はnull</returns>
        public static DbAccessor GetInstance(bool isConnectionOpen = false)
        {
            //DB電算プログラムのフォルダ設定から、PDFTPTN.mdbへの接続する

            string path = App.DbFilePath;
            // Both checks run before any object is created, so a blank path or a missing file
            // throws FileNotFoundException and leaves nothing to dispose.
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new FileNotFoundException(
                    "データベースファイルが指定されていません。"
                    );
            }
            if (!File.Exists(path))
            {
                throw new FileNotFoundException(
                    string.Format(
                    "指定されたファイルが存在しません。{0}{1}",
                    Environment.NewLine,
                    path
                    ));
            }

            DbAccessor dba = new DbAccessor();
            dba.DbFilePath = path;

            // The builder quotes values that need it, so a file path containing spaces or
            // semicolons still forms a valid connection string.
            OleDbConnectionStringBuilder sb = new OleDbConnectionStringBuilder();
            sb.DataSource = dba.DbFilePath;
            sb.Provider = DbAccessor.PROVIDER;
            dba.conx = new OleDbConnection(sb.ToString());
            dba.dataContext = new DataClassesDataContext(dba.conx);
            // By default the connection is left closed. LINQ to SQL opens a closed connection for
            // each query and closes it afterwards, so passing true only keeps a single connection
            // open for the instance's lifetime.
            if (dba.conx.State != ConnectionState.Open)
            {
                if (isConnectionOpen)
                {
                    dba.conx.Open();
                }
            }

            return dba;
        }

        /// <summary>
        /// The finalizer passes false, so it only marks the instance as disposed and never touches
        /// the connection or the context, which may already have been finalized.
        /// </summary>
        ~DbAccessor()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag is set before anything is released, so a second call returns at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            disposed = true;
            if (disposing)
            {
                conx.Dispose();
                dataContext.Dispose();
            }
        }

        /// <summary>
        /// このインスタンスが破棄されているかを返す
        /// </summary>
        /// <returns>破棄されている場合、true</returns>
        bool disposed;

        protected void ThrowExceptionIfDisposed()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        void InitializeDisposeFinalizePattern()
        {
            disposed = false;
        }

        #endregion

        /// <summary>
        /// 分類階層を表すTreeViewを生成する
        /// </summary>
        /// <param name="typeId">種別ID</param>
        /// <returns>TreeViewの要素</returns>
        public Category GetHierarchicalCategoies(TypeId typeId)
        {
            // The root's name and TypeId come from the requested type. A value outside the five
            // cases leaves them at their defaults, but the query below still runs.
            Category rootParent = new Category();
            switch (typeId)
            {
                case TypeId.UserData:
                    rootParent.Name = "ユーザーデータ";
                    rootParent.TypeId = TypeId.UserData;
                    break;
                case TypeId.KisoTanka:
                    rootParent.Name = "基礎単価";
                    rootParent.TypeId = TypeId.KisoTanka;
                    break;
                case TypeId.SekoTanka:
                    rootParent.Name = "施工単価";
                    rootParent.TypeId = TypeId.SekoTanka;
                    break;
                case TypeId.KeisanShiki:
                    rootParent.Name = "計算式";
                    rootParent.TypeId = TypeId.KeisanShiki;
                    break;
                case TypeId.PackageTeigi:
                    rootParent.Name = "パッケージ定義";
                    rootParent.TypeId = TypeId.PackageTeigi;
                    break;
            }


            // These hold the most recent node seen at each level. The rows arrive sorted by their
            // level IDs, so each child row comes after its parent and is attached to the last node
            // seen one level up.
            Category dai = new Category();

            Category chu = new Category();

            Category sho = new Category();

            Category sai = new Category();

            // This opens a separate accessor instead of using this instance. The deferred query is
            // fully enumerated inside the using block, before that accessor's context is disposed.
            using (DbAccessor dba = DbAccessor.GetInstance())
            {
                var categories = dba.GetCategories(typeId);
                foreach (CategoryTable c in categories) // n O(n)
                {
                    Category leaf = new Category()
                    {
                        TypeId = c.種別ID,
                        Name = c.分類名称,
                        CategoryKey = c.GetCategoryKey(),
                        HasDetails = c.LinksID,
                    };
                    // A category without details starts with an empty child collection. A category
                    // with details starts with Children unset.
                    if (!leaf.HasDetails)
                    {
                        leaf.Children = new Category();
                    }

                    // The level comes from which IDs are non-zero. For example, IDs (3,1,0,0) give
                    // a 中 node added under the last 大 node, and (3,1,2,0) give a 小 node under that
                    // 中 node. A row whose 大分類ID is 0 matches no branch and is skipped.
                    if ((c.大分類ID > 0) && (c.中分類ID == 0) && (c.小分類ID == 0) && (c.細分類ID == 0))
                    {
                        dai = leaf;
                        if (rootParent.Children == null)
                        {
                            rootParent.Children = new Category();
                        }
                        rootParent.Children.Add(dai);
                    }
                    else if ((c.大分類ID > 0) && (c.中分類ID > 0) && (c.小分類ID == 0) && (c.細分類ID == 0))
                    {
                        chu = leaf;
                        dai.Children.Add(chu);
                    }
                    else if ((c.大分類ID > 0) && (c.中分類ID > 0) && (c.小分類ID > 0) && (c.細分類ID == 0))
                    {
                        sho = leaf;
                        chu.Children.Add(sho);
                    }
                    else if ((c.大分類ID > 0) && (c.中分類ID > 0) && (c.小分類ID > 0) && (c.細分類ID > 0))
                    {
                        sai = leaf;
                        sho.Children.Add(sai);
                    }
                }
            }
            return rootParent;
        }


        /// <summary>
        /// テーブルから指定された種別IDに属する分類データを取得する
        /// </summary>
        /// <param name="typeId">種別ID（255を指定した場合は全てが返される）</param>
        /// <returns>分類テーブル</returns>
        IQueryable<CategoryTable> GetCategories(TypeId typeId)
        {
            // Only builds the query. It runs against dataContext when enumerated, so the caller
            // must iterate it before this accessor is disposed.
            ThrowExceptionIfDisposed();

            var query =
                from x in dataContext.CategoryTable
                where x.種別ID == typeId
                orderby x.種別ID, x.大分類ID, x.中分類ID, x.小分類ID, x.細分類ID
                select x;
            return query;
        }


        /// <summary>
        /// テーブルから全分類データを取得する
        /// </summary>
        /// <returns>分類テーブル</returns>
        IQueryable<CategoryTable> GetAllCategories()
        {
            ThrowExceptionIfDisposed();

            // Same ordering as GetCategories, without the type filter, so the rows come grouped by
            // 種別ID.
            var query =
                from x in dataContext.CategoryTable
                orderby x.種別ID, x.大分類ID, x.中分類ID, x.小分類ID, x.細分類ID
                select x;
            return query;
        }

        /// <summary>
        /// 指定された種別と分類に該当するテーブルを取得する
        /// </summary>
        /// <param name="typeId">種別</param>
        /// <param name="categoryKey">分類</param>
        /// <returns>テーブルオブジェクト</returns>
        public CategoryTable GetCategory(TypeId typeId, int categoryKey)
        {
            // The key packs four level IDs as base-215 digits, with 大 as the highest digit. For
            // example, 20015644 gives 細 = 20015644 % 215 = 4 and then 93096. It then gives 小 =
            // 93096 % 215 = 1 and then 433, then 中 = 433 % 215 = 3 and then 2, and finally 大 = 2.
            int radix = 215;

            int SaibunruiId = categoryKey % radix;
            int remainingKey = categoryKey / radix;

            int ShobunruiId = remainingKey % radix;
            remainingKey /= radix;

            int ChubunruiId = remainingKey % radix;
            remainingKey /= radix;

            // The final modulo keeps only one more digit, so any part of the key above four digits
            // is ignored.
            int DaibunruiId = remainingKey % radix;

            var category =
                from x in dataContext.CategoryTable
                where
                    x.種別ID == typeId &&
                    x.大分類ID == DaibunruiId &&
                    x.中分類ID == ChubunruiId &&
                    x.小分類ID == ShobunruiId &&
                    x.細分類ID == SaibunruiId
                select x;

            // Single throws InvalidOperationException when no category, or more than one, matches
            // the decoded IDs.
            return category.Single();
        }



        /// <summary>
        /// テーブルから、指定された種別と分類に属する名称一覧を取得する
        /// </summary>
        /// <param name="typeId">種別ID</param>
        /// <param name="categoryKey">分類ID</param>
        /// <returns>名称テーブルのリスト</returns>
        public List<NameTable> GetNames(TypeId typeId, int categoryKey)
        {
            ThrowExceptionIfDisposed();

            var result =
                from x in dataContext.NameTable
                where
                    x.種別ID == typeId &&
                    x.分類ID == categoryKey
                orderby x.種別ID, x.分類ID, x.名称順序, x.名称ID
                select x;

            // ToList runs the query at once, so the returned list stays usable after this accessor
            // is disposed.
            return result.ToList();
        }

        /// <summary>
        /// 名称を返す
        /// </summary>
        /// <param name="typeId">種別ID</param>
        /// <param name="categoryKey">分類</param>
        /// <param name="nameId">名称ID</param>
        /// <returns>名称テーブル</returns>
        public NameTable GetName(TypeId typeId, int categoryKey, int nameId)
        {
            ThrowExceptionIfDisposed();

            var query =
                from x in dataContext.NameTable
                where
                    x.種別ID == typeId &&
                    x.分類ID == categoryKey &&
                    x.名称ID == nameId
                select x;

            // Count runs its own query before Single repeats the lookup. No match gives
            // ArgumentException here, while duplicate rows reach Single and throw
            // InvalidOperationException.
            if (query.Count() == 0)
            {
                throw new ArgumentException(
                    string.Format("指定された名称が存在しません。")
                    );
            }

            return query.Single();
        }



        /// <summary>
        /// テーブルから、指定された種別・分類・名称に属する形状一覧を取得する
        /// </summary>
        /// <param name="typeId">種別ID</param>
        /// <param name="categoryKey">分類ID</param>
        /// <param name="nameId">名称</param>
        /// <returns>形状テーブルのリスト</returns>
        public IQueryable<ShapeTable> GetShapes(TypeId typeId, int categoryKey, int nameId)
        {
            ThrowExceptionIfDisposed();

            var result =
                from x in dataContext.ShapeTable
                where
                    x.種別ID == typeId &&
                    x.分類ID == categoryKey &&
                    x.名称ID == nameId
                orderby x.種別ID, x.分類ID, x.名称ID, x.形状順序, x.形状ID
                select x;

            // Deferred. Shapes come ordered by their display order and then by 形状ID, and the query
            // runs only when the caller enumerates it.
            return result;
        }

        /// <summary>
        /// テーブルから、指定された種別・分類・名称・形状のテーブルを取得する
        /// </summary>
        /// <param name="typeId">種別ID</param>
        /// <param name="categoryKey">分類ID</param>
        /// <param name="nameId">名称ID</param>
        /// <param name="shapeId">形状ID</param>
        /// <returns>形状テーブル</returns>
        public ShapeTable GetShape(TypeId typeId, int categoryKey, int nameId, int shapeId)
        {
            ThrowExceptionIfDisposed();

            var query =
                from x in dataContext.ShapeTable
                where
                    x.種別ID == typeId &&
                    x.分類ID == categoryKey &&
                    x.名称ID == nameId &&
                    x.形状ID == shapeId
                select x;

            // Single throws when the shape is absent or appears more than once.
            return query.Single();
        }


        /// <summary>
        /// 指定された種別・分類・名称・形状に該当するパッケージ設定定義を返す
        /// </summary>
        /// <param name="typeId">種別</param>
        /// <param name="categoryKey">分類</param>
        /// <param name="nameId">名称</param>
        /// <param name="shapeId">形状</param>
        /// <returns></returns>
        public PackageDefinition GetPackageDefinitions(TypeId typeId, int categoryKey, int nameId, int shapeId)
        {
            ThrowExceptionIfDisposed();

            var result =
                from x in dataContext.PackageDefinition
                where
                    x.種別ID == typeId &&
                    x.分類ID == categoryKey &&
                    x.名称ID == nameId &&
                    x.形状ID == shapeId
                select x;

            // Exactly one definition must exist for the four keys; otherwise Single throws.
            return result.Single();
        }




        /// <summary>
        /// 指定された種別・分類・名称・形状に該当する単価を返す
        /// </summary>
        /// <param name="typeId">種別</param>
        /// <param name="categoryKey">分類</param>
        /// <param name="nameId">名称</param>
        /// <param name="shapeId">形状</param>
        /// <param name="priceType">単価種別</param>
        /// <returns></returns>
        public UnitPriceTable GetUnitPrice(TypeId typeId, int categoryKey, int nameId, int shapeId, int priceType)
        {
            ThrowExceptionIfDisposed();

            var result =
                from x in dataContext.UnitPriceTable
                where
                    x.種別ID == typeId &&
                    x.分類ID == categoryKey &&
                    x.名称ID == nameId &&
                    x.形状ID == shapeId &&
                    x.単価種類ID == priceType
                select x;

            // SingleOrDefault returns null when no price of this type exists. Any exception, such
            // as one from duplicate rows, is shown in a message box and then rethrown unchanged to
            // the caller.
            try
            {
                return result.SingleOrDefault();
            }
            catch (Exception e)
            {
                MessageBox.Show(
                    e.Message,
                    "Error",
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand
                    );
                throw;
            }
        }



        /// <summary>
        /// 指定された種別・分類・名称・形状に該当する施工単価を返す
        /// </summary>
        /// <param name="typeId">種別</param>
        /// <param name="categoryKey">分類</param>
        /// <param name="nameId">名称</param>
        /// <param name="shapeId">形状</param>
        /// <returns></returns>
        public IQueryable<ConstructionPriceTable> GetConstructionPrice(TypeId typeId, int categoryKey, int nameId, int shapeId)
        {
            ThrowExceptionIfDisposed();

            var result =
                from x in dataContext.ConstructionPriceTable
                where
                    x.種別ID == typeId &&
                    x.分類ID == categoryKey &&
                    x.名称ID == nameId &&
                    x.形状ID == shapeId
                select x;

            // Deferred and may yield several rows for the same four keys. The caller must
            // enumerate it before disposing this accessor.
            return result;
        }
    }
}
