/*
 * Extends the inherited base fields with a large set of personal, contract, card, pay and
 * insurance values, all public fields with no behaviour. Dates are DateTime and stay at
 * DateTime.MinValue when unset, so an unset date cannot be told apart from that value. Money and
 * rate fields mix Single and double, so the same amount may round differently depending on which
 * field holds it.
 */
using System;
using DBUtility;

namespace Model
{
    /// <summary>
    /// 职员设置
    /// </summary>
    public class ClsGy_Employee_Model : ClsGy_Base_Model
    {
        public double HEmpRate;
        public Single HExamRate;
        /// <summary>
        /// C# is case-sensitive, so HEndflag is a separate field from the inherited HEndFlag;
        /// setting one leaves the other at its own value.
        /// </summary>
        public bool HEndflag;
        public Single HHighestPay;
        public Single HOverPayRate;
        public Single HInsuranceSubsidy;
        public DateTime HBirthDay;
        public DateTime HGradDate;
        public DateTime HInsuranceDate;
        public DateTime HContractBDate;
        public DateTime HContractEDate;
        public DateTime HJobCardEDate;
        public DateTime HCheckCardEDate;
        public DateTime HStayCardEDate;
        public DateTime HHealthCardEDate;
        /// <summary>
        /// HAge is stored on its own and is not computed from HBirthDay.
        /// </summary>
        public long HAge;
        public string HSalaryLev;
        public long HContractYear;
        public bool HInsuranceStatus;
        public bool HSignStatus;
        public string HSex;
        public string HMarr;
        public string HBlighty;
        public string HNation;
        public string HBlightyType;
        public string HGovStatus;
        public string HBloodType;
        public string HStature;
        public string HAvoird;
        public string HKnowLev;
        public string HProTitleID;
        public string HGradSchool;
        public string HEngLev;
        public string HCompLev;
        public string HSpec;
        public string HEmail;
        public string HNowAdd;
        public string HHomeAdd;
        public string HIDCard;
        public string HLinkPhone;
        public string HMobilePhone;
        public string HFax;
        public string HOldCompany;
        public string HInsuranceNo;
        public string HJobCardNo;
        public string HArchivesNo;
        public string HWorkType;
        public string HDimissionReason;
        public DateTime HDimissionDate;
        public DateTime HInComDate;
        public DateTime HSignDate;
        public DateTime HRelDate;
        public long HPostID;
        public long HDormID;
        public long HDutyID;
        public Single HLeftMoneyRate;
        public string HEmpType;
        public string HPayType;
        public bool HOverType;
        public bool HNoBrushFlag;
        public bool HShiftFlag;
        public bool HStopwagesFlag;
        public string HPostalCode;
        public string HBank;
        /// <summary>
        /// Single keeps about seven significant digits, so large amounts lose precision in their
        /// last places.
        /// </summary>
        public Single HBasePay;
        public double HExamLevPostMoney;
        public long HBSTDeptID;
        public Single HOtherDeduct3;
        public Single HInsurance;
        public Single HMedicare;
        public Single HDrydock;
        public string HBankAccount;
        public long HGroupID;
        public long HDeptID;
        public long HWorkTypeID;
        public long HCTPrjID;

        public ClsGy_Employee_Model()
        { }
    }
}
