/*
 * Looks up one record in the h_v_K3_Property view, by id or by number, and copies its id, number
 * and name into omodel. Both lookups return false without touching omodel when nothing matches.
 * Otherwise they pass the DataSet to GetInfo, which reads the first row. Query and read errors are
 * rethrown. SQLName holds the default list query, which returns active records ordered by id.
 */
using System;
using System.Data;
using DBUtility;
using Model;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    public class ClsK3_Property_View : ClsGy_Base_View 
    {
        public Model.ClsK3_Property_Model  omodel  = new Model.ClsK3_Property_Model();
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        public ClsK3_Property_View()
        {
            MvarReportTitle = "辅助属性设置";
            MvarItemKey = "h_v_K3_Property";
            SQLName = "Select HItemID,HNumber 辅助属性代码,HName 辅助属性 from h_v_K3_Property where HStopflag=0 Order by HItemID ";
        }

        /// <summary>
        /// Only suppresses finalization; nothing is released.
        /// </summary>
        public  void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        private static string SqlText(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        #region  根据ID 取单位基本资料
        public override bool GetInfoByID(long sItemID)
        {
            DataSet DS;
            bool Bln;
            try
            {
                // The id is compared as a quoted string. An empty result returns false before
                // GetInfo is reached.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                {
                    Bln = false;
                    return Bln;
                }
                Bln = GetInfo(DS);
            }
            catch (Exception Error)
            {
                throw Error;
            }
            return Bln;
        }
        #endregion
        #region  根据 取单位基本资料
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet DS;
            bool Bln;
            try
            {
                // The number is quote-escaped by SqlText. Without an ORDER BY, a duplicate number
                // resolves to whichever row comes first.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlText(sNumber) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                {
                    Bln = false;
                    return Bln;
                }
                Bln = GetInfo(DS);
            }
            catch (Exception Error)
            {
                throw Error;
            }
            return Bln;
        }
        #endregion
        #region 从数据集取记录
        /// <summary>
        /// Builds a fresh omodel from row 0, converting the values through ClsPub.isLong and
        /// isStrNull rather than Convert and Trim as the employee view does.
        /// </summary>
        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                omodel = new Model.ClsK3_Property_Model();
                omodel.HItemID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                omodel.HName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);       
                return true;
            }
            catch (Exception Error)
            {
                throw Error;
            }
        }
        #endregion

    }

}
