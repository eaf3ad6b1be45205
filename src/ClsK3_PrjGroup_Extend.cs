/*
 * Loads one plan-group (方案组) bill. ShowBill reads rows for a given HMainID from
 * h_v_K3_PrjGroup_ExtendList, taking header values from the first row and one detail line from
 * each row. The header goes into omodel, and each detail row becomes a new entry in DetailColl,
 * which is cleared first. Queries run through oCn from the ClsXt_BaseBill base.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using Model;
using DBUtility;
using SQLHelper;
namespace DAL
{	
	/// <summary>
    /// 方案组
	/// </summary>
    public class ClsK3_PrjGroup_Extend : ClsXt_BaseBill
	{
        public Model.ClsK3_PrjGroupMain_Extend omodel = new Model.ClsK3_PrjGroupMain_Extend();
        public System.Collections.Generic.List<Model.ClsK3_PrjGroupSub_Extend> DetailColl = new System.Collections.Generic.List<Model.ClsK3_PrjGroupSub_Extend>();

        public ClsK3_PrjGroup_Extend()
        {
            // The main table name goes in MvarItemKeySub and the detail table in MvarItemKey; the
            // other sub keys and BillType stay empty.
            MvarItemKeySub = "K3_PrjGroupMain_Extend";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "K3_PrjGroupSub_Extend";
            MvarReportTitle = "方案组";
            BillType = "";
        }

        ~ClsK3_PrjGroup_Extend()
        {
            DetailColl = null;
        }


        /// <summary>
        /// 显示单据信息
        /// </summary>
        /// <param name="lngBillKey"></param>
        /// <param name="sReturn"></param>
        /// <returns></returns>
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                DataSet DS = oCn.RunProcReturn("Select * from h_v_K3_PrjGroup_ExtendList Where HMainID="+ lngBillKey.ToString(), "h_v_K3_PrjGroup_ExtendList");
                // If no rows are found, sReturn gets the not-found message and false is returned.
                // omodel and DetailColl stay as they were.
                if (DS.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }
                // Only these three header fields are set; any other omodel field keeps its earlier
                // value.
                omodel.HInterID = ClsPub.isLong(DS.Tables[0].Rows[0]["HMainID"]);
                omodel.HName = ClsPub.isStrNull(DS.Tables[0].Rows[0]["方案组"]);
                omodel.HRemark = ClsPub.isStrNull(DS.Tables[0].Rows[0]["备注"]);

                // The same query runs again, this time walked row by row for detail lines; three
                // rows give three DetailColl entries.
                DataSet DSSub = oCn.RunProcReturn("Select * from h_v_K3_PrjGroup_ExtendList Where HMainID=" + lngBillKey.ToString(), "h_v_K3_PrjGroup_ExtendList");
                DetailColl.Clear();

                for (int I = 0; I < DSSub.Tables[0].Rows.Count; I++)
                {
                    var omodelSub = new Model.ClsK3_PrjGroupSub_Extend();
                    omodelSub.HInterID = ClsPub.isLong(DSSub.Tables[0].Rows[I]["HMainID"]);
                    omodelSub.HEntryID = ClsPub.isLong(DSSub.Tables[0].Rows[I]["HSubID"]);
                    // 起始数量 and 截至数量 become HBQty and HEQty, while 方案编号 and 计算方式 become the plan ID
                    // and name.
                    omodelSub.HBQty = ClsPub.isDoule(DSSub.Tables[0].Rows[I]["起始数量"]);
                    omodelSub.HEQty = ClsPub.isDoule(DSSub.Tables[0].Rows[I]["截至数量"]);
                    omodelSub.HPrjID = ClsPub.isLong(DSSub.Tables[0].Rows[I]["方案编号"]);
                    omodelSub.HPrjName = ClsPub.isStrNull(DSSub.Tables[0].Rows[I]["计算方式"]);
                    DetailColl.Add(omodelSub);
                }

                sReturn = "显示单据成功！";
                return true;
            }
            catch (System.Exception ex)
            {
                // The message is stored in sReturn before rethrowing, so a caller that catches the
                // exception still has the text.
                sReturn = ex.Message;
                throw ex;
            }
        }

    }
}
