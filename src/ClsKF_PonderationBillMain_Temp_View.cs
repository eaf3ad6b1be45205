/*
 * Loads rows of the KF_PonderationBillMain_Temp barcode table, either as one record copied into
 * omodel or as whole DataSets returned to the caller. The constructor sets MvarItemKey, which
 * names both the table queried and the DataSet table that oCn.RunProcReturn fills. That lets
 * GetInfoByID and GetInfoByNumber pass their result straight to GetInfo. The three *_View methods
 * instead query by bill ID and return null when nothing matches. Every query goes through the one
 * oCn instance.
 */
using System;
using DBUtility;
using SQLHelper;
using System.Windows.Forms;
using System.Data;
using Model;
using Pub_Class;



namespace DAL
{
    public class ClsKF_PonderationBillMain_Temp_View : ClsGy_Base_View
    {
        /// <summary>
        /// Holds the record last loaded by GetInfo; each load replaces the instance instead of
        /// updating it, so a reference taken earlier keeps the old values.
        /// </summary>
        public Model.ClsKF_PonderationBillMain_Temp omodel = new ClsKF_PonderationBillMain_Temp();

        private ClsCN oCn = new ClsCN();

        public ClsKF_PonderationBillMain_Temp_View()
        {
            MvarReportTitle = "出入库条码临时表";
            MvarItemKey = "KF_PonderationBillMain_Temp";
            // Listing query ordered by HItemID; this constructor only stores it and does not run
            // it.
            SQLName = "Select HItemID from KF_PonderationBillMain_Temp Order by HItemID ";
        }
        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }
        public override bool GetInfoByID(long sItemID)
        {
            DataSet Ds;
            try
            {
                // sItemID is a long, so it can sit inside the quoted literal without escaping.
                Ds = this.oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HItemID='" + sItemID + "'", MvarItemKey,ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[MvarItemKey].Rows.Count == 0)
                {
                    return false;
                }
                return GetInfo(Ds);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public override bool GetInfoByNumber(string sNumber)
        {
            DataSet Ds;
            try
            {
                // A null number is searched as an empty barcode, and each single quote is doubled,
                // so A'1 becomes the literal 'A''1' and does not end the string early.
                Ds = this.oCn.RunProcReturn("Select * from " + MvarItemKey + " Where HBarCode='" + (sNumber ?? "").Replace("'", "''") + "'", MvarItemKey,ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[MvarItemKey].Rows.Count == 0)
                {
                    return false;
                }
                return GetInfo(Ds);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Reads only row 0 of the MvarItemKey table, so the caller must first make sure a row
        /// exists, as GetInfoByID and GetInfoByNumber do.
        /// </summary>
        public override bool GetInfo(DataSet Ds)
        {

            try
            {
                // A fresh model is built first, so no field from a previously loaded record
                // survives.
                this.omodel = new ClsKF_PonderationBillMain_Temp();
                this.omodel.HItemID = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HItemID"]);
                this.omodel.HInterID = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HInterID"]);
                this.omodel.HBarCode = ClsPub.isStrNull(Ds.Tables[MvarItemKey].Rows[0]["HBarCode"]);
                this.omodel.HMaterID = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HMaterID"]);
                this.omodel.HProcID = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HProcID"]);
                this.omodel.HWhID = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HWhID"]);
                this.omodel.HSCWHID = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HSCWHID"]);
                this.omodel.HStockPlaceID = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HStockPlaceID"]);
                this.omodel.HOutStockPlaceID = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HOutStockPlaceID"]);
                this.omodel.HGroupID = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HGroupID"]);
                this.omodel.HQty = ClsPub.isDoule(Ds.Tables[MvarItemKey].Rows[0]["HQty"]);
                this.omodel.HPieceQty = ClsPub.isDoule(Ds.Tables[MvarItemKey].Rows[0]["HPieceQty"]);
                this.omodel.HAddr = ClsPub.isStrNull(Ds.Tables[MvarItemKey].Rows[0]["HAddr"]);
                this.omodel.HSourceBillType = ClsPub.isStrNull(Ds.Tables[MvarItemKey].Rows[0]["HSourceBillType"]);
                this.omodel.HSourceInterID= ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HSourceInterID"]);
                this.omodel.HSourceEntryID = ClsPub.isLong(Ds.Tables[MvarItemKey].Rows[0]["HSourceEntryID"]);

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns null instead of an empty DataSet, so callers must test for null. sWhere is
        /// appended after the closing quote and a space, so it must begin with a connector such as
        /// and.
        /// </summary>
        public DataSet GetInfoByID_View(long HInterID,string sBillType, string sWhere)
        {
            DataSet Ds;
            try
            {
                Ds = this.oCn.RunProcReturn("Select * from h_v_KF_PonderationBillMain_Temp Where HInterID=" + HInterID + " and HBillType='"+ (sBillType ?? "").Replace("'", "''") +"' " + sWhere, "h_v_KF_PonderationBillMain_Temp", ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    return null;
                }
                return Ds;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public DataSet GetCusAndBarCodeByID_View(long HInterID,string sWhere)
        {       
            try
            {
                // sWhere follows the ID with no space: HInterID 12 with sWhere " and HAddr='B'"
                // gives Where HInterID=12 and HAddr='B', so the caller must supply the leading
                // space.
                DataSet Ds = this.oCn.RunProcReturn("Select * from h_v_K3_GetCusAndBarCodeList Where HInterID=" + HInterID + sWhere, "h_v_K3_GetCusAndBarCodeList", ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    return null;
                }
                return Ds;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public DataSet GetBarCodeByID_View(long HInterID, string sBillType, long HMaterID,string sWhere)
        {
            DataSet Ds;
            try
            {
                // Rows whose HQty is zero are left out, so only barcodes still carrying a quantity
                // for this bill, bill type and material come back; null means none remain.
                Ds = this.oCn.RunProcReturn("Select * from KF_PonderationBillMain_Temp Where HQty<>0 and HInterID=" + HInterID + " and HBillType='" + (sBillType ?? "").Replace("'", "''") + "' and HMaterID="+HMaterID + sWhere , "KF_PonderationBillMain_Temp", ref ClsPub.sExeReturnInfo);
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    return null;
                }
                return Ds;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
