using System.Data.SQLite;
using DBUtility;//Please add references
using EngiNeerManage.Model.Auto;

namespace EngiNeerManage.DAL.Auto
{
	/// <summary>
	/// 数据访问类:Dal_U_FangAnList
	/// </summary>
	public class Dal_U_FangAnList
	{
		/// <summary>
		/// Has no members beyond the constructor, so creating one does not touch the database.
		/// </summary>
		public Dal_U_FangAnList()
		{}
		#region  BasicMethod

		#endregion  BasicMethod
	}
}
