/*
 * Inserts one row into U_BaseInfo by copying seven model fields into positional SQLite parameters
 * and running them through the shared DbHelperSQLite.Instance; the class holds no state.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using DBUtility;//Please add references
using EngiNeerManage.Model.Auto;

namespace EngiNeerManage.DAL.Auto
{
	/// <summary>
	/// 数据访问类:Dal_U_BaseInfo
	/// </summary>
	public class Dal_U_BaseInfo
	{
		public Dal_U_BaseInfo()
		{}
		#region  BasicMethod
        public void Add(Mod_U_BaseInfo model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into U_BaseInfo(");
            strSql.Append("s_id,p_id,SortID,Sitem,SContent,SNote,IsSystem)");
            strSql.Append(" values (");
            strSql.Append("@s_id,@p_id,@SortID,@Sitem,@SContent,@SNote,@IsSystem)");
            // Array order must match the column list, here SNote before IsSystem, because values
            // are assigned by index below; the text columns use AnsiString and the numeric ones
            // Int32.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@s_id", DbType.Int32),
					new SQLiteParameter("@p_id", DbType.Int32),
					new SQLiteParameter("@SortID", DbType.Int32),
					new SQLiteParameter("@Sitem", DbType.AnsiString),
					new SQLiteParameter("@SContent", DbType.AnsiString),
					new SQLiteParameter("@SNote", DbType.AnsiString),
					new SQLiteParameter("@IsSystem", DbType.Int32)};
            parameters[0].Value = model.s_id;
            parameters[1].Value = model.p_id;
            parameters[2].Value = model.SortID;
            parameters[3].Value = model.Sitem;
            parameters[4].Value = model.SContent;
            parameters[5].Value = model.SNote;
            parameters[6].Value = model.IsSystem;

            DbHelperSQLite.Instance.ExecuteSql(strSql.ToString(),parameters);
        }
		#endregion  BasicMethod
	}
}
