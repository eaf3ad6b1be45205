/*
 * Two view classes load one record of Gy_WorkCenter or Gy_Warehouse into a fresh model and supply
 * a default list query of rows that are not stopped. GetInfoByID and GetInfoByNumber each run a
 * Select on their table, return false when nothing matches, and otherwise hand the DataSet to
 * GetInfo. GetInfo copies the first row's columns into omodel and returns true. Callers read
 * omodel only after a true result; exceptions are rethrown unchanged.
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
	/// 工作中心设置界面(数据视图)
	/// </summary>
	public class ClsGy_WorkCenter_View : DBUtility.ClsGy_Base_View
	{
        /// <summary>
        /// Replaced by a new instance on each successful load, so no field from a record loaded
        /// earlier carries over.
        /// </summary>
        public ClsGy_WorkCenter_Model omodel = new ClsGy_WorkCenter_Model();

        ClsCN oCn = new ClsCN();


        public ClsGy_WorkCenter_View()
        {
            MvarReportTitle = "工作中心设置";
            // Table name concatenated into both lookup queries.
            MvarItemKey = "Gy_WorkCenter";
            //提供一个默认的SQLName查询语句给数据列表控件显示
            base.SQLName = "Select HItemID,HNumber 工作中心代码,HName 工作中心 from Gy_WorkCenter where HStopflag=0 Order by HItemID ";

        }


        /// <summary>
        /// Only suppresses finalization; it releases no connection or other resource.
        /// </summary>
        public void Dispose()
        {
            //这个类里不使用finallize，以免凑灾GC回收器的混乱，用DisPose明确释放
            GC.SuppressFinalize(this);
        }


        public override  bool  GetInfoByID(long sItemID )
        {
            DataSet DS;
            //从表中读取记录项
            try
            {  
     
                // Selects every column, since GetInfo reads a fixed list of columns by name and
                // each one must be in the result.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey,ref ClsPub.sExeReturnInfo );       

                // An unknown ID gives false, and omodel keeps its previous contents.
                if (DS.Tables[0].Rows.Count == 0) return false ;

                 return GetInfo(DS );                
            }
            catch (Exception Err)
            {
                throw Err;
            }
            
        }

        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet DS;
            //从表中读取记录项
            try
            {

                // Quotes in sNumber are doubled and null becomes empty. If several rows share the
                // number, GetInfo loads only the first one returned.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo );

                if (DS.Tables[0].Rows.Count == 0) return false;

                return GetInfo(DS);                

            }
            catch (Exception Err)
            {
                throw Err;
            }

        }

        /// <summary>
        /// Expects at least one row in the first table; both lookup methods check this before
        /// calling.
        /// </summary>
        public override bool GetInfo(DataSet  DS )
        {
            try
            {
                omodel = new ClsGy_WorkCenter_Model();
                omodel.HItemID = Convert.ToInt64 (DS.Tables[0].Rows [0]["HItemID"]);
                // DBNull.ToString gives an empty string, so a NULL text column becomes "". Padding
                // is trimmed, so " A01 " is stored as "A01".
                omodel.HNumber = (DS.Tables[0].Rows[0]["HNumber"]).ToString().Trim();
                omodel.HName = (DS.Tables[0].Rows[0]["HName"]).ToString().Trim();
                omodel.HHelpCode = (DS.Tables[0].Rows[0]["HHelpCode"]).ToString().Trim();
                omodel.HShortNumber = (DS.Tables[0].Rows[0]["HShortNumber"]).ToString().Trim();
                omodel.HParentID = Convert.ToInt64(DS.Tables[0].Rows [0]["HParentID"]);
                omodel.HLevel = Convert.ToInt64(DS.Tables[0].Rows [0]["HLevel"]);
                omodel.HEndFlag = (bool)DS.Tables[0].Rows[0]["HEndFlag"];
                omodel.HStopflag = (bool)DS.Tables[0].Rows[0]["HStopflag"];
                omodel.HRemark = (DS.Tables[0].Rows[0]["HRemark"]).ToString().Trim();

                // Columns specific to work centres, read after the shared hierarchy columns; the
                // table must have each of them.
                omodel.HDeptID = Convert.ToInt64(DS.Tables[0].Rows[0]["HDeptID"]);
                omodel.HQty = Convert.ToInt64(DS.Tables[0].Rows[0]["HQty"]);
                omodel.HWorkTimes = Convert.ToDouble(DS.Tables[0].Rows[0]["HWorkTimes"]);
                omodel.HBarCode = (DS.Tables[0].Rows[0]["HBarCode"]).ToString().Trim();
                omodel.HDeptNumber = (DS.Tables[0].Rows[0]["HDeptNumber"]).ToString().Trim();
                omodel.HProcID = Convert.ToInt64(DS.Tables[0].Rows[0]["HProcID"]);
                omodel.HDayMoney = Convert.ToDouble(DS.Tables[0].Rows[0]["HDayMoney"]);
                return true;
            }
            catch (Exception Err)
            {

                throw Err;
            }
        }

	}//Class

    /// <summary>
    /// 仓库设置界面(数据视图)
    /// </summary>
    public class ClsGy_Warehouse_View : DBUtility.ClsGy_Base_View
    {
        //数据类最好公用数据模型，这样就可以不同操作过程统一了
        public ClsGy_Warehouse_Model omodel = new ClsGy_Warehouse_Model();

        /// <summary>
        /// Connection used only by the two lookup methods of this class.
        /// </summary>
        ClsCN oCn = new ClsCN();


        public ClsGy_Warehouse_View()
        {
            MvarReportTitle = "仓库设置";
            // Table name concatenated into both lookup queries.
            MvarItemKey = "Gy_Warehouse";
            //提供一个默认的SQLName查询语句给数据列表控件显示
            base.SQLName = "Select HItemID,HNumber 仓库代码,HName 仓库 from Gy_Warehouse where HStopflag=0 Order by HItemID ";

        }


        /// <summary>
        /// Only suppresses finalization; nothing else is released.
        /// </summary>
        public void  Dispose()
        {
            //这个类里不使用finallize，以免凑灾GC回收器的混乱，用DisPose明确释放
            GC.SuppressFinalize(this);
        }


        public override bool GetInfoByID(long sItemID)
        {
            DataSet DS;
            //从表中读取记录项
            try
            {

                // Same lookup as the work centre view, on Gy_Warehouse; no row gives false.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo );

                if (DS.Tables[0].Rows.Count == 0) return false;

                return GetInfo(DS);

            }
            catch (Exception Err)
            {
                throw Err;
            }

        }


        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet DS;
            //从表中读取记录项
            try
            {

                // Single quotes are doubled; only the first matching row is loaded.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo );

                if (DS.Tables[0].Rows.Count == 0) return false;

                return GetInfo(DS);

            }
            catch (Exception Err)
            {
                throw Err;
            }

        }

        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                // A fresh model, so fields from an earlier record never remain.
                omodel = new ClsGy_Warehouse_Model();

                // Every column goes through the ClsPub isLong, isStrNull and isBool helpers rather
                // than the direct casts used in the work centre view.
                omodel.HItemID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                omodel.HName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
                omodel.HShortNumber = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
                omodel.HParentID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
                omodel.HStopflag = ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
                omodel.HHelpCode = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);

                // Columns specific to warehouses; each must be in the selected row.
                omodel.HEmpID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HEmpID"]);
                omodel.HAddress = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HAddress"]);
                omodel.HPhone = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HPhone"]);
                return true;
            }
            catch (Exception Err)
            {

                throw Err;
            }


        }

    }//Class
}
