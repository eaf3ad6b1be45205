/*
 * Loads one sales delivery notice bill. The constructor names Xs_SeOutStockBillMain and
 * Xs_SeOutStockBillSub as the base bill's main and detail tables and sets the title, bill type and
 * subtype. ShowBill reads one header row and its detail rows by internal ID. The header goes into
 * omodel and each detail row becomes an entry in DetailColl; a form can read both once ShowBill
 * returns true. The connection oCn is inherited from ClsXt_BaseBill.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Pub_Control;
using Pub_Class;
using SQLHelper;
using Model;
using DBUtility;
namespace DAL
{
	public class ClsXs_SeOutStockBill:ClsXt_BaseBill 
	{
		
    /// <summary>
    /// Header of the bill last loaded. ShowBill updates it field by field instead of replacing it,
    /// so a field it does not read keeps its earlier value.
    /// </summary>
    public ClsXs_SeOutStockBillMain omodel = new ClsXs_SeOutStockBillMain();
    public List<ClsXs_SeOutStockBillSub> DetailColl = new List<ClsXs_SeOutStockBillSub>();
    #region 构造函数 析构函数
    /// <summary>
    /// Only one detail table is named, and the other sub-table keys stay empty. BillType and
    /// HBillSubType are both set to the same code.
    /// </summary>
    public ClsXs_SeOutStockBill()
    {
      MvarItemKeySub = "Xs_SeOutStockBillSub";
      MvarItemKeySub2 = "";
      MvarItemKeySub3 = "";
      MvarItemKeySub4 = "";
      MvarItemKey = "Xs_SeOutStockBillMain";
      MvarReportTitle = "发货通知单";
      BillType = "1402";
      HBillSubType = "1402";
    }
    ~ClsXs_SeOutStockBill()
    {
      DetailColl = null;
    }
    #endregion

    /// <summary>
    /// Returns true after filling omodel and DetailColl for HInterID = lngBillKey. If there is no
    /// header row, it returns false and leaves DetailColl unchanged, so the entries from an earlier
    /// load remain.
    /// </summary>
    public override bool ShowBill(long lngBillKey, ref string sReturn)
		{
      try
      {
        DataSet ds = oCn.RunProcReturn("Select * from Xs_SeOutStockBillMain Where HInterID=" +
          lngBillKey.ToString(), "Xs_SeOutStockBillMain");
        if (ds.Tables[0].Rows.Count == 0)
        {
          sReturn = "单据未找到！";
          return false;
        }
        // The common header columns are read first. Those read with ToString().Trim() are kept as
        // strings and become empty when the column is DBNull.
        omodel.HYear = ClsPub.isLong(ds.Tables[0].Rows[0]["HYear"]);
        omodel.HPeriod = ClsPub.isLong(ds.Tables[0].Rows[0]["HPeriod"]);
        omodel.HBillType = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HBillType"]);
        omodel.HBillSubType = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HBillSubType"]);
        omodel.HInterID = ClsPub.isLong(ds.Tables[0].Rows[0]["HInterID"]);
        omodel.HDate = ClsPub.isDate(ds.Tables[0].Rows[0]["HDate"]);
        omodel.HBillNo = ds.Tables[0].Rows[0]["HBillNo"].ToString().Trim();
        omodel.HBillStatus = ClsPub.isInt(ds.Tables[0].Rows[0]["HBillStatus"]);
        omodel.HCheckItemNowID = ClsPub.isLong(ds.Tables[0].Rows[0]["HCheckItemNowID"]);
        omodel.HCheckItemNextID = ClsPub.isLong(ds.Tables[0].Rows[0]["HCheckItemNextID"]);
        omodel.HCheckFlowID = ClsPub.isLong(ds.Tables[0].Rows[0]["HCheckFlowID"]);
        omodel.HRemark = ds.Tables[0].Rows[0]["HRemark"].ToString().Trim();
        omodel.HBackDate = ds.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
        omodel.HBacker = ds.Tables[0].Rows[0]["HBacker"].ToString().Trim();
        omodel.HCheckDate = ds.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
        omodel.HChecker = ds.Tables[0].Rows[0]["HChecker"].ToString().Trim();
        omodel.HMaker = ds.Tables[0].Rows[0]["HMaker"].ToString().Trim();
        omodel.HMakeDate = ds.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
        omodel.HUpDateDate = ds.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
        omodel.HUpDater = ds.Tables[0].Rows[0]["HUpDater"].ToString().Trim();
        omodel.HCloseDate = ds.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
        omodel.HCloseMan = ds.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();
        omodel.HCloseType = ClsPub.isBool(ds.Tables[0].Rows[0]["HCloseType"]);
        omodel.HDeleteDate = ds.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
        omodel.HDeleteMan = ds.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();
        #region  对应模型属性
        // The bill's own header columns follow. HExRate goes through isSingle, the ID columns
        // through isLong, and the text columns through isStrNull.
        omodel.HAddress = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HAddress"]);
        omodel.HSSID = ClsPub.isLong(ds.Tables[0].Rows[0]["HSSID"]);
        omodel.HCusID = ClsPub.isLong(ds.Tables[0].Rows[0]["HCusID"]);
        omodel.HWHID = ClsPub.isLong(ds.Tables[0].Rows[0]["HWHID"]);
        omodel.HCurID = ClsPub.isLong(ds.Tables[0].Rows[0]["HCurID"]);
        omodel.HExRate = ClsPub.isSingle(ds.Tables[0].Rows[0]["HExRate"]);
        omodel.HEmpID = ClsPub.isLong(ds.Tables[0].Rows[0]["HEmpID"]);
        omodel.HMangerID = ClsPub.isLong(ds.Tables[0].Rows[0]["HMangerID"]);
        omodel.HDeptID = ClsPub.isLong(ds.Tables[0].Rows[0]["HDeptID"]);
        omodel.HExplanation = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HExplanation"]);
        omodel.HInnerBillNo = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HInnerBillNo"]);
        #endregion

        // Entries are read by the same HInterID with no ORDER BY, so DetailColl keeps the order
        // the database returns.
        DataSet ds1 = oCn.RunProcReturn("Select * from Xs_SeOutStockBillSub Where HInterID=" +
          lngBillKey.ToString(), "Xs_SeOutStockBillSub");

        // The list is cleared only after the header has been found, so a successful call never
        // mixes entries from two bills.
        DetailColl.Clear();
        for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
        {
          ClsXs_SeOutStockBillSub tmpmodel = new ClsXs_SeOutStockBillSub();
          tmpmodel.HInterID = ClsPub.isLong(ds1.Tables[0].Rows[i]["HInterID"]);
          tmpmodel.HEntryID = ClsPub.isLong(ds1.Tables[0].Rows[i]["HEntryID"]);
          tmpmodel.HSourceInterID = ClsPub.isLong(ds1.Tables[0].Rows[i]["HSourceInterID"]);
          tmpmodel.HSourceEntryID = ClsPub.isLong(ds1.Tables[0].Rows[i]["HSourceEntryID"]);
          tmpmodel.HSourceBillType = ds1.Tables[0].Rows[i]["HSourceBillType"].ToString().Trim();
          tmpmodel.HSourceBillNo= ds1.Tables[0].Rows[i]["HSourceBillNo"].ToString().Trim();
          tmpmodel.HRelationQty= ClsPub.isDoule(ds1.Tables[0].Rows[i]["HRelationQty"]);
          tmpmodel.HRelationMoney = ClsPub.isDoule(ds1.Tables[0].Rows[i]["HRelationMoney"]);
          tmpmodel.HCloseMan = ClsPub.isStrNull(ds1.Tables[0].Rows[i]["HCloseMan"]);
          tmpmodel.HCloseType = ClsPub.isBool(ds1.Tables[0].Rows[i]["HCloseType"]);
          tmpmodel.HEntryCloseDate = ClsPub.isDate(ds1.Tables[0].Rows[i]["HEntryCloseDate"]);
          tmpmodel.HRemark = ds1.Tables[0].Rows[i]["HRemark"].ToString().Trim();

          #region  对应模型属性
          // Quantity, price and amount are taken exactly as stored, and nothing is recomputed. A
          // row with HQty 3 and HPrice 2.5 keeps whatever HMoney the table holds. Each entry also
          // carries its own HWHID besides the header's.
          tmpmodel.HMaterID = ClsPub.isLong(ds1.Tables[0].Rows[i]["HMaterID"]);
          tmpmodel.HUnitID = ClsPub.isLong(ds1.Tables[0].Rows[i]["HUnitID"]);
          tmpmodel.HQty = ClsPub.isDoule(ds1.Tables[0].Rows[i]["HQty"]);
          tmpmodel.HPrice = ClsPub.isDoule(ds1.Tables[0].Rows[i]["HPrice"]);
          tmpmodel.HMoney = ClsPub.isDoule(ds1.Tables[0].Rows[i]["HMoney"]);
          tmpmodel.HWHID = ClsPub.isLong(ds1.Tables[0].Rows[i]["HWHID"]);

          // HSeOrderInterID, HSeOrderEntryID and HSeOrderBillNo are kept separately from the
          // generic HSource columns read above.
          tmpmodel.HSeOrderInterID = ClsPub.isLong(ds1.Tables[0].Rows[i]["HSeOrderInterID"]);
          tmpmodel.HSeOrderEntryID = ClsPub.isLong(ds1.Tables[0].Rows[i]["HSeOrderEntryID"]);
          tmpmodel.HSeOrderBillNo = ClsPub.isStrNull(ds1.Tables[0].Rows[i]["HSeOrderBillNo"]);



          #endregion

          DetailColl.Add(tmpmodel);
        }
        sReturn = "显示单据成功！";
        return true;
      }
      catch (Exception err)
      {
        // Errors store the message in sReturn and are then rethrown, so the caller gets both.
        // omodel may already be partly overwritten at that point.
        sReturn = err.Message;
        throw err;
      }
		}
 		
	}
}
