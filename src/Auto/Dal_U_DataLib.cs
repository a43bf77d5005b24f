/*
 * Writes U_DataLib rows holding PNote, PType and PContent, and removes them again by PNote, in
 * both cases through parameterised SQL sent to DbHelperSQLite.Instance.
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
	/// 数据访问类:Dal_U_DataLib
	/// </summary>
	public class Dal_U_DataLib
	{
		public Dal_U_DataLib()
		{}
		#region  BasicMethod
        public void Add(Mod_U_DataLib model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into U_DataLib(");
            strSql.Append("PNote,PType,PContent)");
            strSql.Append(" values (");
            strSql.Append("@PNote,@PType,@PContent)");
            // Only these three columns are inserted, so any other column in the table gets
            // whatever the table gives it by default.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@PNote", DbType.AnsiString),
					new SQLiteParameter("@PType", DbType.AnsiString),
					new SQLiteParameter("@PContent", DbType.AnsiString)};
            parameters[0].Value = model.PNote;
            parameters[1].Value = model.PType;
            parameters[2].Value = model.PContent;

            DbHelperSQLite.Instance.ExecuteSql(strSql.ToString(),parameters);
        }

        public void DeleteByPNote(string pnote)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from U_DataLib ");
            // Every row with an equal PNote is removed, so several rows added under one PNote all
            // go at once; a PNote with no rows changes nothing.
            strSql.Append(" where PNote=@pnote ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@pnote", DbType.String)			};
            parameters[0].Value = pnote;
            DbHelperSQLite.Instance.ExecuteSql(strSql.ToString(), parameters);
        }
		#endregion  BasicMethod
	}
}
