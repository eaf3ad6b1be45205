/*
 * Inserts, updates and reads rows of the Sc_QualityReportBillSub_WMS table through the public
 * omodel field. It builds on ClsXt_BaseBill, which supplies oCn and DeleteRelation. Callers fill
 * omodel and then call AddBill to insert a row under a key from ClsPub.CreateBillID, or ModifyBill
 * to update the row with a given HInterID. Both run inside a transaction on oCn, report through
 * sReturn, and roll back and rethrow on error. ShowBill loads one row by HInterID back into
 * omodel. Text values pass through SqlStr before they are placed in the SQL.
 */
using System;
using System.Data;
using SQLHelper;
using Pub_Class;

namespace DAL
{
    /// <summary>
    /// 生产质量汇报单明细表
    /// </summary>
    public class ClsSc_QualityReportBillSub_WMS :DBUtility.ClsXt_BaseBill
    {
        /// <summary>
        /// Both the source of values for AddBill and ModifyBill and the target of ShowBill;
        /// ShowBill writes into this same instance rather than replacing it.
        /// </summary>
        public Model.ClsSc_QualityReportBillSub_WMS omodel = new Model.ClsSc_QualityReportBillSub_WMS();
       
        /// <summary>
        /// 初始化
        /// </summary>
        public ClsSc_QualityReportBillSub_WMS()
        {
            // No sub-tables are set, so the only table this class names is the one in MvarItemKey.
            MvarItemKeySub = "";
            MvarItemKeySub2 = "";
            MvarItemKeySub3 = "";
            MvarItemKeySub4 = "";
            MvarItemKey = "Sc_QualityReportBillSub_WMS";
            MvarReportTitle = "生产质量汇报单明细表";
            // This value is stored in HBillType on insert and is passed to ClsPub.CreateBillID to
            // obtain the new HInterID.
            BillType = "3729";//不得更改
        }

        ~ClsSc_QualityReportBillSub_WMS()
        {
        }

        /// <summary>
        /// Returns an empty string for null and doubles each single quote, so A'1 becomes A''1 and
        /// stays one literal inside the quotes.
        /// </summary>
        private static string SqlStr(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        #region 写模式

        //修改
        /// <summary>
        /// 保存单据(修改单据)
        /// </summary>
        /// <param name="lngBillKey">单据内码</param>
        /// <param name="sReturn">返回值</param>
        /// <returns></returns>
        public override bool ModifyBill(Int64 lngBillKey, ref  string sReturn)
        {
            try
            {

                // The update and DeleteRelation share this transaction, so a failure in either
                // rolls back both.
                oCn.BeginTran();

                // Numeric fields go in unquoted through ToString and text fields through SqlStr.
                // HBillType, HMaker and HMakeDate are not in the SET list, so they keep their
                // values from the insert.
                oCn.RunProc("UpDate Sc_QualityReportBillSub_WMS set " +
                " HQualityReportEntryID=" + omodel.HQualityReportEntryID.ToString() +
                ",HReportType=" + omodel.HReportType.ToString() +
                ",HBadReasonID=" + omodel.HBadReasonID.ToString() +//不良原因
                ",HWasterReasonID=" + omodel.HWasterReasonID.ToString() +//废弃原因
                ",HBarCode='" + SqlStr(omodel.HBarCode) + "'" +//条码
                ",HAddr='" + SqlStr(omodel.HAddr) + "'" +
                
                ",HSourceInterID=" + omodel.HSourceInterID.ToString()+
                ",HSourceEntryID=" + omodel.HSourceEntryID.ToString()+
                ",HSourceBillNo='" + SqlStr(omodel.HSourceBillNo) + "'" +
                ",HSourceBillType='" + SqlStr(omodel.HSourceBillType) + "'" +

                ",HRelationInterID=" + omodel.HRelationInterID.ToString()+
                ",HRelationEntryID=" + omodel.HRelationEntryID.ToString()+
                ",HRelationBillNo='" + SqlStr(omodel.HRelationBillNo)+ "'"+
                
                " where HInterID=" + lngBillKey.ToString());
                 

            // Runs after the update and before Commit; an exception here reaches the catch and is
            // rolled back with the update.
            DeleteRelation(ref sReturn, lngBillKey);
           
                // This success text replaces anything DeleteRelation left in sReturn.
                sReturn = "修改单据成功！";          
                                    
                oCn.Commit();
                return true;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                // The error message is kept in sReturn before rolling back, and the exception is
                // then rethrown, so callers get both.
                oCn.RollBack();
                throw e;
            }
        }


        /// <summary>
        /// 保存单据（增加单据）
        /// </summary>
        /// <param name="sReturn">返回值</param>
        /// <returns></returns>
        public override bool AddBill(ref string sReturn)
        {
            try
            {
                //返回单据编码
                omodel.HInterID = ClsPub.CreateBillID(BillType, ref ClsPub.sExeReturnInfo);

                oCn.BeginTran();
                                
                // HMaker comes from ClsPub.CurUserName and HMakeDate from
                // ClsPub.GetServerDate(-1), not from omodel. Numeric model fields are concatenated
                // unquoted.
                oCn.RunProc("Insert Into Sc_QualityReportBillSub_WMS   " +
                        "(HInterID,HQualityReportEntryID,HBillType,HReportType,HBadReasonID" +
                        ",HWasterReasonID,HBarCode,HAddr,HMaker,HMakeDate" +
                        ",HSourceInterID,HSourceEntryID,HSourceBillNo,HSourceBillType" +
                        ",HRelationInterID,HRelationEntryID,HRelationBillNo" +

                        ")" +
                        "  values(" + omodel.HInterID.ToString() + "," + omodel.HQualityReportEntryID +
                        ",'" + BillType + "'," + omodel.HReportType + "," + omodel.HBadReasonID +
                        "," + omodel.HWasterReasonID + ",'" + SqlStr(omodel.HBarCode) + "','" + SqlStr(omodel.HAddr) + "'"+
                        ",'" + SqlStr(ClsPub.CurUserName) + "','" + ClsPub.GetServerDate(-1) + "'," + omodel.HSourceInterID.ToString() + ""+
                        ","+omodel.HSourceEntryID.ToString()+",'"+SqlStr(omodel.HSourceBillNo)+"','"+SqlStr(omodel.HSourceBillType)+"'"+
                        ","+omodel.HRelationInterID.ToString()+","+omodel.HRelationEntryID.ToString()+",'"+SqlStr(omodel.HRelationBillNo)+"'"+
                             ") "
                        );
                
                sReturn = "新增单据成功！";
                                                                  
                oCn.Commit();
                return true;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                oCn.RollBack();
                throw e;
            }
        }

        /// <summary>
        /// 读取单据
        /// </summary>
        /// <param name="lngBillKey">单据内码</param>
        /// <param name="sReturn">返回值</param>
        /// <returns>是否找到</returns>
        public override bool ShowBill(Int64 lngBillKey, ref string sReturn)
        {
            try
            {

                // No transaction is opened for the read, so the catch below only sets the message
                // and rethrows without a rollback.
                System.Data.DataSet OraDS = oCn.RunProcReturn("Select * from Sc_QualityReportBillSub_WMS Where HInterID="+lngBillKey.ToString(),"Sc_QualityReportBillSub_WMS");
                if (OraDS.Tables[0].Rows.Count == 0)
                {
                    // On a miss omodel is left as it was, so it still holds whatever values it had
                    // before the call.
                    sReturn = "单据未找到！";
                    return false; 
                }   
                // Every column is copied into the existing omodel through ClsPub converters,
                // overwriting the values a caller may have set.
                omodel.HInterID = ClsPub.isLong(OraDS.Tables[0].Rows[0]["HInterID"]);
                omodel.HQualityReportEntryID = ClsPub.isLong(OraDS.Tables[0].Rows[0]["HQualityReportEntryID"]);
                omodel.HBillType = ClsPub.isStrNull(OraDS.Tables[0].Rows[0]["HBillType"]);
                omodel.HReportType = ClsPub.isLong(OraDS.Tables[0].Rows[0]["HReportType"]);
                omodel.HBadReasonID = ClsPub.isLong(OraDS.Tables[0].Rows[0]["HBadReasonID"]);
                omodel.HWasterReasonID = ClsPub.isLong(OraDS.Tables[0].Rows[0]["HWasterReasonID"]);
                omodel.HBarCode = ClsPub.isStrNull(OraDS.Tables[0].Rows[0]["HBarCode"]);
                omodel.HAddr = ClsPub.isStrNull(OraDS.Tables[0].Rows[0]["HAddr"]);
                omodel.HMaker = ClsPub.isStrNull(OraDS.Tables[0].Rows[0]["HMaker"]);
                omodel.HMakeDate = ClsPub.isDate(OraDS.Tables[0].Rows[0]["HMakeDate"]);
                omodel.HSourceInterID = ClsPub.isLong(OraDS.Tables[0].Rows[0]["HSourceInterID"]);
                omodel.HSourceEntryID = ClsPub.isLong(OraDS.Tables[0].Rows[0]["HSourceEntryID"]);
                omodel.HSourceBillNo = ClsPub.isStrNull(OraDS.Tables[0].Rows[0]["HSourceBillNo"]);
                omodel.HSourceBillType = ClsPub.isStrNull(OraDS.Tables[0].Rows[0]["HSourceBillType"]);

                omodel.HRelationInterID = ClsPub.isLong(OraDS.Tables[0].Rows[0]["HRelationInterID"]);
                omodel.HRelationEntryID = ClsPub.isLong(OraDS.Tables[0].Rows[0]["HRelationEntryID"]);
                omodel.HRelationBillNo = ClsPub.isStrNull(OraDS.Tables[0].Rows[0]["HRelationBillNo"]);
                             
                sReturn = "显示单据成功！";
                
                    return true;
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                throw e;
            }
        }
        #endregion

        
    }
}
