/*
 * Reads employee records from the h_v_IF_Emp view into employee models. GetInfoByID and
 * GetInfoByNumber select matching rows and pass the DataSet to GetInfo, which fills omodel from
 * the first row with only the id, number and name. GetInfoByGroup instead fills oEmpList with
 * every active employee of one group, including rate, project, work type, type and post. It leaves
 * omodel pointing at the last employee added. SQLName holds the default list query, which returns
 * active employees by id.
 */
using System;
using System.Data;
using DBUtility;
using Pub_Class;
using System.Collections.Generic;
using SQLHelper;
using Model;

namespace DAL
{
    public class ClsIF_Employee_View : ClsGy_Base_View 
    {
        /// <summary>
        /// Filled only by GetInfoByGroup, which replaces the list on every call.
        /// </summary>
        public List<ClsGy_Employee_Model> oEmpList;
        public Model.ClsGy_Employee_Model  omodel  = new Model.ClsGy_Employee_Model ();
        SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();

        public ClsIF_Employee_View()
        {
            MvarReportTitle = "职员设置";
            MvarItemKey = "h_v_IF_Emp";
            SQLName = "Select HItemID,HNumber 职员代码,HName 职员 from h_v_IF_Emp where HStopflag=0 Order by HItemID ";
        }

        /// <summary>
        /// Only suppresses finalization; no resources are released here.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal; null passes through as null.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        #region  根据 取单位基本资料ID
        public override bool GetInfoByID(long sItemID)
        {
            DataSet DS;
            bool Bln;
            try
            {
                // No rows returns false and leaves omodel unchanged. Otherwise GetInfo decides the
                // result. Query errors are rethrown.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                {
                    Bln = false;
                    return Bln;
                }
                Bln = GetInfo(DS);
            }
            catch (Exception Error)
            {
                throw Error;
            }
            return Bln;
        }
        #endregion
        #region  根据 取单位基本资料Number
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet DS;
            bool Bln;
            try
            {
                // There is no ORDER BY, so when several rows share a number, GetInfo takes
                // whichever row comes back first.
                DS = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlText(sNumber) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (DS.Tables[0].Rows.Count == 0)
                {
                    Bln = false;
                    return Bln;
                }
                Bln = GetInfo(DS);
            }
            catch (Exception Error)
            {
                throw Error;
            }
            return Bln;
        }
        #endregion
        #region  根据 默认条件 取单位基本资料
        public bool GetInfoByGroup(long sGroupID)
        {
            DataSet DS;
            bool Bln;
            // A fresh list is made before the query, so results from an earlier call are gone even
            // if this call finds nothing or fails.
            oEmpList = new List<ClsGy_Employee_Model>();
            oEmpList.Clear();
            try
            {
                // Filters to active employees of the group and sorts by HNumber, so oEmpList is in
                // number order.
                DS = oCn.RunProcReturn("Select * from h_v_IF_Emp Where HStopFlag=0 " 
                                      + " and HGroupID='" + sGroupID + "' order by HNumber", "Gy_Employee");
                if (DS.Tables[0].Rows.Count == 0)
                {
                    Bln = false;
                    return Bln;
                }

                for (long i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    // Makes a new model for each row, so every list entry is a separate object.
                    // The ClsPub helpers convert the column values to long, string and double.
                    omodel = new Model.ClsGy_Employee_Model();
                    omodel.HItemID = ClsPub.isLong(DS.Tables[0].Rows[(int)i]["HItemID"]);
                    omodel.HNumber = ClsPub.isStrNull(DS.Tables[0].Rows[(int)i]["HNumber"]);
                    omodel.HName = ClsPub.isStrNull(DS.Tables[0].Rows[(int)i]["HName"]);
                    omodel.HEmpRate  = ClsPub.isDoule(DS.Tables[0].Rows[(int)i]["HEmpRate"]);
                    omodel.HCTPrjID = ClsPub.isLong(DS.Tables[0].Rows[(int)i]["HCTPrjID"]);
                    omodel.HWorkTypeID = ClsPub.isLong(DS.Tables[0].Rows[(int)i]["HWorkTypeID"]);
                    omodel.HEmpType = ClsPub.isStrNull(DS.Tables[0].Rows[(int)i]["HEmpType"]);
                    omodel.HPostID= ClsPub.isLong (DS.Tables[0].Rows[(int)i]["HPostID"]);

                    oEmpList.Add(omodel);
                }

                DS.Dispose();
                DS = null;
                return true;

            }
            catch (Exception)
            {
                // Any exception returns false; oEmpList keeps the rows added before the failure.
                return false ;}
        }
        #endregion
        #region 从数据集取记录
        /// <summary>
        /// Reads only row 0, using Convert.ToInt64 and trimmed ToString. A missing row or column
        /// throws, and the exception is rethrown to the caller.
        /// </summary>
        public override bool GetInfo(DataSet DS)
        {
            try
            {
                omodel = new Model.ClsGy_Employee_Model();

                omodel.HItemID = Convert.ToInt64(DS.Tables[0].Rows[0]["HItemID"]);
                omodel.HNumber = DS.Tables[0].Rows[0]["HNumber"].ToString().Trim();
                omodel.HName = DS.Tables[0].Rows[0]["HName"].ToString().Trim();
                return true;
            }
            catch (Exception Error)
            {
                throw Error;
            }
        }
        #endregion
    }
}
