/*
 * Department lookup over the h_v_xf_Department view. GetInfoByID and GetInfoByNumber fetch a row
 * by its HNumber code and pass the result to GetInfo, which rebuilds omodel from the first row.
 * RefreshView instead shows every department in a pick-list dialog and writes the chosen code and
 * name to the inherited oModel. The two paths therefore fill different model objects.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using DBUtility;
using Pub_Control;
using Model;
namespace DAL
{
    /// <summary>
    /// 部门
    /// </summary>
    public class ClsXF_Department_View : ClsGy_Base_View
    {
        #region Constructors and Destructor
        
        public  ClsXF_Department_Model omodel = new ClsXF_Department_Model();
        /// <summary>
        /// Connection used by the lookup methods; RefreshView creates a separate local one.
        /// </summary>
        private ClsCNK32 oCn = new ClsCNK32();
         public ClsXF_Department_View()
        {
            MvarReportTitle = "部门设置";
            MvarItemKey = "h_v_xf_Department";
            // Lists code and name under display aliases, ordered by code. RefreshView appends
            // SQLWhere and SQLOrder to this text.
            SQLName = "Select HNumber 部门代码,HName 部门 from h_v_xf_Department  Order by HNumber ";   
        }
        /// <summary>
        /// Only suppresses finalization; nothing else is released.
        /// </summary>
        public void Dispose()
         {
            System.GC.SuppressFinalize(this);
         }
        #endregion
        #region  Methods         
         /// <summary>
         /// 检查部门是否存在
         /// </summary>
        public override  bool GetInfoByID(long sItemID)
        
		{
			try{
                // The numeric argument is compared as text against the HNumber code column, so 105
                // becomes HNumber='105' and finds the department whose code is that number.
                DataSet oDataSet = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + sItemID + "'", MvarItemKey,ref ClsPub.sExeReturnInfo);               
				if(oDataSet.Tables[0].Rows.Count==0)
					return false;
				return GetInfo(oDataSet);            
			}
			catch (Exception err)
			{
				throw err;
            }				
		}

         public override  bool GetInfoByNumber(string sNumber)
		{
			try{
                // Quotes in the code are doubled and null becomes empty before the lookup. A
                // missing row returns false without changing omodel.
                DataSet oDataSet = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey,ref ClsPub.sExeReturnInfo);               
				if(oDataSet.Tables[0].Rows.Count==0)
					return false;
				return GetInfo(oDataSet);            
			}
			catch (Exception err)
			{
				throw err;
            }				
		}         
        /// <summary>
        /// 部门信息完整显示
        /// </summary>
        public override  bool GetInfo(DataSet DS)
        {
            try
            {
                // A fresh model on each call ensures no field from an earlier department survives.
                // DS must contain at least one row.
                omodel = new ClsXF_Department_Model();
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                return true;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

       public override bool RefreshView()
        {
            try
            {
                frmHlpInfo_View oFrm = new frmHlpInfo_View();
                string strSQL = SQLName + SQLWhere + SQLOrder;
                oFrm.sTitle = MvarReportTitle;
                oFrm.sBill = MvarItemKey;
                oFrm.txtFindInfo.Text = WherePart;
                System.Data.DataSet MyData;
                ClsCNK32 oCn = new ClsCNK32();
                MyData = oCn.RunProcReturn(strSQL, MvarItemKey);
                // Returns false before the dialog opens when the query yields no rows.
                if (MyData == null || MyData.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                oFrm.grdShow.DataSource = MyData.Tables[0].DefaultView;
                MyData.Dispose();
                MyData = null;
                oFrm.grdShow.SuspendLayout();                
                // The code column is hidden from view, but its cell value is still read below when
                // the user confirms.
                oFrm.grdShow.Columns[0].Visible = false;
                oFrm.ShowDialog();
                // Only an OK result replaces oModel. Cancelling returns false and keeps the
                // previous selection.
                if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
                {
                    this.oModel = new ClsGy_Base_Model();
                    this.oModel.HNumber = ClsPub.isStrNull(oFrm.grdShow.Rows[oFrm.grdShow.CurrentRow.Index].Cells[0].Value);
                    this.oModel.HName = ClsPub.isStrNull(oFrm.grdShow.Rows[oFrm.grdShow.CurrentRow.Index].Cells[1].Value);
                }
                else
                {
                    return false;
                }
                oFrm.Dispose();
                oFrm = null;
                return true;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        #endregion
    }
}
