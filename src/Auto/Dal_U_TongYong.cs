/*
 * Inserts one U_TongYong tree row from a Mod_U_TongYong model, writing all seven columns through
 * DbHelperSQLite.Instance with named parameters. The caller supplies s_id, for example from
 * Biz_Tree.TreeNode_AddChild with type "d". The caller also supplies Snote, which Biz_Tree's
 * delete and move code expects to be "d" followed by that s_id, such as "d301".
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
	/// 数据访问类:Dal_U_TongYong
	/// </summary>
	public class Dal_U_TongYong
	{
		public Dal_U_TongYong()
		{}

		#region  BasicMethod
		#endregion  BasicMethod

        #region  ExtensionMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Mod_U_TongYong model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into U_TongYong(");
            strSql.Append("s_id,p_id,SortID,Sitem,SContent,Snote,IsSystem)");
            strSql.Append(" values (");
            strSql.Append("@s_id,@p_id,@SortID,@Sitem,@SContent,@Snote,@IsSystem)");
            // Each array index lines up with its assignment below. Indexes 0, 1, 2 and 6 are
            // Int32, and the text columns at indexes 3 to 5 are AnsiString.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@s_id", DbType.Int32),
					new SQLiteParameter("@p_id", DbType.Int32),
					new SQLiteParameter("@SortID", DbType.Int32),
					new SQLiteParameter("@Sitem", DbType.AnsiString),
					new SQLiteParameter("@SContent", DbType.AnsiString),
					new SQLiteParameter("@Snote", DbType.AnsiString),
                    new SQLiteParameter("@IsSystem", DbType.Int32)};
            parameters[0].Value = model.s_id;
            parameters[1].Value = model.p_id;
            parameters[2].Value = model.SortID;
            parameters[3].Value = model.Sitem;
            parameters[4].Value = model.SContent;
            parameters[5].Value = model.Snote;
            parameters[6].Value = model.IsSystem;

            DbHelperSQLite.Instance.ExecuteSql(strSql.ToString(), parameters);
        }
        #endregion  ExtensionMethod
    }
}
