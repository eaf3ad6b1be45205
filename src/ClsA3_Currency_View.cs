/*
 * Loads one currency record from the view h_v_A3_Currency into the public omodel field, and gives
 * the base view class its report title, item key and list query. GetInfoByID and GetInfoByNumber
 * each select the matching row through oCn and return false when nothing matches. Otherwise they
 * pass the DataSet to GetInfo, which replaces omodel with a new model filled from the first row,
 * so a false result leaves omodel unchanged.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DBUtility;
using Pub_Class;
using Model;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// 币别设置查看
    /// </summary>

    public class ClsA3_Currency_View : DBUtility.ClsGy_Base_View
    {

        public Model.ClsA3_Currency_Model omodel = new Model.ClsA3_Currency_Model();
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        public ClsA3_Currency_View()
		{
           MvarReportTitle="币别设置";
           MvarItemKey ="h_v_A3_Currency";
           // The list query shows only rows with HStopflag=0, sorted by code, with Chinese aliases
           // as its column headers.
           SQLName = @"Select HItemID,HNumber 币别代码,HName 币别 from h_v_A3_Currency where HStopflag=0 Order by HNumber ";
		}

		public void Dispose()
		{
			System.GC.SuppressFinalize(this);
		}
		/// <summary>
		/// 通过ItemID获得内容并保存到Model
		/// </summary>
        public override bool GetInfoByID(long sItemID)
        {

			try
            {
                // sItemID is a long, so only its digits end up inside the quotes, e.g. Where
                // HItemID='42'.
                DataSet oRes = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (oRes.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                return GetInfo(oRes);

            }
           
			catch(Exception ee)
			{
				throw(ee);
			}
        }

		/// <summary>
		/// 通过代码得到信息并保存到model
		/// </summary>

        public override bool GetInfoByNumber(string sNumber)
        {
			try
			{
                // A null code is searched as an empty string, and single quotes are doubled, so
                // A'B becomes 'A''B'.
                DataSet oRes = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (oRes.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                return GetInfo(oRes);

			}
			catch(Exception ee)
			{				
				throw(ee);
			}
        }


		/// <summary>
		/// 获得数据集中的数据保存到model
		/// </summary>
		public override bool GetInfo(DataSet  DS)
        {
            try
            {
                omodel = new Model.ClsA3_Currency_Model();
                // Convert.ToInt64 throws on a DBNull ID, while ToString on a DBNull text column
                // gives an empty string before Trim.
                omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                omodel.HStopflag = ClsPub.isBool(DS.Tables[0].Rows[0]["HStopflag"]);
                omodel.HRemark = DS.Tables[0].Rows[0]["HRemark"].ToString().Trim();
                return true;
            }
            catch (Exception ee)
            {
                throw (ee);
            }

        }
        }
    }
