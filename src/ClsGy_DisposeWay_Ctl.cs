/*
 * Writes disposal scheme records to the Gy_DisposeWay table, a tree linked through HParentID.
 * AddNew and ModifyByID each run in one transaction: they write the row, then clear the parent's
 * end-level flag so the parent counts as having children. On any failure they roll back and
 * rethrow. HavParentCode checks whether an active record already uses a number.
 */
using System;
using System.Linq;
using System.Data;
using SQLHelper;//数据访问
using Pub_Class;//公共类,里面有公共的提示信息
using Pub_Control;
using DBUtility;
using Model;

namespace DAL
{
    public class ClsGy_DisposeWay_Ctl : ClsGy_Base_Ctl
    {
       
        ClsCN oCn = new ClsCN();

        /// <summary>
        /// Number the record had before editing. ModifyByID passes it to the renumbering procedure,
        /// so callers set it before calling ModifyByID.
        /// </summary>
        public string HOldNumber;
        public ClsGy_DisposeWay_Model oModel = new ClsGy_DisposeWay_Model();

        public ClsGy_DisposeWay_Ctl()
        {
            this.MvarItemKey = "Gy_DisposeWay";
            this.MvarReportTitle = "处理方案";
            this.oModel = new ClsGy_DisposeWay_Model();

        }

        #region 处理数据
        //新增数据
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();
                // Boolean flags are written as 1 or 0, while HParentID and HLevel are inserted as
                // bare numbers.
                this.oCn.RunProc("Insert into " + this.MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark)  " +
                    "Values('" + SqlText(this.oModel.HNumber) + "','" + SqlText(this.oModel.HName) + "','" + SqlText(this.oModel.HHelpCode) + "','" + SqlText(this.oModel.HShortNumber) + "'," +
                     this.oModel.HParentID + "," + this.oModel.HLevel + "," + Convert.ToString(this.oModel.HEndFlag ? 1 : 0) + "," + Convert.ToString(this.oModel.HStopflag ? 1 : 0) + ",'" + SqlText(this.oModel.HRemark) + "')", ref ClsPub.sExeReturnInfo);

                this.oCn.RunProc("Update " + this.MvarItemKey + " set HEndflag=0 where HItemID=" + this.oModel.HParentID, ref ClsPub.sExeReturnInfo);

                oCn.Commit();
                return true;

            }
            catch (Exception ex)
            {
                oCn.RollBack();
                throw ex;
            }
        }
        //----
        //修改数据
        //输入；sItemID_新物理表的内码
        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();
                this.oCn.RunProc("Update " + this.MvarItemKey + " set  HNumber='" + SqlText(this.oModel.HNumber) + "'" +
                      ",HName='" + SqlText(this.oModel.HName) + "'" + ",HShortNumber='" + SqlText(this.oModel.HShortNumber) + "'" +
                        ",HHelpCode='" + SqlText(this.oModel.HHelpCode) + "'" + ",HLevel=" + this.oModel.HLevel +
                        ",HParentID=" + this.oModel.HParentID + ",HEndflag=" + Convert.ToString(this.oModel.HEndFlag ? 1 : 0) +
                        ",HStopflag=" + Convert.ToString(this.oModel.HStopflag ? 1 : 0) + ",HRemark= '" + SqlText(this.oModel.HRemark) +
                        "' Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);



                // Passes the table name, the new number and the old number to h_p_Gy_UpdateNumber,
                // each number with a trailing dot appended. For new number 02 and old number 01 it
                // sends '02.' and '01.'.
                this.oCn.RunProc("exec h_p_Gy_UpdateNumber '" + this.MvarItemKey + "','" + SqlText(this.oModel.HNumber) + ".','" + SqlText(this.HOldNumber) + ".'", ref ClsPub.sExeReturnInfo);
                this.oCn.RunProc("Update " + this.MvarItemKey + " set HEndflag=0 where HItemID=" + this.oModel.HParentID, ref ClsPub.sExeReturnInfo);

                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                oCn.RollBack();
                throw ex;
            }
        }
        //----

        //----
        //判断这个代码是否已经存在
        public override bool HavParentCode(string sCode, long sItemID)
        {
            DataSet aDataSet;
            try
            {
                // Only active rows count, and row sItemID is excluded so a record never clashes
                // with itself. On a match the found ID goes into oModel.HItemID: checking number
                // 01 for item 5 while item 7 holds it returns true and sets HItemID to 7.
                aDataSet = this.oCn.RunProcReturn("Select * from " + this.MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlText(sCode) + "' and HItemID<>" + sItemID, this.MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (aDataSet.Tables[0].Rows.Count == 0) { return false; }
                this.oModel.HItemID = Convert.ToInt64(aDataSet.Tables[0].Rows[0]["HItemID"]);
                return true;

            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a SQL string literal, e.g. O'Neil
        /// becomes O''Neil. Null becomes an empty string.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }



        #endregion



        
    }
}
