/*
 * Writes outsourced-process records to table Gy_ProcComm, which forms a tree through HParentID,
 * HLevel and HEndFlag. AddNew and ModifyByID each run inside one transaction on oCn and roll back
 * and rethrow on any failure. Both clear the parent's end flag after writing, so a parent with
 * children is no longer marked as a leaf. ModifyByID also calls h_p_Gy_UpdateNumber with the new
 * and the old number, so HOldNumber must hold the pre-edit number before it runs. HavParentCode
 * checks for duplicate active numbers before saving.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SQLHelper;
using Model;
using DBUtility;
using Pub_Class;
namespace DAL
{
    #region "委外工序设置"
    public class ClsGy_ProcComm_Ctl : ClsGy_Base_Ctl
    {
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        /// <summary>
        /// This holds the values AddNew and ModifyByID write, and HavParentCode stores the ID of
        /// any duplicate it finds into it.
        /// </summary>
        public Model.ClsGy_ProcComm_Model oModel = new Model.ClsGy_ProcComm_Model();
        /// <summary>
        /// This must be set to the record's number before the edit, because ModifyByID passes it to
        /// the renumbering procedure.
        /// </summary>
        public string HOldNumber;
        public ClsGy_ProcComm_Ctl()
        {
            MvarItemKey="Gy_ProcComm";
            MvarReportTitle="委外工序设置";
            oModel= new Model.ClsGy_ProcComm_Model();
        }

        private static string SqlText(string sValue)
        {
            // Single quotes are doubled for use inside SQL literals, so x'y becomes x''y, and null
            // becomes an empty string.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        public override bool AddNew()
        {
            Boolean Result;
            try
            {
                oCn.BeginTran();//事务开始
                //添加主表
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HSNo)  Values('" + SqlText(oModel.HNumber) + "','" + SqlText(oModel.HName) + "','" + SqlText(oModel.HHelpCode) + "','" + SqlText(oModel.HShortNumber) + "'," + oModel.HParentID.ToString() + "," + oModel.HLevel.ToString() + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + SqlText(oModel.HRemark) + "'," + oModel.HSNo.ToString() + ")", ref ClsPub.sExeReturnInfo);
                // The parent is marked as a non-leaf in the same transaction as the insert. For a
                // top-level row with HParentID 0, this targets HItemID=0.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID + "", ref ClsPub.sExeReturnInfo);
                oCn.Commit();//事务提交
                Result = true;
            }
            catch (Exception e)
            {
                // The rollback undoes the insert and the parent update together before the
                // exception is rethrown.
                oCn.RollBack();//事务回滚
                throw e;
            }
            return Result;
        }

        public override bool ModifyByID(long sItemID)
        {
            Boolean Result;
            try
            {
                oCn.BeginTran();//事务开始           

                //更新主表
                oCn.RunProc("Update " + MvarItemKey + " set  " + 
                            " HNumber='" + SqlText(oModel.HNumber) + "'" +
                            ",HName='" + SqlText(oModel.HName) + "'" +
                            ",HShortNumber='" + SqlText(oModel.HShortNumber) + "'" +
                            ",HHelpCode='" + SqlText(oModel.HHelpCode) + "'" +
                            ",HLevel=" + oModel.HLevel.ToString() + "" +
                            ",HParentID=" + oModel.HParentID.ToString() + "" +
                            ",HSNo=" + oModel.HSNo.ToString() + "" +
                            ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + "" +
                            ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) + "" +
                            ",HRemark= '" + SqlText(oModel.HRemark) + "'" +
                            " Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);

                //调用存储过程重置下级数据自动编码
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlText(oModel.HNumber) + ".','" + SqlText(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);

                //更新父级编号的末级标记
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID + "", ref ClsPub.sExeReturnInfo);
                oCn.Commit();//事务提交
                Result = true;
            }
            catch (Exception e)
            {
                // The update, the renumbering and the parent flag are undone together.
                oCn.RollBack();//事务回滚
                throw e;
            }
            return Result;
        }

        //判断是否已经存在顶级的该编号
        public override bool HavParentCode(string sCode,long sItemID)
        {
            DataSet dsCode = new DataSet();
            try
            {
                // Only active rows (HStopflag=0) count as duplicates. Passing the record's own ID
                // in sItemID keeps it from matching itself.
                dsCode = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlText(sCode) + "' and HItemID<>"+sItemID+"", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (dsCode.Tables[0].Rows.Count <= 0)
                {
                    return false;
                }
                //如果没有,终止,否则说明有重复的
                oModel.HItemID = Convert.ToInt64(dsCode.Tables[0].Rows[0]["HItemID"]);
                return true;

            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
    #endregion
}
