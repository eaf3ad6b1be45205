/*
 * Reads archive cabinet master records from Gy_ArchivesArk into omodel. GetInfoByID and
 * GetInfoByNumber run a single-table query on the class's own ClsCN connection and return false
 * when no row matches. Otherwise they hand the DataSet to GetInfo, which copies the first row into
 * a fresh model. SQLName holds the list query of active rows.
 */
using System;
using System.Data;
using System.Windows.Forms ;
using Model;
using SQLHelper;
using DBUtility ;
using Pub_Class;
namespace DAL
{
    /// <summary>
    /// 档案柜视图处理
    /// </summary>
	public class ClsGy_ArchivesArk_View : DBUtility.ClsGy_Base_View
    {
        // 生成类实体
        public ClsGy_ArchivesArk_Model omodel = new ClsGy_ArchivesArk_Model();

        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();


		/// <summary>
        /// 构造函数
        /// </summary>
        public ClsGy_ArchivesArk_View()
        {
            MvarReportTitle = "档案柜设置";
            MvarItemKey = "Gy_ArchivesArk";
            // Only rows with HStopflag=0 are listed. HNumber and HName are renamed to Chinese
            // display captions, and rows are ordered by HItemID.
            SQLName = "Select HItemID,HNumber 档案柜代码,HName 档案柜 from Gy_ArchivesArk where HStopflag=0 Order by HItemID ";
        }

        /// <summary>
        /// IDispose接口的实现方法
        /// </summary>
        public void Dispose()
        {
            // Nothing is released here; the call only tells the garbage collector to skip
            // finalization of this object.
            GC.SuppressFinalize(this);			
        }


        /// <summary>
        /// 按记录编码取记录详细信息
        /// </summary>
        /// <param name="sInterID"></param>
        /// <returns></returns>
        public override bool GetInfoByID(long sItemID)
        {

            DataSet ds;

            try
            {
                // The ID is inserted as quoted text, so 12 becomes HItemID='12', and SQL Server
                // converts it for the comparison.
                ds = this.oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'" ,
                this.MvarItemKey,ref   ClsPub.sExeReturnInfo);

                // A miss returns false and leaves omodel holding whatever was loaded before.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    return GetInfo(ds);
                }

            }
            catch (System.Exception ex)
            {
                throw ex ;
            }

        }

        /// <summary>
        /// 按记录编码取记录详细信息
        /// </summary>
        /// <param name="sInterID"></param>
        /// <returns></returns>
        public override bool GetInfoByNumber(string sNumber)
        {

            DataSet ds;

            try
            {

                // Quotes in the number are doubled, and a null number is searched as an empty
                // string. If several rows share the number, GetInfo uses only the first one
                // returned.
                ds = this.oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber == null ? "" : sNumber.Replace("'", "''")) + "'",
                this.MvarItemKey,ref   ClsPub.sExeReturnInfo);

                if (ds.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    return GetInfo(ds);
                }

            }
            catch (System.Exception ex)
            {
                throw ex ;
            }

        }

        /// <summary>
        /// 按记录编码取记录详细信息
        /// </summary>
        /// <param name="sInterID"></param>
        /// <returns></returns>
        public override bool GetInfo(DataSet Ds)
        {

            try
            {
                // A fresh model on each call keeps fields from an earlier record from surviving.
                // Row 0 must exist, and both lookup methods check for it before calling.
                omodel = new ClsGy_ArchivesArk_Model();
                omodel.HItemID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                omodel.HName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
                omodel.HShortNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
                omodel.HParentID =  ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
                omodel.HStopflag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
                omodel.HHelpCode = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);

                return true;
            }
            catch (System.Exception ex)
            {
                throw ex ;
            }

        }

    }
}
