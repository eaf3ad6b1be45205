/*
 * Loads one customer satisfaction survey bill. The constructor gives the base bill its main and
 * detail table names, report title and bill type. ShowBill reads one header row and its detail
 * rows by internal ID. The header goes into omodel and the entries into DetailColl; both are
 * public so a form can use them once ShowBill returns true. The connection oCn is inherited from
 * ClsXt_BaseBill, as this class does not declare it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using Pub_Control;
using Pub_Class;
using SQLHelper;
using Model;
using DBUtility;

namespace DAL
{
	public class ClsCrm_CusServiceSurveyBill:ClsXt_BaseBill 
	{
		
    /// <summary>
    /// Header of the bill last loaded. ShowBill overwrites its fields in place instead of creating
    /// a new object, so a field it does not read keeps its earlier value.
    /// </summary>
    public ClsCrm_CusServiceSurveyBillMain omodel = new ClsCrm_CusServiceSurveyBillMain();
    /// <summary>
    /// Detail entries of the loaded bill, one per Crm_CusServiceSurveyBillSub row that shares the
    /// header's HInterID.
    /// </summary>
    public List<ClsCrm_CusServiceSurveyBillSub> DetailColl = new List<ClsCrm_CusServiceSurveyBillSub>();
    #region 构造函数 析构函数
    /// <summary>
    /// Sets the keys the base bill works from. The second to fourth sub-table keys are left empty,
    /// so only one detail table is named.
    /// </summary>
    public ClsCrm_CusServiceSurveyBill()
    {
      MvarItemKeySub = "Crm_CusServiceSurveyBillSub";
      MvarItemKeySub2 = "";
      MvarItemKeySub3 = "";
      MvarItemKeySub4 = "";
      MvarItemKey = "Crm_CusServiceSurveyBillMain";
      MvarReportTitle = "客户满意度调查单";
      BillType = "4022";
    }
    ~ClsCrm_CusServiceSurveyBill()
    {
      DetailColl = null;
    }
    #endregion
    /// <summary>
    /// Returns true after filling omodel and DetailColl for the bill whose HInterID equals
    /// lngBillKey. If there is no header row, it returns false with the not-found message and does
    /// not clear DetailColl, so the entries from any earlier load remain.
    /// </summary>
    public override bool ShowBill(long lngBillKey, ref string sReturn)
		{
      try
      {
        DataSet ds = oCn.RunProcReturn("Select * from Crm_CusServiceSurveyBillMain Where HInterID=" +
          lngBillKey.ToString(), "Crm_CusServiceSurveyBillMain");
        if (ds.Tables[0].Rows.Count == 0)
        {
          sReturn = "单据未找到！";
          return false;
        }
        omodel.HYear = ClsPub.isLong(ds.Tables[0].Rows[0]["HYear"]);
        omodel.HPeriod = ClsPub.isLong(ds.Tables[0].Rows[0]["HPeriod"]);
        omodel.HBillType = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HBillType"]);
        omodel.HBillSubType = ClsPub.isStrNull(ds.Tables[0].Rows[0]["HBillSubType"]);
        omodel.HInterID = ClsPub.isLong(ds.Tables[0].Rows[0]["HInterID"]);
        omodel.HDate = ClsPub.isDate(ds.Tables[0].Rows[0]["HDate"]);
        // Columns read with ToString().Trim() become an empty string when the value is DBNull,
        // because DBNull.ToString returns String.Empty. Typed columns go through the ClsPub
        // converters instead.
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
          // The survey's own header columns follow, including the mark totals and question counts
          // stored on the header.
          omodel.HEmpID = ClsPub.isLong(ds.Tables[0].Rows[0]["HEmpID"]);
          omodel.HDeptID = ClsPub.isLong(ds.Tables[0].Rows[0]["HDeptID"]);
          omodel.HSurveyNote = ds.Tables[0].Rows[0]["HSurveyNote"].ToString().Trim();
          omodel.HSumMark = ClsPub.isLong(ds.Tables[0].Rows[0]["HSumMark"]);
          omodel.HMaxMark = ClsPub.isLong(ds.Tables[0].Rows[0]["HMaxMark"]);
          omodel.HMinMark = ClsPub.isLong(ds.Tables[0].Rows[0]["HMinMark"]);
          omodel.HAvgMark = ClsPub.isLong(ds.Tables[0].Rows[0]["HAvgMark"]);
          omodel.HSumQuestion = ClsPub.isLong(ds.Tables[0].Rows[0]["HSumQuestion"]);
          omodel.HUsequestion = ClsPub.isLong(ds.Tables[0].Rows[0]["HUsequestion"]);
        #endregion

        // Detail rows are fetched by the same key with no ORDER BY, so DetailColl keeps whatever
        // order the database returns.
        DataSet ds1 = oCn.RunProcReturn("Select * from Crm_CusServiceSurveyBillSub Where HInterID=" +
          lngBillKey.ToString(), "Crm_CusServiceSurveyBillSub");

        // The list is cleared only after the header has been found, so a successful load never
        // mixes entries from two bills.
        DetailColl.Clear();
        for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
        {
          ClsCrm_CusServiceSurveyBillSub tmpmodel = new ClsCrm_CusServiceSurveyBillSub();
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
            tmpmodel.HSurveyEmpID= ClsPub.isLong(ds1.Tables[0].Rows[i]["HSurveyEmpID"]);
            tmpmodel.HSurveyDate = ClsPub.isDate(ds1.Tables[0].Rows[i]["HSurveyDate"]);
            tmpmodel.HSurveyCusID  = ClsPub.isLong(ds1.Tables[0].Rows[i]["HSurveyCusID"]);
            tmpmodel.HAnswerMan = ClsPub.isStrNull(ds1.Tables[0].Rows[i]["HAnswerMan"]);
            tmpmodel.HUseFlag  =  ClsPub.isBool(ds1.Tables[0].Rows[i]["HUseFlag"]);
            tmpmodel.HSurveyMark = ClsPub.isLong(ds1.Tables[0].Rows[i]["HSurveyMark"]);
            tmpmodel.HSurveyStatus = ClsPub.isStrNull(ds1.Tables[0].Rows[i]["HSurveyStatus"]);
          #endregion

          DetailColl.Add(tmpmodel);
        }
        sReturn = "显示单据成功！";
        return true;
      }
      catch (Exception err)
      {
        // Any failure, such as a missing column in either result, stores the message in sReturn
        // and then rethrows. The caller gets both the text and the exception, and omodel may
        // already be partly overwritten by then.
        sReturn = err.Message;
        throw err;
      }
		}
 		
	}
}
