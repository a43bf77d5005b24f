/*
 * Runs SQL against the file named in ConnectionString through one shared Instance, so that string
 * must be set before the first call. Every method opens its own connection and disposes it before
 * returning. No connection or transaction is kept between calls, and a new ConnectionString takes
 * effect on the next call.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace DBUtility
{
	/// <summary>
	/// 数据访问基础类(基于SQLite)
	/// 调用者先把ConnectionString设为打开的工程文件,如 "Data Source=project.db"
	/// </summary>
	public class DbHelperSQLite
	{
		/// <summary>
		/// All callers share this one object, so changing ConnectionString redirects every later
		/// query in the process.
		/// </summary>
		public static readonly DbHelperSQLite Instance = new DbHelperSQLite();

		/// <summary>
		/// 数据库连接字符串
		/// </summary>
		public string ConnectionString { get; set; }

		#region  BasicMethod

		/// <summary>
		/// 执行SQL语句,返回影响的记录数
		/// </summary>
		public int ExecuteNonQuery(string SQLString)
		{
			// The example and the tests pass the whole schema.sql text here, with no parameters,
			// as one command.
			return ExecuteSql(SQLString);
		}

		/// <summary>
		/// 执行带参数的SQL语句,返回影响的记录数
		/// </summary>
		public int ExecuteSql(string SQLString, params SQLiteParameter[] cmdParms)
		{
			using (SQLiteConnection connection = new SQLiteConnection(ConnectionString))
			using (SQLiteCommand cmd = new SQLiteCommand(SQLString, connection))
			{
				// With no parameters given, params arrives as an empty array, so nothing is added.
				cmd.Parameters.AddRange(cmdParms);
				connection.Open();
				return cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// 执行查询,返回第一行第一列(无记录或值为NULL时返回null)
		/// </summary>
		public object GetSingle(string SQLString, params SQLiteParameter[] cmdParms)
		{
			using (SQLiteConnection connection = new SQLiteConnection(ConnectionString))
			using (SQLiteCommand cmd = new SQLiteCommand(SQLString, connection))
			{
				cmd.Parameters.AddRange(cmdParms);
				connection.Open();
				object obj = cmd.ExecuteScalar();
				// ExecuteScalar gives null when there is no row and DBNull for a NULL value. Both
				// come back as null.
				return Convert.IsDBNull(obj) ? null : obj;
			}
		}

		/// <summary>
		/// 执行查询,返回DataSet
		/// </summary>
		public DataSet ExecuteDataSet(string SQLString)
		{
			using (SQLiteConnection connection = new SQLiteConnection(ConnectionString))
			using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(SQLString, connection))
			{
				DataSet ds = new DataSet();
				// Fill copies the rows into the DataSet, so it stays readable after the connection
				// is disposed.
				adapter.Fill(ds);
				return ds;
			}
		}

		#endregion  BasicMethod
	}
}
