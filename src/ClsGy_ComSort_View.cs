/*
 * Reads company-category records from Gy_ComSort into a ClsGy_ComSort_Model. GetInfoByID and
 * GetInfoByNumber each run one Select * on their key and return false when no row comes back.
 * Otherwise they pass the DataSet to GetInfo, which builds a new omodel from the first row.
 * Queries go through the private oCn object and report error text into the shared
 * ClsPub.sExeReturnInfo.
 */
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    public class ClsGy_ComSort_View : DBUtility.ClsGy_Base_View
    {
        /// <summary>
        /// Holds the record from the last successful GetInfo. A lookup that finds nothing leaves
        /// the earlier record in place.
        /// </summary>
        public Model.ClsGy_ComSort_Model omodel = new Model.ClsGy_ComSort_Model();
        private ClsCN oCn = new ClsCN();

        public ClsGy_ComSort_View()
        {
            MvarReportTitle = "公司类别设置";
            MvarItemKey = "Gy_ComSort";
            // List query for the base view: only rows with HStopflag=0, ordered by HItemID, with
            // number and name aliased to Chinese captions.
            SQLName = "Select HItemID,HNumber 公司类别代码,HName 公司类别 from Gy_ComSort where HStopflag=0 Order by HItemID ";
        }

        /// <summary>
        /// Only suppresses finalization; oCn and omodel are not released.
        /// </summary>
        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// 根据内码获取
        /// </summary>
        /// <param name="sItemID"></param>
        /// <returns></returns>
        public override bool GetInfoByID(long sItemID)
        {
            DataSet DS = null;
            try
            {
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                // No matching ID means false is returned and omodel is not touched.
                if (DS.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                return GetInfo(DS);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据编码获取
        /// </summary>
        /// <param name="sNumber"></param>
        /// <returns></returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet DS = null;
            try
            {
                // A null number becomes an empty string and single quotes are doubled, so the code
                // A'1 is sent as 'A''1' and still matches the stored A'1.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                return GetInfo(DS);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 根据DataSet获取
        /// </summary>
        /// <param name="Ds"></param>
        /// <returns></returns>
        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // A fresh model drops every field of the previous record before row 0 is copied;
                // any further rows are ignored.
                omodel = new Model.ClsGy_ComSort_Model();
                // If one of these columns is missing from the result, the DataRow indexer throws
                // and the catch rethrows it.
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
                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
    }
}
