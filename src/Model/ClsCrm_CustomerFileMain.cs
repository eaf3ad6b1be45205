/*
 * Header of a customer file. It has the common status, approval and audit fields, then the
 * customer's identity, classification, size, location, contacts, finances and owner.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客户档案表头
    /// </summary>
    public class ClsCrm_CustomerFileMain
    {
        public long HYear;
        public long HPeriod;
        public string HBillType;
        public string HBillSubType;
        public long HInterID;
        public DateTime HDate;
        public string HBillNo;
        public int HBillStatus;
        public long HCheckItemNowID;
        public long HCheckItemNextID;
        public long HCheckFlowID;
        public string HRemark;
        public string HBackDate;
        public string HBacker;
        public string HCheckDate;
        public string HChecker;
        public string HMaker;
        public string HMakeDate;
        public string HUpDateDate;
        public string HUpDater;
        public string HCloseDate;
        public string HCloseMan;
        public bool HCloseType;
        public string HDeleteDate;
        public string HDeleteMan;
        /// <summary>
        /// HCusID, HNumber and HName identify the customer, with HCusName as a further name field.
        /// </summary>
        public long HCusID;
        public string HNumber;
        public string HName;
        public string HHelpCode;
        public string HShortName;
        /// <summary>
        /// Sort, type, trade, kind, scope and area are long IDs. Form, evaluation, credit level and
        /// status are free text.
        /// </summary>
        public long HComSortID;
        public DateTime HFoundDate;
        public long HCusTypeID;
        public string HCusForm;
        public string HComNote;
        public string HEvaluate;
        public string HCreditLevel;
        public long HComTradeID;
        public long HComKindID;
        public long HComScopeID;
        /// <summary>
        /// HEmpCount is numeric, while HBankroll, HTurnover and the trade number are strings.
        /// </summary>
        public long HEmpCount;
        public string HStatus;
        public long HAreaID;
        public string HPostNo;
        public string HCountry;
        public string HProvince;
        public string HCity;
        public string HComAddress;
        public string HLawMan;
        public string HLinkMan;
        public string HLinkPhone;
        public string HFax;
        public string HBankroll;
        /// <summary>
        /// HDeptID and HManagerID are long IDs for a department and a manager.
        /// </summary>
        public long HDeptID;
        public long HManagerID;
        public string HSellProduct;
        public string HTurnover;
        public string HComTradeNo;
        public string HComERPStatus;
        public string HComTarget;
        public string HCusName;

        public ClsCrm_CustomerFileMain()
        { }
    }
}
