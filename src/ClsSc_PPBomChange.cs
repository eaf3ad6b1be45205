/*
 * Reads and changes production BOM change bills, with the header in PPBomChange and the lines in
 * PPBomChangeEntry of the K3 database. ShowBill fills omodel and rebuilds DetailColl. CheckBill_K3
 * and AbandonCheck_K3 set and clear the check fields on the header. ChangeBill_K3 runs
 * PPBomChangeEntry_update and flags every line as changed. Once any line carries FChangeFlag '1',
 * both ChangeBill_K3 and AbandonCheck_K3 refuse the bill. All writes run in oCnK3 transactions,
 * which are rolled back on error with the exception rethrown.
 */
using System;
using System.Collections.Generic;
using Pub_Control;
using System.Windows.Forms;
using DBUtility;
using SQLHelper;
using Pub_Class;
using System.Data;
using Model;
namespace DAL
{    public class ClsSc_PPBomChange_K3 : ClsXt_BaseBill
    {
        /// <summary>
        /// CheckBill_K3 and ChangeBill_K3 overwrite FBillerID, HBillType and HCheckDate here before
        /// building their SQL, so after either call this holds the acting user rather than the
        /// loaded biller.
        /// </summary>
        public ClsSc_PPBomChangeMain_K3 omodel = new ClsSc_PPBomChangeMain_K3();
        /// <summary>
        /// Line items of the bill last shown; ShowBill clears this list and adds one entry per
        /// PPBomChangeEntry row.
        /// </summary>
        public List<ClsSc_PPBomChangeSub_K3> DetailColl = new List<ClsSc_PPBomChangeSub_K3>();
        public SQLHelper.ClsCNK3 oCnK3 = new SQLHelper.ClsCNK3();

        /// <summary>
        /// BillType is the FClassTypeID value that IsExistBillNo filters on, so changing it changes
        /// which rows count as duplicates.
        /// </summary>
        public ClsSc_PPBomChange_K3()
        {

            MvarItemKeySub = "PPBomChangeEntry";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "PPBomChange";
            MvarReportTitle = "生产投料变更单";
            BillType = "1002502";
        }

        ~ClsSc_PPBomChange_K3()
        {

            DetailColl = null;
        }

        /// <summary>
        /// Doubles single quotes for use inside SQL literals, e.g. a'b becomes a''b; null becomes
        /// an empty string.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        #region 公共方法

        /// <summary>
        /// 显示某一张单据
        /// </summary>
        /// <param name="lngBillKey">生产投料变更单内码FID</param>
        /// <param name="sReturn">错误信息</param>
        /// <returns>T OR F</returns>
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            DataSet ods_tmp;
            // This local connection shadows the oCnK3 field, so ShowBill reads through a new
            // connection object rather than the field.
            SQLHelper.ClsCNK3 oCnK3 = new SQLHelper.ClsCNK3();
            try
            {
                ods_tmp = oCnK3.RunProcReturn("Select * from PPBomChange Where FID=" + lngBillKey.ToString(), "PPBomChange");

                // A missing header returns false before DetailColl is touched, so lines from an
                // earlier bill remain.
                if (ods_tmp.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }

                #region  填充主单据表
                //FBillNo
                omodel.FBillNo = ods_tmp.Tables[0].Rows[0]["FBillNo"].ToString().Trim();
                //FDate
                omodel.FDate = ClsPub.isDate(ods_tmp.Tables[0].Rows[0]["FDate"]);

                omodel.FBillerID = ClsPub.isLong(ods_tmp.Tables[0].Rows[0]["FBillerID"]);

                omodel.FCheckerID = ClsPub.isLong(ods_tmp.Tables[0].Rows[0]["FCheckerID"]);
                omodel.FCheckDate = ClsPub.isDate(ods_tmp.Tables[0].Rows[0]["FCheckDate"]);
                #endregion

                #region  填充分录表
                // DetailColl is cleared only after the header is found. It is then refilled in the
                // order the rows come back, since the query has no ORDER BY.
                DataSet ods_tmp1 = oCnK3.RunProcReturn("Select * from PPBomChangeEntry Where FID=" + lngBillKey.ToString(), "PPBomChangeEntry");
                this.DetailColl.Clear();

                // Each value goes through ToString and then a ClsPub conversion. The FUnitID
                // column is read twice, into both FProductUnitID and FUnitID. HEntryID comes from
                // FIndex.
                for (int i = 0; i < ods_tmp1.Tables[0].Rows.Count; i++)
                {
                    ClsSc_PPBomChangeSub_K3 Child = new ClsSc_PPBomChangeSub_K3();
                    Child.HInterID = ClsPub.isLong(ods_tmp1.Tables[0].Rows[i]["FID"].ToString());
                    Child.HEntryID = ClsPub.isLong(ods_tmp1.Tables[0].Rows[i]["FIndex"].ToString());


                    Child.FICMOInterID = ClsPub.isLong(ods_tmp1.Tables[0].Rows[i]["FICMOInterID"].ToString());
                    Child.FICMOInterBN = ClsPub.isStrNull(ods_tmp1.Tables[0].Rows[i]["FICMOInterBN"].ToString());
                    Child.FProductItemID = ClsPub.isLong(ods_tmp1.Tables[0].Rows[i]["FProductItemID"].ToString());
                    Child.FProductUnitID = ClsPub.isLong(ods_tmp1.Tables[0].Rows[i]["FUnitID"].ToString());
                    Child.FAuxQty = ClsPub.isDoule(ods_tmp1.Tables[0].Rows[i]["FAuxQty"].ToString());
                    Child.FPPBomBillNo = ClsPub.isStrNull(ods_tmp1.Tables[0].Rows[i]["FPPBomBillNo"].ToString());
                    Child.FPPBomInterID = ClsPub.isLong(ods_tmp1.Tables[0].Rows[i]["FPPBomInterID"].ToString());
                    Child.FPPBomEntryID = ClsPub.isLong(ods_tmp1.Tables[0].Rows[i]["FPPBomEntryID"].ToString());
                    Child.FChangeFlag = ClsPub.isStrNull(ods_tmp1.Tables[0].Rows[i]["FChangeFlag"].ToString());


                    Child.FItemID = ClsPub.isLong(ods_tmp1.Tables[0].Rows[i]["FItemID"].ToString());
                    Child.FMaterielType = ClsPub.isLong(ods_tmp1.Tables[0].Rows[i]["FMaterielType"].ToString());
                    Child.FQtyScrap = ClsPub.isDoule(ods_tmp1.Tables[0].Rows[i]["FQtyScrap"].ToString());
                    Child.FUnitID = ClsPub.isLong(ods_tmp1.Tables[0].Rows[i]["FUnitID"].ToString());
                    Child.FBOMInPutAuxQTY = ClsPub.isDoule(ods_tmp1.Tables[0].Rows[i]["FBOMInPutAuxQTY"].ToString());
                    Child.FScrap = ClsPub.isDoule(ods_tmp1.Tables[0].Rows[i]["FScrap"].ToString());
                    Child.FAuxQtyLoss = ClsPub.isDoule(ods_tmp1.Tables[0].Rows[i]["FAuxQtyLoss"].ToString());
                    Child.FAuxQtyPick = ClsPub.isDoule(ods_tmp1.Tables[0].Rows[i]["FAuxQtyPick"].ToString());
                    Child.FAuxQtyMust = ClsPub.isDoule(ods_tmp1.Tables[0].Rows[i]["FAuxQtyMust"].ToString());
                    Child.FAuxStockQty = ClsPub.isDoule(ods_tmp1.Tables[0].Rows[i]["FAuxStockQty"].ToString());
                    Child.FDisCardAuxQty = ClsPub.isDoule(ods_tmp1.Tables[0].Rows[i]["FDisCardAuxQty"].ToString());
                    Child.FSendItemDate = ClsPub.isDate(ods_tmp1.Tables[0].Rows[i]["FSendItemDate"].ToString());
                    Child.FStockID = ClsPub.isLong(ods_tmp1.Tables[0].Rows[i]["FStockID"].ToString());
                    Child.FSPID = ClsPub.isLong(ods_tmp1.Tables[0].Rows[i]["FSPID"].ToString());
                    Child.FBatchNo = ods_tmp1.Tables[0].Rows[i]["FBatchNo"].ToString().Trim();
                    Child.FBackFlush = ClsPub.isLong(ods_tmp1.Tables[0].Rows[i]["FBackFlush"].ToString());
                    Child.FOPerID = ClsPub.isLong(ods_tmp1.Tables[0].Rows[i]["FOPerID"].ToString());
                    Child.FMachinePos = ClsPub.isLong(ods_tmp1.Tables[0].Rows[i]["FMachinePos"].ToString());
                    Child.FAuxQtySupply = ClsPub.isDoule(ods_tmp1.Tables[0].Rows[i]["FAuxQtySupply"].ToString());
                    Child.FOperSN = ClsPub.isLong(ods_tmp1.Tables[0].Rows[i]["FOperSN"].ToString()); 
                    Child.FBomInterID = ClsPub.isLong(ods_tmp1.Tables[0].Rows[i]["FBomInterID"].ToString());
                    Child.FPositionNo = ods_tmp1.Tables[0].Rows[i]["FPositionNo"].ToString().Trim();
                    Child.FItemSize =ods_tmp1.Tables[0].Rows[i]["FItemSize"].ToString().Trim();
                    Child.FItemSuite =ods_tmp1.Tables[0].Rows[i]["FItemSuite"].ToString().Trim();
                    DetailColl.Add(Child);
                }

                #endregion

                sReturn = "显示单据成功！";
                return true;
            }
            catch (System.Exception Err)
            {
                sReturn = Err.Message;
                // The message is stored in sReturn and the exception is rethrown.
                throw Err;
            }
        }
        #endregion

        #region K3方法
        /// <summary>
        /// 在K3中审核单据
        /// </summary>
        /// <param name="lngBillKey">单据FID</param>
        /// <param name="sReturn">错误信息</param>
        /// <returns>T OR F</returns>
        public bool CheckBill_K3(long lngBillKey, ref string sReturn)
        {
            try
            {
                // Finds the K3 user id for the current user name, falling back to the fixed id
                // 16394 when no user matches.
                DataSet Ods_AuditorTmp = oCnK3.RunProcReturn("select top 1 fuserid from t_User where fname='" + SqlText(ClsPub.CurUserName) + "'", "t_User");
                if (Ods_AuditorTmp.Tables[0].Rows.Count != 0)
                {
                    omodel.FBillerID = ClsPub.isLong(Ods_AuditorTmp.Tables[0].Rows[0][0]);
                }
                else
                {
                    omodel.FBillerID = 16394;
                }

                omodel.HBillType = BillType;
                // The date strings follow the current culture: HCheckDate holds only today's date,
                // while Fdate is DateTime.Today.ToString(), which also carries a midnight time for
                // FCheckDateLong.
                omodel.HCheckDate = DateTime.Today.ToShortDateString();

                string Fdate = DateTime.Today.ToString();
                this.oCnK3.BeginTran();
                // Sets the check date, checker and FCheckFlag '1' on the header only; the lines
                // are not touched.
                this.oCnK3.RunProc("update PPBomChange set FCheckDate='" + omodel.HCheckDate + "',FCheckDateLong='" + Fdate
                    + "',FCheckerID=" + omodel.FBillerID.ToString() + ",FCheckFlag='1' where FID=" + lngBillKey.ToString());
                sReturn = "审核单据成功！";

                this.oCnK3.Commit();
                return true;
            }
            catch (System.Exception Err)
            {
                sReturn = Err.Message;
                this.oCnK3.RollBack();
                throw Err;
            }
        }
        public bool AbandonCheck_K3(long lngBillKey, ref string sReturn)
        {
            try
            {
                // If any line already carries FChangeFlag '1', the method returns false before a
                // transaction is opened.
                DataSet ods = oCnK3.RunProcReturn("select top 1 FID from PPBomChangeEntry where FChangeFlag='1' and FID="+lngBillKey.ToString(), "PPBomChangeEntry");
                if (ods.Tables[0].Rows.Count >= 1)
                {
                    sReturn = "单据已变更,反审核单据失败！";
                    return false;
                }
                this.oCnK3.BeginTran();
                
                // Reverses CheckBill_K3 by setting the date to null, the checker to 0 and the flag
                // to '0'.
                this.oCnK3.RunProc("update PPBomChange set FCheckDate=null,FCheckerID=0,FCheckFlag='0' where FID=" + lngBillKey.ToString());
                sReturn = "反审核单据成功！";

                this.oCnK3.Commit();
                return true;
            }
            catch (System.Exception Err)
            {
                sReturn = Err.Message;
                this.oCnK3.RollBack();
                throw Err;
            }
        }
        public bool ChangeBill_K3(long lngBillKey, ref string sReturn)
        {
            try
            {
                // Both lookups run before the changed check, but the user id is used only when no
                // line is flagged yet.
                DataSet Ods_AuditorTmp = oCnK3.RunProcReturn("select top 1 fuserid from t_User where fname='" + SqlText(ClsPub.CurUserName) + "'", "t_User");
                DataSet ods = oCnK3.RunProcReturn("select top 1 FID from PPBomChangeEntry where FChangeFlag='1' and FID=" + lngBillKey.ToString(), "PPBomChangeEntry");
                if (ods.Tables[0].Rows.Count >= 1)
                {
                    sReturn = "单据已变更,变更失败！";
                    return false;
                }
                if (Ods_AuditorTmp.Tables[0].Rows.Count != 0)
                {
                    omodel.FBillerID = ClsPub.isLong(Ods_AuditorTmp.Tables[0].Rows[0][0]);
                }
                else
                {
                    omodel.FBillerID = 16394;
                }

                omodel.HBillType = BillType;
                omodel.HCheckDate = DateTime.Today.ToShortDateString();


                this.oCnK3.BeginTran();
                //单据表体
                this.oCnK3.RunProc("exec PPBomChangeEntry_update " + lngBillKey.ToString());

                // Flags every line of the bill, stamping the change date and user. This flag is
                // what later blocks ChangeBill_K3 and AbandonCheck_K3.
                this.oCnK3.RunProc("update PPBomChangeEntry set FChangeDate='" + omodel.HCheckDate + "',FChangerID=" + omodel.FBillerID.ToString() + ",FChangeFlag='1' where FID=" + lngBillKey.ToString());
                sReturn = "变更成功！";

                this.oCnK3.Commit();
                return true;
            }
            catch (System.Exception Err)
            {
                sReturn = Err.Message;
                this.oCnK3.RollBack();
                throw Err;
            }
        }
        /// <summary>
        /// 在K3中删除单据
        /// </summary>
        /// <param name="lngBillKey">单据FID</param>
        /// <param name="sReturn">错误信息</param>
        /// <returns>T OR F</returns>
        public virtual bool DeleteBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                this.oCnK3.BeginTran();
                // Lines are deleted before the header within one transaction, so a failure leaves
                // both tables as they were.
                this.oCnK3.RunProc("Delete From  PPBomChangeEntry where FID=" + lngBillKey.ToString());
                this.oCnK3.RunProc("Delete From  PPBomChange where FID=" + lngBillKey.ToString());
                sReturn = "删除单据成功！";

                this.oCnK3.Commit();
                return true;


            }
            catch (System.Exception Err)
            {
                sReturn = Err.Message;
                this.oCnK3.RollBack();
                throw Err;
            }
        }
        /// <summary>
        /// 判断单据是重复 重复T OR F
        /// </summary>
        /// <param name="sReturn"></param>
        /// <param name="sBillNo"></param>
        /// <param name="oBillStatus"></param>
        /// <param name="lngBillKey"></param>
        /// <returns></returns>
        public virtual bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oBillStatus, long lngBillKey)
        {
            try
            {
                string sSql = "";
                // When adding, any PPBomChange row with the same FClassTypeID and number counts.
                // When editing, the bill's own FID is excluded, so keeping its number is not a
                // duplicate.
                if (oBillStatus == ClsPub.Enum_BillStatus.eBillStatus_Add)
                    sSql = "Select FID from PPBomChange where FClassTypeID='" + BillType + "' and FBillNo ='" + SqlText(sBillNo) + "'";
                else
                    sSql = "Select FID from PPBomChange where FClassTypeID='" + BillType + "' and FBillNo ='" + SqlText(sBillNo) + "' and FID<>" + lngBillKey.ToString();

                DataSet osTmp = this.oCnK3.RunProcReturn(sSql, "PPBomChange");
                // Any matching row counts as a duplicate and returns true.
                if (osTmp.Tables[0].Rows.Count != 0)
                {
                    sReturn = "单号重复";
                    return true;
                }
                else
                {
                    sReturn = "单号未重复";
                    return false;
                }

            }
            catch (System.Exception Err)
            {
                // On error this returns true, as a duplicate does, so an unchecked number is not
                // taken as free; sReturn carries the failure message.
                sReturn = Err.Message;

                return true;
            }
        }
        #endregion
    } 
}
