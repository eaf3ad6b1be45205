/*
 * Loads, validates and posts file change request bills: a main row in OA_FileChangeRequestBillMain
 * with detail lines in OA_FileChangeRequestBillSub. ShowBill fills omodel and DetailColl from the
 * database. BeforeSaveBill checks each detail line's amount against its source file bill and
 * copies that file's number into omodel, so omodel must already carry HFileInterID and HInterID.
 * AfterSaveBill stamps the saved lines as closed and closes their source file bills. CheckBill
 * records the checker and runs a stored procedure on the linked file.
 */
using System;
using System.Data;
using SQLHelper;
using Model;
using Pub_Class;
using System.Collections.Generic;

namespace DAL
{
    //文件变更申请单
    public class ClsOA_FileChangeRequestBill : DBUtility.ClsXt_BaseBill
    {
        #region "数据模型"
        /// <summary>
        /// 数据模型
        /// </summary>
        /// <remarks>文件变更申请单</remarks>
        public ClsOA_FileChangeRequestBillMain omodel = new ClsOA_FileChangeRequestBillMain();
        #endregion

        //单据体集合
        public List<ClsOA_FileChangeRequestBillSub> DetailColl = new List<ClsOA_FileChangeRequestBillSub>();

        #region "构造函数"
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <remarks>文件变更申请单</remarks>
        public ClsOA_FileChangeRequestBill()
        {
            //物理表名
            MvarItemKeySub = "OA_FileChangeRequestBillSub";
            // Only one detail table is named; the other three detail table names are left empty.
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "OA_FileChangeRequestBillMain";
            //报表标题
            MvarReportTitle = "文件变更申请单";
            //单据类型
            BillType = "4520";
            //子业务类型
            HBillSubType = "4520";
        }

        //释放
        ~ClsOA_FileChangeRequestBill()
        {
            // Drops the reference to the detail list when the object is finalized.
            DetailColl = null;
        }
        #endregion

        //转义单引号
        private static string SafeSql(string sValue)
        {
            // Uses the same quote doubling as the other data classes: each ' becomes '' and null
            // stays null.
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        #region "获得显示单据"
        /// <summary>
        /// 获得显示单据
        /// </summary>
        /// <param name="lngBillKey">单据内码</param>
        /// <returns>true/false</returns>
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {

            // Returns false with a message when the bill id has no main row. omodel is filled
            // field by field rather than replaced. DetailColl is cleared before the detail rows
            // are added, so loading another bill never mixes in lines from the previous one.
            try
            {
                //单据
                System.Data.DataSet Ds = oCn.RunProcReturn("Select * from OA_FileChangeRequestBillMain Where HInterID=" + lngBillKey.ToString(), "OA_FileChangeRequestBillMain");

                //是否不存在
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    //不存在
                    sReturn = "单据未找到！";

                    //返回假
                    return false;
                }

                //显示单据
                omodel.HYear = ClsPub.isLong(Ds.Tables[0].Rows[0]["HYear"]);
                omodel.HPeriod = ClsPub.isLong(Ds.Tables[0].Rows[0]["HPeriod"]);
                omodel.HBillType = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBillType"]);
                omodel.HBillSubType = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBillSubType"]);
                omodel.HInterID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HInterID"]);
                omodel.HDate = ClsPub.isDate(Ds.Tables[0].Rows[0]["HDate"]);
                // Text and audit columns are read with ToString().Trim(), so a database NULL
                // becomes an empty string here.
                omodel.HBillNo = Ds.Tables[0].Rows[0]["HBillNo"].ToString().Trim();
                omodel.HBillStatus = ClsPub.isInt(Ds.Tables[0].Rows[0]["HBillStatus"]);
                omodel.HCheckItemNowID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HCheckItemNowID"]);
                omodel.HCheckItemNextID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HCheckItemNextID"]);
                omodel.HCheckFlowID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HCheckFlowID"]);
                omodel.HRemark = Ds.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                omodel.HBackDate = Ds.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
                omodel.HBacker = Ds.Tables[0].Rows[0]["HBacker"].ToString().Trim();
                omodel.HCheckDate = Ds.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
                omodel.HChecker = Ds.Tables[0].Rows[0]["HChecker"].ToString().Trim();
                omodel.HMaker = Ds.Tables[0].Rows[0]["HMaker"].ToString().Trim();
                omodel.HMakeDate = Ds.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
                omodel.HUpDateDate = Ds.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
                omodel.HUpDater = Ds.Tables[0].Rows[0]["HUpDater"].ToString().Trim();
                omodel.HCloseDate = Ds.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
                omodel.HCloseMan = Ds.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();
                omodel.HCloseType = ClsPub.isBool(Ds.Tables[0].Rows[0]["HCloseType"]);
                omodel.HDeleteDate = Ds.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
                omodel.HDeleteMan = Ds.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();


                // HFileInterID links the request to its file bill. BeforeSaveBill reads it back
                // from omodel to look up the file number and to sum amounts on the other requests.
                omodel.HEmpID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HEmpID"]);
                omodel.HDeptID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HDeptID"]);
                omodel.HUse = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HUse"]);
                omodel.HExplanation = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HExplanation"]);
                omodel.HInnerBillNo = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HInnerBillNo"]);
                omodel.HFileInterID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HFileInterID"]);
                omodel.HChangeType = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HChangeType"]);


                //查询单据体
                System.Data.DataSet Ds2 = oCn.RunProcReturn("Select * from OA_FileChangeRequestBillSub Where HInterID=" + lngBillKey.ToString(), "OA_FileChangeRequestBillSub");

                //是否存在
                DetailColl.Clear();
                // Each detail row becomes a new ClsOA_FileChangeRequestBillSub, added in the order
                // the query returns them. If there are no detail rows, DetailColl stays empty and
                // the method still returns true.
                for (int i = 0; i < Ds2.Tables[0].Rows.Count; i++)
                {
                    //单据体
                    ClsOA_FileChangeRequestBillSub dmodel = new ClsOA_FileChangeRequestBillSub();

                    //获得单据体
                    dmodel.HInterID = ClsPub.isLong(Ds2.Tables[0].Rows[i]["HInterID"]);
                    dmodel.HEntryID = ClsPub.isLong(Ds2.Tables[0].Rows[i]["HEntryID"]);
                    dmodel.HSourceInterID = ClsPub.isLong(Ds2.Tables[0].Rows[i]["HSourceInterID"]);
                    dmodel.HSourceEntryID = ClsPub.isLong(Ds2.Tables[0].Rows[i]["HSourceEntryID"]);
                    dmodel.HSourceBillType = Ds2.Tables[0].Rows[i]["HSourceBillType"].ToString().Trim();
                    dmodel.HSourceBillNo = Ds2.Tables[0].Rows[i]["HSourceBillNo"].ToString().Trim();
                    // HRelationMoney is the per-line amount that BeforeSaveBill checks against the
                    // source file's HMoney.
                    dmodel.HRelationQty = ClsPub.isDoule(Ds2.Tables[0].Rows[i]["HRelationQty"]);
                    dmodel.HRelationMoney = ClsPub.isDoule(Ds2.Tables[0].Rows[i]["HRelationMoney"]);
                    dmodel.HCloseMan = ClsPub.isStrNull(Ds2.Tables[0].Rows[i]["HCloseMan"]);
                    dmodel.HCloseType = ClsPub.isBool(Ds2.Tables[0].Rows[i]["HCloseType"]);

                    dmodel.HEntryCloseDate = ClsPub.isDate(Ds2.Tables[0].Rows[i]["HEntryCloseDate"]);
                    dmodel.HRemark = Ds2.Tables[0].Rows[i]["HRemark"].ToString().Trim();

                    dmodel.HMaterID = ClsPub.isLong(Ds2.Tables[0].Rows[i]["HMaterID"]);
                    dmodel.HUnitID = ClsPub.isLong(Ds2.Tables[0].Rows[i]["HUnitID"]);
                    dmodel.HQty = ClsPub.isDoule(Ds2.Tables[0].Rows[i]["HQty"]);
                    dmodel.HDate = ClsPub.isDate(Ds2.Tables[0].Rows[i]["HDate"]);
                    dmodel.HSeOrderInterID = ClsPub.isLong(Ds2.Tables[0].Rows[i]["HSeOrderInterID"]);
                    dmodel.HSeOrderEntryID = ClsPub.isLong(Ds2.Tables[0].Rows[i]["HSeOrderEntryID"]);
                    dmodel.HSeOrderBillNo = ClsPub.isStrNull(Ds2.Tables[0].Rows[i]["HSeOrderBillNo"]);


                    //保存到集合
                    DetailColl.Add(dmodel);
                }

                sReturn = "显示单据成功！";
                //返回真
                return true;
            }
            catch (Exception e)
            {
                // The message is set before rethrowing, so a caller that catches the exception can
                // still read it from sReturn.
                sReturn = e.Message;

                //抛出异常
                throw e;
            }
        }
        #endregion

        #region "保存前检测单据"
        /// <summary>
        /// Returns 0 when every line fits and -2 at the first line whose amount is too large; once
        /// a line fails, later lines are not checked. Lines whose HSourceBillNo equals the empty
        /// string have no source and are skipped.
        /// </summary>
        public int BeforeSaveBill(List<ClsOA_FileChangeRequestBillSub> DModelColl, ref string sReturn)
        {
            try
            {
                double sReMoney,sTotalReMoney;
                for (int i = 0; i < DModelColl.Count; i++)
                {
                    //是否存在上游单据
                    if (DModelColl[i].HSourceBillNo == "") continue;

                    //获得文件金额
                    System.Data.DataSet Ds = oCn.RunProcReturn("Select HMoney from OA_FileBillMain Where HInterID=" + DModelColl[i].HSourceInterID.ToString() , "");
                    // Reads the first row only. If the source file bill has no row, indexing
                    // throws, and the catch below reports this through sReturn.
                    sReMoney = ClsPub.isDoule(Ds.Tables[0].Rows[0]["HMoney"]);


                    // Sums amounts already recorded against the same source across the other
                    // change bills of this file, excluding lines already saved for this bill.
                    Ds = oCn.RunProcReturn("select sum(b.HRelationMoney) HRelationMoney from OA_FileChangeRequestBillMain a INNER JOIN  OA_FileChangeRequestBillSub b on b.HInterID =a.HInterID where a.HFileInterID =" + omodel.HFileInterID + " and a.HInterID<>" + omodel.HInterID.ToString() + " and b.HSourceInterID =" + DModelColl[i].HSourceInterID.ToString(), "");

                    // A SUM without GROUP BY still returns one row, with a NULL total, when no
                    // lines match. So this skip applies only if the query yields no rows at all.
                    if (Ds.Tables[0].Rows.Count == 0) continue;

                    sTotalReMoney = ClsPub.isDoule(Ds.Tables[0].Rows[0]["HRelationMoney"]);

                    // Equal amounts pass. Example: source HMoney 1000 and other requests 700; a
                    // line of 300 gives 1000 and passes, while a line of 400 gives 1100 and
                    // returns -2.
                    if (sTotalReMoney + DModelColl[i].HRelationMoney > sReMoney)
                    {
                        //超出金额
                        sReturn = "变更金额已超出单据[" + DModelColl[i].HSourceBillNo + "]金额！";

                        //返回假
                        return -2;
                    }

                }

                // Copies the linked file's HFileNo into HInnerBillNo; when no file row exists, the
                // earlier HInnerBillNo is kept.
                System.Data.DataSet Ds1 = oCn.RunProcReturn("Select HFileNo from OA_FileBillMain Where HInterID=" + omodel.HFileInterID.ToString(), "");
                if (Ds1.Tables[0].Rows.Count > 0)
                {
                    omodel.HInnerBillNo = Ds1.Tables[0].Rows[0]["HFileNo"].ToString().Trim();
                }


                // An empty sReturn goes with the 0 result on success.
                sReturn = "";
                //返回真
                return 0;
            }
            catch (Exception e)
            {
                sReturn = e.Message;

                //抛出异常
                throw e;
            }
        }

        /// <summary>
        /// 在构件保存方法后面执行的方法
        /// </summary>
        /// <param name="HInterID">单据ID</param>
        /// <param name="sReturn">返回的结果</param>
        /// <returns>true/false</returns>
        public bool AfterSaveBill(long HInterID, ref string sReturn)
        {

            // Takes the bill id as a parameter rather than reading it from omodel. The first
            // statement does not change HCloseType, so the two subqueries that follow still select
            // the same lines: those with HCloseType=0 and a non-zero HSourceInterID. The second
            // statement closes every detail line of those source file bills through HCloseMan1,
            // HEntryCloseDate1 and HCloseType1. The third sets their main rows to HBillStatus 4
            // and marks them closed.
            try
            {
                // The current user and server date become the close stamp in all three updates.
                string sUser = ClsPub.CurUserName;
                //日期
                string sDate = ClsPub.GetServerDate(0);



                // Lines without a source (HSourceInterID 0) are not stamped.
                oCn.RunProc("update OA_FileChangeRequestBillSub set HCloseMan='" + SafeSql(sUser) + "',HEntryCloseDate='" + SafeSql(sDate) + "'  Where HCloseType=0 and HInterID=" + HInterID + " and HSourceInterID<>0");
                oCn.RunProc("update OA_FileBillSub set HCloseMan1='" + SafeSql(sUser) + "',HEntryCloseDate1='" + SafeSql(sDate) + "',HCloseType1=1 where HInterID IN(Select a.HSourceInterID from OA_FileChangeRequestBillSub a Where a.HCloseType=0 and  a.HInterID=" + HInterID + " and a.HSourceInterID<>0)");
                //更新文件单据状态
                oCn.RunProc("update OA_FileBillMain set HBillStatus=4, HCloseMan='" + SafeSql(sUser) + "',HCloseDate='" + SafeSql(sDate) + "',HCloseType=1 where  HInterID IN(Select a.HSourceInterID from OA_FileChangeRequestBillSub a Where a.HCloseType=0 and  a.HInterID=" + HInterID + " and a.HSourceInterID<>0)");


                sReturn = "";
                return true;
            }

            catch (Exception e)
            {
                sReturn = e.Message;

                //抛出异常
                throw e;
            }
        }
        #endregion

        #region "审核单据"
        /// <summary>
        /// 审核单据
        /// </summary>
        /// <param name="lngBillKey">单据内码</param>
        /// <param name="HFileInterID">文件单据内码</param>
        /// <param name="sReturn">返回的结果</param>
        /// <returns>true/false</returns>
        public bool  CheckBill(long lngBillKey,long HFileInterID, ref string sReturn)
        {
            // The file bill id comes in as HFileInterID, separate from lngBillKey. The checker
            // stamp is written first, then h_p_OA_FileBill_Del runs with that file id. Like the
            // other methods, this returns true or throws.
            try
            {
                //审核人
                string sUser = ClsPub.CurUserName;
                //日期
                string sDate = ClsPub.GetServerDate(-1);



                oCn.RunProc(" Update OA_FileChangeRequestBillMain set HChecker='" + SafeSql(sUser) + "',HCheckDate='" + SafeSql(sDate) + "' Where HInterID=" + lngBillKey.ToString());

                oCn.RunProc("exec h_p_OA_FileBill_Del " + HFileInterID.ToString());
                sReturn = "";
                return true;
            }
            catch (Exception e)
            {
                sReturn = e.Message;

                //抛出异常
                throw e;
            }
        }
        #endregion
            
            
    }
}
