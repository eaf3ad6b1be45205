/*
 * Sets the base view's title, table key and picker query, so RefreshView lists enabled suppliers
 * as ID, code and name.
 */
using DBUtility;

namespace DAL
{
	/// <summary>
	/// K3 供应商，读 h_v_K3_Supplier；选择窗体只列未禁用的供应商，按代码排序
	/// </summary>
	public class ClsK3_Supplier_View : ClsGy_Base_View
	{
		public ClsK3_Supplier_View(  )
		{
			MvarReportTitle = "供应商设置";
			MvarItemKey = "h_v_K3_Supplier";
			SQLName = "Select HItemID,HNumber 供应商代码,HName 供应商 from h_v_K3_Supplier where HStopflag=0 Order by HNumber " ;
		}
	}
}
