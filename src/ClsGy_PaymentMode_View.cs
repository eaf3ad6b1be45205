/*
 * Looks up payment modes in Gy_PaymentMode. The constructor sets the table key and a listing query
 * that skips stopped modes. GetInfoByID and GetInfoByNumber query the table, return false and
 * leave omodel alone when nothing matches, and otherwise pass the DataSet to GetInfo. GetInfo
 * replaces omodel with a model built from the first row, including the English name.
 */
using System;
using System.Data;
using Model;
using SQLHelper;
using Pub_Class;

namespace DAL
{
    public class ClsGy_PaymentMode_View : DBUtility.ClsGy_Base_View
    {
        #region 字段构造
        public Model.ClsGy_PaymentMode_Model omodel = new Model.ClsGy_PaymentMode_Model();
        private ClsCN oCn = new ClsCN();
        public ClsGy_PaymentMode_View()
        {
            MvarReportTitle = "支付方式";
            MvarItemKey = "Gy_PaymentMode";
            // The list hides modes whose HStopflag is set, but both lookups below still find them.
            SQLName = "Select HItemID,HNumber 支付方式代码,HName 支付方式 from Gy_PaymentMode where HStopflag=0 Order by HItemID ";
        }
        #endregion

        public void Dispose()
        {
            // This suppresses finalization only; no resource is released.
            GC.SuppressFinalize(this);
        }

        public override Boolean GetInfoByID(Int64 sItemID)
        {
            DataSet ds;
            Boolean bReturn = false;

            try
            {
                // The ID is quoted in the query text, for example "Where HItemID='8'" for 8.
                ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    //不存在
                    return bReturn = false;
                }
                bReturn = GetInfo(ds);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return bReturn;

        }

        public override Boolean GetInfoByNumber(String sNumber)
        {
            DataSet ds;
            Boolean bReturn = false;

            try
            {
                // Null is treated as an empty string, and each single quote is doubled, so A'B is
                // written as 'A''B'.
                ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    //不存在
                    return bReturn = false;
                }
                bReturn = GetInfo(ds);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return bReturn;

        }

        public override Boolean GetInfo(DataSet Ds)
        {
            try
            {
                // A new model is assigned first, so an exception during the reads leaves a partly
                // filled new model rather than the earlier one.
                omodel = new Model.ClsGy_PaymentMode_Model();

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

                // HEnglishName is the one column this view reads beyond the shared item fields.
                omodel.HEnglishName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HEnglishName"]);
                return true;
            }
            catch (Exception exc)
            {
                throw exc;
            }

        }
    }
}
