/*
 * Maintains four tree tables, U_BaseInfo, U_PingYu, U_TongYong and U_CellTag, chosen by the
 * letters "a", "b", "d" and "e", along with the text lines stored for their nodes in U_DataLib.
 * Each node row carries a numeric s_id, its parent's id in P_id, and a SNote made of the type
 * letter plus s_id, such as "a301". The delete and move code finds rows by SNote, while the id,
 * rename and info code uses s_id, so the two must stay in step. The two id methods only compute
 * the next s_id, and the caller inserts the row.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using EngiNeerManage.DAL.Auto;
using EngiNeerManage.Model.Auto;
using DBUtility;

namespace EngiNeerManage.DAL.Biz
{
    /// <summary>
    /// 执行树节点的所有操作
    /// </summary>
    public class Biz_Tree
    {
        /// <summary>
        /// 添加节点
        /// </summary>
        /// <param name="strType">节点类别</param>
        /// <param name="P_id">父节点</param>
        /// <returns></returns>
        public Int32 TreeNode_Add(string strType, int P_id)
        {
            Int32 s_id = 0;
            string strSql = "";

            DataTable dt;

            // The table is chosen by type letter. P_id is an int, so the concatenated text holds
            // only digits, as in "where P_id = 3".
            switch (strType)
            {
                case "a":
                    strSql = "select  Max(s_id) from U_BaseInfo where P_id = " + P_id;

                    break;
                case "b":
                    strSql = "select  Max(s_id) from U_PingYu where P_id = " + P_id;

                    break;
                case "d":
                    strSql = "select  Max(s_id) from U_TongYong where P_id = " + P_id;

                    break;
                case "e":
                    strSql = "select  Max(s_id) from U_CellTag where P_id = " + P_id;

                    break;
            }

            dt = DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0];

            // Takes MAX(s_id) over one parent's children, so existing ids 301 and 305 give 306.
            // The parent must already have a child: with none, MAX yields NULL, the cell reads as
            // an empty string, and Convert.ToInt32 throws FormatException. TreeNode_AddChild
            // covers that case.
            Int32 iMax = Convert.ToInt32(dt.Rows[0][0].ToString());
            // Nothing is written here, so two calls made before the caller inserts a row return
            // the same id.
            s_id = iMax + 1;

            return s_id;
        }

        /// <summary>
        /// 添加子节点
        /// </summary>
        /// <param name="strType">节点类型</param>
        /// <param name="P_id">父节点</param>
        /// <returns></returns>
        public Int32 TreeNode_AddChild(string strType, int P_id)
        {
            Int32 s_id = 0;
            string strSql = "";
            Int32 iMax = 0;
            DataTable dt;

            // Runs the same per-parent MAX query as TreeNode_Add. SQLite column names ignore case,
            // so p_id and P_id are the same column.
            switch (strType)
            {
                case "a":
                    strSql = "select  Max(s_id) from U_BaseInfo where p_id = " + P_id;

                    break;
                case "b":
                    strSql = "select  Max(s_id) from U_PingYu where p_id = " + P_id;

                    break;
                case "d":
                    strSql = "select  Max(s_id) from U_TongYong where p_id = " + P_id;

                    break;
                case "e":
                    strSql = "select  Max(s_id) from U_CellTag where p_id = " + P_id;

                    break;
            }
            dt = DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0];

            // A parent with no children yet yields NULL from MAX, and that cell reads as an empty
            // string here.
            if (dt.Rows[0][0].ToString() == "")
            {
                // The first child is numbered from the parent id: P_id 3 gives iMax 300, so s_id
                // 301. A P_id above 21,474,836 takes the product past Int32.MaxValue.
                iMax = P_id * 100;
            }
            else
            {
                iMax = Convert.ToInt32(dt.Rows[0][0].ToString());
            }

            // When children exist, the next id follows the largest one (305 gives 306), whatever
            // the P_id*100 base would be.
            s_id = iMax + 1;

            return s_id;
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        /// <param name="strType"></param>
        /// <param name="s_id"></param>
        public void TreeNode_Delete(string strType, Int32 s_id)
        {
            string strSql = "";
            DataSet ds_1;

            switch (strType)
            {
                case "a":
                    // Finds the node row by type letter plus s_id, so s_id 3 matches SNote 'a3'.
                    strSql = "Delete from U_BaseInfo where SNote = 'a" + s_id + "'";

                    // The cascade below runs only when a row was actually removed. An s_id with no
                    // matching SNote therefore deletes nothing else.
                    if (DbHelperSQLite.Instance.ExecuteNonQuery(strSql) > 0)
                    {
                        // Removes the node's own text lines, filed under its SNote.
                        strSql = "Delete from U_DataLib where PNote = 'a" + s_id + @"' AND PType='a'";
                        DbHelperSQLite.Instance.ExecuteNonQuery(strSql);

                        // The info text of TreeNodeInfo_Save is keyed by the bare s_id.
                        strSql = "Delete from U_DataLib where PNote = @PNote AND PType='a'";
                        DbHelperSQLite.Instance.ExecuteSql(strSql, new SQLiteParameter[] { new SQLiteParameter("@PNote", s_id.ToString()) });

                        // Children are read before any of them is deleted, so each child's SNote
                        // and s_id are still available to the loop.
                        strSql = "select * from  U_BaseInfo where P_ID = " + s_id;

                        ds_1 = DbHelperSQLite.Instance.ExecuteDataSet(strSql);

                        if (ds_1.Tables[0].Rows.Count > 0 && ds_1.Tables[0] != null)
                        {
                            // For a child with s_id 301, this clears the U_DataLib rows with PNote
                            // 'a301'. The recursive call then deletes row 'a301' and repeats the
                            // process for that child's children.
                            foreach (DataRow dr1 in ds_1.Tables[0].Rows)
                            {
                                strSql = "Delete from U_DataLib where PNote = '" + dr1["SNote"].ToString() + @"' AND PType='a'";
                                DbHelperSQLite.Instance.ExecuteNonQuery(strSql);

                                // The child's own children are removed the same way, level by level.
                                TreeNode_Delete("a", Convert.ToInt32(dr1["s_id"]));
                            }

                            // Drops any child rows still left under this node. These include
                            // children whose SNote does not follow the letter-plus-s_id form,
                            // which the recursive call could not find.
                            strSql = " Delete from U_BaseInfo where P_ID = " + s_id;
                            DbHelperSQLite.Instance.ExecuteNonQuery(strSql);
                        }
                    }
                    break;
                case "b":
                    // Runs the same cascade as case "a" for U_PingYu under the letter "b", without
                    // the separate removal of bare-s_id text lines.
                    strSql = "Delete from U_PingYu where SNote = 'b" + s_id + "'";

                    if (DbHelperSQLite.Instance.ExecuteNonQuery(strSql) > 0)
                    {
                        strSql = "Delete from U_DataLib where PNote = 'b" + s_id + @"' AND PType='b'";
                        DbHelperSQLite.Instance.ExecuteNonQuery(strSql);

                        strSql = "select * from  U_PingYu where P_ID = " + s_id;

                        ds_1 = DbHelperSQLite.Instance.ExecuteDataSet(strSql);

                        if (ds_1.Tables[0].Rows.Count > 0 && ds_1.Tables[0] != null)
                        {
                            foreach (DataRow dr1 in ds_1.Tables[0].Rows)
                            {
                                strSql = "Delete from U_DataLib where PNote = '" + dr1["SNote"].ToString() + @"' AND PType='b'";
                                DbHelperSQLite.Instance.ExecuteNonQuery(strSql);
                                TreeNode_Delete("b", Convert.ToInt32(dr1["s_id"]));
                            }

                            strSql = " Delete from U_PingYu where P_ID = " + s_id;
                            DbHelperSQLite.Instance.ExecuteNonQuery(strSql);
                        }
                    }
                    break;
                case "d":
                    // Runs the same cascade for U_TongYong under the letter "d". Here the column
                    // is written Snote, which SQLite matches regardless of case.
                    strSql = "Delete from U_TongYong where Snote = 'd" + s_id + "'";

                    if (DbHelperSQLite.Instance.ExecuteNonQuery(strSql) > 0)
                    {
                        strSql = "Delete from U_DataLib where PNote = 'd" + s_id + @"' AND PType='d'";
                        DbHelperSQLite.Instance.ExecuteNonQuery(strSql);

                        strSql = "select * from  U_TongYong where P_ID = " + s_id;

                        ds_1 = DbHelperSQLite.Instance.ExecuteDataSet(strSql);

                        if (ds_1.Tables[0].Rows.Count > 0 && ds_1.Tables[0] != null)
                        {
                            foreach (DataRow dr1 in ds_1.Tables[0].Rows)
                            {
                                strSql = "Delete from U_DataLib where PNote = '" + dr1["SNote"].ToString() + @"' AND PType='d'";
                                DbHelperSQLite.Instance.ExecuteNonQuery(strSql);
                                TreeNode_Delete("d", Convert.ToInt32(dr1["s_id"]));
                            }

                            strSql = " Delete from U_TongYong where P_ID = " + s_id;
                            DbHelperSQLite.Instance.ExecuteNonQuery(strSql);
                        }
                    }
                    break;
                case "e":
                    // Runs the same cascade for U_CellTag under the letter "e".
                    strSql = "Delete from U_CellTag where SNote = 'e" + s_id + "'";

                    if (DbHelperSQLite.Instance.ExecuteNonQuery(strSql) > 0)
                    {
                        strSql = "Delete from U_DataLib where PNote = 'e" + s_id + @"' AND PType='e'";
                        DbHelperSQLite.Instance.ExecuteNonQuery(strSql);

                        strSql = "select * from  U_CellTag where P_ID = " + s_id;

                        ds_1 = DbHelperSQLite.Instance.ExecuteDataSet(strSql);

                        if (ds_1.Tables[0].Rows.Count > 0 && ds_1.Tables[0] != null)
                        {
                            foreach (DataRow dr1 in ds_1.Tables[0].Rows)
                            {
                                strSql = "Delete from U_DataLib where PNote = '" + dr1["SNote"].ToString() + @"' AND PType='e'";
                                DbHelperSQLite.Instance.ExecuteNonQuery(strSql);
                                TreeNode_Delete("e", Convert.ToInt32(dr1["s_id"]));
                            }

                            strSql = " Delete from U_CellTag where P_ID = " + s_id;
                            DbHelperSQLite.Instance.ExecuteNonQuery(strSql);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 上移节点
        /// </summary>
        /// <param name="strType"></param>
        /// <param name="s_id"></param>
        /// <param name="s_idTo"></param>
        public void TreeNode_Up(string strType, Int32 s_id, Int32 s_idTo)
        {
            string strSql = "";
            Int32 iSortID_1 = 0;
            Int32 iSortID_2 = 0;

            // Swaps the SortID values of two nodes in one table. Both s_id and s_idTo must exist,
            // because Rows[0] throws IndexOutOfRangeException on an empty result. Since the method
            // only swaps, the direction the node moves depends on which neighbour the caller
            // passes as s_idTo.
            switch (strType)
            {
                case "a":
                    strSql = "select * from U_BaseInfo where s_id = " + s_id;
                    // Both SortIDs are read before either update, so the first write cannot
                    // overwrite a value still needed. With SortID 5 for s_id and 4 for s_idTo, the
                    // node ends at 4 and its neighbour at 5.
                    iSortID_1 = Convert.ToInt32(DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0].Rows[0]["SortID"].ToString());

                    strSql = "select * from U_BaseInfo where s_id = " + s_idTo;
                    iSortID_2 = Convert.ToInt32(DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0].Rows[0]["SortID"].ToString());

                    // The reads go by s_id but the writes go by SNote, so the swap takes effect
                    // only where SNote is the letter plus s_id, such as 'a12'.
                    strSql = "Update U_BaseInfo set SortID = " + iSortID_2 + @" where SNote = 'a" + s_id + @"'";
                    DbHelperSQLite.Instance.ExecuteNonQuery(strSql);

                    strSql = "Update U_BaseInfo set SortID = " + iSortID_1 + @" where SNote = 'a" + s_idTo + @"'";
                    DbHelperSQLite.Instance.ExecuteNonQuery(strSql);

                    break;
                case "b":
                    strSql = "select * from U_PingYu where s_id = " + s_id;
                    iSortID_1 = Convert.ToInt32(DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0].Rows[0]["SortID"].ToString());

                    strSql = "select * from U_PingYu where s_id = " + s_idTo;
                    iSortID_2 = Convert.ToInt32(DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0].Rows[0]["SortID"].ToString());

                    strSql = "Update U_PingYu set SortID = " + iSortID_2 + @" where SNote = 'b" + s_id + @"'";
                    DbHelperSQLite.Instance.ExecuteNonQuery(strSql);

                    strSql = "Update U_PingYu set SortID = " + iSortID_1 + @" where SNote = 'b" + s_idTo + @"'";
                    DbHelperSQLite.Instance.ExecuteNonQuery(strSql);

                    break;
                case "d":
                    strSql = "select * from U_TongYong where s_id = " + s_id;
                    iSortID_1 = Convert.ToInt32(DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0].Rows[0]["SortID"].ToString());

                    strSql = "select * from U_TongYong where s_id = " + s_idTo;
                    iSortID_2 = Convert.ToInt32(DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0].Rows[0]["SortID"].ToString());

                    strSql = "Update U_TongYong set SortID = " + iSortID_2 + @" where Snote = 'd" + s_id + @"'";
                    DbHelperSQLite.Instance.ExecuteNonQuery(strSql);

                    strSql = "Update U_TongYong set SortID = " + iSortID_1 + @" where Snote = 'd" + s_idTo + @"'";
                    DbHelperSQLite.Instance.ExecuteNonQuery(strSql);

                    break;
                case "e":
                    strSql = "select * from U_CellTag where s_id = " + s_id;
                    iSortID_1 = Convert.ToInt32(DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0].Rows[0]["SortID"].ToString());

                    strSql = "select * from U_CellTag where s_id = " + s_idTo;
                    iSortID_2 = Convert.ToInt32(DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0].Rows[0]["SortID"].ToString());

                    strSql = "Update U_CellTag set SortID = " + iSortID_2 + @" where SNote = 'e" + s_id + @"'";
                    DbHelperSQLite.Instance.ExecuteNonQuery(strSql);

                    strSql = "Update U_CellTag set SortID = " + iSortID_1 + @" where SNote = 'e" + s_idTo + @"'";
                    DbHelperSQLite.Instance.ExecuteNonQuery(strSql);

                    break;
            }
        }

        public void TreeNode_LevelUp(string strType, Int32 s_id, Int32 s_idTo)
        {

        }

        /// <summary>
        /// 节点改名
        /// </summary>
        /// <param name="strType"></param>
        /// <param name="s_id"></param>
        /// <param name="sItem"></param>
        public void TreeNode_ReName(string strType, Int32 s_id, string sItem)
        {
            string strSql = "";
            switch (strType)
            {
                case "a":
                    // The new name goes in as the @sItem parameter, so quotes in it need no
                    // doubling, and s_id adds only digits. The row is matched by s_id, not SNote,
                    // and an unknown s_id updates nothing.
                    strSql = "Update U_BaseInfo set sItem = @sItem where s_id = " + s_id;
                    DbHelperSQLite.Instance.ExecuteSql(strSql, new SQLiteParameter[] { new SQLiteParameter("@sItem", sItem) });
                    break;
                case "b":
                    strSql = "Update U_PingYu set sItem = @sItem where s_id = " + s_id;
                    DbHelperSQLite.Instance.ExecuteSql(strSql, new SQLiteParameter[] { new SQLiteParameter("@sItem", sItem) });
                    break;
                case "d":
                    strSql = "Update U_TongYong set sItem = @sItem where s_id = " + s_id;
                    DbHelperSQLite.Instance.ExecuteSql(strSql, new SQLiteParameter[] { new SQLiteParameter("@sItem", sItem) });
                    break;
                case "e":
                    strSql = "Update U_CellTag set sItem = @sItem where s_id = " + s_id;
                    DbHelperSQLite.Instance.ExecuteSql(strSql, new SQLiteParameter[] { new SQLiteParameter("@sItem", sItem) });
                    break;
            }
        }

        /// <summary>
        /// 获取节点属性
        /// </summary>
        /// <param name="strType"></param>
        /// <param name="s_id"></param>
        /// <returns></returns>
        public string TreeNodeInfo_Get(string strType, Int32 s_id)
        {
            string strSql = "";
            string strInfo = "";

            DataTable dt;

            // Only type "a" has stored info. Any other letter returns an empty string.
            switch (strType)
            {
                case "a":
                    // Lines are keyed by the bare s_id in PNote, as TreeNodeInfo_Save writes them,
                    // and are read back in ID order.
                    strSql = "Select * from U_DataLib where PType = 'a'  and PNote = " + s_id + @" order by ID";
                    dt = DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0];

                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each line gets a trailing newline, so rows "x" and "y" give "x\ny\n".
                        // TreeNodeInfo_Save splits that back into the same two lines.
                        strInfo = strInfo + dr["PContent"].ToString() + "\n";
                    }
                    break;
            }
            return strInfo;
        }

        /// <summary>
        /// 保存节点属性
        /// </summary>
        /// <param name="s_id"></param>
        /// <param name="Content"></param>
        public void TreeNodeInfo_Save(string PType, int s_id, string Content)
        {
            string strSql = "";
            Dal_U_DataLib ml = new Dal_U_DataLib();
            Mod_U_DataLib model = new Mod_U_DataLib();
            string[] separator = { "\n" };

            // Split runs before the type check, so Content must not be null for any PType.
            // RemoveEmptyEntries drops blank lines, so "x\n\ny\n" yields just "x" and "y". A "\r"
            // before a "\n" stays on its line.
            string[] sArray = Content.Split(separator, StringSplitOptions.RemoveEmptyEntries);

            switch (PType)
            {
                case "a":
                    // The node's existing lines are deleted first, so saving replaces them rather
                    // than appending. An empty Content leaves the node with no lines. PType can
                    // only be "a" at this point.
                    strSql = "Delete from U_DataLib  where  PType = '" + PType + "' And PNote = " + s_id;
                    DbHelperSQLite.Instance.ExecuteNonQuery(strSql);

                    // Adds one U_DataLib row per line, each with PType "a" and PNote set to the
                    // bare s_id. The same model object is refilled before each Add call.
                    foreach (string s in sArray)
                    {
                        model.PContent = s;
                        model.PNote = s_id.ToString();
                        model.PType = PType;
                        ml.Add(model);

                    }
                    break;
            }
        }
    }
}
