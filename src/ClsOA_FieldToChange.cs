/*
 * Loads a field mapping bill made of one header row and its detail rows. The constructor registers
 * the header and detail table keys and bill type 4527. ShowBill reads the header from
 * OA_FieldToChangeMain by HItemID into omodel. It then reads the detail rows from
 * OA_FieldToChangeSub whose HInterID equals the same key and rebuilds DetailColl from them. The
 * finalizer sets DetailColl to null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SQLHelper;//数据访问
using Pub_Class;//公共类,里面有公共的提示信息
using Pub_Control;
using DBUtility;
using Model;


namespace DAL
{
    public class ClsOA_FieldToChange : ClsXt_BaseBill
    {
        public ClsOA_FieldToChangeMain omodel = new ClsOA_FieldToChangeMain();
        public List<ClsOA_FieldToChangeSub> DetailColl = new List<ClsOA_FieldToChangeSub>();

        public ClsOA_FieldToChange()
        {
            this.MvarItemKeySub = "OA_FieldToChangeSub";
            this.MvarItemKeySub2 = "";
            this.MvarItemKeySub3 = "";
            this.MvarItemKeySub4 = "";
            this.MvarItemKey = "OA_FieldToChangeMain";
            this.MvarReportTitle = "字段对应表";
            this.BillType = "4527";
            this.HBillSubType = "4527";
        }
        ~ClsOA_FieldToChange()
        {
            this.DetailColl = null;
        }

        #region 取已存在的单据

        /// <summary>
        /// Returns false with a not-found message when no header row exists, before touching omodel
        /// or DetailColl. A header with no detail rows still succeeds and leaves DetailColl empty.
        /// </summary>
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                DataSet DS_Bill, DS_Bill_Sub;

                DS_Bill = this.oCn.RunProcReturn("Select * from OA_FieldToChangeMain Where HItemID=" + lngBillKey.ToString(), "OA_FieldToChangeMain");
                if (DS_Bill.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！"; return false;
                }
                // Header values are converted by the ClsPub helpers, so the column type picks the
                // helper: ID as long, stop flag as bool, and the rest as text.
                this.omodel.HItemID = ClsPub.isLong(DS_Bill.Tables[0].Rows[0]["HItemID"]);
                this.omodel.HStopflag = ClsPub.isBool(DS_Bill.Tables[0].Rows[0]["HStopflag"]);
                this.omodel.HRemark = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HRemark"]);

                this.omodel.HBillType = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HBillType"]);
                this.omodel.HBillName = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HBillName"]);
                this.omodel.HText = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HText"]);
                this.omodel.HTableName = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HTableName"]);
                this.omodel.HType = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HType"]);

                this.omodel.HFieldName = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HFieldName"]);
                this.omodel.HBaseTable = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HBaseTable"]);
                this.omodel.HShowFieldName = ClsPub.isStrNull(DS_Bill.Tables[0].Rows[0]["HShowFieldName"]);


              
          
                // The header key lngBillKey is matched against the detail HInterID column, so the
                // header's HItemID and the details' HInterID must hold the same value.
                DS_Bill_Sub = this.oCn.RunProcReturn("Select * from OA_FieldToChangeSub Where HInterID=" + lngBillKey.ToString(), "OA_FieldToChangeSub");
                // Clearing first keeps repeated calls from appending one bill's lines after
                // another's. Rows are then added in the order the query returns them, since the
                // query has no ORDER BY.
                this.DetailColl.Clear();
                ClsOA_FieldToChangeSub Info_Sub;
                for (int i = 0; i < DS_Bill_Sub.Tables[0].Rows.Count; i++)
                {
                    Info_Sub = new ClsOA_FieldToChangeSub();
                    Info_Sub.HInterID = ClsPub.isLong(DS_Bill_Sub.Tables[0].Rows[i]["HInterID"]);
                    Info_Sub.HEntryID = ClsPub.isLong(DS_Bill_Sub.Tables[0].Rows[i]["HEntryID"]);
                    Info_Sub.HSourceInterID = ClsPub.isLong(DS_Bill_Sub.Tables[0].Rows[i]["HSourceInterID"]);
                    Info_Sub.HSourceEntryID = ClsPub.isLong(DS_Bill_Sub.Tables[0].Rows[i]["HSourceEntryID"]);
                    // Source bill type, bill number and remark are read with ToString and Trim
                    // rather than a helper, so a null column becomes an empty string.
                    Info_Sub.HSourceBillType = DS_Bill_Sub.Tables[0].Rows[i]["HSourceBillType"].ToString().Trim();
                    Info_Sub.HSourceBillNo = DS_Bill_Sub.Tables[0].Rows[i]["HSourceBillNo"].ToString().Trim();
                    Info_Sub.HRelationQty = ClsPub.isDoule(DS_Bill_Sub.Tables[0].Rows[i]["HRelationQty"]);
                    Info_Sub.HRelationMoney = ClsPub.isDoule(DS_Bill_Sub.Tables[0].Rows[i]["HRelationMoney"]);
                    Info_Sub.HCloseMan = ClsPub.isStrNull(DS_Bill_Sub.Tables[0].Rows[i]["HCloseMan"]);
                    Info_Sub.HCloseType = ClsPub.isBool(DS_Bill_Sub.Tables[0].Rows[i]["HCloseType"]);
                    Info_Sub.HEntryCloseDate = ClsPub.isDate(DS_Bill_Sub.Tables[0].Rows[i]["HEntryCloseDate"]);
                    Info_Sub.HRemark = DS_Bill_Sub.Tables[0].Rows[i]["HRemark"].ToString().Trim();
                  
                    this.DetailColl.Add(Info_Sub);
                }
                sReturn = "显示单据成功！";
                return true;
            }
            catch (Exception ex)
            {
                // The error text reaches the caller through the ref argument before the exception
                // is rethrown.
                sReturn = ex.Message;
                throw ex;

            }
        }

        #endregion



    }   

}
