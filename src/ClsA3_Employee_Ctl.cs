/*
 * Saves one row of employee extension data (item ID, number, barcode) into A3_Employee_Extend
 * within a transaction on the class's own ClsCN connection. AddNew first calls the inherited
 * DeleteByNumber with the model's HNumber and then inserts, so the insert always follows a delete
 * keyed on the same number.
 */
using System;

using Model;

using SQLHelper;
using DBUtility ;
using Pub_Class;
namespace DAL
{
    /// <summary>
    /// U8职员数据处理
    /// </summary>
	///
    public class ClsA3_Employee_Ctl : DBUtility.ClsGy_Base_Ctl
    {
		// 生成类实体
		public ClsA3_Employee_Model oModel ;

        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ClsA3_Employee_Ctl()
        {
            MvarItemKey = "A3_Employee_Extend";
            MvarReportTitle = "职员设置";
            oModel = new ClsA3_Employee_Model();
        }

        /// <summary>
        /// 新增记录
        /// </summary>
        public override bool AddNew()
        {

            try
            {
                oCn.BeginTran();

                DeleteByNumber(oModel.HNumber);     //先删除

                // Text values have single quotes doubled and null becomes an empty string, so a
                // number O'Neil is written as 'O''Neil'. HItemID goes in unquoted as a number.
                this.oCn.RunProc("Insert into " + this.MvarItemKey + "  (HItemID,HNumber,HBarCode)  Values(" + 
                    oModel.HItemID.ToString() + ",'" + (oModel.HNumber == null ? "" : oModel.HNumber.Replace("'", "''")) + "','" + (oModel.HBarCode == null ? "" : oModel.HBarCode.Replace("'", "''")) + "')",ref  ClsPub.sExeReturnInfo );
              
                oCn.Commit();

                return true ;

            }
            catch (System.Exception ex)
            {
                oCn.RollBack();
                throw ex ;
            }
        }

    }

}
