/*
 * Loads one record of the Gy_ClassTimePrjGroup table into the public omodel field for the shared
 * base view. The constructor sets the table key, the report title and a list query. GetInfoByID
 * and GetInfoByNumber each run a Select * against the table named by MvarItemKey and return false
 * when no row comes back. Otherwise they hand the DataSet to GetInfo, which builds a fresh model
 * from the first row. Callers read omodel after a true result, and exceptions are rethrown.
 */
using System;
using SQLHelper;
using Pub_Class;


namespace DAL
{
    /// <summary>
    /// 核算方式组设置
    /// </summary>
    public class ClsGy_ClassTimePrjGroup_View : DBUtility.ClsGy_Base_View
    {
        /// <summary>
        /// GetInfo replaces this field with a new instance on each load, so a reference kept from
        /// an earlier lookup keeps the old values.
        /// </summary>
        public Model.ClsGy_ClassTimePrjGroup_Model omodel = new Model.ClsGy_ClassTimePrjGroup_Model();
     
        ClsCN oCn = new ClsCN();

        /// <summary>
        ///初始化
        /// </summary>
        public ClsGy_ClassTimePrjGroup_View()
        {
            MvarReportTitle = "核算方式组设置";
            MvarItemKey = "Gy_ClassTimePrjGroup";
            // List query for the base view: it returns only rows whose HStopflag is 0, ordered by
            // HItemID, and renames the code and name columns through aliases.
            SQLName = "Select HItemID,HNumber 核算方式组代码,HName 核算方式组 from Gy_ClassTimePrjGroup where HStopflag=0 Order by HItemID ";
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 通过核算方式组ID读取单条记录
        /// </summary>
        /// <param name="sItemID">核算方式组ID</param>
        /// <returns>True-成功,False-未找到</returns>
        public override bool GetInfoByID(long sItemID)
        {
            try
            {
                // The ID is placed in the SQL as a quoted literal, so 15 gives Where HItemID='15'.
                // MvarItemKey serves as both the table name and the name of the returned DataSet
                // table.
                System.Data.DataSet OraDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (OraDs.Tables[0].Rows.Count == 0) { return false; }
                return GetInfo(OraDs);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 通过核算方式组代码读取单条记录
        /// </summary>
        /// <param name="sNumber">核算方式组代码</param>
        /// <returns>True-成功,False-未找到</returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            try
            {
                // A null code becomes an empty string and each single quote is doubled, so O'B is
                // sent as HNumber='O''B'.
                System.Data.DataSet OraDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (OraDs.Tables[0].Rows.Count == 0) { return false; }
                return GetInfo(OraDs);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 通过DataSet给Model赋值
        /// </summary>
        /// <param name="DS">DataSet内容</param>
        /// <returns>True-成功</returns>
        public override bool GetInfo(System.Data.DataSet Ds)
        {
            try
            {
                // Only row 0 is read; if several rows match, the others are ignored.
                omodel = new Model.ClsGy_ClassTimePrjGroup_Model();
                omodel.HItemID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                omodel.HName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
                omodel.HShortNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
                omodel.HParentID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
                omodel.HStopflag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
                omodel.HHelpCode = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);
                omodel.HDeptID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HDeptID"]);
                omodel.HGroupID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HGroupID"]);

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
}
