/*
 * Writes material records to the Gy_Material table from the public oModel, which the caller fills
 * before calling. AddNew inserts a row. ModifyByID overwrites the row with the given ID and then
 * runs h_p_Gy_UpdateNumber with the new code and HOldNumber. Both methods run inside a transaction
 * on the oCn helper and finish by setting HEndflag to 0 on the row named by HParentID. On failure
 * they roll back and rethrow, so they either return true or throw. HavParentCode checks whether
 * another active row already uses a code and, if so, puts that row's ID into oModel.HItemID.
 */
using System;

namespace DAL
{
    /// <summary>
    /// 物料设置
    /// </summary>
    public class ClsGy_Material_Ctl : DBUtility.ClsGy_Base_Ctl
    {
        /// <summary>
        /// 更改货品代码时针对的原代码
        /// </summary>
        public string HOldNumber;
        /// <summary>
        /// BeginTran, RunProc, Commit and RollBack are all called on this one instance. The
        /// statements of a write must go through it to share the transaction.
        /// </summary>
        private SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
        /// <summary>
        /// 设置类型数据模型
        /// </summary>
        public Model.ClsGy_Material_Model oModel = new Model.ClsGy_Material_Model();
        public ClsGy_Material_Ctl()
        {
            MvarItemKey = "Gy_Material";
            MvarReportTitle = "物料设置";
            // Replaces the instance created by the field initializer. Callers set its fields
            // before AddNew or ModifyByID.
            oModel = new Model.ClsGy_Material_Model();
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlQuote(string sValue)
        {
            // Doubles single quotes for use inside a SQL string literal, so O'Ring becomes
            // O''Ring. A null value becomes an empty string, so null text is stored as '' rather
            // than NULL.
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 新增类别信息
        /// </summary>
        /// <returns>操作成功时返回真，否则返回假</returns>
        public override bool AddNew()
        {
            try
            {
               
                // Opens the transaction so that the insert and the parent-flag update commit or
                // roll back together.
                oCn.BeginTran();
                // The column list and the VALUES list must stay in the same order, one for one.
                // Text fields pass through SqlQuote, numeric fields are concatenated as they are,
                // and the two flags are written as 1 or 0. HItemID is not supplied, so its value
                // is left to the database.
                oCn.RunProc("Insert into " + MvarItemKey + "  (HNumber,HName,HHelpCode,HShortNumber,HParentID,HLevel,HEndFlag,HStopflag,HRemark" +
                    ",HModel,HUnitID,HMaterClsID,HMaterTypeID,HUnitGroupID,HWhID,HRoutingID,HBomID,HSecUnitID,HSecUnitRate" +
                    ",HHighStock,HLowStock,HSafeStock,HOrderPrice,HSalePrice,HKeepDays,HPlanPrice,HstdPrice,HQtyMin,HQtyMax" +
                    ",HSubjoin,HSubjoin2,HColor,HVersion" +
                    ",HEngName,HEngModel,HPropertyTypeID,HSPGroupID,HSPID)" +
                           " Values('" + SqlQuote(oModel.HNumber) + "','" + SqlQuote(oModel.HName) + "','" + SqlQuote(oModel.HHelpCode) + "','" + SqlQuote(oModel.HShortNumber) + "'," + oModel.HParentID + ", " + oModel.HLevel + "," +
                           Convert.ToString(oModel.HEndFlag == true ? 1 : 0) + "," + Convert.ToString(oModel.HStopflag == true ? 1 : 0) + ",'" + SqlQuote(oModel.HRemark) + "'" +
                           ",'" + SqlQuote(oModel.HModel) + "'," + oModel.HUnitID + "," + oModel.HMaterClsID + "," + oModel.HMaterTypeID + "," + oModel.HUnitGroupID + ", " + oModel.HWhID + "," + oModel.HRoutingID + "," + oModel.HBomID +
                           "," + oModel.HSecUnitID + "," + oModel.HSecUnitRate + ", " + oModel.HHighStock + "," + oModel.HLowStock + "," + oModel.HSafeStock + "," + oModel.HOrderPrice + ",'" + oModel.HSalePrice + "', " + oModel.HKeepDays +
                           "," + oModel.HPlanPrice + "," + oModel.HstdPrice + "," + oModel.HQtyMin + "," + oModel.HQtyMax + ",'" + SqlQuote(oModel.HSubjoin) + "','" + SqlQuote(oModel.HSubjoin2) + "','" + SqlQuote(oModel.HColor) + "','" + SqlQuote(oModel.HVersion) +
                           "','" + SqlQuote(oModel.HEngName) + "','" + SqlQuote(oModel.HEngModel) + "'," + oModel.HPropertyTypeID + "," + oModel.HSPGroupID + "," + oModel.HSPID + ")", ref Pub_Class.ClsPub.sExeReturnInfo);

                // Marks the parent as no longer a leaf now that it has a child. If HParentID is 0,
                // the statement targets HItemID=0.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref Pub_Class.ClsPub.sExeReturnInfo);
                // Committed only after both statements have run without throwing.
                oCn.Commit();
                return true;
            }
            catch (Exception e)
            {
                // Undoes whatever part of the transaction ran, then rethrows, so a failure never
                // returns false.
                oCn.RollBack();
                throw (e);
            }
        }

        /// <summary>
        /// 修改指定ID的类别信息
        /// </summary>
        /// <param name="sItemID">类别内码</param>
        /// <returns>操作成功时返回真，否则返回假</returns>
        public override bool ModifyByID(long sItemID)
        {
            try
            {
                oCn.BeginTran();
                // Every listed column is overwritten from oModel, so the model must hold the row's
                // full current values and not only the changed fields.
                oCn.RunProc("Update " + MvarItemKey + " set  HNumber='" + SqlQuote(oModel.HNumber) + "',HName='" + SqlQuote(oModel.HName) + "',HShortNumber='" + SqlQuote(oModel.HShortNumber) + "'" +
                           ",HParentID=" + oModel.HParentID.ToString() + ",HLevel=" + oModel.HLevel.ToString() + ",HEndflag=" + Convert.ToString(oModel.HEndFlag == true ? 1 : 0) + ",HStopflag=" + Convert.ToString(oModel.HStopflag == true ? 1 : 0) +
                           ",HRemark= '" + SqlQuote(oModel.HRemark) + "',HHelpCode='" + SqlQuote(oModel.HHelpCode) + "',HModel='" + SqlQuote(oModel.HModel)+ "',HUnitID="+oModel.HUnitID.ToString()+",HMaterClsID="+oModel.HMaterClsID.ToString()+
                           ",HMaterTypeID="+oModel.HMaterTypeID.ToString()+",HUnitGroupID="+oModel.HUnitGroupID.ToString()+",HWhID="+oModel.HWhID.ToString()+",HRoutingID="+oModel.HRoutingID.ToString()+",HBomID="+oModel.HBomID.ToString()+
                           ",HSecUnitID="+oModel.HSecUnitID.ToString()+",HSecUnitRate="+oModel.HSecUnitRate.ToString()+",HHighStock="+oModel.HHighStock.ToString()+",HLowStock="+oModel.HLowStock.ToString()+",HSafeStock="+oModel.HSafeStock.ToString()+
                           ",HOrderPrice="+oModel.HOrderPrice.ToString()+",HSalePrice="+oModel.HSalePrice.ToString()+",HKeepDays="+oModel.HKeepDays.ToString()+",HPlanPrice="+oModel.HPlanPrice.ToString()+
                           ",HstdPrice="+oModel.HstdPrice.ToString()+",HQtyMin="+oModel.HQtyMin.ToString()+",HQtyMax="+oModel.HQtyMax.ToString()+",HVersion='"+SqlQuote(oModel.HVersion)+"',HEngName='"+SqlQuote(oModel.HEngName)+"',HEngModel='"+SqlQuote(oModel.HEngModel)+
                           "',HSubjoin='"+SqlQuote(oModel.HSubjoin)+"',HSubjoin2='"+SqlQuote(oModel.HSubjoin2)+"',HColor='"+SqlQuote(oModel.HColor)+"',HSPGroupID="+oModel.HSPGroupID.ToString()+",HSPID="+oModel.HSPID.ToString()+
                           ",HPropertyTypeID=" + oModel.HPropertyTypeID.ToString() + "Where HItemID=" + sItemID, ref Pub_Class.ClsPub.sExeReturnInfo);
                // Passes the table name, the new code and HOldNumber to the procedure, each code
                // with a dot appended. For example, new code 01.02 and old code 01.03 are sent as
                // '01.02.' and '01.03.'. HOldNumber must be set before the call; if it is null,
                // only '.' is sent.
                oCn.RunProc("exec h_p_Gy_UpdateNumber '" + MvarItemKey + "','" + SqlQuote(oModel.HNumber)+ ".','" + SqlQuote(this.HOldNumber) + ".'", ref Pub_Class.ClsPub.sExeReturnInfo);

                // Marks the current parent as non-leaf. The HEndflag of any former parent is not
                // changed here.
                oCn.RunProc("Update " + MvarItemKey + " set HEndflag=0 where HItemID=" + oModel.HParentID, ref Pub_Class.ClsPub.sExeReturnInfo);
                oCn.Commit();
                return true;
            }
            catch (Exception e)
            {
                // Rolls back the update, the procedure call and the flag change together before
                // rethrowing.
                oCn.RollBack();

                throw (e);
            }
        }

        /// <summary>
        /// 检查编码是否存在,若存在则获取物料内码到属性oModel中
        /// </summary>
        /// <param name="sCode">物料编码</param>
        /// <returns>操作成功时返回真，否则返回假</returns>
        public override bool HavParentCode(string sCode, long sItemID)
        {
            try
            {
                // Finds an active row with this code whose ID differs from sItemID. When editing
                // item 5, passing 5 keeps the row's own code from counting as a duplicate.
                System.Data.DataSet ds = oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HStopflag=0 and HNumber='" + SqlQuote(sCode) + "' and HItemID<>" + sItemID, MvarItemKey, ref Pub_Class.ClsPub.sExeReturnInfo);
                if (ds.Tables[0].Rows.Count == 0)
                    return false;
                // On a match, only oModel.HItemID is overwritten, with the found row's ID; the
                // other model fields are left unchanged.
                oModel.HItemID = Convert.ToInt64(ds.Tables[0].Rows[0]["HItemID"]);
                return true;
            }
            catch (Exception e)
            {
                throw (e);
            }
        }
    }
}
