/*
 * Writes employee records to the Gy_Employee table and checks whether an employee number is
 * already taken by another record. AddNew and ModifyByID each build one SQL statement by joining
 * values from the shared oModel, with text passed through SqlText. Each runs that statement in a
 * transaction on oCn, together with a statement that clears the end flag of the record named by
 * HParentID. ModifyByID also passes the new number and HOldNumber to a stored procedure inside the
 * same transaction. Callers fill oModel, and HOldNumber for an update, before calling;
 * HavParentCode writes the matched record's ID back into oModel.
 */
using System;
using System.Data;
using SQLHelper;
using DBUtility;
using Pub_Class;

namespace DAL
{
	/// <summary>
	/// 实现Gy_Employee表的所有操作和业务功能
	/// </summary>
	public class ClsGy_Employee_Ctl:ClsGy_Base_Ctl
	{
		 /// <summary>
		 /// Single connection object used by every method here; BeginTran, Commit and RollBack act
		 /// on it, so the statements of one AddNew or ModifyByID call succeed or fail together.
		 /// </summary>
		 private ClsCN oCn = new ClsCN ();//数据库对象
		 /// <summary>
		 /// Public record buffer: callers set its fields before AddNew or ModifyByID, which read
		 /// from it, and HavParentCode overwrites its HItemID.
		 /// </summary>
		 public Model.ClsGy_Employee_Model oModel = new Model.ClsGy_Employee_Model();//定义Bill对应的Model对象
         /// <summary>
         /// Number the record had before editing; ModifyByID sends it to h_p_Gy_UpdateNumber beside
         /// the new number, so it must be set before that call.
         /// </summary>
         public string HOldNumber;

		/// <summary>
		/// 构造函数（默认或弱方式传递）
		/// </summary>
		public ClsGy_Employee_Ctl()
		{
			// Used as the table name in the parent end-flag update and in HavParentCode's lookup,
			// and as the first argument of h_p_Gy_UpdateNumber, so it must match the table that
			// the INSERT and UPDATE name directly.
			MvarItemKey = "Gy_Employee";
			MvarReportTitle = "职员设置";
			// Replaces the model built by the field initializer, so each new controller starts
			// with its own fresh model instance.
			oModel = new Model.ClsGy_Employee_Model();
		}

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string SqlText(object sValue)
		{
			// Turns any value into text with Convert.ToString and doubles every single quote so
			// the result can sit inside a quoted SQL literal; for example it's becomes it''s. Only
			// text columns go through it; numbers, flags and dates are joined as they are.
			return Convert.ToString(sValue).Replace("'", "''");
		}

		/// <summary>
		/// 增加一条记录
		/// </summary>
		/// <returns>true false</returns>
		public override bool AddNew()
		{
			// Only ever set to true: any failure leaves through the rethrow below, so callers
			// detect failure by exception, not by a false result.
			bool bReturn  ;
			try
			{
				// The transaction opens before any statement, so a failure in the parent update
				// also undoes the insert.
				oCn.BeginTran ();

                // The column list and the Values list pair up by position, so a column added or
                // removed must change both lists at the same place. Text values are wrapped in
                // quotes, booleans become 1 or 0 or go through ClsPub.BoolToString, dates are
                // written with ToShortDateString and so follow the current culture's short date
                // format, and numbers are written unquoted.
                oCn.RunProc("Insert into Gy_Employee (" +
                    "HNumber," +
                    "HName," +
                    "HShortNumber," +
                    "HEmpRate," +
                    "HExamRate," +
                    "HLevel," +
                    "HParentID," +
                    "HEndflag," +
                    "HHighestPay," +
                    "HOverPayRate," +
                    "HStopflag," +
                    "HRemark," +
                    "HHelpCode," +
                    "HInsuranceSubsidy," +
                    "HBirthday," +
                    "HGradDate," +
                    "HInsuranceDate," +
                    "HContractBDate," +
                    "HContractEDate," +
                    "HJobCardEDate," +
                    "HCheckCardEDate," +
                    "HStayCardEDate," +
                    "HHealthCardEDate," +
                    "HAge," +
                    "HSalaryLev," +
                    "HContractYear," +
                    "HInsuranceStatus," +
                    "HSignStatus," +
                    "HSex," +
                    "HMarr," +
                    "HBlighty," +
                    "HNation," +
                    "HBlightyType," +
                    "HGovStatus," +
                    "HBloodType," +
                    "HStature," +
                    "HAvoird," +
                    "HKnowLev," +
                    "HProTitleID," +
                    "HGradSchool," +
                    "HEngLev," +
                    "HCompLev," +
                    "HSpec," +
                    "HEmail," +
                    "HNowAdd," +
                    "HHomeAdd," +
                    "HIDCard," +
                    "HLinkPhone," +
                    "HMobilePhone," +
                    "HFax," +
                    "HOldCompany," +
                    "HInsuranceNo," +
                    "HJobCardNo," +
                    "HArchivesNo," +
                    "HWorkType," +
                    "HDimissionReason," +
                    "HDimissionDate," +
                    "HInComDate," +
                    "HSignDate," +
                    "HRelDate," +
                    "HPostID," +
                    "HDormID," +
                    "HDutyID," +
                    "HLeftMoneyRate," +
                    "HEmpType," +
                    "HPayType," +
                    "HOverType," +
                    "HNoBrushFlag," +
                    "HShiftFlag," +
                    "HStopwagesFlag," +
                    "HPostalCode," +
                    "HBank," +
                    "HBasePay," +
                    "HExamLevPostMoney," +
                    "HBSTDeptID," +
                    "HOtherDeduct3," +
                    "HInsurance," +
                    "HMedicare," +
                    "HDrydock," +
                    "HBankAccount," +
                    "HGroupID," +
                    "HDeptID," +
                    "HWorkTypeID," +
                    "HCTPrjID) " +
                    " Values('" +
                    SqlText(oModel.HNumber) + "','" +
                    SqlText(oModel.HName) + "','" +
                    SqlText(oModel.HShortNumber) + "'," +
                    oModel.HEmpRate.ToString () + "," +
                    oModel.HExamRate.ToString() + "," +
                    oModel.HLevel + "," +
                    oModel.HParentID + "," +
                    Convert.ToString(oModel.HEndflag ? 1 : 0) + "," +
                    oModel.HHighestPay.ToString() + "," +
                    oModel.HOverPayRate.ToString() + "," +
                    Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" +
                    SqlText(oModel.HRemark) + "','" +
                    SqlText(oModel.HHelpCode) + "'," +
                    oModel.HInsuranceSubsidy.ToString() + ",'" +
                    oModel.HBirthDay.ToShortDateString() + "','" +
                    oModel.HGradDate.ToShortDateString() + "','" +
                    oModel.HInsuranceDate.ToShortDateString() + "','" +
                    oModel.HContractBDate.ToShortDateString() + "','" +
                    oModel.HContractEDate.ToShortDateString() + "','" +
                    oModel.HJobCardEDate.ToShortDateString() + "','" +
                    oModel.HCheckCardEDate.ToShortDateString() + "','" +
                    oModel.HStayCardEDate.ToShortDateString() + "','" +
                    oModel.HHealthCardEDate.ToShortDateString() + "'," +
                    oModel.HAge.ToString() + ",'" +
                    SqlText(oModel.HSalaryLev) + "'," +
                    oModel.HContractYear.ToString() + "," +
                    Convert.ToString(oModel.HInsuranceStatus ? 1 : 0) + "," +
                    Convert.ToString(oModel.HSignStatus ? 1 : 0) + ",'" +
                    SqlText(oModel.HSex) + "','" +
                    SqlText(oModel.HMarr) + "','" +
                    SqlText(oModel.HBlighty) + "','" +
                    SqlText(oModel.HNation) + "','" +
                    SqlText(oModel.HBlightyType) + "','" +
                    SqlText(oModel.HGovStatus) + "','" +
                    SqlText(oModel.HBloodType) + "','" +
                    SqlText(oModel.HStature) + "','" +
                    SqlText(oModel.HAvoird) + "','" +
                    SqlText(oModel.HKnowLev) + "','"+
                    SqlText(oModel.HProTitleID) + "','"+
                    SqlText(oModel.HGradSchool) + "','" +
                    SqlText(oModel.HEngLev) + "','" +
                    SqlText(oModel.HCompLev) + "','" +
                    SqlText(oModel.HSpec) + "','" +
                    SqlText(oModel.HEmail) + "','" +
                    SqlText(oModel.HNowAdd) + "','" +
                    SqlText(oModel.HHomeAdd) + "','" +
                    SqlText(oModel.HIDCard) + "','" +
                    SqlText(oModel.HLinkPhone) + "','" +
                    SqlText(oModel.HMobilePhone) + "','" +
                    SqlText(oModel.HFax) + "','" +
                    SqlText(oModel.HOldCompany) + "','" +
                    SqlText(oModel.HInsuranceNo) + "','" +
                    SqlText(oModel.HJobCardNo) + "','" +
                    SqlText(oModel.HArchivesNo) + "','" +

                    SqlText(oModel.HWorkType) + "','" +
                    SqlText(oModel.HDimissionReason) + "','" +
                    oModel.HDimissionDate.ToShortDateString() + "','" +
                    oModel.HInComDate.ToShortDateString() + "','" +
                    oModel.HSignDate.ToShortDateString() + "','" +
                    oModel.HRelDate.ToShortDateString() + "'," +
                    oModel.HPostID.ToString() + "," +
                    oModel.HDormID.ToString() + "," +
                    oModel.HDutyID.ToString() + "," +
                    oModel.HLeftMoneyRate.ToString() + ",'" +
                    SqlText(oModel.HEmpType) + "','" +
                    SqlText(oModel.HPayType) + "'," +
                    Pub_Class.ClsPub.BoolToString(oModel.HOverType) + "," +
                    Pub_Class.ClsPub.BoolToString(oModel.HNoBrushFlag) + "," +
                    Pub_Class.ClsPub.BoolToString(oModel.HShiftFlag) + "," +
                    Pub_Class.ClsPub.BoolToString(oModel.HStopwagesFlag) + ",'" +
                    SqlText(oModel.HPostalCode) + "','" +
                    SqlText(oModel.HBank) + "'," +
                    oModel.HBasePay.ToString() + "," +
                    oModel.HExamLevPostMoney.ToString() + ",'" +
                    SqlText(oModel.HBSTDeptID) + "'," +
                    oModel.HOtherDeduct3.ToString() + "," +
                    oModel.HInsurance.ToString() + "," +
                    oModel.HMedicare.ToString() + "," +
                    oModel.HDrydock.ToString() + ",'" +
                    SqlText(oModel.HBankAccount) + "'," +
                    oModel.HGroupID.ToString() + "," +
                    oModel.HDeptID.ToString() + "," +
                    oModel.HWorkTypeID.ToString() + "," +
                    oModel.HCTPrjID.ToString() + ")");

				//更新上级节点的末级标记
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + 
					oModel.HParentID, ref ClsPub.sExeReturnInfo);


				// Committing only here makes the insert and the parent end-flag update one unit:
				// the parent is marked as no longer a leaf together with the creation of its new
				// child. A HParentID that matches no row updates nothing and raises no error.
				oCn.Commit ();

				bReturn = true;
			}
			catch (Exception ee)
			{
				// Undoes whichever statements already ran, then rethrows so the caller receives
				// the exception.
				oCn.RollBack ();
				throw ee;
			}
			return bReturn ;
		}

		/// <summary>
		/// 根据ID更新一条记录
		/// </summary>
		/// <param name="sItemID">HItemID</param>
		/// <returns>true false</returns>
		 public override bool ModifyByID(long sItemID)
		{
			// As in AddNew, true is the only value returned; errors arrive as exceptions.
			bool bReturn  ;
			try
			{

				oCn.BeginTran ();
                // Rewrites the columns of the row whose HItemID equals sItemID, taking every value
                // from oModel. If no row has that ID the statement changes nothing, and the method
                // still commits and returns true.
                oCn.RunProc("Update Gy_Employee set " +
                    " HNumber='" + SqlText(oModel.HNumber) +
                    "',HName='" + SqlText(oModel.HName) +
                    "',HShortNumber='" + SqlText(oModel.HShortNumber) +
                    "',HLevel=" + oModel.HLevel +
                    ",HEmpRate=" + oModel.HEmpRate +
                    ",HExamRate=" + oModel.HExamRate +
                    ",HBasePay=" + oModel.HBasePay +
                    ",HParentID=" + oModel.HParentID +
                    ",HEndflag=" + Convert.ToString(oModel.HEndflag?1:0) +
                    ",HStopflag=" + Convert.ToString(oModel.HStopflag?1:0) +
                    ",HNoBrushFlag=" + Convert.ToString(oModel.HNoBrushFlag ? 1 : 0) +
                    ",HOverType=" + Convert.ToString(oModel.HOverType ? 1 : 0) +
                    ",HShiftFlag=" + Convert.ToString(oModel.HShiftFlag ? 1 : 0) +
                    ",HStopwagesFlag=" + Convert.ToString(oModel.HStopwagesFlag ? 1 : 0) +
                    ",HRemark='" + SqlText(oModel.HRemark) +
                    "',HEmpType='" + SqlText(oModel.HEmpType) +
                    "',HPayType='" + SqlText(oModel.HPayType) +
                    "',HHelpCode='" + SqlText(oModel.HHelpCode) +
                    "',HAge=" + oModel.HAge.ToString()  +
                    ",HSalaryLev='" + SqlText(oModel.HSalaryLev) +
                    "',HContractYear=" + oModel.HContractYear.ToString() +
                    ",HInsuranceStatus=" + Convert.ToString(oModel.HInsuranceStatus ? 1 : 0) +
                    ",HSignStatus=" + Convert.ToString(oModel.HSignStatus ? 1 : 0) +
                    ",HBirthday='" + oModel.HBirthDay +
                    "',HGradDate='" + oModel.HGradDate +
                    "',HInsuranceDate='" + oModel.HInsuranceDate +
                    "',HContractBDate='" + oModel.HContractBDate +
                    "',HContractEDate='" + oModel.HContractEDate +
                    "',HJobCardEDate='" + oModel.HJobCardEDate+
                    "',HCheckCardEDate='" + oModel.HCheckCardEDate +
                    "',HStayCardEDate='" + oModel.HStayCardEDate +
                    "',HHealthCardEDate='" + oModel.HHealthCardEDate +
                    "',HSex='"+ SqlText(oModel.HSex) +
                    "',HMarr='" + SqlText(oModel.HMarr) +
                    "',HBlighty='" + SqlText(oModel.HBlighty) +
                    "',HNation='" + SqlText(oModel.HNation) +
                    "',HBlightyType='" + SqlText(oModel.HBlightyType) +
                    "',HGovStatus='" + SqlText(oModel.HGovStatus) +
                    "',HBloodType='" + SqlText(oModel.HBloodType) +
                    "',HStature='" + SqlText(oModel.HStature) +
                    "',HAvoird='" + SqlText(oModel.HAvoird) +
                    "',HKnowLev='" + SqlText(oModel.HKnowLev) +
                    "',HProTitleID='" + SqlText(oModel.HProTitleID) +
                    "',HGradSchool='" + SqlText(oModel.HGradSchool) +
                    "',HEngLev='" + SqlText(oModel.HEngLev) +
                    "',HCompLev='" + SqlText(oModel.HCompLev) +
                    "',HSpec='" + SqlText(oModel.HSpec) +
                    "',HEmail='" + SqlText(oModel.HEmail) +
                    "',HNowAdd='" + SqlText(oModel.HNowAdd) +
                    "',HHomeAdd='" + SqlText(oModel.HHomeAdd) +
                    "',HIDCard='" + SqlText(oModel.HIDCard) +
                    "',HPostalCode='" + SqlText(oModel.HPostalCode) +
                    "',HLinkPhone='" + SqlText(oModel.HLinkPhone) +
                    "',HMobilePhone='" + SqlText(oModel.HMobilePhone) +
                    "',HFax='" + SqlText(oModel.HFax) +
                    "',HOldCompany='" + SqlText(oModel.HOldCompany) +
                    "',HInsuranceNo='" + SqlText(oModel.HInsuranceNo) +
                    "',HJobCardNo='" + SqlText(oModel.HJobCardNo) +
                    "',HArchivesNo='" + SqlText(oModel.HArchivesNo) +
                    "',HDimissionReason='" + SqlText(oModel.HDimissionReason) +
                    "',HDimissionDate='" + oModel.HDimissionDate.ToShortDateString() +
                    "',HRelDate='" + oModel.HRelDate.ToShortDateString() +
                    "',HInComDate='" + oModel.HInComDate.ToShortDateString() +
                    "',HSignDate='" + oModel.HSignDate.ToShortDateString() +
                    "',HPostID =" + oModel.HPostID.ToString() +
                    ",HDutyID =" + oModel.HDutyID.ToString() +
                    ",HDormID =" + oModel.HDormID.ToString() +
                    ",HBank='" + SqlText(oModel.HBank) +
                    "',HBankAccount='" + SqlText(oModel.HBankAccount) +
                    "',HGroupID='" + SqlText(oModel.HGroupID) +
                    "',HInsurance=" + oModel.HInsurance.ToString() +
                    ",HInsuranceSubsidy=" + oModel.HInsuranceSubsidy.ToString() +
                    ",HOtherDeduct3=" + oModel.HOtherDeduct3.ToString() +
                    ",HMedicare=" + oModel.HMedicare.ToString() +
                    ",HDrydock=" + oModel.HDrydock.ToString() +
                    ",HWorkType='" + SqlText(oModel.HWorkType) +
                    "',HWorkTypeID='" + oModel.HWorkTypeID.ToString() +
                    "',HHighestPay=" + oModel.HHighestPay.ToString() +
                    ",HOverPayRate=" + oModel.HOverPayRate.ToString() +
                    ",HLeftMoneyRate=" + oModel.HLeftMoneyRate.ToString() +
                    ",HCTPrjID='" + oModel.HCTPrjID.ToString() +
                    "',HExamLevPostMoney=" + oModel.HExamLevPostMoney +
                    ",HBSTDeptID='" + SqlText(oModel.HBSTDeptID.ToString()) +
                    "',HDeptID= '" + SqlText(oModel.HDeptID) +
                    "' Where HItemID=" + sItemID); 


                // Sends the table key, the new number and the old number to h_p_Gy_UpdateNumber,
                // with a dot appended to each number: changing 01.002 to 01.005 passes '01.005.'
                // and '01.002.'. It runs after the row update and inside the same transaction.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '"+MvarItemKey+"','" +
                    SqlText(oModel.HNumber) + ".','" + SqlText(HOldNumber) +
                    ".'", ref ClsPub.sExeReturnInfo);

				//更新上级节点的末级标记
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" +
                    oModel.HParentID, ref ClsPub.sExeReturnInfo);


				// Commits the row update, the number procedure and the parent end-flag update
				// together.
				oCn.Commit ();
				bReturn = true;
			}
			catch (Exception ee)
			{
				// Rolls back all three statements, including the row update, before rethrowing.
				oCn.RollBack ();  
				throw ee;
			}
						
			return bReturn;
		}

		/// <summary>
		/// 根据编码判断级次和末级标志
		/// </summary>
		/// <param name="sCode">输入的编码</param>
		/// <param name="sItemID">当前节点的ID</param>
		/// <returns>true false</returns>
		public override bool HavParentCode(string sCode,long sItemID)
		{
					
			try
			{
                // Looks for an active row (HStopflag=0) with exactly this number, excluding the
                // record sItemID itself so that a record being saved does not match its own
                // number; callers pass the current ID when editing.
                DataSet ds = oCn.RunProcReturn("Select * from " + MvarItemKey +
                    " Where HStopflag=0 and HNumber='" + SqlText(sCode) + "' and HItemID<>" + sItemID, MvarItemKey, ref ClsPub.sExeReturnInfo);
				// No other active row carries the number, so it is free to use.
				if (ds.Tables [0].Rows.Count ==0) return false;
				// Stores the matched row's ID in oModel.HItemID, replacing what was there; the
				// query has no ORDER BY, so when several rows match, the database decides which
				// one comes first.
				oModel.HItemID = Convert.ToInt64 (ds.Tables [0].Rows[0]["HItemID"]);

				return true;
			}
			catch(Exception ee)
			{
				throw ee;
			}
		
		}

	}
}
