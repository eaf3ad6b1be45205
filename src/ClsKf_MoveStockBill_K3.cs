/*
 * Saves, reads and deletes transfer bills directly in the ICStockBill header table and the
 * ICStockBillEntry line table through oCnK3. AddBill takes a new internal id from GetICMaxNum, and
 * ModifyBill keeps the given id after deleting the old rows. Both then insert every DetailColl
 * line, then the header, then run p_UpdateBillRelateData and set a new FUUID, all inside one
 * transaction that is rolled back on error. ShowBill reads the bill back into omodel and
 * DetailColl and turns the biller and checker ids into user names. IsExistBillNo and DeleteBill
 * need only the bill number or id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using SQLHelper;
using Pub_Class;
using Model;

namespace DAL
{
    public class ClsKf_MoveStockBill_K3 : DBUtility.ClsXt_BaseBill
    {
     
        /// <summary>
        /// omodel and DetailColl are the input for AddBill and ModifyBill and the output of
        /// ShowBill, so callers fill them before saving.
        /// </summary>
        public Model.ClsKf_MoveStockBillMain_K3 omodel = new Model.ClsKf_MoveStockBillMain_K3();
        public List<Model.ClsKf_MoveStockBillSub_K3> DetailColl = new List<Model.ClsKf_MoveStockBillSub_K3>();
        /// <summary>
        /// Every statement in this class goes through this connection, and BeginTran, Commit and
        /// RollBack on it bracket the writes.
        /// </summary>
        public SQLHelper.ClsCNK3 oCnK3 = new SQLHelper.ClsCNK3();
        public ClsKf_MoveStockBill_K3()
        {
            // These keys name the header and line tables that base class routines work against.
            MvarItemKeySub = "ICStockBillEntry";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "ICStockBill";
            MvarReportTitle = "调拨单";
            // BillType is written into FTranType on save, passed to p_UpdateBillRelateData and
            // compared by IsExistBillNo, so it must stay a numeric string to keep those statements valid.
            BillType = "41";
        }
      
        /// <summary>
        /// The finalizer only drops the reference to the line list.
        /// </summary>
        ~ClsKf_MoveStockBill_K3()
        {
            DetailColl = null;
        } 
        /// <summary>
        /// 修改单据内容
        /// </summary>
        /// <param name="lngBillKey">单据号码</param>
        /// <param name="sReturn">返回信息</param>
        /// <returns></returns>
        public override bool ModifyBill(long lngBillKey,ref string sReturn)
        {
            try
            {

                // The biller is resolved from the login name on the oCnK3 connection, before the
                // transaction on oCnK3 begins. Quotes are doubled so a name containing an
                // apostrophe still makes a valid literal.
                DataSet DS = oCnK3.RunProcReturn("select top 1 fuserid from t_User where fname='" + (ClsPub.CurUserName ?? "").Replace("'", "''") + "'", "t_User");
                // When no user matches the login name, the fixed id 16394 is used, so the header
                // is always saved with some biller id.
                if (DS.Tables[0].Rows.Count > 0)
                {
                    omodel.HBillerID = ClsPub.isLong(DS.Tables[0].Rows[0][0]);
                }
                else
                {
                    omodel.HBillerID = 16394;
                }
                // Copying BillType here makes the header model carry this class's bill type.
                omodel.HBillType = BillType;

                // The transaction starts only after the biller lookup, so that lookup is outside
                // the rollback scope.
                oCnK3.BeginTran();//事务开始  
               
                // Deleting both tables first turns the inserts below into a full replacement under
                // the same FInterID. If any later step throws, RollBack restores the old rows.
                oCnK3.RunProc("Delete From ICStockBill  where FInterID=" + lngBillKey.ToString());
                oCnK3.RunProc("Delete From ICStockBillEntry  where FInterID=" + lngBillKey.ToString());


                //添加单据
                omodel.HInterID = lngBillKey;

                // Each line is stamped with the header id before its SQL is built. Lines are
                // inserted before the header.
                foreach (Model.ClsKf_MoveStockBillSub_K3 o in DetailColl)
                {
                    o.HInterID = omodel.HInterID;
                    oCnK3.RunProc(K3_BaseFun.Fun_GetAddBillSubSQL_MoveStock(o, ClsPub.VersionNum));//单据明细添加
                }
                
                oCnK3.RunProc(K3_BaseFun.Fun_GetAddBillMainSQL_MoveStock(omodel, ClsPub.VersionNum));//添加一条表头记录SQL
                
                //添加单据关联物料信息
                oCnK3.RunProc("EXEC p_UpdateBillRelateData " + BillType + "," + omodel.HInterID.ToString() + ",'ICStockBill','ICStockBillEntry'");
               
                //更新单据表头UUID
                oCnK3.RunProc("UPDATE ICStockBill SET FUUID=NEWID() WHERE FInterID=" + omodel.HInterID.ToString());
               

                // sReturn is set before Commit. If Commit throws, the catch overwrites it with the
                // exception message and rolls back.
                sReturn = "修改单据成功！";
                oCnK3.Commit();
                return true;

            }
            catch (System.Exception ex)
            {
                // Errors come back as false plus the message, not as an exception, unlike
                // DeleteBill and AddBill_PDA.
                sReturn = ex.Message;
                oCnK3.RollBack();
                return false;

            }
        }
        /// <summary>
        /// 新增单据内容
        /// </summary>
        /// <param name="sReturn">返回信息</param>
        /// <returns></returns>
        public override bool AddBill(ref string sReturn)
        {
            try
            {
                
                // Same biller lookup and fallback as in ModifyBill.
                DataSet DS = oCnK3.RunProcReturn("select top 1 fuserid from t_User where fname='" + (ClsPub.CurUserName ?? "").Replace("'", "''") + "'", "t_User");
                if (DS.Tables[0].Rows.Count > 0)
                {
                    omodel.HBillerID = ClsPub.isLong(DS.Tables[0].Rows[0][0]);
                }
                else
                {
                    omodel.HBillerID = 16394;
                }
                omodel.HBillType = BillType;
                
                //得到单据号
                DataSet nDS = oCnK3.RunProcReturn("declare @InterID int " + "set @InterID=0 " +
              "exec GetICMaxNum 'ICStockBill', " +
              "@InterID output, 1  " + "select ltrim(@InterID)", "GetICMaxNum");
                
                //单据号
                omodel.HInterID = ClsPub.isLong(nDS.Tables[0].Rows[0][0]);

                oCnK3.BeginTran();//事务开始

                // Lines are stamped and inserted before the header, as in ModifyBill.
                foreach (Model.ClsKf_MoveStockBillSub_K3 o in DetailColl)
                {
                    o.HInterID = omodel.HInterID;
                    oCnK3.RunProc(K3_BaseFun.Fun_GetAddBillSubSQL_MoveStock(o, ClsPub.VersionNum));//单据明细添加
                }

                oCnK3.RunProc(K3_BaseFun.Fun_GetAddBillMainSQL_MoveStock(omodel, ClsPub.VersionNum));//添加一条表头记录SQL
                
                //添加单据关联物料信息
                oCnK3.RunProc("EXEC p_UpdateBillRelateData " + BillType + "," + omodel.HInterID.ToString() + ",'ICStockBill','ICStockBillEntry'");
                
                //更新单据表头UUID
                oCnK3.RunProc("UPDATE ICStockBill SET FUUID=NEWID() WHERE FInterID=" + omodel.HInterID.ToString());

                // As in ModifyBill, a failing Commit replaces this message through the catch.
                sReturn = "新增单据成功！";
                oCnK3.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                sReturn = ex.Message;
                oCnK3.RollBack();
                return false;

            }
        }
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                // The numeric key is formatted into the SQL; an unknown key returns false before
                // omodel is touched.
                DataSet DS = oCnK3.RunProcReturn("Select * from ICStockBill Where FInterID=" + lngBillKey.ToString(), "ICStockBill");
                if (DS.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }
                omodel.HInterID = ClsPub.isLong(DS.Tables[0].Rows[0]["FInterID"]);
                omodel.HBillNo = DS.Tables[0].Rows[0]["FBillNo"].ToString();
                // Convert.ToDateTime throws on a NULL Fdate. The catch then returns false with the
                // message, leaving omodel partly filled.
                omodel.HDate = Convert.ToDateTime(DS.Tables[0].Rows[0]["Fdate"]);
                omodel.HRemark = DS.Tables[0].Rows[0]["FNote"].ToString().Trim();
                omodel.HDeptID = ClsPub.isLong(DS.Tables[0].Rows[0]["FDeptID"]);
                omodel.HEmpID = ClsPub.isLong(DS.Tables[0].Rows[0]["FEmpID"]);
                // FFManagerID loads into HSecManagerID and FSManagerID into HKeeperID; AddBill_PDA
                // writes them back in the same pairing.
                omodel.HSecManagerID = ClsPub.isLong(DS.Tables[0].Rows[0]["FFManagerID"]);
                omodel.HKeeperID = ClsPub.isLong(DS.Tables[0].Rows[0]["FSManagerID"]);
                omodel.HCheckDate = DS.Tables[0].Rows[0]["FCheckDate"].ToString();
                // When no user has this biller id, HMaker is not cleared and keeps its previous
                // value.
                DataSet DSUser = oCnK3.RunProcReturn("select fname from t_User where fuserid=" + ClsPub.isLong(DS.Tables[0].Rows[0]["FBillerID"]), "t_User");
                if (DSUser.Tables[0].Rows.Count > 0)
                {
                    omodel.HMaker = DSUser.Tables[0].Rows[0][0].ToString();
                }
                omodel.HCheckDate = DS.Tables[0].Rows[0]["FCheckDate"].ToString().Trim();

                // A checker id of 0 gives an empty HChecker. A nonzero id with no matching user
                // leaves HChecker unchanged.
                if (ClsPub.isLong(DS.Tables[0].Rows[0]["FCheckerID"]) != 0)
                {
                    DataSet CheckDS = oCnK3.RunProcReturn("select fname from t_User where fuserid=" + ClsPub.isLong(DS.Tables[0].Rows[0]["FCheckerID"]), "t_User");
                    if (CheckDS.Tables[0].Rows.Count > 0)
                    {
                        omodel.HChecker = CheckDS.Tables[0].Rows[0][0].ToString();
                    }
                }
                else {
                    omodel.HChecker = "";
                }

                DataSet DSSub = oCnK3.RunProcReturn("Select * from ICStockBillEntry Where FInterID=" + lngBillKey.ToString(), "ICStockBillEntry");
                // Clearing first keeps lines from a previously shown bill out of the list.
                DetailColl.Clear();
                for (int i = 0; i < DSSub.Tables[0].Rows.Count; i++)
                {
                    Model.ClsKf_MoveStockBillSub_K3 oM = new Model.ClsKf_MoveStockBillSub_K3();


                    // Each cell is turned into a string first, then passed to isLong or isDoule.
                    oM.HInterID = ClsPub.isLong(DSSub.Tables[0].Rows[i]["FInterID"].ToString());
                    oM.HEntryID = ClsPub.isLong(DSSub.Tables[0].Rows[i]["FEntryID"].ToString());
                    oM.HMaterID = ClsPub.isLong(DSSub.Tables[0].Rows[i]["FItemID"].ToString());
                    oM.HPropertyID = ClsPub.isLong(DSSub.Tables[0].Rows[i]["FAuxPropID"].ToString());
                    oM.HUnitID = ClsPub.isLong(DSSub.Tables[0].Rows[i]["FUnitID"].ToString());
                    oM.HWHID = ClsPub.isLong(DSSub.Tables[0].Rows[i]["FDCStockID"].ToString());//调入仓库
                    oM.HSPID = ClsPub.isLong(DSSub.Tables[0].Rows[i]["FDCSPID"].ToString());//调入货位
                    oM.HSCWHID = ClsPub.isLong(DSSub.Tables[0].Rows[i]["FSCStockID"].ToString());//转出仓库
                    oM.HSCSPID = ClsPub.isLong(DSSub.Tables[0].Rows[i]["FSCSPID"].ToString());//转出货位

                    oM.HRemark = DSSub.Tables[0].Rows[i]["FNote"].ToString().Trim();//备注 
                    // HQty and HQtyMust both come from Fauxqty, so they are equal after loading.
                    oM.HQty = ClsPub.isDoule(DSSub.Tables[0].Rows[i]["Fauxqty"].ToString());//实发数量
                    oM.HQtyMust = ClsPub.isDoule(DSSub.Tables[0].Rows[i]["Fauxqty"].ToString());//数量
                    oM.HPrice = ClsPub.isDoule(DSSub.Tables[0].Rows[i]["Fauxprice"].ToString());//单价


                    oM.HMoney = ClsPub.isDoule(DSSub.Tables[0].Rows[i]["FAmount"].ToString());//金额 
                    oM.HBatchNo = DSSub.Tables[0].Rows[i]["FBatchNo"].ToString().Trim();//批号


                    oM.HSourceInterID = ClsPub.isLong(DSSub.Tables[0].Rows[i]["FSourceInterId"].ToString());
                    oM.HSourceEntryID = ClsPub.isLong(DSSub.Tables[0].Rows[i]["FSourceEntryID"].ToString());
                    oM.HSourceBillType = DSSub.Tables[0].Rows[i]["FSourceTranType"].ToString().Trim();
                    oM.HSourceBillNo = DSSub.Tables[0].Rows[i]["FSourceBillNo"].ToString().Trim();

                    DetailColl.Add(oM);
                }
                sReturn = "显示单据成功！";
                return true;
            }
            catch (System.Exception ex)
            {

                sReturn = ex.Message;
                // Failures return false with the message instead of throwing.
                return false;
            }
        }
        /// <summary>
        /// 检查单号是否重复
        /// </summary>
        /// <param name="sReturn"></param>
        /// <param name="sBillNo"></param>
        /// <param name="oBillStatus"></param>
        /// <returns></returns>
        public virtual bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oBillStatus, long lngBillKey)
        {
            try
            {
                string sSQL = "";
                // When adding, any bill of this type with the same number counts as a duplicate.
                // When editing, FInterID<>lngBillKey excludes the bill itself. For example,
                // re-saving bill 100 under its own number finds no other row and returns false.
                if (oBillStatus == ClsPub.Enum_BillStatus.eBillStatus_Add)
                {
                    // FTranType is compared against BillType as a quoted literal.
                    sSQL = "Select FInterID from ICStockBill where FTranType='" + BillType + "' and FBillNo ='" + (sBillNo ?? "").Replace("'", "''") + "'";
                }
                else
                {
                    sSQL = "Select FInterID from ICStockBill where FTranType='" + BillType + "' and FBillNo ='" + (sBillNo ?? "").Replace("'", "''") + "' and FInterID<>" + lngBillKey.ToString();
                }
                DataSet DS = oCnK3.RunProcReturn(sSQL, "ICStockBill");
                if (DS.Tables[0].Rows.Count > 0)
                {
                    sReturn = "单号重复";
                    // true means the number is taken.
                    return true;
                }
                else
                {
                    sReturn = "单号未重复";
                    return false;
                }
            }
            catch (System.Exception ex)
            {

                // A query error returns true, as a duplicate does, so an unchecked number is not
                // taken as free; sReturn carries the message.
                sReturn = ex.Message;
                return true;
            }
        }
        /// <summary>
        /// 删除单据
        /// </summary>
        /// <param name="lngBillKey">单据编号</param>
        /// <param name="sReturn">返回信息</param>
        /// <returns></returns>
        public virtual bool DeleteBill(long lngBillKey,ref string sReturn)
        {
            try
            {
                // Header and lines are deleted in one transaction, so either both go or neither
                // does.
                oCnK3.BeginTran();//事务开始
                oCnK3.RunProc("Delete From  icstockbill where FInterID=" + lngBillKey.ToString());
                oCnK3.RunProc("Delete From ICStockBillEntry where FInterID=" + lngBillKey.ToString());
                sReturn = "删除单据成功！";
                oCnK3.Commit();
                return true;

            }
            catch (System.Exception ex)
            {
                sReturn = ex.Message;
                oCnK3.RollBack();
                // After rolling back, the exception is rethrown, so the caller gets both it and
                // the message in sReturn.
                throw ex;

            }
        }




       /// <summary>
       /// Overridden with an empty body, so calling it for this bill has no effect.
       /// </summary>
       public override void DeleteRelation(ref string sReturn, long lngBillKey)
        {
        }

        /// <summary>
        /// 手持退出删除单据内容
        /// </summary>
        /// <param name="sReturn">返回信息</param>
        /// <returns></returns>
        public bool AddBill_PDA( ref string sReturn)
        {
            try
            {

                oCnK3.BeginTran();//事务开始  

                // Only the header row is deleted here. The line work is left to
                // h_p_Kf_MoveStockBillSub_Insert_K3, which receives the id, the escaped bill
                // number and omodel.HSCWHID.
                oCnK3.RunProc("Delete From ICStockBill  where FInterID=" + omodel.HInterID.ToString());

                oCnK3.RunProc("EXEC h_p_Kf_MoveStockBillSub_Insert_K3 " + omodel.HInterID.ToString() + ",'"+(omodel.HBillNo ?? "").Replace("'", "''")+"'," + omodel.HSCWHID.ToString());

                // The header is written with inline SQL instead of
                // Fun_GetAddBillMainSQL_MoveStock. Fdate is today's date cut to 10 characters with
                // style 120 (yyyy-mm-dd), and FCheckDate is NULL. The biller comes from
                // omodel.FBillerID, which this method does not set, unlike the HBillerID lookup in
                // AddBill and ModifyBill. Callers must fill it beforehand.
                oCnK3.RunProc("INSERT INTO ICStockBill (FInterID,FBillNo,FBrNo,FTranType,FCancellation "
                + ",FStatus,FUpStockWhenSave,FHookStatus,Fdate,FCheckDate "
                + ",FFManagerID,FSManagerID,FBillerID "
                + ",FMultiCheckDate1,FMultiCheckDate2,FMultiCheckDate3 "
                + ",FMultiCheckDate4,FMultiCheckDate5,FMultiCheckDate6 "
                + ",FVchInterID,FSelTranType,FBrID,FDeptID "
                + ",FEmpID,FRefType,FPrintCount "
                + ") VALUES ("
                + omodel.HInterID.ToString() + ",'" + (omodel.HBillNo ?? "").Replace("'", "''") + "','0','" + BillType + "',0,0,0,0,convert(varchar(10),getdate(),120),Null,"
                + omodel.HSecManagerID.ToString() + "," + omodel.HKeeperID.ToString() + "," + omodel.FBillerID.ToString() + ",null,null,null,null,null,null,0,83,0,"
                + omodel.HDeptID.ToString() + "," + omodel.HEmpID.ToString() + ",12561,0)");

                //更新单据表头UUID
                oCnK3.RunProc("UPDATE ICStockBill SET FUUID=NEWID() WHERE FInterID=" + omodel.HInterID.ToString());

                sReturn = "新增单据成功！";
                oCnK3.Commit();
                return true;

            }
            catch (System.Exception ex)
            {
                sReturn = ex.Message;
                // Rolls back the delete and inserts, then rethrows, so this method never returns
                // false.
                oCnK3.RollBack();
                throw ex;

            }
        }
    }
} 
