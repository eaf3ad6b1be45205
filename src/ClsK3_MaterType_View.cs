/*
 * Loads one material-category record from the view h_v_K3_MaterType into omodel by ID or by code.
 * A lookup queries through oCn and returns false on no match; otherwise GetInfo fills a new model
 * from the first row. Only the ID, code and name are copied.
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
	/// 物料分类设置查看
	/// </summary>
    public class ClsK3_MaterType_View : DBUtility.ClsGy_Base_View   
	{
        public Model.ClsK3_MaterType_Model omodel = new Model.ClsK3_MaterType_Model();
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        public ClsK3_MaterType_View()
		{
            MvarReportTitle="物料分类设置";
            MvarItemKey = "h_v_K3_MaterType";
            // Unlike the other lists, this query has no HStopflag filter, so every row of the view
            // appears, sorted by code.
            SQLName = @"Select HItemID,HNumber 物料分类代码,HName 物料分类名称 from h_v_K3_MaterType  Order by HNumber ";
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
				DataSet oRes= oCn.RunProcReturn("Select * from "+ MvarItemKey +" Where HItemID='"+ sItemID +"'",MvarItemKey, ref Pub_Class.ClsPub.sExeReturnInfo);
				if  (oRes.Tables[0].Rows.Count ==0)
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
        public override bool GetInfoByNumber(String sNumber)
        {  
			try
			{
				// A null code becomes an empty string and single quotes are doubled before
				// quoting.
				DataSet oRes= oCn.RunProcReturn("Select * from "+ MvarItemKey +" Where HNumber='"+ (sNumber ?? "").Replace("'", "''") +"'",MvarItemKey,ref ClsPub.sExeReturnInfo);
				if  (oRes.Tables[0].Rows.Count ==0)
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
                omodel = new Model.ClsK3_MaterType_Model();
                // Convert.ToInt64 throws on a DBNull ID; a DBNull code or name becomes an empty
                // string after ToString.
                omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                return true;
            }
            catch (Exception ee)
            {
                throw (ee);
            }
        }
    }
}
