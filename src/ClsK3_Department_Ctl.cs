/*
 * Saves the department extension row built from oModel, which callers fill first. AddNew calls
 * DeleteByID for oModel.HItemID and then inserts HItemID, HNumber and HProcID between BeginTran
 * and Commit. Any exception rolls back and is rethrown.
 */
using System;

using DBUtility;
using Pub_Class;
using SQLHelper;
using Model;

namespace DAL
{
    public class ClsK3_Department_Ctl : ClsGy_Base_Ctl
    {
        private ClsCN oCn = new ClsCN();
        
        public ClsK3_Department_Model oModel;
        public ClsK3_Department_Ctl():base()
        {
            MvarItemKey = "K3_Department_Extend";
            MvarReportTitle = "部门设置";
            oModel = new ClsK3_Department_Model();
        }

        /// <summary>
        /// 新增部门扩展信息
        /// </summary>
        /// <returns></returns>
        public override bool AddNew()
        {
            try
            {
                oCn.BeginTran();

                // Deleting by the same HItemID first lets a repeated AddNew replace the row
                // instead of adding a second one, provided DeleteByID removes that key.
                DeleteByID(oModel.HItemID);
                oCn.RunProc("Insert into " + (MvarItemKey) + "  (" + "HItemID,HNumber,HProcID" + ")" +
                    "  Values(" + oModel.HItemID.ToString() + ",'" + (oModel.HNumber ?? "").Replace("'", "''") + "'," + oModel.HProcID.ToString() +
                    ")", ref ClsPub.sExeReturnInfo);

                oCn.Commit();
                return true;
            }
            catch (Exception ex)
            {
                oCn.RollBack();
                throw ex;
            }

        }
    }
}
