/*
 * Maintains the Gy_ItemMoney table, whose records are linked into a tree by HParentID and carry a
 * price and a rate, from the values in oModel. AddNew and ModifyByID each write the model in one
 * transaction on oCn and then clear HEndflag on the parent row. ModifyByID also passes the new and
 * old numbers to h_p_Gy_UpdateNumber, so HOldNumber has to be filled before the call.
 * HavParentCode searches other active rows by number. Any failure rolls back the transaction and
 * is rethrown.
 */
using System;
using System.Data;
using SQLHelper;
using Pub_Class;

namespace DAL
{
    public class ClsGy_ItemMoney_Ctl:DBUtility.ClsGy_Base_Ctl
    {
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        /// <summary>
        /// Number the row had before editing, used by ModifyByID. A null value reaches the
        /// procedure as just ".".
        /// </summary>
        public string HOldNumber;
        public Model.ClsGy_ItemMoney_Model oModel = new Model.ClsGy_ItemMoney_Model();


        public ClsGy_ItemMoney_Ctl()
        {
            MvarItemKey = "Gy_ItemMoney";
            MvarReportTitle = "费用项目设置";
            this.oModel = new Model.ClsGy_ItemMoney_Model();
        }

        /// <summary>
        /// Doubles single quotes for use inside a SQL literal, e.g. a'b becomes a''b. Null stays
        /// null and ends up as an empty literal.
        /// </summary>
        private static string SqlStr(string sValue)
        {
            return sValue == null ? sValue : sValue.Replace("'", "''");
        }


        public override bool AddNew()
        {
            try
            {

                oCn.BeginTran();              



                // HPrice and HRate are spliced unquoted as their ToString text, and booleans
                // become 1/0.
                oCn.RunProc("Insert into " + MvarItemKey +
                   "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HPrice,HRate)  Values('"
                    + SqlStr(oModel.HNumber) + "','" + SqlStr(oModel.HName) + "','" + SqlStr(oModel.HHelpCode) + "','" + SqlStr(oModel.HShortNumber) + "'," + oModel.HParentID.ToString() +
                    "," + oModel.HLevel.ToString() + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag ? 1 : 0)
                    + ",'" + SqlStr(oModel.HRemark) + "'," + oModel.HPrice.ToString() + "," + oModel.HRate.ToString() + ")", ref ClsPub.sExeReturnInfo
                    );

                // Runs in the same transaction as the insert, so if it fails the new row is rolled
                // back too.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);

                oCn.Commit();
                
                return true;              

            }
            catch (Exception ex)
            {

                oCn.RollBack();

                throw ex;
            }
        }


        public override bool ModifyByID(long sItemID)
        {
            try
            {

                oCn.BeginTran();



                // Overwrites every editable column of row sItemID, including HParentID, HPrice and
                // HRate, with the model's values.
                oCn.RunProc("Update " + MvarItemKey +
                " set  HNumber='" + SqlStr(oModel.HNumber) + "',HName='" + SqlStr(oModel.HName) + "',HShortNumber='" + SqlStr(oModel.HShortNumber) +
                "',HHelpCode='" + SqlStr(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel.ToString() + ",HParentID=" + oModel.HParentID.ToString() +
                ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) +
                ",HPrice=" + oModel.HPrice.ToString() + ",HRate=" + oModel.HRate.ToString() +
                ",HRemark= '" + SqlStr(oModel.HRemark) + "' Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo
                 );



                // Appends a dot to both numbers, e.g. a new 02.01 and an old 02 are sent as
                // '02.01.' and '02.'.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlStr(oModel.HNumber) + ".','" + SqlStr(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);

                // Clears HEndflag on the parent taken from the model, which is the new parent when
                // HParentID changed.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);


           

            oCn.Commit();



            return true;
            }
            catch (Exception ex)
            {

                oCn.RollBack();

                throw ex;
            }
        }


        /// <summary>
        /// 判断上级代码是否存在
        /// </summary>
        public override bool HavParentCode(string sCode,long sItemID)
        {
            try
            {

                // The row with ID sItemID is excluded so that a record being edited does not find
                // itself. Stopped rows are ignored.
                System.Data.DataSet oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlStr(sCode) + "' and HItemID<>" + sItemID.ToString(), MvarItemKey, ref ClsPub.sExeReturnInfo);


                if (oDs.Tables[0].Rows.Count == 0)
                    return false;

                // Side effect: the first match's ID overwrites oModel.HItemID.
                oModel.HItemID = Convert.ToInt64(oDs.Tables[0].Rows[0]["HItemID"]);

                return true;

            }
            catch (Exception ex)
            {
                throw ex;

            }
        }


      
    }
}
