/*
 * Gives each test an empty SQLite file: the constructor points the shared DbHelperSQLite.Instance
 * at a new temp file and runs schema.sql, and Dispose deletes the file. Helpers insert rows
 * through the DAL classes, or through raw SQL for tables with no DAL here. The tests then read
 * rows back through Biz_Query and Biz_Tree. Types[i] and Loads[i] pair each tree type with the
 * Get_TreeLoad key of its table.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using DBUtility;
using EngiNeerManage.DAL.Auto;
using EngiNeerManage.DAL.Biz;
using EngiNeerManage.Model.Auto;
using Xunit;

namespace EngiNeerManage.Tests
{
	/// <summary>
	/// One test per job of ../shared/jobs.md, each on a new SQLite file made from schema.sql.
	/// DbHelperSQLite.Instance is shared, so every test stays in this one class, which xunit runs
	/// one test at a time.
	/// </summary>
	public class JobTests : IDisposable
	{
		/// <summary>
		/// Index i links "a" to load "1", "b" to "2", "d" to "4" and "e" to "5". Load "3" is
		/// U_FangAn, which has no type here.
		/// </summary>
		static readonly string[] Types = { "a", "b", "d", "e" };
		static readonly string[] Loads = { "1", "2", "4", "5" };
		/// <summary>
		/// The Guid gives each test instance its own file, so no rows leak between tests.
		/// </summary>
		readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
		readonly Dal_FBFX fbfx = new Dal_FBFX();
		readonly Biz_Tree tree = new Biz_Tree();
		readonly Biz_Query query = new Biz_Query();

		public JobTests()
		{
			// This must run before the schema script, and it also resets any string a previous
			// test changed.
			DbHelperSQLite.Instance.ConnectionString = "Data Source=" + file;
			DbHelperSQLite.Instance.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "DBUtility", "schema.sql")));
		}

		public void Dispose()
		{
			File.Delete(file);
		}

		void AddFBFX(int id, int pid, int ord, string code, string name = "")
		{
			fbfx.Add(new Mod_FBFX { ZID = id, ID = id, PID = pid, ORD = ord, Code = code, Name = name });
		}

		/// <summary>
		/// An unknown type matches no case and adds nothing. SNote is type + s_id, which is the
		/// PNote that AddEntry uses for the same node.
		/// </summary>
		void AddNode(string type, int s_id, int p_id, int sortID = 0)
		{
			string note = type + s_id, item = "n" + s_id;
			switch (type)
			{
				case "a": new Dal_U_BaseInfo().Add(new Mod_U_BaseInfo { s_id = s_id, p_id = p_id, SortID = sortID, Sitem = item, SNote = note }); break;
				case "b": new Dal_U_PingYu().Add(new Mod_U_PingYu { s_id = s_id, p_id = p_id, SortID = sortID, Sitem = item, SNote = note }); break;
				case "d": new Dal_U_TongYong().Add(new Mod_U_TongYong { s_id = s_id, p_id = p_id, SortID = sortID, Sitem = item, Snote = note }); break;
				case "e": new Dal_U_CellTag().Add(new Mod_U_CellTag { s_id = s_id, p_id = p_id, SortID = sortID, Sitem = item, SNote = note }); break;
			}
		}

		static void Insert(string table, int s_id, int sortID)
		{
			// The table name is concatenated into the SQL; p_id is always 0 and Sitem always 'x'.
			DbHelperSQLite.Instance.ExecuteSql("insert into " + table + "(s_id,p_id,SortID,Sitem) values (@s_id,0,@SortID,'x')",
				new SQLiteParameter("@s_id", s_id), new SQLiteParameter("@SortID", sortID));
		}

		static void AddEntry(string pnote, string ptype, string content = "c")
		{
			new Dal_U_DataLib().Add(new Mod_U_DataLib { PNote = pnote, PType = ptype, PContent = content });
		}

		static int[] Column(DataTable dt, string column)
		{
			// Row order is kept, so the assertions check ordering as well as content.
			return dt.Rows.Cast<DataRow>().Select(dr => Convert.ToInt32(dr[column])).ToArray();
		}

		[Fact]
		public void FBFX_AddAndAddReturnId()
		{
			AddFBFX(1, 0, 1, "01", "Earthwork");
			// AddReturnId returns the id of the row it stored, 7 here.
			Assert.Equal(7, fbfx.AddReturnId(new Mod_FBFX { ZID = 7, ID = 7, PID = 1, ORD = 1, Code = "0101", Name = "Trench" }));
			Assert.Equal("Trench", query.GetFBFXNameByCode("0101"));
			Assert.Equal(2, query.GetFBFXTreeLoad().Rows.Count);
		}

		[Fact]
		public void FBFX_DeleteByCode()
		{
			AddFBFX(1, 0, 1, "01");
			AddFBFX(2, 0, 2, "02");
			// Delete selects the row by Code, not by id.
			fbfx.Delete("01");
			Assert.Equal(new[] { 2 }, Column(query.GetFBFXTreeLoad(), "ID"));
		}

		[Fact]
		public void FBFX_CountPID()
		{
			AddFBFX(1, 5, 1, "0501");
			AddFBFX(2, 5, 2, "0502");
			AddFBFX(3, 6, 1, "0601");
			Assert.Equal(2, Convert.ToInt32(fbfx.CountPID(5)));
			Assert.Equal(0, Convert.ToInt32(fbfx.CountPID(9)));
		}

		[Fact]
		public void FBFX_NextNumbers()
		{
			// On an empty table these return "" rather than null.
			Assert.Equal(new[] { "", "", "" }, new[] { fbfx.GetLastID(1), fbfx.GetLastCode(1), fbfx.GetLastORD() });
			AddFBFX(1, 0, 1, "01");
			AddFBFX(2, 0, 2, "02");
			AddFBFX(9, 1, 1, "0102");
			AddFBFX(4, 1, 2, "0101");
			// Rows ZID 1, 2, 9, 4 give 9. Under PID 1, ID 9 and code "0102" win even though the
			// row added last is ID 4 with code "0101". ORD 1, 2, 1, 2 gives "2".
			Assert.Equal(9, Convert.ToInt32(fbfx.GetLastZID()));
			Assert.Equal("9", fbfx.GetLastID(1));
			Assert.Equal("0102", fbfx.GetLastCode(1));
			Assert.Equal("2", fbfx.GetLastORD());
		}

		[Fact]
		public void FBFX_GetCodeByPartOfName()
		{
			AddFBFX(1, 1, 1, "0101", "Brick wall");
			AddFBFX(2, 2, 1, "0201", "Stone wall");
			// "wall" matches part of both names, but the second argument leaves only the row with
			// PID 1. A miss gives null here, while GetFBFXNameByCode gives "" for an unknown code.
			Assert.Equal("0101", fbfx.GetCode("wall", 1));
			Assert.Null(fbfx.GetCode("roof", 1));
			Assert.Equal("", query.GetFBFXNameByCode("09"));
		}

		[Fact]
		public void TreeNode_AddRowOfEachTable()
		{
			for (int i = 0; i < Types.Length; i++)
			{
				AddNode(Types[i], 1, 0);
				Assert.Equal(Types[i] + "1", query.Get_TreeLoad(Loads[i]).Rows[0]["SNote"]);
			}
		}

		[Fact]
		public void DataLib_AddAndDeleteByPNote()
		{
			AddEntry("a1", "a");
			AddEntry("a1", "a");
			AddEntry("a2", "a");
			// Both rows with PNote "a1" go; "a2" stays.
			new Dal_U_DataLib().DeleteByPNote("a1");
			Assert.Equal("a2", query.Get_TreeItems("a").Rows.Cast<DataRow>().Single()["PNote"]);
		}

		[Fact]
		public void DataLib2_AddUpdateDeleteMaxID()
		{
			Dal_U_DataLib2 dal = new Dal_U_DataLib2();
			Assert.Equal("", dal.GetMaxID());
			dal.Add(new Mod_U_DataLib { PNote = "a1", PType = "a", PContent = "one" });
			dal.Add(new Mod_U_DataLib { PNote = "a1", PType = "a", PContent = "two" });
			// After two adds the ids are 1 and 2. After deleting 2 GetMaxID reads "1", so it
			// reflects current rows.
			Assert.Equal("2", dal.GetMaxID());
			dal.Update(new Mod_U_DataLib { ID = 1, PContent = "new", PContent2 = "second", PExplan = "why" });
			dal.Delete(2);
			DataRow dr = query.Get_TreeItems2("a", "a1").Rows.Cast<DataRow>().Single();
			// Update kept PNote and PType. Get_TreeItems2 exposes PContent under the name
			// PContent1.
			Assert.Equal(new object[] { "a1", "a", "new", "second", "why" }, new[] { dr["PNote"], dr["PType"], dr["PContent1"], dr["PContent2"], dr["PExplan"] });
			Assert.Equal("1", dal.GetMaxID());
			// A read-only connection makes Update throw instead of failing silently. The next
			// test's constructor restores the string.
			DbHelperSQLite.Instance.ConnectionString = "Data Source=" + file + ";Read Only=True";
			Assert.ThrowsAny<SQLiteException>(() => dal.Update(new Mod_U_DataLib { ID = 1, PContent = "lost" }));
		}

		[Fact]
		public void Query_TreeLoadOfEachModuleBySortID()
		{
			string[] tables = { "U_BaseInfo", "U_PingYu", "U_FangAn", "U_TongYong", "U_CellTag", "U_CommonWords", "U_CommonFangAn" };
			for (int i = 0; i < tables.Length; i++)
			{
				Insert(tables[i], 10 + i, 2);
				Insert(tables[i], 20 + i, 1);
				// Keys "1" to "7" follow the table order above. Row 20+i has SortID 1, so it comes
				// before 10+i.
				Assert.Equal(new[] { 20 + i, 10 + i }, Column(query.Get_TreeLoad((i + 1).ToString()), "s_id"));
			}
		}

		[Fact]
		public void Query_TreeItems()
		{
			AddEntry("a1", "a", "x");
			AddEntry("b1", "b", "y");
			new Dal_U_DataLib2().Add(new Mod_U_DataLib { PNote = "b1", PType = "b", PContent = "z" });
			Assert.Equal("x", query.Get_TreeItems("a").Rows.Cast<DataRow>().Single()["PContent"]);
			// With a note given, the "b1" row comes back even though the type asked for is "a".
			Assert.Equal("y", query.Get_TreeItems("a", "b1").Rows.Cast<DataRow>().Single()["PContent"]);
			// Get_TreeItems2 reads the Dal_U_DataLib2 row ("z"), not the "y" row, and matches type
			// and note together.
			Assert.Equal("z", query.Get_TreeItems2("b", "b1").Rows.Cast<DataRow>().Single()["PContent1"]);
			Assert.Empty(query.Get_TreeItems2("b", "a1").Rows);
		}

		[Fact]
		public void Query_FBFXTreeByOrdThenCode()
		{
			AddFBFX(1, 0, 2, "02");
			AddFBFX(2, 1, 1, "0102");
			AddFBFX(3, 1, 1, "0101");
			// ORD 1 rows come first, and between them code "0101" precedes "0102".
			Assert.Equal(new[] { 3, 2, 1 }, Column(query.GetFBFXTreeLoad(), "ID"));
		}

		[Fact]
		public void Query_LinkData()
		{
			AddNode("a", 1, 0, 1);
			Insert("U_TongYong", 4, 3);
			Insert("U_CommonWords", 6, 1);
			Insert("U_CommonFangAn", 7, 2);
			Assert.Equal(new[] { 1 }, Column(query.GetLinkData(), "s_id"));
			// Only the U_BaseInfo row is in GetLinkData. The other three tables' rows come back as
			// 6, 7, 4.
			Assert.Equal(new[] { 6, 7, 4 }, Column(query.GetLinkDataSystem(), "s_id"));
		}

		[Fact]
		public void TreeNode_NextSidOfSiblingAndChild()
		{
			foreach (string t in Types)
			{
				Assert.Equal(1, tree.TreeNode_AddChild(t, 0));
				// With no children under 3, the first child id is 3 × 100 + 1 = 301. Once 301 is
				// stored the next is 302.
				Assert.Equal(301, tree.TreeNode_AddChild(t, 3));
				AddNode(t, 301, 3);
				Assert.Equal(302, tree.TreeNode_AddChild(t, 3));
				Assert.Equal(302, tree.TreeNode_Add(t, 3));
			}
		}

		[Fact]
		public void TreeNode_DeleteTakesChildrenAndEntries()
		{
			for (int i = 0; i < Types.Length; i++)
			{
				string t = Types[i];
				AddNode(t, 1, 0);
				AddNode(t, 101, 1);
				AddNode(t, 10101, 101);
				AddNode(t, 2, 0);
				AddEntry(t + "1", t);
				AddEntry(t + "101", t);
				AddEntry(t + "10101", t);
				tree.TreeNodeInfo_Save(t, 101, "info");
				AddEntry(t + "2", t);
				// Deleting an id that does not exist leaves all four rows.
				tree.TreeNode_Delete(t, 9);
				Assert.Equal(4, query.Get_TreeLoad(Loads[i]).Rows.Count);
				// Deleting node 1 also removes 101 and 10101 with their entries. Node 2 and entry
				// t2 remain, and no other entry is left under the type even after info was saved
				// for 101.
				tree.TreeNode_Delete(t, 1);
				Assert.Equal(new[] { 2 }, Column(query.Get_TreeLoad(Loads[i]), "s_id"));
				Assert.Equal(t + "2", query.Get_TreeItems(t).Rows.Cast<DataRow>().Single()["PNote"]);
			}
		}

		[Fact]
		public void TreeNode_UpSwapsSortID()
		{
			for (int i = 0; i < Types.Length; i++)
			{
				AddNode(Types[i], 1, 0, 1);
				AddNode(Types[i], 2, 0, 2);
				// Node 2 takes SortID 1 and node 1 takes 2, so node 2 now sorts first.
				tree.TreeNode_Up(Types[i], 2, 1);
				Assert.Equal(new[] { 2, 1 }, Column(query.Get_TreeLoad(Loads[i]), "s_id"));
				Assert.Equal(new[] { 1, 2 }, Column(query.Get_TreeLoad(Loads[i]), "SortID"));
			}
		}

		[Fact]
		public void TreeNode_ReName()
		{
			for (int i = 0; i < Types.Length; i++)
			{
				AddNode(Types[i], 1, 0);
				tree.TreeNode_ReName(Types[i], 1, "renamed");
				Assert.Equal("renamed", query.Get_TreeLoad(Loads[i]).Rows[0]["Sitem"]);
			}
		}

		[Fact]
		public void TreeNodeInfo_SaveReplacesAndDropsBlankLines()
		{
			// A node with no saved info gives "".
			Assert.Equal("", tree.TreeNodeInfo_Get("a", 5));
			tree.TreeNodeInfo_Save("a", 5, "x\n\ny\n");
			tree.TreeNodeInfo_Save("a", 5, "p\n\nq\nr");
			tree.TreeNodeInfo_Save("a", 6, "other");
			// The second save replaced the first, dropped the blank line and ended every line with
			// "\n", including "r". Saving node 6 left node 5 alone.
			Assert.Equal("p\nq\nr\n", tree.TreeNodeInfo_Get("a", 5));
		}
	}
}
