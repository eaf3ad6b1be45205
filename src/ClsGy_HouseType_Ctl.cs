/*
 * Maintains the Gy_HouseType table, whose records are linked into a tree through HParentID, from
 * the values held in oModel. AddNew inserts the model as a new row and ModifyByID rewrites an
 * existing row. Each runs in one transaction on oCn that also clears HEndflag on the parent row.
 * ModifyByID also passes the new and old numbers to the h_p_Gy_UpdateNumber procedure, so
 * HOldNumber must be set before it is called. HavParentCode looks up another active row by number,
 * and failures roll the transaction back and are rethrown.
 */
using System;
using System.Data;
using SQLHelper;
using Pub_Class;

namespace DAL
{
    public class ClsGy_HouseType_Ctl : DBUtility.ClsGy_Base_Ctl
    {
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        /// <summary>
        /// Number the row had before editing. ModifyByID sends it to h_p_Gy_UpdateNumber, and if it
        /// is left null only "." is sent.
        /// </summary>
        public string HOldNumber;
        public Model.ClsGy_HouseType_Model oModel = new Model.ClsGy_HouseType_Model();


        public ClsGy_HouseType_Ctl()
        {
            MvarItemKey = "Gy_HouseType";
            MvarReportTitle = "户型设置";
            this.oModel = new Model.ClsGy_HouseType_Model();
        }

        private static string SqlStr(string sValue)
        {
            return sValue == null ? sValue : sValue.Replace("'", "''");
        }


        public override bool AddNew()
        {
            try
            {

                oCn.BeginTran();              



                // Booleans are written as 1/0, string fields go through SqlStr, and numeric fields
                // are spliced unquoted as their ToString text.
                oCn.RunProc("Insert into " + MvarItemKey +
                   "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark,HArea)  Values('"
                    + SqlStr(oModel.HNumber) + "','" + SqlStr(oModel.HName) + "','" + SqlStr(oModel.HHelpCode) + "','" + SqlStr(oModel.HShortNumber) + "'," + oModel.HParentID.ToString() +
                    "," + oModel.HLevel.ToString() + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag ? 1 : 0)
                    + ",'" + SqlStr(oModel.HRemark) + "'," + oModel.HArea.ToString() + ")", ref ClsPub.sExeReturnInfo
                    );

                // Clears the end flag on the parent row in the same transaction, so a failure here
                // also undoes the insert. If HParentID matches no row, nothing is changed.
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



                // Overwrites every editable column of row sItemID, including HParentID and HArea,
                // with the model's values.
                oCn.RunProc("Update " + MvarItemKey +
                " set  HNumber='" + SqlStr(oModel.HNumber) + "',HName='" + SqlStr(oModel.HName) + "',HShortNumber='" + SqlStr(oModel.HShortNumber) +
                "',HHelpCode='" + SqlStr(oModel.HHelpCode) + "',HLevel=" + oModel.HLevel.ToString() + ",HParentID=" + oModel.HParentID.ToString() +
                ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) +
                ",HArea=" + oModel.HArea.ToString() + ",HRemark= '" + SqlStr(oModel.HRemark) + "' Where HItemID=" + sItemID
                , ref ClsPub.sExeReturnInfo
                 );



                // Both numbers get a trailing dot, e.g. a new 01.02 and an old 01.01 are sent as
                // '01.02.' and '01.01.'.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlStr(oModel.HNumber) + ".','" + SqlStr(HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);

                // Uses the parent taken from the model, which is the new parent when HParentID was
                // changed.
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

                System.Data.DataSet oDs = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlStr(sCode) + "' and HItemID<>" + sItemID.ToString(), MvarItemKey, ref ClsPub.sExeReturnInfo);


                if (oDs.Tables[0].Rows.Count == 0)
                    return false;

                // The first match's ID overwrites oModel.HItemID, so it can be read after a true
                // result.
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
