/*
 * Sets the base view's title, table key and picker query, so RefreshView lists enabled employees
 * as ID, code and name.
 */
using DBUtility;

namespace DAL
{
	/// <summary>
	/// K3 职员，读 h_v_K3_Employee；选择窗体只列未禁用的职员，按代码排序
	/// </summary>
	public class ClsK3_Employee_View : ClsGy_Base_View
	{
		public ClsK3_Employee_View(  )
		{
			MvarReportTitle = "职员设置";
			MvarItemKey = "h_v_K3_Employee";
			SQLName = "Select HItemID,HNumber 职员代码,HName 职员 from h_v_K3_Employee where HStopflag=0 Order by HNumber " ;
		}
	}
}
