/*
 * Reads one Gy_Safety record at a time into the public omodel field for callers to inspect. The
 * constructor fixes MvarItemKey, which every query here uses as the table name, and also sets a
 * title and a list query. GetInfoByID and GetInfoByNumber fetch matching rows and return false
 * when none come back. Otherwise they pass the DataSet to GetInfo, which copies the first row into
 * a new model, so callers should read omodel only after a true result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using DBUtility;
using Model;//请先添加引用

namespace DAL
{
	/// <summary>
	/// 安全项目设置查询视图
	/// </summary>
	public class ClsGy_Safety_View :ClsGy_Base_View
	{
		public Model.ClsGy_Safety_Model omodel = new Model.ClsGy_Safety_Model();
		private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

		public ClsGy_Safety_View()
		{
			MvarReportTitle = "安全项目设置";
			MvarItemKey = "Gy_Safety";
			// The list query leaves out rows whose HStopflag is not 0, gives HNumber and HName
			// display headings and keeps HItemID as the first column.
			SQLName="Select HItemID,HNumber 安全项目代码,HName 安全项目 from Gy_Safety where HStopflag=0 Order by HItemID ";
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}

		public override bool GetInfoByID(long sItemID)
		{
			DataSet Ds;
			try
			{
				// For id 5 this sends Select * from Gy_Safety Where HItemID='5'.
				Ds=oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID  + "'" ,MvarItemKey,ref Pub_Class.ClsPub.sExeReturnInfo);

				if (Ds.Tables[0].Rows.Count==0)
				{
					// On a miss, omodel still holds whatever the last successful load put there.
					return false;
				}

				return GetInfo(Ds);
			}
			catch (Exception Ex)
			{
				throw (Ex);
			}
		}
	
		public override bool GetInfoByNumber(string  sNumber)
		{
			DataSet Ds;
			try
			{
				Ds=oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''")  + "'" ,MvarItemKey,ref Pub_Class.ClsPub.sExeReturnInfo);

				if (Ds.Tables[0].Rows.Count==0)
				{
					return false;
				}

				return GetInfo(Ds);
			}
			catch (Exception Ex)
			{
				throw (Ex);
			}
		}

        public override bool GetInfo(DataSet Ds)
        {
            try
            {
                omodel = new Model.ClsGy_Safety_Model();
                // Only row 0 is read, and every named column must exist in the result or the
                // DataRow indexer throws.
                omodel.HItemID = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HNumber"]);
                omodel.HName = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HName"]);
                omodel.HShortNumber = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HShortNumber"]);
                omodel.HParentID = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HParentID"]);
                omodel.HLevel = Pub_Class.ClsPub.isLong(Ds.Tables[0].Rows[0]["HLevel"]);
                omodel.HEndFlag = Pub_Class.ClsPub.isBool(Ds.Tables[0].Rows[0]["HEndFlag"]);
                omodel.HStopflag = Pub_Class.ClsPub.isBool(Ds.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HRemark"]);
                omodel.HHelpCode = Pub_Class.ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HHelpCode"]);
                return true;
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
    }
}
