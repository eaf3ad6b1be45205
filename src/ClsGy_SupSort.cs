/*
 * Three controller classes save hierarchical code records to the tables Gy_SupSort, Gy_Safety and
 * Gy_ProductSpec. They differ only in table key, report title and model type. A caller fills the
 * public oModel, and for edits also HOldNumber, before calling AddNew or ModifyByID. Each save
 * runs its statements in one transaction on the class's own ClsCN connection, and on any exception
 * rolls back and rethrows. HavParentCode looks for another active record with a given number and,
 * when it finds one, writes that record's ID into oModel.HItemID, the same model a later save
 * reads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SQLHelper;
using Pub_Class;  //公共方法
using Model;

namespace DAL
{
	/// <summary>
	/// 供应类型设置(业务逻辑类)
	/// </summary>
	public class ClsGy_SupSort_Ctl : DBUtility.ClsGy_Base_Ctl
	{
        //SQL操作语句用本类的方法直接操作，删除、查询等统一操作过程
        ClsCN oCn = new ClsCN();
        /// <summary>
        /// Holds the values AddNew and ModifyByID write. The constructor replaces this instance, so
        /// callers must set its fields after construction.
        /// </summary>
        public  ClsGy_SupSort_Model oModel = new ClsGy_SupSort_Model();
        /// <summary>
        /// Only ModifyByID reads this, and it appends a "." before passing it on; if it is left
        /// null, a lone "." is sent.
        /// </summary>
        public string HOldNumber;//界面传入用于修改代码改变时，对分级明细代码同时更新的原代码

        public ClsGy_SupSort_Ctl()
        {
            // The table name is concatenated into every statement of this class, so it must match
            // the database table exactly.
            MvarItemKey = "Gy_SupSort";
            MvarReportTitle = "供应类别设置";
            oModel = new ClsGy_SupSort_Model();
        }

        //一般调用的过程，这样可以统一主函数调用与维护
        //实际增加记录的操作过程
        public override bool AddNew()
        {
            try
            {
                // The insert and the parent update share this transaction, so either both take
                // effect or neither does.
                oCn.BeginTran();

                // Each text field is turned from null into empty and has every single quote
                // doubled, so a'b is written as 'a''b' and stays one literal. Numbers go in
                // unquoted, and the two flags go in as 1 or 0. The following statement sets
                // HEndflag to 0 on the parent row, since that row now has a child; if no row has
                // HParentID as its ID, nothing changes.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark) " +
                                              " Values('" + (oModel.HNumber ?? "").Replace("'", "''") + "','" + (oModel.HName ?? "").Replace("'", "''") + "','" + (oModel.HHelpCode ?? "").Replace("'", "''") + "','" + (oModel.HShortNumber ?? "").Replace("'", "''") + "'," +
                                            oModel.HParentID + "," + oModel.HLevel + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + (oModel.HRemark ?? "").Replace("'", "''") + "')", ref ClsPub.sExeReturnInfo);
                //update pre Node EndFlag
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);

                // Commit runs only after both statements succeed.
                oCn.Commit();
              return true;
            }

            catch (Exception Err)
            {
                // Undoes whatever part of the insert and parent update ran before the failure.
                oCn.RollBack();
                // The method returns true or throws; it never returns false.
                throw Err;
            }

        }

        //实际的修改记录操作
        public override bool  ModifyByID(long sItemID)
        {
            //如果要修改编码，要判断在修改前后的有效性
            try
            {
                oCn.BeginTran();

                // Overwrites every editable column of row sItemID, including HParentID and HLevel,
                // with the same quote doubling and 1/0 flags as AddNew.
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + (oModel.HNumber ?? "").Replace("'", "''") + "',HName='" + (oModel.HName ?? "").Replace("'", "''") + "',HShortNumber='" + (oModel.HShortNumber ?? "").Replace("'", "''") +
                              "',HHelpCode='" + (oModel.HHelpCode ?? "").Replace("'", "''") +"',HLevel=" + oModel.HLevel + ",HParentID=" + oModel.HParentID +
                              ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",HRemark= '" + (oModel.HRemark ?? "").Replace("'", "''") + "' "+
                              " Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);


                //增加对分级明细代码同步修改
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + (oModel.HNumber ?? "").Replace("'", "''") + ".','" + (HOldNumber ?? "").Replace("'", "''") + ".'", ref ClsPub.sExeReturnInfo);

                //Update pre Node EndFlag
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);

                // Before this commit two more statements run in the same transaction.
                // h_p_Gy_UpdateNumber receives the table key, the new number and the old number,
                // each with a "." appended, so "01.02" and "01.03" are passed as "01.02." and
                // "01.03.". Then HEndflag is set to 0 on the new parent.
                oCn.Commit();                
                return true;

            }
            catch (Exception Err)
            {
                // Rolls back all three statements: the row update, the number procedure and the
                // parent flag change.
                oCn.RollBack();
                throw Err;
            }
            
        }
        

         //判断父类是否存在，该函数判断分级的父类是否存在和父类的上级是否是当前代码，一般是不允许修改时用
        public override bool HavParentCode(string sCode, long sItemID)
        {
             DataSet DS;
            try
            {

                // Matches only rows with HStopflag=0 whose number equals sCode, and leaves out row
                // sItemID so that a record never matches itself.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + (sCode ?? "").Replace("'", "''") + "' and HItemID<>" + sItemID, MvarItemKey, ref ClsPub.sExeReturnInfo);

                // No match returns false and leaves oModel untouched.
                if (DS.Tables[0].Rows.Count != 0)
                {
                    // Only the first matching row's ID is stored. This overwrites oModel.HItemID,
                    // so a caller that saves oModel afterwards sees the found ID there.
                    oModel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);

                    return true;

                }
                else
                    return false;
               
            }
            catch (Exception Err)
            {

                // No transaction is opened here, so nothing needs rolling back before the rethrow.
                throw Err;
            }

        }

	}//Class


    /// <summary>
    /// 安防项目设置(业务逻辑类)
    /// </summary>
    public class ClsGy_Safety_Ctl : DBUtility.ClsGy_Base_Ctl
    {
        //SQL操作语句用本类的方法直接操作，删除、查询等统一操作过程
        ClsCN oCn = new ClsCN();
        /// <summary>
        /// Same role as in ClsGy_SupSort_Ctl: fill it after construction and before saving.
        /// </summary>
        public ClsGy_Safety_Model oModel = new ClsGy_Safety_Model();
        /// <summary>
        /// Read only by ModifyByID; null is sent as ".".
        /// </summary>
        public string HOldNumber;//界面传入用于修改代码改变时，对分级明细代码同时更新的原代码

        public ClsGy_Safety_Ctl()
        {
            // Table name concatenated into every statement below.
            MvarItemKey = "Gy_Safety";
            MvarReportTitle = "安全项目设置";
            oModel = new ClsGy_Safety_Model();
        }

        //一般调用的过程，这样可以统一主函数调用与维护
        //实际增加记录的操作过程
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();

                // Same insert as the supply-type class: quotes doubled in text fields, flags as
                // 1/0. The parent row's HEndflag is then set to 0.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark) " +
                                              " Values('" + (oModel.HNumber ?? "").Replace("'", "''") + "','" + (oModel.HName ?? "").Replace("'", "''") + "','" + (oModel.HHelpCode ?? "").Replace("'", "''") + "','" + (oModel.HShortNumber ?? "").Replace("'", "''") + "'," +
                                            oModel.HParentID + "," + oModel.HLevel + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + (oModel.HRemark ?? "").Replace("'", "''") + "')", ref ClsPub.sExeReturnInfo);
                //update pre Node EndFlag
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);

                // Both statements are committed together.
                oCn.Commit();
                return true;
            }

            catch (Exception Err)
            {
                // Rolls back the insert and the parent update, then rethrows.
                oCn.RollBack();
                throw Err;
            }

        }

        //实际的修改记录操作
        public override bool ModifyByID(long sItemID)
        {
            //如果要修改编码，要判断在修改前后的有效性
            try
            {
                oCn.BeginTran();

                // Rewrites all editable columns of row sItemID.
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + (oModel.HNumber ?? "").Replace("'", "''") + "',HName='" + (oModel.HName ?? "").Replace("'", "''") + "',HShortNumber='" + (oModel.HShortNumber ?? "").Replace("'", "''") +
                              "',HHelpCode='" + (oModel.HHelpCode ?? "").Replace("'", "''") + "',HLevel=" + oModel.HLevel + ",HParentID=" + oModel.HParentID +
                              ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",HRemark= '" + (oModel.HRemark ?? "").Replace("'", "''") + "' " +
                              " Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);


                //增加对分级明细代码同步修改
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + (oModel.HNumber ?? "").Replace("'", "''") + ".','" + (HOldNumber ?? "").Replace("'", "''") + ".'", ref ClsPub.sExeReturnInfo);

                //Update pre Node EndFlag
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);

                // The number procedure, with "." appended to the new and old numbers, and the
                // parent flag update run before this commit in the same transaction.
                oCn.Commit();
                return true;

            }
            catch (Exception Err)
            {
                // All three statements are undone together.
                oCn.RollBack();
                throw Err;
            }

        }


        //判断父类是否存在，该函数判断分级的父类是否存在和父类的上级是否是当前代码，一般是不允许修改时用
        public override bool HavParentCode(string sCode, long sItemID)
        {
            DataSet DS;
            try
            {

                // Finds another active row with number sCode, leaving out row sItemID itself.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + (sCode ?? "").Replace("'", "''") + "' and HItemID<>" + sItemID, MvarItemKey, ref ClsPub.sExeReturnInfo);

                if (DS.Tables[0].Rows.Count != 0)
                {
                    // Stores the first match's ID in oModel.HItemID as a side effect.
                    oModel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);

                    return true;

                }
                else
                    return false;

            }
            catch (Exception Err)
            {

                throw Err;
            }

        }

    }//Class



    /// <summary>
    /// 产品特性设置
    /// </summary>
    public class ClsGy_ProductSpec_Ctl : DBUtility.ClsGy_Base_Ctl
    {
        //SQL操作语句用本类的方法直接操作，删除、查询等统一操作过程
        ClsCN oCn = new ClsCN();
        /// <summary>
        /// Filled by the caller after construction and read by AddNew and ModifyByID.
        /// </summary>
        public ClsGy_ProductSpec_Model oModel = new ClsGy_ProductSpec_Model();
        public string HOldNumber;//界面传入用于修改代码改变时，对分级明细代码同时更新的原代码

        public ClsGy_ProductSpec_Ctl()
        {
            // Table name used in every statement of this class.
            MvarItemKey = "Gy_ProductSpec";
            MvarReportTitle = "产品特性设置";
            oModel = new ClsGy_ProductSpec_Model();
        }

        //一般调用的过程，这样可以统一主函数调用与维护
        //实际增加记录的操作过程
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();

                // Inserts with quotes doubled and flags as 1/0, then clears the parent's HEndflag.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark) " +
                                              " Values('" + (oModel.HNumber ?? "").Replace("'", "''") + "','" + (oModel.HName ?? "").Replace("'", "''") + "','" + (oModel.HHelpCode ?? "").Replace("'", "''") + "','" + (oModel.HShortNumber ?? "").Replace("'", "''") + "'," +
                                            oModel.HParentID + "," + oModel.HLevel + "," + Convert.ToString(oModel.HEndFlag ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",'" + (oModel.HRemark ?? "").Replace("'", "''") + "')", ref ClsPub.sExeReturnInfo);
                //update pre Node EndFlag
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);

                // Commits the insert and the parent update as one unit.
                oCn.Commit();
                return true;
            }

            catch (Exception Err)
            {
                // Rolls back both statements and rethrows, so false is never returned.
                oCn.RollBack();
                throw Err;
            }

        }

        //实际的修改记录操作
        public override bool ModifyByID(long sItemID)
        {
            //如果要修改编码，要判断在修改前后的有效性
            try
            {
                oCn.BeginTran();

                // Updates all editable columns of row sItemID from oModel.
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + (oModel.HNumber ?? "").Replace("'", "''") + "',HName='" + (oModel.HName ?? "").Replace("'", "''") + "',HShortNumber='" + (oModel.HShortNumber ?? "").Replace("'", "''") +
                              "',HHelpCode='" + (oModel.HHelpCode ?? "").Replace("'", "''") + "',HLevel=" + oModel.HLevel + ",HParentID=" + oModel.HParentID +
                              ",HEndflag=" + Convert.ToString(oModel.HEndFlag ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag ? 1 : 0) + ",HRemark= '" + (oModel.HRemark ?? "").Replace("'", "''") + "' " +
                              " Where HItemID=" + sItemID, ref ClsPub.sExeReturnInfo);


                //增加对分级明细代码同步修改
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + (oModel.HNumber ?? "").Replace("'", "''") + ".','" + (HOldNumber ?? "").Replace("'", "''") + ".'", ref ClsPub.sExeReturnInfo);

                //Update pre Node EndFlag
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref ClsPub.sExeReturnInfo);

                // The number procedure and the parent flag update also run before this commit.
                oCn.Commit();
                return true;

            }
            catch (Exception Err)
            {
                // Undoes the update, the procedure call and the parent flag change together.
                oCn.RollBack();
                throw Err;
            }

        }


        //判断父类是否存在，该函数判断分级的父类是否存在和父类的上级是否是当前代码，一般是不允许修改时用
        public override bool HavParentCode(string sCode, long sItemID)
        {
            DataSet DS;
            try
            {

                // Looks for an active row numbered sCode other than sItemID.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + (sCode ?? "").Replace("'", "''") + "' and HItemID<>" + sItemID, MvarItemKey, ref ClsPub.sExeReturnInfo);

                if (DS.Tables[0].Rows.Count != 0)
                {
                    // Only the first row's ID is kept, written into the shared oModel.
                    oModel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);

                    return true;

                }
                else
                    return false;

            }
            catch (Exception Err)
            {

                throw Err;
            }

        }

    }//Class

 
}
