/*
 * Loads an other-payable bill. ShowBill reads the header row from YF_PayMentOtherBillMain into
 * omodel and the entry rows from YF_PayMentOtherBillSub into DetailColl, both matched on HInterID.
 * The constructor gives the base bill class its main and entry table keys, sets the remaining
 * three sub-table keys to empty strings, and sets both bill type and subtype to 2102. sReturn
 * reports the outcome: a not-found message, a success message, or the exception text before the
 * rethrow.
 */
using System;
using System.Data;
using Pub_Class;
using SQLHelper;
namespace DAL
{
	/// <summary>
	/// 其他应付单
	/// </summary>
	public class ClsYF_PayMentOtherBill:DBUtility.ClsXt_BaseBill
	{

		#region "属性及模块变量"
		public Model.ClsYF_PayMentOtherBillMain omodel = new Model.ClsYF_PayMentOtherBillMain();
		/// <summary>
		/// Rebuilt by each ShowBill that finds a header. It holds one model per entry row in the
		/// order the query returns them.
		/// </summary>
		public System.Collections.Generic.List<Model.ClsYF_PayMentOtherBillSub> DetailColl=new System.Collections.Generic.List<Model.ClsYF_PayMentOtherBillSub>();
		#endregion	
		#region "构造函数、析构函数及自动生成部分方法"
		public ClsYF_PayMentOtherBill()
		{ 
			MvarItemKeySub="YF_PayMentOtherBillSub";
			MvarItemKeySub2="";
			MvarItemKeySub3="";
			MvarItemKeySub4="";

			MvarItemKey="YF_PayMentOtherBillMain";
			MvarReportTitle="其他应付单";
			BillType="2102";
			HBillSubType ="2102";
		}
		/// <summary>
		/// Drops the list reference when the object is finalized.
		/// </summary>
		~ClsYF_PayMentOtherBill()
		{
			DetailColl = null;
		}
		#endregion
		#region "实现其他方法"
				
		public override bool ShowBill(long lngBillKey,ref string sReturn)
		{
			try
			{
				// lngBillKey is concatenated as a number, so the filter reads, for example,
				// HInterID=1001.
				DataSet Ds= (oCn as ClsSqlHelper).RunProcReturn("Select * from YF_PayMentOtherBillMain Where HInterID="+lngBillKey,"YF_PayMentOtherBillMain");
				// When no header exists the method returns false before touching omodel or
				// DetailColl, so both still hold the previous bill.
				if (Ds.Tables[0].Rows.Count == 0)
				{
					sReturn="单据未找到！";
					return false;
				}
				// omodel is reused rather than replaced, so any of its properties not assigned
				// below keep values from an earlier bill.
				omodel.HYear = ClsPub.isLong(Ds.Tables[0].Rows[0]["HYear"]);
				omodel.HPeriod = ClsPub.isLong(Ds.Tables[0].Rows[0]["HPeriod"]);
				omodel.HBillType = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBillType"]);
				omodel.HBillSubType = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HBillSubType"]);
				omodel.HInterID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HInterID"]);
				omodel.HDate = ClsPub.isDate(Ds.Tables[0].Rows[0]["HDate"]);
				// Several columns are read with ToString().Trim() instead of the ClsPub helpers. A
				// DBNull value gives an empty string this way, and these dates stay as text while
				// HDate and HAccDate go through isDate.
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
				omodel.HAccDate = ClsPub.isDate(Ds.Tables[0].Rows[0]["HAccDate"]);
				omodel.HSupID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HSupID"]);
				omodel.HCurID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HCurID"]);
				// The exchange rate is read as a single and the sum as a double through the ClsPub
				// converters.
				omodel.HExRate = ClsPub.isSingle(Ds.Tables[0].Rows[0]["HExRate"]);
				omodel.HDeptID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HDeptID"]);
				omodel.HEmpID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HEmpID"]);
				omodel.HSumMoney = ClsPub.isDoule(Ds.Tables[0].Rows[0]["HSumMoney"]);
				omodel.HExplanation = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HExplanation"]);
				omodel.HInnerBillNo = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HInnerBillNo"]);

				// Entries are fetched with the same key in a separate query after the header has
				// been copied.
				DataSet Ds2=(oCn as ClsSqlHelper).RunProcReturn("Select * from YF_PayMentOtherBillSub Where HInterID="+lngBillKey,"YF_PayMentOtherBillSub");
				// Clearing first keeps entries from an earlier bill from mixing with this one.
				DetailColl.Clear();
				// A bill with no entry rows leaves DetailColl empty and still returns true.
				for (int i=0;i<Ds2.Tables[0].Rows.Count;i++)
				{
					// A new object per row keeps each list element independent.
					Model.ClsYF_PayMentOtherBillSub omodelSub = new Model.ClsYF_PayMentOtherBillSub();
					omodelSub.HInterID = ClsPub.isLong(Ds2.Tables[0].Rows[i]["HInterID"]);
					omodelSub.HEntryID = ClsPub.isLong(Ds2.Tables[0].Rows[i]["HEntryID"]);
					omodelSub.HSourceInterID = ClsPub.isLong(Ds2.Tables[0].Rows[i]["HSourceInterID"]);
					omodelSub.HSourceEntryID = ClsPub.isLong(Ds2.Tables[0].Rows[i]["HSourceEntryID"]);
					omodelSub.HSourceBillType = Ds2.Tables[0].Rows[i]["HSourceBillType"].ToString().Trim();
					omodelSub.HSourceBillNo = Ds2.Tables[0].Rows[i]["HSourceBillNo"].ToString().Trim();
					omodelSub.HRelationQty = ClsPub.isDoule(Ds2.Tables[0].Rows[i]["HRelationQty"]);
					omodelSub.HRelationMoney = ClsPub.isDoule(Ds2.Tables[0].Rows[i]["HRelationMoney"]);
					omodelSub.HCloseMan = ClsPub.isStrNull(Ds2.Tables[0].Rows[i]["HCloseMan"]);
					omodelSub.HCloseType = ClsPub.isBool(Ds2.Tables[0].Rows[i]["HCloseType"]);
					omodelSub.HEntryCloseDate = ClsPub.isDate(Ds2.Tables[0].Rows[i]["HEntryCloseDate"]);
					omodelSub.HRemark = Ds2.Tables[0].Rows[i]["HRemark"].ToString().Trim();
					DetailColl.Add(omodelSub);
				}
				sReturn="显示单据成功！";
				return true;
			}
			catch (Exception sysError)
			{
				// sReturn is a ref parameter, so the caller can read the message even though the
				// exception is rethrown.
				sReturn=sysError.Message;
				throw sysError;
			}
		}
		#endregion
	}
}
