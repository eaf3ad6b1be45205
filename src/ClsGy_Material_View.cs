/*
 * Loads one material record into omodel by HItemID or HNumber, and supplies the list query for the
 * material picker. The lookups read table Gy_Material directly, while the list query reads view
 * h_v_Gy_Material, which also yields unit number and unit name. Each lookup returns false on an
 * empty result; otherwise GetInfo copies the first row's base fields and the material fields
 * (unit, class, stock levels, prices, drawing numbers, color) into a new model instance.
 * Exceptions from the query or the mapping propagate to the caller.
 */
using System.Data;
using Model;
using System;
using DBUtility;
using Pub_Class;

namespace DAL
{
    #region "物料"	
    public class ClsGy_Material_View : ClsGy_Base_View
    {
        /// <summary>
        /// GetInfo overwrites this only after a row is found, so after a false return it still
        /// holds the previously loaded material.
        /// </summary>
        public Model.ClsGy_Material_Model omodel = new Model.ClsGy_Material_Model();                       //类的全局变量
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        public ClsGy_Material_View()
        {
            MvarReportTitle = "物料设置";
            MvarItemKey = "Gy_Material";
            // HStopflag=0 keeps active rows, and HEndFlag<>0 keeps only rows flagged as leaves, so
            // parent grouping nodes never appear in the list. The HUnitNumber and HUnitName
            // columns come from the view, not from Gy_Material itself.
            SQLName = "Select HItemID,HNumber 物料代码,HName 物料名称,HModel 规格型号,HSubjoin 图号1,HSubjoin2 图号2,HColor 颜色,HUnitNumber 单位代码,HUnitName  计量单位 from h_v_Gy_Material where HStopflag=0 and HEndFlag<>0 Order by HItemID ";
        }

        public void Dispose()
        {
            // This only suppresses finalization and does not close or release oCn.
            GC.SuppressFinalize(this);
        }

        private static string SqlText(string sValue)
        {
            // Single quotes are doubled for use inside a quoted SQL literal, so ab'c becomes
            // ab''c, and null becomes an empty string.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        //根据ID调入该记录
        public override bool GetInfoByID(long sItemID)
        {
            DataSet Ds = new DataSet();
            try
            {
                // The lookup uses MvarItemKey, which is table Gy_Material, not the view used by
                // SQLName. The ID is quoted, so 1002 gives HItemID='1002'.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count <= 0)
                {
                    return false;
                }
                // Only row 0 is mapped, so when more than one row matches, the first one returned
                // wins.
                if (!GetInfo(Ds))
                {
                    return false;
                }
                return true;

            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 根据编码获取明细
        /// </summary>
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet Ds = new DataSet();
            try
            {
                // HNumber is matched exactly after quote doubling, so a number with a trailing
                // space does not match one without it.
                Ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HNumber='" + SqlText(sNumber) + "'", MvarItemKey, ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count <= 0)
                {
                    return false;
                }
                if (!GetInfo(Ds))
                {
                    return false;
                }
                return true;

            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public override bool GetInfo(DataSet Ds)
        {
            try
            {

                // The mapping reads Gy_Material column names, so every name below must exist in
                // the Select * result or the DataRow indexer throws.
                omodel = new Model.ClsGy_Material_Model();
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

                // Lookup IDs such as unit, class, warehouse, routing and BOM are converted through
                // ClsPub.isLong, and quantities, rates and prices through ClsPub.isDoule.
                omodel.HModel = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HModel"]);
                omodel.HUnitID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HUnitID"]);
                omodel.HMaterClsID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HMaterClsID"]);
                omodel.HMaterTypeID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HMaterTypeID"]);
                omodel.HUnitGroupID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HUnitGroupID"]);
                omodel.HWhID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HWhID"]);
                omodel.HRoutingID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HRoutingID"]);
                omodel.HBomID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HBomID"]);
                omodel.HSecUnitID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HSecUnitID"]);
                // HSecUnitRate is read as a double, alongside the secondary unit ID on the line
                // before.
                omodel.HSecUnitRate = ClsPub.isDoule(Ds.Tables[0].Rows[0]["HSecUnitRate"]);
                omodel.HHighStock = ClsPub.isDoule(Ds.Tables[0].Rows[0]["HHighStock"]);
                omodel.HLowStock = ClsPub.isDoule(Ds.Tables[0].Rows[0]["HLowStock"]);
                omodel.HSafeStock = ClsPub.isDoule(Ds.Tables[0].Rows[0]["HSafeStock"]);
                omodel.HOrderPrice = ClsPub.isDoule(Ds.Tables[0].Rows[0]["HOrderPrice"]);
                omodel.HSalePrice = ClsPub.isDoule(Ds.Tables[0].Rows[0]["HSalePrice"]);
                omodel.HKeepDays = ClsPub.isDoule(Ds.Tables[0].Rows[0]["HKeepDays"]);
                omodel.HPlanPrice = ClsPub.isDoule(Ds.Tables[0].Rows[0]["HPlanPrice"]);
                omodel.HstdPrice = ClsPub.isDoule(Ds.Tables[0].Rows[0]["HstdPrice"]);
                omodel.HQtyMin = ClsPub.isDoule(Ds.Tables[0].Rows[0]["HQtyMin"]);
                omodel.HQtyMax = ClsPub.isDoule(Ds.Tables[0].Rows[0]["HQtyMax"]);
                // Version and English name and model are text fields read with ClsPub.isStrNull,
                // like the drawing numbers and color below.
                omodel.HVersion = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HVersion"]);
                omodel.HEngName = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HEngName"]);
                omodel.HEngModel = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HEngModel"]);
                omodel.HPropertyTypeID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HPropertyTypeID"]);
                omodel.HSPGroupID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HSPGroupID"]);
                omodel.HSPID = ClsPub.isLong(Ds.Tables[0].Rows[0]["HSPID"]);
                omodel.HSubjoin = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HSubjoin"]);
                omodel.HSubjoin2 = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HSubjoin2"]);
                omodel.HColor = ClsPub.isStrNull(Ds.Tables[0].Rows[0]["HColor"]);
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

    }
    #endregion 
}
