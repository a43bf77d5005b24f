/*
 * Declares a data-access class holding only an empty constructor and empty regions; no SQL runs
 * here, and Biz_Query reads U_CommonWords directly.
 */
using System.Data.SQLite;
using DBUtility;//Please add references
using EngiNeerManage.Model.Auto;

namespace EngiNeerManage.DAL.Auto
{
	/// <summary>
	/// 数据访问类:Dal_U_CommonWords
	/// </summary>
	public class Dal_U_CommonWords
	{
		public Dal_U_CommonWords()
		{}

		#region  BasicMethod
		#endregion  BasicMethod

        #region  ExtensionMethod
        #endregion  ExtensionMethod
    }
}
