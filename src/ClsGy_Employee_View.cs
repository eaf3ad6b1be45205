/*
 * Reads employee records from Gy_Employee into models, either one at a time into omodel or a whole
 * group into oEmpList. The constructor sets the table key, the title and a list query of active
 * employees. GetInfoByID and GetInfoByNumber return false when nothing matches, and otherwise pass
 * the DataSet to GetInfo, which fills a new omodel from the first row and then disposes that
 * DataSet. GetInfoByGroup instead loops over every active employee of one group and reads only a
 * handful of columns per row. The single-record path rethrows errors, while the group path reports
 * them by returning false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SQLHelper;
using Pub_Class;


namespace DAL
{
    /// <summary>
    /// 职员设置
    /// </summary>
    public class ClsGy_Employee_View : DBUtility.ClsGy_Base_View
    {
        /// <summary>
        /// 职员model表
        /// </summary>
        public List<Model.ClsGy_Employee_Model> oEmpList;

        /// <summary>
        /// GetInfo and GetInfoByGroup both overwrite this field; after a group load it refers to
        /// the last employee added to oEmpList.
        /// </summary>
        public Model.ClsGy_Employee_Model omodel = new Model.ClsGy_Employee_Model();
     
        ClsCN oCn = new ClsCN();

        /// <summary>
        ///初始化
        /// </summary>
        public ClsGy_Employee_View()
        {
            MvarReportTitle = "职员设置";
            MvarItemKey = "Gy_Employee";
            // List query for the base view: it returns only employees with HStopflag 0, ordered by
            // HItemID, and renames the code and name columns through aliases.
            SQLName = "Select HItemID,HNumber 职员代码,HName 职员 from Gy_Employee where HStopflag=0 Order by HItemID ";
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 通过职员ID读取单条记录
        /// </summary>
        /// <param name="sItemID">职员ID</param>
        /// <returns>True-成功,False-未找到</returns>
        public override bool GetInfoByID(long sItemID)
        {
            try
            {
                // The ID is embedded as a quoted literal, e.g. 42 gives Where HItemID='42'; zero
                // rows makes the method return false without touching omodel.
                System.Data.DataSet OraDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey,ref ClsPub.sExeReturnInfo);
                if (OraDs.Tables[0].Rows.Count == 0) { return false; }
                return GetInfo(OraDs);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 通过职员代码读取单条记录
        /// </summary>
        /// <param name="sNumber">职员代码</param>
        /// <returns>True-成功,False-未找到</returns>
        public override bool GetInfoByNumber(string sNumber)
        {
            try
            {
                // A null code is treated as an empty string and single quotes are doubled before
                // the code is embedded in the SQL.
                System.Data.DataSet OraDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (OraDs.Tables[0].Rows.Count == 0) { return false; }
                return GetInfo(OraDs);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 通过职员组ID读取职员列表
        /// </summary>
        /// <param name="sGroupID">职员组ID</param>
        /// <returns>True-成功,False-未找到</returns>
        public bool GetInfoByGroup(long sGroupID)
        {
            // A new list is created on every call, so a list obtained from an earlier call is left
            // unchanged.
            oEmpList = new List<Model.ClsGy_Employee_Model>();

            oEmpList.Clear();
            try
            {
                // Selects only employees with HStopFlag 0 in the given group, sorted by HNumber,
                // so oEmpList ends up in code order.
                System.Data.DataSet iDs = oCn.RunProcReturn("Select * from Gy_Employee Where HStopFlag=0 and HGroupID='" + sGroupID +"' order by HNumber", "Gy_Employee");

                if (iDs.Tables[0].Rows.Count == 0) { return false; }

                // Each row gets its own model instance; reusing one instance would make every list
                // entry the same object.
                for (int i=0 ; i <iDs.Tables[0].Rows.Count; i++  )
                {
                    // Only the ID, code, name, rate, project, work type, employee type and post
                    // are filled here; all other model fields keep their defaults.
                    omodel = new Model.ClsGy_Employee_Model();
                    omodel.HItemID = ClsPub.isLong(iDs.Tables[0].Rows[i]["HItemID"]);
                    omodel.HNumber = ClsPub.isStrNull(iDs.Tables[0].Rows[i]["HNumber"]);
                    omodel.HName = ClsPub.isStrNull(iDs.Tables[0].Rows[i]["HName"]);
                    omodel.HEmpRate = ClsPub.isDoule(iDs.Tables[0].Rows[i]["HEmpRate"]);//额定人数
                    omodel.HCTPrjID = ClsPub.isLong(iDs.Tables[0].Rows[i]["HCTPrjID"]);
                    omodel.HWorkTypeID = ClsPub.isLong(iDs.Tables[0].Rows[i]["HWorkTypeID"]);
                    omodel.HEmpType = ClsPub.isStrNull(iDs.Tables[0].Rows[i]["HEmpType"]);//用工性质
                    omodel.HPostID = ClsPub.isLong(iDs.Tables[0].Rows[i]["HPostID"]);
                    oEmpList.Add(omodel);
                    
                }
                // The DataSet is only disposed on the success path; an empty result returns
                // earlier.
                iDs.Dispose();iDs = null;
                return true;
            }
            catch (Exception)
            {
                // Any failure is reported only as false, and oEmpList may then hold the rows read
                // before the exception.
                return false;
            }
        }

        /// <summary>
        /// 通过DataSet给Model赋值
        /// </summary>
        /// <param name="DS">DataSet内容</param>
        /// <returns>True-成功</returns>
        public override bool GetInfo(System.Data.DataSet DS)
        {
            try
            {
                // Reads only row 0 and always starts from a fresh model, so no field from a
                // previous employee carries over.
                omodel = new Model.ClsGy_Employee_Model();
                // Convert.ToInt64 throws on DBNull, so HItemID and HParentID must be non-null.
                omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                // String columns are trimmed, so a padded value such as "E001  " is stored as
                // "E001". A DBNull becomes an empty string through ToString.
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                omodel.HShortNumber = DS.Tables[0].Rows[0]["HShortNumber"].ToString().Trim();
                // The (int) cast unboxes, so it requires HLevel to hold a non-null 32-bit integer;
                // any other type or DBNull throws InvalidCastException, which the catch rethrows.
                omodel.HLevel = (int)(DS.Tables[0].Rows[0]["HLevel"]);
                omodel.HEmpRate = ClsPub.isSingle(DS.Tables[0].Rows[0]["HEmpRate"]);
                omodel.HBasePay = ClsPub.isSingle(DS.Tables[0].Rows[0]["HBasePay"]);
                omodel.HExamRate = ClsPub.isSingle(DS.Tables[0].Rows[0]["HExamRate"]);
                omodel.HInsurance = ClsPub.isSingle(DS.Tables[0].Rows[0]["HInsurance"]);
                omodel.HMedicare = ClsPub.isSingle(DS.Tables[0].Rows[0]["HMedicare"]);
                omodel.HOtherDeduct3 = ClsPub.isSingle(DS.Tables[0].Rows[0]["HOtherDeduct3"]);
                omodel.HDrydock = ClsPub.isSingle(DS.Tables[0].Rows[0]["HDrydock"]);
                omodel.HParentID = Convert.ToInt64(DS.Tables[0].Rows[0]["HParentID"]);
                // The (bool) casts require the flag columns to hold non-null boolean values,
                // otherwise InvalidCastException is thrown and rethrown.
                omodel.HEndflag = (bool)DS.Tables[0].Rows[0]["HEndflag"];
       
                omodel.HNoBrushFlag = (bool)DS.Tables[0].Rows[0]["HNoBrushFlag"];
           
                omodel.HStopflag = (bool)DS.Tables[0].Rows[0]["HStopflag"];
                omodel.HShiftFlag = (bool)DS.Tables[0].Rows[0]["HShiftFlag"];
                omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                omodel.HHelpCode = DS.Tables[0].Rows[0]["HHelpCode"].ToString().Trim();
                omodel.HOverType = (bool)DS.Tables[0].Rows[0]["HOverType"];
                omodel.HStopwagesFlag = (bool)DS.Tables[0].Rows[0]["HStopwagesFlag"];
                // Date columns go through ClsPub.isDate rather than a cast.
                omodel.HBirthDay = ClsPub.isDate(DS.Tables[0].Rows[0]["HBirthDay"]);//生日
                omodel.HGradDate = ClsPub.isDate(DS.Tables[0].Rows[0]["HGradDate"]);//毕业日期
                omodel.HInsuranceDate = ClsPub.isDate(DS.Tables[0].Rows[0]["HInsuranceDate"]);//保险缴纳日期
                omodel.HContractBDate = ClsPub.isDate(DS.Tables[0].Rows[0]["HContractBDate"]);//劳动合同起始日期
                omodel.HContractEDate = ClsPub.isDate(DS.Tables[0].Rows[0]["HContractEDate"]);//劳动合同终止日期
                omodel.HJobCardEDate = ClsPub.isDate(DS.Tables[0].Rows[0]["HJobCardEDate"]);//到期上岗证时间
                omodel.HCheckCardEDate = ClsPub.isDate(DS.Tables[0].Rows[0]["HCheckCardEDate"]);//到期验范证时间
                omodel.HStayCardEDate = ClsPub.isDate(DS.Tables[0].Rows[0]["HStayCardEDate"]);//到期暂住证号日期
                omodel.HHealthCardEDate = ClsPub.isDate(DS.Tables[0].Rows[0]["HHealthCardEDate"]);//到期健康证时间
                
                
                // These numeric and boolean columns are turned into strings first and then
                // converted by ClsPub helpers, so a DBNull reaches the helper as an empty string.
                omodel.HDutyID =ClsPub.isLong( DS.Tables[0].Rows[0]["HDutyID"].ToString());//职务
                omodel.HDormID = ClsPub.isLong(DS.Tables[0].Rows[0]["HDormID"].ToString());//宿舍档案ID
                omodel.HAge = ClsPub.isLong(DS.Tables[0].Rows[0]["HAge"].ToString());//年龄
                omodel.HContractYear = ClsPub.isLong(DS.Tables[0].Rows[0]["HContractYear"].ToString());//劳动合同年限
                omodel.HInsuranceStatus = ClsPub.isBool(DS.Tables[0].Rows[0]["HInsuranceStatus"].ToString());//缴纳保险状态
                omodel.HSignStatus = ClsPub.isBool(DS.Tables[0].Rows[0]["HSignStatus"].ToString());//是否签订合同
                omodel.HEmpType = DS.Tables[0].Rows[0]["HEmpType"].ToString().Trim();//用工性质
                omodel.HPayType = DS.Tables[0].Rows[0]["HPayType"].ToString().Trim();//职级类型 



                omodel.HWorkType = DS.Tables[0].Rows[0]["HWorkType"].ToString().Trim();//合同类型
                omodel.HDimissionReason = DS.Tables[0].Rows[0]["HDimissionReason"].ToString().Trim();//离职原因
                omodel.HSalaryLev = DS.Tables[0].Rows[0]["HSalaryLev"].ToString().Trim();//薪资等级
                omodel.HMarr = DS.Tables[0].Rows[0]["HMarr"].ToString().Trim();//婚姻状况
                omodel.HBlighty = DS.Tables[0].Rows[0]["HBlighty"].ToString().Trim();//籍贯
                omodel.HNation = DS.Tables[0].Rows[0]["HNation"].ToString().Trim();//民族
                omodel.HBlightyType = DS.Tables[0].Rows[0]["HBlightyType"].ToString().Trim();//户籍类型
                omodel.HGovStatus = DS.Tables[0].Rows[0]["HGovStatus"].ToString().Trim();//政治面貌
                omodel.HBloodType = DS.Tables[0].Rows[0]["HBloodType"].ToString().Trim();//血型
                omodel.HStature = DS.Tables[0].Rows[0]["HStature"].ToString().Trim();//身高

                omodel.HAvoird = DS.Tables[0].Rows[0]["HAvoird"].ToString().Trim();//爱好
                omodel.HKnowLev = DS.Tables[0].Rows[0]["HKnowLev"].ToString().Trim();//知识程度
                omodel.HProTitleID = DS.Tables[0].Rows[0]["HProTitleID"].ToString().Trim();//职称ID
                omodel.HGradSchool = DS.Tables[0].Rows[0]["HGraDSchool"].ToString().Trim();//毕业院校
                omodel.HEngLev = DS.Tables[0].Rows[0]["HEngLev"].ToString().Trim();//外语程度
                omodel.HCompLev = DS.Tables[0].Rows[0]["HCompLev"].ToString().Trim();//电脑水平
                omodel.HSpec = DS.Tables[0].Rows[0]["HSpec"].ToString().Trim();//所学专业
                omodel.HNowAdd = DS.Tables[0].Rows[0]["HNowAdd"].ToString().Trim();//现住址
                omodel.HHomeAdd = DS.Tables[0].Rows[0]["HHomeAdd"].ToString().Trim();//家庭住址
  
                omodel.HOldCompany = DS.Tables[0].Rows[0]["HOldCompany"].ToString().Trim();//原单位
                omodel.HInsuranceNo = DS.Tables[0].Rows[0]["HInsuranceNo"].ToString().Trim();//保险账号
                omodel.HJobCardNo = DS.Tables[0].Rows[0]["HJobCardNo"].ToString().Trim();//上岗证号
                omodel.HArchivesNo = DS.Tables[0].Rows[0]["HArchivesNo"].ToString().Trim();//档案号
                omodel.HInComDate = ClsPub.isDate(DS.Tables[0].Rows[0]["HInComDate"]);//入厂日期
                omodel.HRelDate = ClsPub.isDate(DS.Tables[0].Rows[0]["HRelDate"]);//转正日期
                omodel.HDimissionDate = ClsPub.isDate(DS.Tables[0].Rows[0]["HDimissionDate"]);//离职日期
                omodel.HSignDate = ClsPub.isDate(DS.Tables[0].Rows[0]["HSignDate"]);//合同签订日期
                omodel.HLinkPhone = DS.Tables[0].Rows[0]["HLinkPhone"].ToString().Trim();//电话
                omodel.HSex = DS.Tables[0].Rows[0]["HSex"].ToString().Trim();//性别
                omodel.HIDCard = DS.Tables[0].Rows[0]["HIDCard"].ToString().Trim();//身份证号
                omodel.HBirthDay = ClsPub.isDate(DS.Tables[0].Rows[0]["HBirthDay"]);
                omodel.HPostID = ClsPub.isLong(DS.Tables[0].Rows[0]["HPostID"].ToString());
                omodel.HMobilePhone = DS.Tables[0].Rows[0]["HMobilePhone"].ToString().Trim();
                omodel.HFax = DS.Tables[0].Rows[0]["HFax"].ToString().Trim();
                omodel.HPostalCode = DS.Tables[0].Rows[0]["HPostalCode"].ToString().Trim();
                omodel.HEmail = DS.Tables[0].Rows[0]["HEmail"].ToString().Trim();
                omodel.HBank = DS.Tables[0].Rows[0]["HBank"].ToString().Trim();
                omodel.HBankAccount = DS.Tables[0].Rows[0]["HBankAccount"].ToString().Trim();
                
                
                omodel.HGroupID = ClsPub.isLong(DS.Tables[0].Rows[0]["HGroupID"].ToString());
                omodel.HDeptID = ClsPub.isLong(DS.Tables[0].Rows[0]["HDeptID"].ToString());
                omodel.HCTPrjID = ClsPub.isLong(DS.Tables[0].Rows[0]["HCTPrjID"].ToString());
                omodel.HWorkTypeID = ClsPub.isLong(DS.Tables[0].Rows[0]["HWorkTypeID"].ToString());

                // Pay-related amounts are read with ClsPub.isSingle, while HExamLevPostMoney below
                // goes through isDoule on its string form.
                omodel.HHighestPay = ClsPub.isSingle(DS.Tables[0].Rows[0]["HHighestPay"]);
                omodel.HOverPayRate = ClsPub.isSingle(DS.Tables[0].Rows[0]["HOverPayRate"]);
                omodel.HLeftMoneyRate = ClsPub.isSingle(DS.Tables[0].Rows[0]["HLeftMoneyRate"]);
                omodel.HInsuranceSubsidy = ClsPub.isSingle(DS.Tables[0].Rows[0]["HInsuranceSubsidy"]);
                omodel.HExamLevPostMoney = ClsPub.isDoule(DS.Tables[0].Rows[0]["HExamLevPostMoney"].ToString());


                // This disposes the DataSet that the caller passed in, so the caller must not use
                // it afterwards. Setting DS to null only clears this method's copy of the
                // reference.
                DS.Dispose();
                DS = null;
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
}
