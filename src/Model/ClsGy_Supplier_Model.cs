/*
 * Extends ClsGy_Base_Model with contact, address, bank and tax text fields plus three long IDs,
 * all public fields filled by callers with no validation.
 */
using System;
using DBUtility;

namespace Model
{
    /// <summary>
    /// 供应商设置
    /// </summary>
    public class ClsGy_Supplier_Model : ClsGy_Base_Model
    {
        public string HShortName;
        public string HAddress;
        public string HLinkMan;
        public string HLinkPhone;
        public string HMobilePhone;
        public string HFax;
        public string HPostalCode;
        public string HEmail;
        public string HBank;
        public string HBankAccount;
        public string HTaxNum;
        /// <summary>
        /// HTaxRate is a 32-bit Single, so a rate such as 0.13 is held only approximately and shows
        /// rounding error once widened to a double.
        /// </summary>
        public Single HTaxRate;
        public string HCountry;
        public string HCorMan;
        public string HEnglishName;
        public string HEnglishAddress;
        public long HCurID;
        public long HSSID;
        public long HAreaID;

        public ClsGy_Supplier_Model()
        { }
    }
}
