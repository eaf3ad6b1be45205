/*
 * Reads and writes production task rows of the ICMO table in the K3 database, with the header held
 * in omodel. ShowBill fills omodel from a row. AddBill and ModifyBill write omodel back through
 * SQL built by K3_BaseFun.Fun_GetAddBillMainSQL_ICMO, so omodel must be filled before either is
 * called. IsExistBillNo checks a bill number within BillType, and the delete methods remove a row
 * by FInterID. The ProcessPlanBill_Add overloads run stored procedures on the inherited oCn
 * connection to create a process plan bill from a task, and GetCostObjByHMaterID looks up a
 * product's cost object.
 */
using System;
using Pub_Control;
using System.Windows.Forms;
using DBUtility;
using SQLHelper;
using Pub_Class;
using System.Data;
using Model;
namespace DAL
{   
    public class ClsSc_ICMOBill_K3 : ClsXt_BaseBill
    {
        /// <summary>
        /// Shared header state: ShowBill writes every mapped field, while AddBill and ModifyBill
        /// read it and first overwrite HBillerID, HBillType and HInterID.
        /// </summary>
        public ClsSc_ICMOBillMain_K3 omodel = new ClsSc_ICMOBillMain_K3();
        /// <summary>
        /// Every ICMO query and transaction here uses this K3 connection. The ProcessPlanBill_Add
        /// overloads use the inherited oCn instead, so their transactions are separate from these.
        /// </summary>
        public SQLHelper.ClsCNK3 oCnK3 = new SQLHelper.ClsCNK3();

        public ClsSc_ICMOBill_K3()
        {
          
            MvarItemKeySub = "";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "ICMO";
            MvarReportTitle = "生产任务单";
            // BillType becomes the FTranType filter in IsExistBillNo and is copied into
            // omodel.HBillType before each write.
            BillType = "85";
        }

        ~ClsSc_ICMOBill_K3()
        {


        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null becomes an empty string.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        #region 其他方法

        /// <summary>
        /// 判断单据是重复 重复T OR F
        /// </summary>
        /// <param name="sReturn"></param>
        /// <param name="sBillNo"></param>
        /// <param name="oBillStatus"></param>
        /// <param name="lngBillKey"></param>
        /// <returns></returns>
        public bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oBillStatus, long lngBillKey)
        {
            try
            {
                string sSql = "";
                // When adding, any row with the same type and number counts. When editing, the
                // bill's own FInterID is excluded, so a bill saved with its unchanged number is
                // not reported as its own duplicate.
                if (oBillStatus == ClsPub.Enum_BillStatus.eBillStatus_Add)
                    sSql = "Select FInterID from ICMO where FTranType='" + BillType + "' and FBillNo ='" + SqlText(sBillNo) + "'";
                else
                    sSql = "Select FInterID from ICMO where FTranType='" + BillType + "' and FBillNo ='" + SqlText(sBillNo) + "' and FInterID<>" + lngBillKey.ToString();

                DataSet osTmp = this.oCnK3.RunProcReturn(sSql, "ICMO");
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
                // An exception returns true, as a duplicate does, so an unchecked number is not
                // taken as free; sReturn carries the message.
                sReturn = Err.Message;

                return true;
            }
        }

        #endregion

        #region K3方法

        /// <summary>
        /// 删除K3中单据无单据体
        /// </summary>
        /// <param name="lngBillKey"></param>
        public void DeleteBillMain(long lngBillKey)
        {
            // Opens no transaction of its own; DeleteBill and ModifyBill call BeginTran first so
            // that this delete runs inside theirs.
            this.oCnK3.RunProc("Delete From ICMO where FInterID=" + lngBillKey.ToString());
        }

        /// <summary>
        /// 删除无单据体表单
        /// </summary>
        /// <param name="lngBillKey"></param>
        /// <param name="sReturn"></param>
        /// <returns></returns>
        public bool DeleteBill(long lngBillKey, ref string sReturn)
        {
            // Unlike the other write methods here, a failure is reported only through sReturn and
            // false; the exception is not rethrown.
            try
            {
                oCnK3.BeginTran();

                DeleteBillMain(lngBillKey);
                sReturn = "删除单据成功！";
                oCnK3.Commit();
                return true;
            }
            catch (Exception err)
            {
                sReturn = err.Message;
                oCnK3.RollBack();
                return false;
            }
        }
        #endregion

        #region 公共方法
   
        /// <summary>
        /// 修改K3中单据无单据体
        /// </summary>
        /// <param name="lngBillKey">lngBillKey</param>
        /// <param name="sReturn">错误信息</param>
        /// <returns>T OR F</returns>
        public override bool ModifyBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                // Finds the K3 user id for the current user name; the first match is taken, and
                // when no user matches, the fixed id 16394 is used instead.
                DataSet Ods_AuditorTmp = oCnK3.RunProcReturn("select top 1 fuserid from t_User where fname='" + SqlText(ClsPub.CurUserName) + "'", "t_User");
                if (Ods_AuditorTmp.Tables[0].Rows.Count != 0)
                {
                    omodel.HBillerID = ClsPub.isLong(Ods_AuditorTmp.Tables[0].Rows[0][0]);
                }
                else
                {
                    omodel.HBillerID = 16394;
                }

                omodel.HBillType = BillType;
                // ModifyBill deletes the old row and calls the same SQL builder as AddBill, with
                // HInterID set to the existing key rather than a new one.
                omodel.HInterID = lngBillKey;

                // The delete and the re-insert share one transaction, so a failed insert is rolled
                // back together with the delete and the old row stays.
                oCnK3.BeginTran();
                DeleteBillMain(lngBillKey);
                oCnK3.RunProc(K3_BaseFun.Fun_GetAddBillMainSQL_ICMO(omodel, ClsPub.VersionNum));

                sReturn = "修改单据成功！";
                oCnK3.Commit();
                return true;

            }
            catch (System.Exception Err)
            {
                sReturn = Err.Message;
                oCnK3.RollBack();
                // After the rollback the exception is rethrown, so the false branch is never
                // returned; callers get both sReturn and the exception.
                throw Err;
            }
        }
        /// <summary>
        /// 在K3中添加无单据体单据
        /// </summary>
        /// <param name="sReturn">错误信息</param>
        /// <returns>T OR F</returns>
        public override bool AddBill(ref string sReturn)
        {
            try
            {
                //给单据主表附值
                DataSet Ods_AuditorTmp = oCnK3.RunProcReturn("select top 1 fuserid from t_User where fname='" + SqlText(ClsPub.CurUserName) + "'", "t_User");
                if (Ods_AuditorTmp.Tables[0].Rows.Count != 0)
                {
                    omodel.HBillerID = ClsPub.isLong(Ods_AuditorTmp.Tables[0].Rows[0][0]);
                }
                else
                {
                    omodel.HBillerID = 16394;
                }

                omodel.HBillType = BillType;

                // GetICMaxNum fills @InterID as an output parameter, and the final select returns
                // it as a one-row result that the next line reads. This runs before BeginTran, so
                // rolling back the insert does not undo it.
                DataSet oDTmp = oCnK3.RunProcReturn("declare @InterID int set @InterID=0 exec GetICMaxNum 'ICMO', @InterID output, 1, 16394 select ltrim(@InterID)", "GetICMaxNum");
                omodel.HInterID = ClsPub.isLong(oDTmp.Tables[0].Rows[0][0]);

                oCnK3.BeginTran();
                oCnK3.RunProc(K3_BaseFun.Fun_GetAddBillMainSQL_ICMO(omodel, ClsPub.VersionNum));

                sReturn = "新增单据成功！";

                oCnK3.Commit();
                return true;
            }
            catch (System.Exception Err)
            {
                sReturn = Err.Message;
                oCnK3.RollBack();
                throw Err;
            }
        }

        /// <summary>
        /// 显示某一张单据
        /// </summary>
        /// <param name="lngBillKey">生产任务单内码FInterID</param>
        /// <param name="sReturn">错误信息</param>
        /// <returns>T OR F</returns>
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                // Zero rows gives false with a message and leaves omodel unchanged. Otherwise the
                // first row is mapped field by field into omodel.
                DataSet ods_tmp = oCnK3.RunProcReturn("Select * from ICMO Where FInterID=" + lngBillKey.ToString(), "ICMO");

                // In the mapping below, both HDate and HMakeDate come from FCheckDate, HMakeDate
                // as raw text. HSeOrderBillNo is set to an empty string rather than read, and
                // HMaker holds FBillerID as text.
                if (ods_tmp.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }

            
                //FID
                omodel.HInterID = ClsPub.isLong(ods_tmp.Tables[0].Rows[0]["FInterID"]);
   
                //FBillNo
                omodel.HBillNo = ods_tmp.Tables[0].Rows[0]["FBillNo"].ToString().Trim();
                //FDate
                omodel.HDate = ClsPub.isDate(ods_tmp.Tables[0].Rows[0]["FCheckDate"]);
                //备注：
                omodel.HRemark = ods_tmp.Tables[0].Rows[0]["Fnote"].ToString().Trim();
                //批次
                omodel.HBatchNo = ClsPub.isStrNull(ods_tmp.Tables[0].Rows[0]["FGMPBatchNo"]);
                //销售单号
                omodel.HSeOrderBillNo = "";
                //销售单内码
                omodel.HSeOrderInterID = ClsPub.isLong(ods_tmp.Tables[0].Rows[0]["FOrderInterID"]);
                //销售单明细内码(检验检查)
                omodel.HSeOrderEntryID = ClsPub.isLong(ods_tmp.Tables[0].Rows[0]["FSourceEntryID"]);
                //生产客户
                omodel.HCusID = ClsPub.isLong(ods_tmp.Tables[0].Rows[0]["FCustID"]);
                //计划部门
                omodel.HDeptID = ClsPub.isLong(ods_tmp.Tables[0].Rows[0]["FWorkShop"]);
                //产品
                omodel.HMaterID = ClsPub.isLong(ods_tmp.Tables[0].Rows[0]["FItemID"]);
                //单位
                omodel.HUnitID = ClsPub.isLong(ods_tmp.Tables[0].Rows[0]["FUnitID"]);
                //BOMID
                omodel.HBomID = ClsPub.isLong(ods_tmp.Tables[0].Rows[0]["FBomInterID"]);
                //路线内码
                omodel.HRoutingInterID = ClsPub.isLong(ods_tmp.Tables[0].Rows[0]["FRoutingID"]);
                //计划数量
                omodel.HPlanQty = ClsPub.isDoule(ods_tmp.Tables[0].Rows[0]["Fauxqty"]);
                //入库类型
                omodel.HStockType = ClsPub.isStrNull(ods_tmp.Tables[0].Rows[0]["FHeadSelfJ0187"]);
                //计划开工
                omodel.HPlanBeginDate = ClsPub.isDate(ods_tmp.Tables[0].Rows[0]["FPlanCommitDate"]);
                //计划完工
                omodel.HPlanEndDate = ClsPub.isDate(ods_tmp.Tables[0].Rows[0]["FPlanFinishDate"]);
                //制单人
                omodel.HMaker = ods_tmp.Tables[0].Rows[0]["FBillerID"].ToString().Trim();
                //制单日期
                omodel.HMakeDate = ods_tmp.Tables[0].Rows[0]["FCheckDate"].ToString().Trim();
               

                sReturn = "显示单据成功！";
                return true;
            }
            catch (System.Exception Err)
            {
                sReturn = Err.Message;
                // The message is stored in sReturn and the exception is still rethrown to the
                // caller.
                throw Err;
            }
        }
        #endregion

        #region 业务方法
        /// <summary>
        /// Gets a new bill id and code for type 3715 from ClsPub, then runs
        /// h_p_Sc_ProcessPlanBill_Add with the task id, new id, code and user name inside an oCn
        /// transaction. The first column of the result must be 9; any other value is treated as
        /// failure, and the second column becomes sReturn.
        /// </summary>
        public  bool ProcessPlanBill_Add(long HICMOID,  ref string sReturn)
        {
            DataSet ods_tmp;
            try
            {
                
                //查找计划单
                long billID = ClsPub.CreateBillID("3715", ref ClsPub.sExeReturnInfo);
                // The id and code are created before BeginTran, so a later rollback does not
                // return them.
                string billCode = ClsPub.CreateBillCode("3715", ref ClsPub.sExeReturnInfo, true);               
                this.oCn.BeginTran();
                ods_tmp = oCn.RunProcReturn("exec h_p_Sc_ProcessPlanBill_Add " + HICMOID.ToString()+"," + billID.ToString()+",'" + SqlText(billCode) + "','" + SqlText(ClsPub.CurUserName) + "'", "h_p_Sc_ProcessPlanBill_Add");
                   // A null or empty result set is treated as failure and rolled back.
                   if (ods_tmp == null || ods_tmp.Tables[0].Rows.Count == 0)
                   {
                       this.oCn.RollBack();
                       return false;
                   }
                   if (ClsPub.isLong(ods_tmp.Tables[0].Rows[0][0]) != 9)
                   {
                       //插入失败
                       sReturn = ClsPub.isStrNull(ods_tmp.Tables[0].Rows[0][1]);
                       this.oCn.RollBack();
                       return false;
                   }
                   this.oCn.Commit();
                return true;
            }
            catch (System.Exception Err)
            {
                sReturn = Err.Message;
                this.oCn.RollBack();
                return false;
            }
        }
        /// <summary>
        /// Does the same as the overload above, but also passes HRoutingID to
        /// h_p_Sc_ProcessPlanBill_Add2. On failure, sReturn is prefixed with the text for process
        /// plan bill and the generated bill code.
        /// </summary>
        public bool ProcessPlanBill_Add(long HICMOID, long HRoutingID, ref string sReturn)
        {
            DataSet ods_tmp;
            try
            {

                //查找计划单
                long billID = ClsPub.CreateBillID("3715", ref ClsPub.sExeReturnInfo);
                string billCode = ClsPub.CreateBillCode("3715", ref ClsPub.sExeReturnInfo, true);
                this.oCn.BeginTran();
                ods_tmp = oCn.RunProcReturn("exec h_p_Sc_ProcessPlanBill_Add2 " + HICMOID.ToString() + "," + HRoutingID.ToString()+"," + billID.ToString() + ",'" + SqlText(billCode) + "','" + SqlText(ClsPub.CurUserName) + "'", "h_p_Sc_ProcessPlanBill_Add");
                if (ods_tmp == null || ods_tmp.Tables[0].Rows.Count == 0)
                {
                    this.oCn.RollBack();
                    return false;
                }
                // Any status other than 9 rolls back the whole insert.
                if (ClsPub.isLong(ods_tmp.Tables[0].Rows[0][0]) != 9)
                {
                    //插入失败
                    sReturn = "工序计划单，单据号：" + billCode + ClsPub.isStrNull(ods_tmp.Tables[0].Rows[0][1]);
                    this.oCn.RollBack();
                    return false;
                }
                this.oCn.Commit();
                return true;
            }
            catch (System.Exception Err)
            {
                sReturn = Err.Message;
                this.oCn.RollBack();
                return false;
            }
        }
        /// <summary>
        /// Joins t_icitem to cb_CostObj_Product on the product id and returns FCostObjID from the
        /// first row. When no row matches, it returns 0, so callers can treat 0 as "no cost
        /// object".
        /// </summary>
        public long GetCostObjByHMaterID(long HMaterID)
        {
            string strSql = "select cb.FCostObjID HCostObjID"
                           + " from t_icitem m"
                           + " inner join cb_CostObj_Product cb on m.FItemID=cb.FProductID"
                           + " where FItemID=" + HMaterID.ToString();
            DataSet ods_tmp = oCnK3.RunProcReturn(strSql, "cb_CostObj_Product");
            if (ods_tmp == null || ods_tmp.Tables[0].Rows.Count == 0)
            {
                return 0;
            }
            else
            {

                return ClsPub.isLong(ods_tmp.Tables[0].Rows[0][0]);
            }
        }      
        #endregion
      
    }
}
