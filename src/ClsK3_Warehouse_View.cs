/*
 * Sets the base view's title, table key and picker query, so RefreshView lists enabled warehouses
 * as ID, code and name.
 */
using DBUtility;

namespace DAL
{
	/// <summary>
	/// K3 仓库，读 h_v_K3_Warehouse；选择窗体只列未禁用的仓库，按代码排序
	/// </summary>
	public class ClsK3_Warehouse_View : ClsGy_Base_View
	{
		public ClsK3_Warehouse_View(  )
		{
			MvarReportTitle = "仓库设置";
			MvarItemKey = "h_v_K3_Warehouse";
			SQLName = "Select HItemID,HNumber 仓库代码,HName 仓库 from h_v_K3_Warehouse where HStopflag=0 Order by HNumber " ;
		}
	}
}
