/*
 * Stores and reloads the employee list of one production scheduling group in
 * Sc_ICMOSortBill_Group. Each row there repeats the group key (HICMOInterID, HSplitNO, HSourceID,
 * HGroupID) and the header values, plus one HEmpID. AddBill replaces all rows of the key held in
 * omodel with one row per DetailColl entry, inside a transaction. ShowBill reads the rows for a
 * key back into omodel and DetailColl. Set omodel's key and header fields before calling AddBill.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Pub_Control;
using Pub_Class;
using SQLHelper;
using Model;

namespace DAL
{
  public class ClsSc_ICMOSortBill_Group
  {
    #region "属性定义"
    public string MvarItemKey;
    public string MvarReportTitle;
    public bool FillTag;
    public ClsSc_ICMOSortBill_GroupMain omodel = new ClsSc_ICMOSortBill_GroupMain();
    public List<ClsSc_ICMOSortBill_GroupSub> DetailColl = new List<ClsSc_ICMOSortBill_GroupSub>();
    ClsCN oCn = new ClsCN();
    #endregion
    #region "构造函数 析构函数"
    public ClsSc_ICMOSortBill_Group()
    {
      MvarItemKey = "3708";
      MvarReportTitle = "生产计划排程";
    }
    ~ClsSc_ICMOSortBill_Group()
    {
      DetailColl = null;
    }
    #endregion

    /// <summary>
    /// Doubles each single quote so a value can sit inside a quoted SQL literal; for example, A'1
    /// becomes A''1. Null stays null.
    /// </summary>
    private static string SqlText(string sValue)
    {
      return sValue == null ? null : sValue.Replace("'", "''");
    }

    public void DeleteBillSub(long lngBillKey)
    {
    }
    public void DeleteBillMain(long lngBillKey)
    {
    }
    public bool DeleteBill(long lngBillKey, ref string sReturn)
    {
      return true;
    }

    public bool AddBill(ref string sReturn)
    {
      try
      {
        // The delete and the inserts share one transaction. If any insert fails, the delete is
        // rolled back as well and the old rows remain.
        oCn.BeginTran();
        #region     删除单据
        oCn.RunProc("delete from Sc_ICMOSortBill_Group where HICMOInterID=" + omodel.HICMOInterID.ToString()
          + " and HSplitNO='" + SqlText(omodel.HSplitNO) + "' and HSourceID=" + omodel.HSourceID + " and HGroupID=" + omodel.HGroupID);
        #endregion
        #region      新增单据头
        string Hsql;
        // An empty DetailColl still reports success, and the key is left with no rows after the
        // commit.
        foreach (ClsSc_ICMOSortBill_GroupSub ocls in DetailColl )
        {
          // HICMOBillNo and HSplitNO must not be null, because ToString is called on them. A null
          // raises an exception, which leads to a rollback and a false result.
          Hsql = "Insert into Sc_ICMOSortBill_Group "
               + " (HICMOInterID,HICMOBillNo,HSplitNO,HMaterID,HSourceID,HGroupID,HEmpID) "
               + " values ("
               + "" + omodel.HICMOInterID.ToString() + ""
               + ",'" + SqlText(omodel.HICMOBillNo.ToString()) + "'"
               + ",'" + SqlText(omodel.HSplitNO.ToString()) + "'"
               + "," + omodel.HMaterID.ToString() + ""
               + "," + omodel.HSourceID.ToString() + ""
               + "," + omodel.HGroupID.ToString() + ""
               + "," + ocls.HEmpID.ToString() + "" 
               + ") ";
          oCn.RunProc(Hsql);
        }
        #endregion
        sReturn = "新增单据成功！";
        oCn.Commit();
        return true;
      }
      catch (Exception err)
      {
        sReturn = err.Message;
        oCn.RollBack();
        return false;
      }
    }

    public bool ShowBill(long HICMOInterID, string HSplitNO, long HSourceID,long HGroupID, ref string sReturn)
    {
      try
      {
        DataSet Dset;
        DataSet Dset1;
        // Header fields come from the first returned row, since every row of a key carries the
        // same header values as written by AddBill.
        Dset = oCn.RunProcReturn("Select * from Sc_ICMOSortBill_Group where HICMOInterID=" + HICMOInterID.ToString()
       + " and HSplitNO='" + SqlText(HSplitNO) + "' and HSourceID=" + HSourceID + " and HGroupID=" + HGroupID, "Sc_ICMOSortBill_Group");
        if (Dset.Tables[0].Rows.Count == 0)
        {
          sReturn = "单据未找到！";
          return false;
        }
        omodel.HMaterID = ClsPub.isLong(Dset.Tables[0].Rows[0]["HMaterID"]);
        omodel.HGroupID = ClsPub.isLong(Dset.Tables[0].Rows[0]["HGroupID"]);
        omodel.HSourceID = ClsPub.isLong(Dset.Tables[0].Rows[0]["HSourceID"]);
        omodel.HSplitNO = Pub_Class.ClsPub.isStrNull(Dset.Tables[0].Rows[0]["HSplitNO"].ToString());
        omodel.HICMOInterID = ClsPub.isLong(Dset.Tables[0].Rows[0]["HICMOInterID"]);
        omodel.HICMOBillNo = Pub_Class.ClsPub.isStrNull(Dset.Tables[0].Rows[0]["HICMOBillNo"].ToString());
        // The detail query uses the key values read back from that row. It builds one entry per
        // row, and each entry holds only that row's HEmpID.
        Dset1 = oCn.RunProcReturn("Select * from Sc_ICMOSortBill_Group where HICMOInterID=" + omodel.HICMOInterID.ToString()
        + " and HSplitNO='" + SqlText(omodel.HSplitNO) + "' and HSourceID=" + omodel.HSourceID + " and HGroupID=" + omodel.HGroupID, "Sc_ICMOSortBill_Group");
        DetailColl.Clear();
        for (int i = 0; i < Dset1.Tables[0].Rows.Count; i++)
        {
          ClsSc_ICMOSortBill_GroupSub tmpmodel = new ClsSc_ICMOSortBill_GroupSub();
          tmpmodel.HEmpID = ClsPub.isLong(Dset1.Tables[0].Rows[i]["HEmpID"]);
          DetailColl.Add(tmpmodel);
        }
        sReturn = "显示单据成功！";
        return true;
      }
      catch (Exception err)
      {
        // No transaction is used here. Any error returns false with the message in sReturn, and
        // omodel may already be partly updated.
        sReturn = err.Message;
        return false;
      }
    }

  }
}
