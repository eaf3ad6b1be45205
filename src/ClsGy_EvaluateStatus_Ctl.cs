/*
 * Maintains evaluation status master rows in Gy_EvaluateStatus, each linked to a parent row by
 * HParentID. AddNew and ModifyByID each run inside a transaction on the class's own ClsCN
 * connection. Both then set HEndflag=0 on the parent row. ModifyByID also needs HOldNumber set
 * beforehand, because it passes both the old and new numbers to h_p_Gy_UpdateNumber. HavParentCode
 * checks for a duplicate active number and records the clashing row's ID in oModel.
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
    /// U8评价情况数据处理
    /// </summary>
	///
	public class ClsGy_EvaluateStatus_Ctl:DBUtility.ClsGy_Base_Ctl 
    {


        /// <summary>
        /// This is the number the record had before editing. ModifyByID reads it, so it must be
        /// assigned before that call.
        /// </summary>
        public string HOldNumber;

        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        // 生成类实体
        public ClsGy_EvaluateStatus_Model oModel = new ClsGy_EvaluateStatus_Model();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ClsGy_EvaluateStatus_Ctl()
        {
            MvarItemKey = "Gy_EvaluateStatus";
            MvarReportTitle = "评价情况设置";
            oModel = new ClsGy_EvaluateStatus_Model();
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string sValue)
        {
            // Null becomes an empty string and each quote is doubled, so it's becomes it''s inside
            // the quoted literal.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 新增记录
        /// </summary>
        public override bool AddNew()
        {

            try
            {
                oCn.BeginTran();

                // HItemID is left out of the column list. The two flags are written as 1 or 0.
                this.oCn.RunProc("Insert into " + this.MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark)  Values('"
                     + SqlText(oModel.HNumber) + "','" + SqlText(oModel.HName) + "','" + SqlText(oModel.HHelpCode) + "','" + SqlText(oModel.HShortNumber)  + "'," +
                     oModel.HParentID.ToString()  + "," +  oModel.HLevel.ToString() + "," + Convert.ToString(oModel.HEndFlag  ?1:0) +
                     "," + Convert.ToString(oModel.HStopflag  ? 1 : 0) +  ",'" +  SqlText(oModel.HRemark)  + "')",ref  ClsPub.sExeReturnInfo );

                // This runs in the same transaction as the insert, so if either statement fails
                // the rollback below undoes both.
                oCn.RunProc("Update " + this.MvarItemKey +  " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);

                oCn.Commit();

                return true ;

            }
            catch (System.Exception ex)
            {
                oCn.RollBack();
                throw ex ;
            }
        }


		/// <summary>
        /// 修改记录
        /// </summary>
		public override bool  ModifyByID(long sItemID)
		{
            try
            {
                oCn.BeginTran();

                oCn.RunProc("Update " + this.MvarItemKey + " set  HNumber='" + SqlText(oModel.HNumber) + "',HName='" + SqlText(oModel.HName) + "',HShortNumber='" + SqlText(oModel.HShortNumber) + "',HHelpCode='" + SqlText(oModel.HHelpCode) + "'"
                          + ",HLevel=" + oModel.HLevel.ToString() +  ",HParentID=" + oModel.HParentID.ToString() + ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) +
                          ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",HRemark= '" + SqlText(oModel.HRemark) + "'"
                          +  " Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);

                // Each number gets a trailing dot, so a new number 01 and an old number 02 are
                // passed as '01.' and '02.'. A null HOldNumber is sent as '.'.
                oCn.RunProc ("exec h_p_Gy_UpdateNumber '" + this.MvarItemKey + "','" + SqlText(oModel.HNumber) + ".','" + SqlText(HOldNumber) +  ".'",ref ClsPub.sExeReturnInfo);

                // The row update, the number procedure and this parent update commit or roll back
                // together.
                oCn.RunProc("Update " + this.MvarItemKey +  " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);

                oCn.Commit();
               
                return true ;

            }
            catch (System.Exception ex)
            {
                oCn.RollBack();
                throw ex ;
            }
           
		}



        /// <summary>
        /// 检查是否存在相同父节点下有相同编码
        /// </summary>
        public override bool HavParentCode(string sCode, long sItemID)
        {
            DataSet ds;
            try
            {
                // The match ignores the parent: any active row with the same HNumber and an ID
                // other than sItemID counts. Passing the record's own ID therefore lets an
                // unchanged number pass.
                ds = this.oCn.RunProcReturn("Select * from " + this.MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlText(sCode) + "'" + " and HItemID<>" + sItemID,
                this.MvarItemKey ,ref ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    // As a side effect, oModel.HItemID now holds the first clashing row's ID,
                    // replacing whatever was there.
                    oModel.HItemID = Convert.ToInt64(ds.Tables[0].Rows[0]["HItemID"]);
                    return true;
                }
            }
            catch (Exception err)
            {
                throw err;
            }

        }


    }

}
