/*
 * Loads one sell-out bill from the database into the header object and detail list that this class
 * exposes. ShowBill reads header fields from the first row of a list view keyed by the main ID. It
 * then overlays approval data from a check-extend table matched on the bill number, and finally
 * reads every row of the same view as detail entries. The constructor fixes the bill type codes
 * and report title used by the base class, and each ShowBill call rewrites the header fields it
 * reads and replaces the detail list.
 */
using System;
using System.Collections.Generic;
using Pub_Class;
using Pub_Control;
using Model;
using DBUtility;
using System.Windows.Forms;
using System.Data;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// 发货通知单
    /// </summary>
    public class ClsA3_SellOutBill : ClsXt_BaseBill
    {
        /// <summary>
        /// 主表
        /// </summary>
        public Model.ClsA3_SellOutBillMain omodel = new ClsA3_SellOutBillMain();
        /// <summary>
        /// 子表
        /// </summary>
        public List<Model.ClsA3_SellOutBillSub> DetailColl = new List<Model.ClsA3_SellOutBillSub> { };
        /// <summary>
        /// 构造函数
        /// </summary>
        public ClsA3_SellOutBill()
        {
            // The item keys stay blank or a single space; ShowBill below queries its own view and
            // tables by name rather than through these keys.
            MvarItemKeySub = " ";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";

            MvarItemKey = " ";
            MvarReportTitle = "发货单";

            this.BillType = "1401";
            this.HBillSubType = "1401";
        }

        ~ClsA3_SellOutBill()
        {
            this.DetailColl = null;
        }

        /// <summary>
        /// 显示单据
        /// </summary>
        /// <param name="lngBillKey">单据Key</param>
        /// <param name="sReturn">返回值</param>
        public  bool ShowBill(string lngBillKey, ref string sReturn)
        {
            // A missing bill is the only case reported by returning false; any database or
            // conversion error is passed back both as sReturn text and as the rethrown exception.
            try
            {
                ClsSqlHelper oCn = (ClsSqlHelper)this.oCn;
                // A null key becomes an empty string, and each single quote is doubled so it stays
                // inside the quoted SQL literal; a key such as A'7 is sent as A''7.
                string sBillKey = (lngBillKey ?? "").Replace("'", "''");

                // Only one row is needed for the header fields, so top 1 limits the result.
                DataSet ODs = oCn.RunProcReturn("Select top 1 * from h_v_Kf_SellOutBillList_A3 Where HMainID='" + sBillKey + "'", "h_v_Kf_SellOutBillList_A3");
                if (ODs.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }
                // The main ID is kept as text, read from the hmainid column rather than parsed as
                // a number.
                this.omodel.HInterID = ClsPub.isStrNull(ODs.Tables[0].Rows[0]["hmainid"]);             
                this.omodel.HDate = ClsPub.isDate(ODs.Tables[0].Rows[0]["日期"]);
                // Text columns read through ToString().Trim() turn a DBNull value into an empty
                // string, while the ClsPub helpers convert the other columns to typed values.
                this.omodel.HBillNo = ODs.Tables[0].Rows[0]["单据号"].ToString().Trim();
                this.omodel.HRemark = ODs.Tables[0].Rows[0]["表头备注"].ToString().Trim();

                this.omodel.HSupID = ClsPub.isStrNull(ODs.Tables[0].Rows[0]["客户代码"]);
                this.omodel.HEmpID = ClsPub.isStrNull(ODs.Tables[0].Rows[0]["业务员代码"]);
                this.omodel.HDeptID = ClsPub.isStrNull(ODs.Tables[0].Rows[0]["部门代码"]);
                this.omodel.HCheckerID = ClsPub.isLong(ODs.Tables[0].Rows[0]["HCheckerID"]);
                this.omodel.HInnerBillNo = ClsPub.isStrNull(ODs.Tables[0].Rows[0]["内部编号"]);

                // The check-extend table is looked up by the bill's number.
                ODs = oCn.RunProcReturn("Select top 1 * from A3_SellOutBill_CheckExtend Where HBillNo='" + this.omodel.HBillNo.Replace("'", "''") + "'", "A3_SellOutBill_CheckExtend");
                // When a check-extend row exists, its HItemID replaces the checker ID read from
                // the view, and the manager names and notes come from that same row.
                if (ODs.Tables[0].Rows.Count != 0)
                {
                    this.omodel.HCheckerID = ClsPub.isLong(ODs.Tables[0].Rows[0]["HItemID"]);
                    this.omodel.HAccManager = ClsPub.isStrNull(ODs.Tables[0].Rows[0]["HAccManager"]);
                    this.omodel.HAccManagerNote = ClsPub.isStrNull(ODs.Tables[0].Rows[0]["HAccManagerNote"]);
                    this.omodel.HLstManager = ClsPub.isStrNull(ODs.Tables[0].Rows[0]["HLstManager"]);
                    this.omodel.HLstManagerNote = ClsPub.isStrNull(ODs.Tables[0].Rows[0]["HLstManagerNote"]); 
                }
                else
                {
                    // With no check-extend row the approval fields are reset, so values left in
                    // omodel by a previously shown bill do not carry over.
                    omodel.HCheckerID = 0;
                    omodel.HAccManager = "";
                    omodel.HAccManagerNote = "";
                    omodel.HLstManager = "";
                    omodel.HLstManagerNote = "";
                }

                // The same view is queried again without top 1, and every row with this main ID
                // becomes one detail entry identified by its hsubid column.
                ODs = oCn.RunProcReturn("Select * from h_v_Kf_SellOutBillList_A3 Where HMainID='" + sBillKey + "'", "h_v_Kf_SellOutBillList_A3");
                // The list is cleared first so that repeated calls replace the entries instead of
                // appending to them.
                this.DetailColl.Clear();
                Model.ClsA3_SellOutBillSub oSub;
                for (int k = 0; k < ODs.Tables[0].Rows.Count; k++)
                {
                    oSub = new Model.ClsA3_SellOutBillSub();
                    oSub.HInterID = ClsPub.isStrNull(ODs.Tables[0].Rows[k]["hmainid"]);
                    oSub.HEntryID = ClsPub.isStrNull(ODs.Tables[0].Rows[k]["hsubid"]);
                    oSub.HRemark = ODs.Tables[0].Rows[k]["表体备注"].ToString().Trim();
                    oSub.HMaterID = ClsPub.isStrNull(ODs.Tables[0].Rows[k]["物料代码"]);
                    oSub.HUnitID = ClsPub.isStrNull(ODs.Tables[0].Rows[k]["计量单位代码"]);
                    // Shipped quantity and required quantity come from separate columns, as do
                    // unit price and amount; nothing here recomputes the amount from quantity and
                    // price.
                    oSub.HQty = ClsPub.isDoule(ODs.Tables[0].Rows[k]["实发数量"]);
                    oSub.HQtyMust = ClsPub.isDoule(ODs.Tables[0].Rows[k]["应发数量"]);
                    oSub.HPrice = ClsPub.isDoule(ODs.Tables[0].Rows[k]["单价"]);
                    oSub.HMoney = ClsPub.isDoule(ODs.Tables[0].Rows[k]["金额"]);
                    oSub.HWHID = ClsPub.isStrNull(ODs.Tables[0].Rows[k]["发货仓库代码"]);

                    this.DetailColl.Add(oSub);
                }

                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception e)
            {
                // The message is stored in sReturn before the exception is rethrown, so a caller
                // that catches it still has the text in its ref argument.
                sReturn = e.Message;
                throw e;
            }
        }
    }
}
