/*
 * Reads unit-of-measure records from the h_v_K3_Unit source into the public omodel field.
 * GetInfoByID and GetInfoByNumber each run one query and, when it yields rows, GetInfo builds a
 * new model from the first row. The ID, code, name, stop flag, remark, HhgNumber and HBarCode are
 * read. SQLName lists active units ordered by code.
 */
using System;
using System.Data;
using DBUtility;
using SQLHelper;
using Pub_Class;
using Model;

namespace DAL
{
    public class ClsK3_Unit_View : ClsGy_Base_View 
    {
        public ClsK3_Unit_Model omodel = new ClsK3_Unit_Model();
        private ClsCN oCn = new ClsCN();

        public ClsK3_Unit_View()
        {
            MvarReportTitle = "计量单位设置";
            MvarItemKey = "h_v_K3_Unit";
            // Returns only active units, sorted by HNumber, with display headings on the code and
            // name columns.
            SQLName = "Select HItemID,HNumber 计量单位代码,HName 计量单位 from h_v_K3_Unit where HStopflag=0 Order by HNumber ";
        }

        private static string SqlStr(string s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        /// <summary>
        /// Only suppresses finalization; it does nothing with oCn.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        public override bool GetInfoByID(Int64 sItemID)
        {
            DataSet Ds;
            bool res;
            try
            {
                // The numeric ID is quoted, so the comparison depends on the database converting
                // the literal.
                string str = "Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'";
                Ds = oCn.RunProcReturn(str, MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    res = false;
                }
                else res = GetInfo(Ds);
            }
            catch (Exception ex)
            { throw ex; }
            return res;
        }

        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet Ds;
            bool res;
            try
            {
                // An exact match on the code; if none is found the result is false and omodel is
                // left unchanged.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlStr(sNumber) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    res = false;
                }
                else res = GetInfo(Ds);
             }
            catch (Exception ex)
            { throw ex; }
            return res;
        }

        public override bool GetInfo(DataSet DS)
        {
            try
            {
                // A fresh model per load keeps values from an earlier unit out of this one.
                omodel = new ClsK3_Unit_Model();
                omodel.HItemID = System.Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                omodel.HStopflag = ClsPub.isBool(DS.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                omodel.HhgNumber = DS.Tables[0].Rows[0]["HhgNumber"].ToString().Trim();
                // HBarCode is trimmed like the other text columns, so a value that is only spaces
                // becomes empty.
                omodel.HBarCode = DS.Tables[0].Rows[0]["HBarCode"].ToString().Trim();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }
    }
}
