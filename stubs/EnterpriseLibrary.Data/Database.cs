// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data, which no registry serves. It holds only
// the two members that src calls: the class Database and DatabaseFactory.CreateDatabase(). The data
// access goes through DBUtility.DbHelperSQLite, so Database has no work of its own here.
namespace Microsoft.Practices.EnterpriseLibrary.Data
{
	/// <summary>
	/// 数据库对象
	/// </summary>
	public class Database
	{
	}

	/// <summary>
	/// 创建数据库对象
	/// </summary>
	public static class DatabaseFactory
	{
		public static Database CreateDatabase()
		{
			return new Database();
		}
	}
}
