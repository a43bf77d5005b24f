/*
 * Opens the SQLite project file named by the first argument, running schema.sql first only when
 * that file did not exist yet. It then builds a top node with two children in tree type "a", using
 * Biz_Tree for new ids and Dal_U_BaseInfo to store each row. It saves info text for the top node,
 * prints every load "1" row, and prints that info back.
 */
using System;
using System.Data;
using System.IO;
using DBUtility;
using EngiNeerManage.DAL.Auto;
using EngiNeerManage.DAL.Biz;
using EngiNeerManage.Model.Auto;

namespace EngiNeerManage.Example
{
	/// <summary>
	/// 调用者示例: opens the project file named on the command line and builds a small tree in it
	/// </summary>
	class Program
	{
		static void Main(string[] args)
		{
			// File.Exists has to be checked before any connection opens, because opening a SQLite
			// connection creates a missing file.
			bool isNew = !File.Exists(args[0]);
			DbHelperSQLite.Instance.ConnectionString = "Data Source=" + args[0];
			if (isNew)
			{
				DbHelperSQLite.Instance.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "DBUtility", "schema.sql")));
			}

			Biz_Tree tree = new Biz_Tree();
			Dal_U_BaseInfo dal = new Dal_U_BaseInfo();
			// Parent 0 asks for a top-level id, so on a new file top is 1.
			int top = tree.TreeNode_AddChild("a", 0);
			AddNode(dal, top, 0);
			// Each AddNode must store its row before the next TreeNode_AddChild call, or both
			// children would get the same s_id.
			AddNode(dal, tree.TreeNode_AddChild("a", top), top);
			AddNode(dal, tree.TreeNode_AddChild("a", top), top);
			tree.TreeNodeInfo_Save("a", top, "first line\n\nsecond line\n");

			foreach (DataRow dr in new Biz_Query().Get_TreeLoad("1").Rows)
			{
				Console.WriteLine(dr["s_id"] + " under " + dr["p_id"] + ": " + dr["Sitem"]);
			}
			Console.Write("info of " + top + ":\n" + tree.TreeNodeInfo_Get("a", top));
		}

		/// <summary>
		/// SortID is set to s_id so siblings sort in creation order. SNote takes the "a" + s_id
		/// form that ties a node to the library entries whose PNote has that value.
		/// </summary>
		static void AddNode(Dal_U_BaseInfo dal, int s_id, int p_id)
		{
			dal.Add(new Mod_U_BaseInfo { s_id = s_id, p_id = p_id, SortID = s_id, Sitem = "node " + s_id, SNote = "a" + s_id });
		}
	}
}
