/*
 * Stores and queries rows of the FBFX table, whose rows point to a parent row through PID; the
 * rows with PID 0 are the ones GetLastORD reads. Each method builds parameterised SQL, fills the
 * SQLiteParameter array by position and runs it through the shared DbHelperSQLite.Instance. The
 * class holds no state between calls. The GetLast methods return the current largest ZID, child
 * ID, child Code or top-level ORD, which a caller can read before calling Add. Lookups return raw
 * scalars or strings, and the caller has to interpret them.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using DBUtility;//Please add references
using EngiNeerManage.Model.Auto;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace EngiNeerManage.DAL.Auto
{
	/// <summary>
	/// 数据访问类:Dal_FBFX
	/// </summary>
	public class Dal_FBFX
	{
		public Dal_FBFX()
		{}
		#region  BasicMethod

        /// <summary>
        /// 获得指定PID的子项数量
        /// </summary>
        public object CountPID(int pID)
        {
            Database db = DatabaseFactory.CreateDatabase();

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Count(*) from FBFX where PID=@PID");
            SQLiteParameter[] parameters = {					
					new SQLiteParameter("@PID", DbType.Int32)
                                           };
            // Count(*) always yields exactly one row, so a PID with no children gives 0 rather
            // than an empty result; the value comes back unconverted as object.
            parameters[0].Value = pID;
            return DbHelperSQLite.Instance.GetSingle(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Mod_FBFX model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into FBFX(");
            strSql.Append("ZID,ID,PID,ORD,Code,Name,JYPSL,FXSL,sele)");
            strSql.Append(" values (");
            strSql.Append("@ZID,@ID,@PID,@ORD,@Code,@Name,@JYPSL,@FXSL,@sele)");
            // The parameters are filled by index in the lines below, so the array order must match
            // the column list; adding a column means shifting every later index.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ZID", DbType.Int32),
					new SQLiteParameter("@ID", DbType.Int32),
					new SQLiteParameter("@PID", DbType.Int32),
					new SQLiteParameter("@ORD", DbType.Int32),
					new SQLiteParameter("@Code", DbType.AnsiString),
					new SQLiteParameter("@Name", DbType.AnsiString),
					new SQLiteParameter("@JYPSL", DbType.Int32),
					new SQLiteParameter("@FXSL", DbType.Int32),
					new SQLiteParameter("@sele", DbType.Int32)};
            parameters[0].Value = model.ZID;
            parameters[1].Value = model.ID;
            parameters[2].Value = model.PID;
            parameters[3].Value = model.ORD;
            parameters[4].Value = model.Code;
            parameters[5].Value = model.Name;
            parameters[6].Value = model.JYPSL;
            parameters[7].Value = model.FXSL;
            parameters[8].Value = model.sele;

            // No duplicate check is made here, so two calls with the same model try two identical
            // inserts, and any rejection comes only from the table itself.
            DbHelperSQLite.Instance.ExecuteSql(strSql.ToString(),parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int AddReturnId(Mod_FBFX model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into FBFX(");
            strSql.Append("ZID,ID,PID,ORD,Code,Name,JYPSL,FXSL,sele)");
            strSql.Append(" values (");
            strSql.Append("@ZID,@ID,@PID,@ORD,@Code,@Name,@JYPSL,@FXSL,@sele)");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ZID", DbType.Int32),
					new SQLiteParameter("@ID", DbType.Int32),
					new SQLiteParameter("@PID", DbType.Int32),
					new SQLiteParameter("@ORD", DbType.Int32),
					new SQLiteParameter("@Code", DbType.AnsiString),
					new SQLiteParameter("@Name", DbType.AnsiString),
					new SQLiteParameter("@JYPSL", DbType.Int32),
					new SQLiteParameter("@FXSL", DbType.Int32),
					new SQLiteParameter("@sele", DbType.Int32)};
            parameters[0].Value = model.ZID;
            parameters[1].Value = model.ID;
            parameters[2].Value = model.PID;
            parameters[3].Value = model.ORD;
            parameters[4].Value = model.Code;
            parameters[5].Value = model.Name;
            parameters[6].Value = model.JYPSL;
            parameters[7].Value = model.FXSL;
            parameters[8].Value = model.sele;

            DbHelperSQLite.Instance.ExecuteSql(strSql.ToString(), parameters);
            // Returns the ID the caller put in the model, not a value read back from the database;
            // a model with ID 5 returns 5.
            return model.ID;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(string Code)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from FBFX ");
            // Removes every row whose Code matches, whatever its PID; rows whose PID points at a
            // removed row are not touched by this statement.
            strSql.Append(" where Code=@Code ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@Code", DbType.AnsiString)			};
            parameters[0].Value = Code;
            DbHelperSQLite.Instance.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获得最大ZID
        /// </summary>
        public object GetLastZID()
        {
            Database db = DatabaseFactory.CreateDatabase();

            StringBuilder strSql = new StringBuilder();
            // There is no PID filter, so this reads the largest ZID across the whole table.
            strSql.Append("select ZID from FBFX order by ZID desc  LIMIT 1");
            return DbHelperSQLite.Instance.GetSingle(strSql.ToString());
        }

        /// <summary>
        /// 获得子项最大ID
        /// </summary>
        public string GetLastID(int PID)
        {
            Database db = DatabaseFactory.CreateDatabase();

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID from FBFX where PID=@PID order by ID desc  LIMIT 1");
            SQLiteParameter[] parameters = {					
					new SQLiteParameter("@PID", DbType.Int32)
                                           };
            parameters[0].Value = PID;
            // Convert.ToString turns a null or DBNull scalar into an empty string, so a caller
            // cannot tell "no children" from an empty ID.
            return Convert.ToString(DbHelperSQLite.Instance.GetSingle(strSql.ToString(), parameters));
        }

        /// <summary>
        /// 获得子项最大专业编码
        /// </summary>
        public string GetLastCode(int PID)
        {
            Database db = DatabaseFactory.CreateDatabase();

            StringBuilder strSql = new StringBuilder();
            // Picks the greatest code among the children, whatever their ORD.
            // Example: children (ORD 1, "0102") and (ORD 2, "0101") give "0102".
            strSql.Append("select Code from FBFX where PID=@PID order by Code desc LIMIT 1");
            SQLiteParameter[] parameters = {					
					new SQLiteParameter("@PID", DbType.Int32)
                                           };
            parameters[0].Value = PID;
            // Code is compared as text, so "9" sorts above "10"; as in GetLastID, a null scalar
            // becomes an empty string.
            return Convert.ToString(DbHelperSQLite.Instance.GetSingle(strSql.ToString(), parameters));
        }

        /// <summary>
        /// 获得最大ORD
        /// </summary>
        public string GetLastORD()
        {
            Database db = DatabaseFactory.CreateDatabase();

            StringBuilder strSql = new StringBuilder();
            // Only top-level rows (PID 0) are considered, so the ORD values of child rows never
            // affect the result.
            strSql.Append("select ORD from FBFX where PID=0 order by ORD desc LIMIT 1");
            return Convert.ToString(DbHelperSQLite.Instance.GetSingle(strSql.ToString()));
        }

        /// <summary>
        /// 获得第一个匹配的编码
        /// </summary>
        public string GetCode(string Name,int pid)
        {
            Database db = DatabaseFactory.CreateDatabase();
            StringBuilder strSql = new StringBuilder();
            // There is no ORDER BY, so when several names match under the same pid, SQLite decides
            // which Code is returned.
            strSql.Append("select  Code from FBFX where Name like @Name and pid=@pid  LIMIT 1");

            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@Name", DbType.String),
                    new SQLiteParameter("@pid", DbType.Int32)};
            // Wrapping the name in % gives a substring match, so "Beam" matches "Steel Beam 1"; a
            // null Name gives "%%", which matches any non-null Name, and % or _ inside Name act as
            // wildcards.
            parameters[0].Value = "%" + Name + "%";
            parameters[1].Value = pid;
       
            object obj = DbHelperSQLite.Instance.GetSingle(strSql.ToString(), parameters);
            if (obj != null)
                return obj.ToString();
            else
                return null;
             
            
        }
		#endregion  BasicMethod
	}
}
