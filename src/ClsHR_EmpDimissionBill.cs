/*
 * Loads one resignation-application bill (离职申请) into memory. ShowBill reads the header row of
 * HR_EmpDimissionBillMain into the omodel field and every matching HR_EmpDimissionBillSub row into
 * DetailColl, both keyed by the same HInterID. The constructor fixes the table names, report title
 * and bill type codes held in inherited fields, so an instance is created first and ShowBill is
 * called afterwards. Callers read the loaded bill through the public omodel and DetailColl fields,
 * which are reused rather than replaced on each load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using DBUtility;
using System.Data;
using Pub_Control;
using Model;

namespace DAL
{/// <summary>
 /// 离职申请
 /// </summary>   
    public class ClsHR_EmpDimissionBill : ClsXt_BaseBill
    {
        #region Constructors and Destructor
        /// <summary>
        /// Header model that ShowBill fills in place. The same instance is kept across loads, so
        /// each load overwrites its properties instead of creating a new object.
        /// </summary>
        public ClsHR_EmpDimissionBillMain omodel = new ClsHR_EmpDimissionBillMain();
        /// <summary>
        /// Detail rows of the loaded bill. ShowBill clears and refills this list, so it holds the
        /// rows of the most recent successful load.
        /// </summary>
        public System.Collections.Generic.List<Model.ClsHR_EmpDimissionBillSub> DetailColl = new List<Model.ClsHR_EmpDimissionBillSub>(); 
        public ClsHR_EmpDimissionBill()
        {
            // MvarItemKey names the header table and MvarItemKeySub the single detail table; the
            // other three detail keys are left blank here.
            this.MvarItemKeySub = "HR_EmpDimissionBillSub";
            this.MvarItemKeySub2 = "";
            this.MvarItemKeySub3 = "";
            this.MvarItemKeySub4 = "";
            this.MvarItemKey = "HR_EmpDimissionBillMain";
            this.MvarReportTitle = "离职申请";
            // BillType and HBillSubType carry the same code for this bill.
            this.BillType = "2311";
            this.HBillSubType = "2311";
        }
        /// <summary>
        /// Finalizer that runs only when the garbage collector reclaims the object; it just drops
        /// the reference to the detail list.
        /// </summary>
        ~ClsHR_EmpDimissionBill()
        {
            this.DetailColl = null;
        }                          
        #endregion

        #region Methods       
        public override bool ShowBill(long lngBillKey, ref string sReturn)
        {
            try
            {
                // The key is appended as the text of a long, so 1024 gives Where HInterID=1024 and
                // selects that bill's header row.
                DataSet oDataSet = oCn.RunProcReturn("Select * from HR_EmpDimissionBillMain Where HInterID=" + lngBillKey.ToString(), "HR_EmpDimissionBillMain");
                // No header row means the bill does not exist. Returning here leaves omodel and
                // DetailColl holding whatever the previous load put there.
                if (oDataSet.Tables[0].Rows.Count == 0)
                {
                    sReturn = "单据未找到！";
                    return false;
                }

                // Only row 0 is read, since HInterID selects a single header. Typed columns go
                // through the ClsPub converters, while plain text columns use ToString().Trim(),
                // which turns a DBNull value into an empty string.
                omodel.HYear = ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HYear"]));
                omodel.HPeriod = ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HPeriod"]));
                omodel.HBillType = ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HBillType"]);
                omodel.HBillSubType = ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HBillSubType"]);
                omodel.HInterID = ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HInterID"]));
                omodel.HDate = ClsPub.isDate((oDataSet.Tables[0].Rows[0]["HDate"]));
                omodel.HBillNo = oDataSet.Tables[0].Rows[0]["HBillNo"].ToString().Trim();
                omodel.HBillStatus = ClsPub.isInt((oDataSet.Tables[0].Rows[0]["HBillStatus"]));
                omodel.HCheckItemNowID = ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HCheckItemNowID"]));
                omodel.HCheckItemNextID = ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HCheckItemNextID"]));
                omodel.HCheckFlowID = ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HCheckFlowID"]));
                omodel.HRemark = oDataSet.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                // The back, check, make, update, close and delete dates are kept as trimmed
                // strings and are not parsed into dates.
                omodel.HBackDate = oDataSet.Tables[0].Rows[0]["HBackDate"].ToString().Trim();
                omodel.HBacker = oDataSet.Tables[0].Rows[0]["HBacker"].ToString().Trim();
                omodel.HCheckDate = oDataSet.Tables[0].Rows[0]["HCheckDate"].ToString().Trim();
                omodel.HChecker = oDataSet.Tables[0].Rows[0]["HChecker"].ToString().Trim();
                omodel.HMaker = oDataSet.Tables[0].Rows[0]["HMaker"].ToString().Trim();
                omodel.HMakeDate = oDataSet.Tables[0].Rows[0]["HMakeDate"].ToString().Trim();
                omodel.HUpDateDate = oDataSet.Tables[0].Rows[0]["HUpDateDate"].ToString().Trim();
                omodel.HUpDater = oDataSet.Tables[0].Rows[0]["HUpDater"].ToString().Trim();
                omodel.HCloseDate = oDataSet.Tables[0].Rows[0]["HCloseDate"].ToString().Trim();
                omodel.HCloseMan = oDataSet.Tables[0].Rows[0]["HCloseMan"].ToString().Trim();
                omodel.HCloseType = ClsPub.isBool((oDataSet.Tables[0].Rows[0]["HCloseType"]));
                omodel.HDeleteDate = oDataSet.Tables[0].Rows[0]["HDeleteDate"].ToString().Trim();
                omodel.HDeleteMan = oDataSet.Tables[0].Rows[0]["HDeleteMan"].ToString().Trim();
				omodel.HDimissionType=ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HDimissionType"]);
				omodel.HDeptID=ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HDeptID"]));
				omodel.HEmpID=ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HEmpID"]));
				omodel.HInComDate=ClsPub.isDate((oDataSet.Tables[0].Rows[0]["HInComDate"]));
				omodel.HPostID=ClsPub.isLong((oDataSet.Tables[0].Rows[0]["HPostID"]));
				omodel.HBlighty=ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HBlighty"]);
				omodel.HDimissionDate=ClsPub.isDate((oDataSet.Tables[0].Rows[0]["HDimissionDate"]));
				omodel.HExplanation=ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HExplanation"]);
				omodel.HDeptAdvice=ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HDeptAdvice"]);
				omodel.HAssManagerAdvice=ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HAssManagerAdvice"]);
				omodel.HGManagerAdvice=ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HGManagerAdvice"]);
				omodel.HInnerBillNo=ClsPub.isStrNull(oDataSet.Tables[0].Rows[0]["HInnerBillNo"]);

                

                // Details are fetched with the same HInterID as the header, so both parts describe
                // one bill.
                DataSet oDataSet1 = oCn.RunProcReturn("Select * from HR_EmpDimissionBillSub Where HInterID=" + lngBillKey.ToString(), "HR_EmpDimissionBillSub");               
                // Clearing first stops rows of an earlier bill from mixing in when one object
                // shows several bills in turn.
                DetailColl.Clear();
                // One model is built per detail row, in query order. A bill with no detail rows
                // ends with an empty list and still succeeds.
                for (int i = 0; i < oDataSet1.Tables[0].Rows.Count; i++)
                {
                    Model.ClsHR_EmpDimissionBillSub oMolde = new ClsHR_EmpDimissionBillSub();
                    oMolde.HInterID = ClsPub.isLong((oDataSet1.Tables[0].Rows[i]["HInterID"]));
                    oMolde.HEntryID = ClsPub.isLong((oDataSet1.Tables[0].Rows[i]["HEntryID"]));
                    oMolde.HSourceInterID = ClsPub.isLong((oDataSet1.Tables[0].Rows[i]["HSourceInterID"]));
                    oMolde.HSourceEntryID = ClsPub.isLong((oDataSet1.Tables[0].Rows[i]["HSourceEntryID"]));
                    oMolde.HSourceBillType = oDataSet1.Tables[0].Rows[i]["HSourceBillType"].ToString().Trim();
                    oMolde.HSourceBillNo = oDataSet1.Tables[0].Rows[i]["HSourceBillNo"].ToString().Trim();
                    oMolde.HRelationQty = ClsPub.isDoule((oDataSet1.Tables[0].Rows[i]["HRelationQty"]));
                    oMolde.HRelationMoney = ClsPub.isDoule((oDataSet1.Tables[0].Rows[i]["HRelationMoney"]));
                    oMolde.HCloseMan = ClsPub.isStrNull(oDataSet1.Tables[0].Rows[i]["HCloseMan"]);
                    oMolde.HCloseType = ClsPub.isBool((oDataSet1.Tables[0].Rows[i]["HCloseType"]));
                    oMolde.HEntryCloseDate = ClsPub.isDate((oDataSet1.Tables[0].Rows[i]["HEntryCloseDate"]));
                    oMolde.HRemark = oDataSet1.Tables[0].Rows[i]["HRemark"].ToString().Trim();


                    DetailColl.Add(oMolde);
                }
                sReturn = "显示单据成功！";
                return true;

            }
            catch (Exception err)
            {
                // The message is stored before rethrowing, so a caller that catches the exception
                // can still read it from sReturn.
                sReturn = err.Message;
                throw err;
            }
        }

        #endregion
    }







}
