/*
 * Loads one employee record from the table or view named in MvarItemKey and copies the first
 * matching row into omodel. GetInfoByID and GetInfoByNumber each build a query and return false
 * when it yields no rows. Otherwise they hand the DataSet to GetInfo, which replaces omodel with a
 * fresh model. SQLName, set in the constructor, is a separate listing query of active employees.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
namespace DAL
{
    public class ClsA3_Employee_View : DBUtility.ClsGy_Base_View
    {
        #region 私有变量

        public Model.ClsA3_Employee_Model  omodel = new Model.ClsA3_Employee_Model();
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        #endregion

        #region 类的事件
        public ClsA3_Employee_View()
        {
            MvarReportTitle = "职员设置";
            MvarItemKey = "h_v_A3_Employee";
            // Lists only rows with HStopflag=0, sorted by HNumber, and gives the number and name
            // columns display captions while HItemID keeps its own name.
            SQLName = "Select HItemID,HNumber 业务员代码,HName 业务员 from h_v_A3_Employee where HStopflag=0 Order by HNumber ";
        }
        #endregion

        private static string SqlStr(string sValue)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
            // becomes O''Neil. A null value becomes an empty string.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        public override bool GetInfoByID(long sItemID)
        {
            try
            {
                DataSet DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                return this.GetInfo(DS);
            }
            catch (Exception err)
            {
                throw (err);
            }
        }

        public override bool GetInfoByNumber(string sNumber)
        {
            try
            {
                DataSet DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlStr(sNumber) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                return this.GetInfo(DS);
            }
            catch (Exception err)
            {
                throw (err);
            }
        }

        public override bool GetInfo(DataSet DS)
        {
            try
            {
                // A new model is created on every call so fields from an earlier record never
                // carry over. Only row 0 is read, and a missing column throws, which the catch
                // rethrows unchanged.
                this.omodel = new Model.ClsA3_Employee_Model();
                this.omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                this.omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                this.omodel.HBarCode = DS.Tables[0].Rows[0]["HBarCode"].ToString().Trim();
                this.omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();

                this.omodel.HStopflag = ClsPub.isBool(DS.Tables[0].Rows[0]["HStopflag"]);
                this.omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                return true;
            }
            catch (Exception err)
            {
                throw (err);
            }
        }

   
    }
}
