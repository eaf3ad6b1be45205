/*
 * Loads one equipment record from the h_v_K3_EquipFile view into omodel and supplies the title and
 * list query for equipment selection. GetInfoByID and GetInfoByNumber return false when no row
 * matches. Otherwise they call GetInfo, which replaces omodel with a new model built from the
 * first row. Values here are converted directly, with Convert and ToString().Trim(), rather than
 * through the ClsPub helpers used elsewhere.
 */
using System;
using SQLHelper;
using Pub_Class;
using System.Data;
using Model;
using DBUtility;

namespace DAL
{
	/// <summary>
	/// 文件名:ClsK3_EquipFile_View
	/// 功能描述:K3_EquipFile 设备设置
	/// </summary>
    public class ClsK3_EquipFile_View:ClsGy_Base_View
    {
        #region 构造函数
        /// <summary>
        /// 类构造函数，对类中声明的成员进行初始化操作
        /// </summary>
        public ClsK3_EquipFile_View()
        {
            MvarReportTitle = "设备设置";
            // The key is a view name, so every Select * below reads from that view and not from a
            // base table.
            MvarItemKey = "h_v_K3_EquipFile";
            // Unlike the bank and company-nature views, this list is ordered by HNumber.
            SQLName = "Select HItemID,HNumber 设备代码,HName 设备 from h_v_K3_EquipFile where HStopflag=0 Order by HNumber ";
        }

        #endregion       

        #region Fields成员变量
        SQLHelper.ClsCN oCn = new ClsCN();
        public Model.ClsK3_EquipFile_Model omodel = new Model.ClsK3_EquipFile_Model();
        #endregion       

        #region Method
        #region 新增、修改数据方法                

        public void Dispose()
        {
            // Only suppresses finalization of this object.
            System.GC.SuppressFinalize(this);
        }

        #region 根据ID获得数据实体对象

        public override bool GetInfoByID(long sItemID)
        {
            bool GetInfoByID_ret; 
            DataSet ds;
            try
            {
                // The long id is quoted as a literal, for example '42'.
                ds = this.oCn.RunProcReturn("Select * from " + this.MvarItemKey + " Where HItemID='" + sItemID + "'", this.MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    GetInfoByID_ret = false;
                    return GetInfoByID_ret;
                }
                GetInfoByID_ret=GetInfo(ds);
            }
            catch (System.Exception error)
            {
                throw error;
            }
            return GetInfoByID_ret;
		}

        #endregion

        #region 根据Number获得数据实体对象

        public override bool GetInfoByNumber(string sNumber)
        {
            bool GetInfoByNumber_ret=false;
            DataSet ds;
            try
            {
                // Doubling quotes keeps a number like A'B inside the literal; a null number
                // searches for ''.
                ds = this.oCn.RunProcReturn("Select * from " + this.MvarItemKey +
                    " Where HNumber='" + (sNumber == null ? "" : sNumber.Replace("'", "''")) + "'", this.MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    GetInfoByNumber_ret= false;
                    return GetInfoByNumber_ret;
                }
                GetInfoByNumber_ret=GetInfo(ds);
            }
            catch (System.Exception error)
            {
                throw error;
            }
            return GetInfoByNumber_ret;
        }

        #endregion

        #region 获得查询对象


        //获取数据方法
        public override bool GetInfo(System.Data.DataSet DS)
        {
            try
            {
                //清空里面的内容
                this.omodel=new Model.ClsK3_EquipFile_Model ();

                // Convert.ToInt64 throws on a DBNull HItemID, and that exception is rethrown to
                // the caller.
                this.omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                // ToString on DBNull yields "", so null text columns become empty strings, and
                // surrounding spaces are trimmed.
                this.omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                this.omodel.HName = (DS.Tables[0].Rows[0]["HName"].ToString()).Trim();
                this.omodel.HStopflag = ClsPub.isBool(DS.Tables[0].Rows[0]["HStopflag"]);
                this.omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                // HBarCode is read the same way, so the view must expose that column or the
                // indexer throws.
                this.omodel.HBarCode = DS.Tables[0].Rows[0]["HBarCode"].ToString().Trim();
                return true;
            }
            catch (System.Exception error)
            {
                throw error;
            }
        }

        #endregion

        #endregion

        #endregion                            
    }
}
