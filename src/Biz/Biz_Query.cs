/*
 * Runs read-only SQLite queries for the tree screens and returns each result as a DataTable
 * renamed "Table", or as a single name string. Tree tables, U_DataLib and U_DataLib2 entries, FBFX
 * rows and the link tables are all read through DbHelperSQLite.Instance.ExecuteDataSet, and only
 * the first table of each returned DataSet is used. A string argument is placed inside a quoted
 * SQL literal after each single quote in it is doubled, and a null argument is treated as an empty
 * string.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

using DBUtility;

namespace EngiNeerManage.DAL.Biz
{
    /// <summary>
    /// 执行查询的类，所有查询功能都在此类中实现
    /// </summary>
    public class Biz_Query
    {
        /// <summary>
        /// 获取某模块的
        /// </summary>
        /// <param name="strType"></param>
        /// <returns></returns>
        public DataTable Get_TreeLoad(string strType)
        {
            DataTable dt = new DataTable();
            string strSql = "";

            // Codes "1" to "7" each select one table ordered by SortID. The codes are distinct, so
            // at most one branch sets strSql, and any other code leaves it empty.
            if (strType == "1")
            {
                strSql = "select * from U_BaseInfo  order by SortID";

            }

            if (strType == "2")
            {
                strSql = "select * from U_PingYu   order by SortID";

            }

            if (strType == "3")
            {
                strSql = "select * from U_FangAn   order by SortID";

            }

            if (strType == "4")
            {
                strSql = "select * from U_TongYong  order by SortID";

            }
           
            if (strType == "5")
            {
                strSql = "select * from U_CellTag  order by SortID";

            }

            if (strType == "6")
            {
                strSql = "select * from U_CommonWords   order by SortID";

            }

            if (strType == "7")
            {
                strSql = "select * from U_CommonFangAn  order by SortID";

            }

            dt = DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0];
            // Every result gets the same table name, whichever source table it came from.
            dt.TableName = "Table";
            return dt;
        }

        /// <summary>
        /// 获取某类型下的所有词条
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataTable Get_TreeItems(string type)
        {
            // Doubling each quote keeps the value inside the literal, so type a'b becomes
            // PType='a''b'. All columns of the matching U_DataLib rows are returned, with no ORDER
            // BY.
            string strSql = "select * from U_DataLib  where PType='" + (type ?? "").Replace("'", "''") + "'";

            DataTable dt = new DataTable();
            dt = DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0];
            dt.TableName = "Table";

            return dt;
        }

        /// <summary>
        /// 获取某类型下的所有词条(带父节点号)
        /// </summary>
        /// <param name="type"></param>
        /// <param name="pnote"></param>
        /// <returns></returns>
        public DataTable Get_TreeItems(string type,string pnote)
        {
            // Filters on PNote alone. For example, pnote "a3" returns the lines filed under tree
            // node a3.
            string strSql = "select * from U_DataLib  where PNote='" + (pnote ?? "").Replace("'", "''") + "'";

            DataTable dt = new DataTable();
            dt = DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0];
            dt.TableName = "Table";
            return dt;
        }

        /// <summary>
        /// 获取某类型下的所有词条(带父节点号)
        /// </summary>
        /// <param name="type"></param>
        /// <param name="pnote"></param>
        /// <returns></returns>
        public DataTable Get_TreeItems2(string type, string pnote)
        {
            // Runs the same PNote lookup against U_DataLib2, the table that Dal_U_DataLib2 writes.
            string strSql = "select * from U_DataLib2  where PNote='" + (pnote ?? "").Replace("'", "''") + "'";

            DataTable dt = new DataTable();
            dt = DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0];
            dt.TableName = "Table";

            return dt;
        }

        /// <summary>
        /// 获取方案分析相关数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetFBFXTreeLoad()
        {
            string strSql = "";
            // Rows are sorted by ord, then by code among rows with equal ord.
            strSql = "select * from FBFX order by ord,code";
            DataTable dt = new DataTable();
            dt = DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0];
            dt.TableName = "Table";
            return dt;
        }

        /// <summary>
        /// 获取方案分析相关数据
        /// </summary>
        /// <returns></returns>
        public string GetFBFXNameByCode(string sCode)
        {
            string sName = "";

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Name from FBFX where Code='" + (sCode ?? "").Replace("'", "''") + "' ");
            DataTable dt = new DataTable();
            dt = DbHelperSQLite.Instance.ExecuteDataSet(strSql.ToString()).Tables[0];
            dt.TableName = "Table";
            // With no matching Code the result stays an empty string. With several matches, the
            // first row returned wins.
            if (dt.Rows.Count > 0)
            {
                sName = dt.Rows[0][0].ToString();
            }

            return sName;
        }

        /// <summary>
        /// 获取链接数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetLinkData()
        {
            string strSql = "";
           
            // Reads U_BaseInfo in the same SortID order as Get_TreeLoad("1").
            strSql += "select * from U_BaseInfo  order by SortID";

            DataTable dt = new DataTable();
            dt = DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0];
            dt.TableName = "Table";
            return dt;
        }

        /// <summary>
        /// 获取链接数据(系统数据)
        /// </summary>
        /// <returns></returns>
        public DataTable GetLinkDataSystem()
        {
            string strSql = "";

            // UNION requires the three tables to yield the same number of columns and drops rows
            // that are identical across them. The closing ORDER BY sorts the combined rows by
            // SortID.
            strSql += " select * from U_TongYong ";
            strSql += " Union select * from U_CommonWords ";
            strSql += " Union select * from U_CommonFangAn  order by SortID";

            DataTable dt = new DataTable();
            dt = DbHelperSQLite.Instance.ExecuteDataSet(strSql).Tables[0];
            dt.TableName = "Table";
            return dt;
        }
    }
}
