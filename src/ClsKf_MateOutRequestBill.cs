/*
 * Loads one material issue request bill: the header row from Kf_MateOutRequestBillMain and its
 * lines from Kf_MateOutRequestBillSub, into omodel and DetailColl. It also handles the card number
 * rows tied to a bill in Kf_MateOutRequestCardNo. The constructor sets the base bill's table keys,
 * report title and type codes, and ShowBill reads the header by HInterID before the lines.
 * CXCardNo tells whether any card row already exists for a bill, and AddCardNo inserts one inside
 * its own transaction. The "already exists" refusal comes only from CXCardNo; AddCardNo does no
 * check of its own.
 */
namespace DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class ClsKf_MateOutRequestBill : DBUtility.ClsXt_BaseBill
    {

        /// <summary>
        /// Header record overwritten field by field by each successful ShowBill; left as it was
        /// when the bill is not found.
        /// </summary>
        public Model.ClsKf_MateOutRequestBillMain omodel = new Model.ClsKf_MateOutRequestBillMain();

        /// <summary>
        /// Lines of the loaded bill, rebuilt from scratch on every successful ShowBill.
        /// </summary>
        public List<Model.ClsKf_MateOutRequestBillSub> DetailColl = new List<Model.ClsKf_MateOutRequestBillSub>();
        public ClsKf_MateOutRequestBill()
        {
            //==========================================================

            this.MvarItemKeySub = "Kf_MateOutRequestBillSub";
            this.MvarItemKeySub2 = "";
            this.MvarItemKeySub3 = "";
            this.MvarItemKeySub4 = "";
            // Header and single detail table keys used by the base bill; the extra detail slots
            // stay empty.
            this.MvarItemKey = "Kf_MateOutRequestBillMain";
            this.MvarReportTitle = "生产领料单";
            // Bill type and subtype share one code.
            this.BillType = "1214";
            this.HBillSubType = "1214"; 

            //==========================================================
        }

        /// <summary>
        /// Finalizer only drops the reference to the detail list.
        /// </summary>
        ~ClsKf_MateOutRequestBill()
        {
            DetailColl = null;
        }

        /// <summary>
        /// 显示单据
        /// </summary>
        /// <param name="lngBillKey"></param>
        /// <returns></returns>
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            // Errors from the queries or conversions go to the catch, which copies the message
            // into sReturn and rethrows.
            try
            {

                // Header lookup by internal key; only the first table of the returned DataSet is
                // used.
                DataSet oDs = oCn.RunProcReturn("Select * from Kf_MateOutRequestBillMain Where HInterID=" + lngBillKey.ToString(), "Kf_MateOutRequestBillMain");
                // Returning here, before any assignment, leaves omodel and DetailColl holding the
                // previous bill's data.
                if (oDs.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }


                //=================
                // 表头
                //================
                this.omodel.HYear = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HYear"]);
                // Only the first matching row is read; extra rows with the same key are ignored.
                this.omodel.HPeriod = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HPeriod"]);
                this.omodel.HBillType = Pub_Class.ClsPub.isStrNull(oDs.Tables[0].Rows[0]["HBillType"]);
                this.omodel.HBillSubType = Pub_Class.ClsPub.isStrNull(oDs.Tables[0].Rows[0]["HBillSubType"]);
                this.omodel.HInterID = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HInterID"]);
                this.omodel.HDate = Pub_Class.ClsPub.isDate(oDs.Tables[0].Rows[0]["HDate"]);
                // ToString().Trim() turns a null column into an empty string, because
                // DBNull.ToString returns an empty string.
                this.omodel.HBillNo = oDs.Tables[0].Rows[0]["HBillNo"].ToString().Trim();
                this.omodel.HBillStatus = Pub_Class.ClsPub.isInt(oDs.Tables[0].Rows[0]["HBillStatus"]);
                this.omodel.HCheckItemNowID = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HCheckItemNowID"]);
                this.omodel.HCheckItemNextID = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HCheckItemNextID"]);
                this.omodel.HCheckFlowID = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HCheckFlowID"]);
                this.omodel.HRemark = oDs.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                this.omodel.HBackDate = oDs.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
                this.omodel.HBacker = oDs.Tables[0].Rows[0]["HBacker"].ToString().Trim();
                this.omodel.HCheckDate = oDs.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
                this.omodel.HChecker = oDs.Tables[0].Rows[0]["HChecker"].ToString().Trim();
                this.omodel.HMaker = oDs.Tables[0].Rows[0]["HMaker"].ToString().Trim();
                this.omodel.HMakeDate = oDs.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
                this.omodel.HUpDateDate = oDs.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
                this.omodel.HUpDater = oDs.Tables[0].Rows[0]["HUpDater"].ToString().Trim();
                this.omodel.HCloseDate = oDs.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
                this.omodel.HCloseMan = oDs.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();
                this.omodel.HCloseType = Pub_Class.ClsPub.isBool(oDs.Tables[0].Rows[0]["HCloseType"]);
                this.omodel.HDeleteDate = oDs.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
                this.omodel.HDeleteMan = oDs.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();
                //=================
                // 表头
                //=================
                this.omodel.HEmpID = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HEmpID"]);
                // Request-specific header fields: the people involved, department, explanation,
                // inner bill number and the card number stored on the header.
                this.omodel.HManagerID = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HManagerID"]);
                this.omodel.HSecManagerID = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HSecManagerID"]);
                this.omodel.HKeeperID = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HKeeperID"]);
                this.omodel.HDeptID = Pub_Class.ClsPub.isLong(oDs.Tables[0].Rows[0]["HDeptID"]);
                this.omodel.HExplanation = Pub_Class.ClsPub.isStrNull(oDs.Tables[0].Rows[0]["HExplanation"]);
                this.omodel.HInnerBillNo = Pub_Class.ClsPub.isStrNull(oDs.Tables[0].Rows[0]["HInnerBillNo"]);
                this.omodel.HICCard = Pub_Class.ClsPub.isStrNull(oDs.Tables[0].Rows[0]["HICCard"]);
                //=================
                // 表体
                //=================
                DataSet oDs2 = oCn.RunProcReturn("Select * from Kf_MateOutRequestBillSub Where HInterID=" + lngBillKey.ToString(), "Kf_MateOutRequestBillSub");
                // Without this Clear, repeated ShowBill calls would append to the lines of earlier
                // bills; zero rows leave the list empty and still succeed.
                DetailColl.Clear();
                // No ORDER BY is given, so lines keep the order returned by the database.
                for (int i = 0; i < oDs2.Tables[0].Rows.Count; i++)
                {
                    Model.ClsKf_MateOutRequestBillSub oMod = new Model.ClsKf_MateOutRequestBillSub();
                    oMod.HInterID = Pub_Class.ClsPub.isLong(oDs2.Tables[0].Rows[i]["HInterID"]);
                    oMod.HEntryID = Pub_Class.ClsPub.isLong(oDs2.Tables[0].Rows[i]["HEntryID"]);
                    oMod.HSourceInterID = Pub_Class.ClsPub.isLong(oDs2.Tables[0].Rows[i]["HSourceInterID"]);
                    oMod.HSourceEntryID = Pub_Class.ClsPub.isLong(oDs2.Tables[0].Rows[i]["HSourceEntryID"]);
                    oMod.HSourceBillType = oDs2.Tables[0].Rows[i]["HSourceBillType"].ToString().Trim();
                    oMod.HSourceBillNo = oDs2.Tables[0].Rows[i]["HSourceBillNo"].ToString().Trim();
                    oMod.HRelationQty = Pub_Class.ClsPub.isDoule(oDs2.Tables[0].Rows[i]["HRelationQty"]);
                    oMod.HRelationMoney = Pub_Class.ClsPub.isDoule(oDs2.Tables[0].Rows[i]["HRelationMoney"]);
                    oMod.HCloseMan = Pub_Class.ClsPub.isStrNull(oDs2.Tables[0].Rows[i]["HCloseMan"]);
                    oMod.HCloseType = Pub_Class.ClsPub.isBool(oDs2.Tables[0].Rows[i]["HCloseType"]);
                    oMod.HEntryCloseDate = Pub_Class.ClsPub.isDate(oDs2.Tables[0].Rows[i]["HEntryCloseDate"]);
                    oMod.HRemark = oDs2.Tables[0].Rows[i]["HRemark"].ToString().Trim();

                    //==============================================
                    oMod.HMaterID = Pub_Class.ClsPub.isLong(oDs2.Tables[0].Rows[i]["HMaterID"]);
                    oMod.HUnitID = Pub_Class.ClsPub.isLong(oDs2.Tables[0].Rows[i]["HUnitID"]);
                    oMod.HQty = Pub_Class.ClsPub.isDoule(oDs2.Tables[0].Rows[i]["HQty"]);
                    oMod.HPrice = Pub_Class.ClsPub.isDoule(oDs2.Tables[0].Rows[i]["HPrice"]);
                    // HMoney is read as stored, not recomputed from HQty and HPrice; e.g. a row
                    // stored with 2, 5 and 9 keeps 9.
                    oMod.HMoney = Pub_Class.ClsPub.isDoule(oDs2.Tables[0].Rows[i]["HMoney"]);
                    oMod.HWHID = Pub_Class.ClsPub.isLong(oDs2.Tables[0].Rows[i]["HWHID"]);
                    oMod.HDate = Pub_Class.ClsPub.isDate(oDs2.Tables[0].Rows[i]["HDate"]);
                    // Each line carries two linked bills, each as an internal key, an entry number
                    // and a bill number.
                    oMod.HPOOrderInterID = Pub_Class.ClsPub.isLong(oDs2.Tables[0].Rows[i]["HPOOrderInterID"]);
                    oMod.HPOOrderEntryID = Pub_Class.ClsPub.isLong(oDs2.Tables[0].Rows[i]["HPOOrderEntryID"]);
                    oMod.HPOOrderBillNo = Pub_Class.ClsPub.isStrNull(oDs2.Tables[0].Rows[i]["HPOOrderBillNo"]);
                    oMod.HICMOInterID = Pub_Class.ClsPub.isLong(oDs2.Tables[0].Rows[i]["HICMOInterID"]);
                    oMod.HICMOEntryID = Pub_Class.ClsPub.isLong(oDs2.Tables[0].Rows[i]["HICMOEntryID"]);
                    oMod.HICMOBillNo = Pub_Class.ClsPub.isStrNull(oDs2.Tables[0].Rows[i]["HICMOBillNo"]);
                    DetailColl.Add(oMod);
                    //==============================================

                }

                // Set only once the header and every line have been loaded.
                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception ex)
            {
                // The message is recorded before rethrowing, so a caller catching the exception
                // can still read sReturn.
                sReturn = ex.Message;
                throw ex;
            }
        }
        /// <summary>
        /// 添加卡号
        /// </summary>
        /// <param name="HInterID"></param>
        /// <param name="HCardNo"></param>
        /// <param name="sReturn"></param>
        /// <returns></returns>
        public bool AddCardNo(int HInterID, string HCardNo, ref string sReturn)
        {
            // Takes the bill key as int, whereas ShowBill takes a long; the method either returns
            // true or throws and never returns false.
            try
            {
                // The insert runs inside a transaction opened on the shared connection and is
                // committed or rolled back before the method exits.
                oCn.BeginTran();
                // Positional insert of three values in table column order: bill key, card number
                // and 0. A null card number is stored as an empty string, and each single quote is
                // doubled to stay inside the SQL literal, e.g. AB'1 becomes 'AB''1'.
                oCn.RunProc("insert into Kf_MateOutRequestCardNo values(" + HInterID + ",'" + (HCardNo ?? "").Replace("'", "''") + "',0)");
                sReturn = "写卡成功！";
                // The success text is set before Commit; if Commit throws, the catch overwrites it
                // with the error.
                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                // Undoes the insert before the exception is rethrown to the caller.
                oCn.RollBack();
                throw ex;
            }
        }
        /// <summary>
        /// 查询卡号
        /// </summary>
        /// <param name="HInterID"></param>
        /// <param name="sReturn"></param>
        /// <returns></returns>
        public bool CXCardNo(int HInterID, ref string sReturn)
        {
            // There is no try/catch here, so a query error reaches the caller with sReturn
            // unchanged.
            DataSet dsCard = oCn.RunProcReturn("select * from Kf_MateOutRequestCardNo where HInterID=" + HInterID, "Kf_MateOutRequestCardNo");
            // Any existing card row for the bill blocks writing, whatever the value in its third
            // column.
            if (dsCard.Tables[0].Rows.Count > 0)
            {
                sReturn = "申请单已存在卡号，不允许写卡！";
                return false;
            }
            // sReturn keeps the value passed in when no card row exists.
            return true;
        }
    }
}
