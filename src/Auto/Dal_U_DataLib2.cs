/*
 * Writes single rows of U_DataLib2 through DbHelperSQLite.Instance and reports the table's largest
 * ID, mapping a Mod_U_DataLib model onto the table's columns. The model's PContent goes into the
 * PContent1 column. Add leaves ID for the table to fill, while Update and Delete find the row by
 * that ID. Biz_Query.Get_TreeItems2 reads the rows back by PNote.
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
	/// 数据访问类:Dal_U_DataLib2
	/// </summary>
	public class Dal_U_DataLib2
	{
		public Dal_U_DataLib2()
		{}
		#region  BasicMethod

        /// <summary>
        /// 获取最大编号。
        /// </summary>
        public string GetMaxID()
        {
            // MAX(ID) is NULL on an empty table. If GetSingle yields null or DBNull for it,
            // Convert.ToString returns an empty string rather than throwing.
            return Convert.ToString(DbHelperSQLite.Instance.GetSingle("select  MAX(ID) from U_DataLib2"));
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Mod_U_DataLib model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into U_DataLib2(");
            strSql.Append("PNote,PType,PContent1,PContent2,PExplan)");
            strSql.Append(" values (");
            strSql.Append("@PNote,@PType,@PContent1,@PContent2,@PExplan) ");

            // The order of this array must match the Value assignments below, which index it by
            // position. Index 2 is @PContent1 and takes model.PContent.
            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@PNote", DbType.AnsiString),
                    new SQLiteParameter("@PType", DbType.AnsiString),
                    new SQLiteParameter("@PContent1", DbType.AnsiString),
                    new SQLiteParameter("@PContent2", DbType.AnsiString),
                    new SQLiteParameter("@PExplan", DbType.AnsiString)};
            parameters[0].Value = model.PNote;
            parameters[1].Value = model.PType;
            parameters[2].Value = model.PContent;
            parameters[3].Value = model.PContent2;
            parameters[4].Value = model.PExplan;

            DbHelperSQLite.Instance.ExecuteSql(strSql.ToString(), parameters);
        }

        public void Update(Mod_U_DataLib model)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update U_DataLib2 set ");
                // Only the three content columns change, so PNote and PType keep their stored
                // values. An ID with no row updates nothing.
                strSql.Append("PContent1=@PContent1, ");
                strSql.Append("PContent2=@PContent2, ");
                strSql.Append("PExplan=@PExplan ");
                strSql.Append("where ID=@ID ");
                SQLiteParameter[] parameters = {
                    new SQLiteParameter("@PContent1", DbType.AnsiString),
                    new SQLiteParameter("@PContent2", DbType.AnsiString),
                    new SQLiteParameter("@PExplan", DbType.AnsiString),
                    new SQLiteParameter("@ID", DbType.Int32)};
                parameters[0].Value = model.PContent;
                parameters[1].Value = model.PContent2;
                parameters[2].Value = model.PExplan;
                parameters[3].Value = model.ID;

                DbHelperSQLite.Instance.ExecuteSql(strSql.ToString(), parameters);
            }
            catch(Exception)
            {
                throw;
            }
        }

        public void Delete(int ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from U_DataLib2 ");
            strSql.Append(" where ID=@ID ");
            // Deleting an ID that is not present removes no row and raises no SQL error.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ID", DbType.Int32)};
            parameters[0].Value = ID;

            DbHelperSQLite.Instance.ExecuteSql(strSql.ToString(), parameters);
        }

		#endregion  BasicMethod
	}
}
