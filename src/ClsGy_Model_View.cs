/*
 * Reads specification/model records from Gy_Model into a ClsGy_Model_Model. GetInfoByID and
 * GetInfoByNumber query on their key, return false when the DataSet has no rows, and otherwise
 * call GetInfo. GetInfo rebuilds omodel from row 0. Every query runs through the private oCn
 * object, with error text going into the shared ClsPub.sExeReturnInfo.
 */
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    public class ClsGy_Model_View : DBUtility.ClsGy_Base_View
    {
        /// <summary>
        /// Set by GetInfo; stays unchanged when a lookup returns false, so it may still hold an
        /// older record.
        /// </summary>
        public Model.ClsGy_Model_Model omodel = new Model.ClsGy_Model_Model();
        private ClsCN oCn = new ClsCN();

        public ClsGy_Model_View()
        {
            MvarReportTitle = "规格型号设置";
            MvarItemKey = "Gy_Model";
            // List query used by the base view: rows with HStopflag=0 only, ordered by HItemID,
            // with number and name columns given Chinese captions.
            SQLName = "Select HItemID,HNumber 规格型号代码,HName 规格型号 from Gy_Model where HStopflag=0 Order by HItemID ";
        }

        /// <summary>
        /// Only tells the GC to skip finalization; oCn is not closed or released here.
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
                // An empty result returns false and skips GetInfo.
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
                // Null numbers become empty and quotes are doubled, so M'3 is sent as 'M''3' and
                // matches M'3.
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
                // Starts from a blank model so no field of a previous record remains; rows after
                // the first are ignored.
                omodel = new Model.ClsGy_Model_Model();
                // A column missing from the result makes the DataRow indexer throw; the catch
                // passes it on.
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
