/*
 * Inserts one row into U_CellTag from a model, binding seven fields as SQLite parameters and
 * running the statement through the shared DbHelperSQLite.Instance.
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
	/// 数据访问类:Dal_U_CellTag
	/// </summary>
	public class Dal_U_CellTag
	{
		public Dal_U_CellTag()
		{}
		#region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Mod_U_CellTag model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into U_CellTag(");
            strSql.Append("s_id,p_id,SortID,Sitem,SContent,IsSystem,SNote)");
            strSql.Append(" values (");
            strSql.Append("@s_id,@p_id,@SortID,@Sitem,@SContent,@IsSystem,@SNote)");
            // Here IsSystem comes before SNote, unlike U_BaseInfo and U_PingYu, so index 5 holds
            // IsSystem and index 6 holds SNote; a reorder must move the assignments too.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@s_id", DbType.Int32),
					new SQLiteParameter("@p_id", DbType.Int32),
					new SQLiteParameter("@SortID", DbType.Int32),
					new SQLiteParameter("@Sitem", DbType.AnsiString),
					new SQLiteParameter("@SContent", DbType.AnsiString),
					new SQLiteParameter("@IsSystem", DbType.Int32),
					new SQLiteParameter("@SNote", DbType.AnsiString)};
            parameters[0].Value = model.s_id;
            parameters[1].Value = model.p_id;
            parameters[2].Value = model.SortID;
            parameters[3].Value = model.Sitem;
            parameters[4].Value = model.SContent;
            parameters[5].Value = model.IsSystem;
            parameters[6].Value = model.SNote;

            DbHelperSQLite.Instance.ExecuteSql(strSql.ToString(),parameters);
        }

		#endregion  BasicMethod
	}
}
