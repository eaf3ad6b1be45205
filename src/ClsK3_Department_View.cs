/*
 * Sets the base view's title, table key and picker query, so RefreshView lists enabled departments
 * as ID, code and name.
 */
using DBUtility;

namespace DAL
{
	/// <summary>
	/// K3 部门，读 h_v_K3_Department；选择窗体只列未禁用的部门，按代码排序
	/// </summary>
	public class ClsK3_Department_View : ClsGy_Base_View
	{
		public ClsK3_Department_View(  )
		{
			MvarReportTitle = "部门设置";
			MvarItemKey = "h_v_K3_Department";
			SQLName = "Select HItemID,HNumber 部门代码,HName 部门 from h_v_K3_Department where HStopflag=0 Order by HNumber " ;
		}
	}
}
