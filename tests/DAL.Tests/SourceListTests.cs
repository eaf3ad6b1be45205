/*
 * Tests the bill-list queries of several bill classes against a database. Each test seeds headers,
 * lines and parties under codes and ids from DbTest.NewCode and NewID, writing the program's own
 * tables with DbTest.Run and the K3 tables with DbTest.RunK3. It then calls GetBillList or
 * GetBillList2 and compares the first result table. Rows flattens that table to 单据号/hsubid strings
 * in the order returned, so each assertion checks which rows come back and also their order.
 */
using System;
using System.Data;
using System.Linq;
using DBUtility;
using Xunit;

namespace DAL.Tests
{
    public class SourceListTests
    {
        /// <summary>
        /// Gives a SQL literal for a checker or closer that may be missing: null becomes the bare
        /// keyword null, and "tester" becomes 'tester'. An empty string becomes '', so a blank
        /// checker stays apart from a null one.
        /// </summary>
        static string Text(string sValue)
        {
            return sValue == null ? "null" : "'" + sValue + "'";
        }

        // a list's rows as 单据号/hsubid, in the list's order (a list of one row a bill has no hsubid)
        static string[] Rows(DataSet ds)
        {
            // Columns.Contains ignores case, so a result column named HSubID is also found here.
            bool bSub = ds.Tables[0].Columns.Contains("hsubid");
            return ds.Tables[0].Rows.Cast<DataRow>().Select(r => r["单据号"] + "/" + (bSub ? r["hsubid"] : "")).ToArray();
        }

        // one of the program's own bills: its header and iLines lines
        static int AddBill(string sBill, string sCols, string sValues, string sBillNo, string sChecker, int iLines)
        {
            // The new id is both the header's HInterID and the lines' key; lines get HEntryID 1 to
            // iLines, and iLines of 0 writes the header alone. sCols and sValues are appended
            // right after HChecker, so each must start with a comma or be empty.
            int lngInterID = (int)DbTest.NewID();
            DbTest.Run("insert into " + sBill + "Main (HInterID,HBillNo,HDate,HChecker" + sCols + ") values(" + lngInterID + ",'" + sBillNo + "',now()," + Text(sChecker) + sValues + ")");
            for (int j = 1; j <= iLines; j++)
                DbTest.Run("insert into " + sBill + "Sub (HInterID,HEntryID) values(" + lngInterID + "," + j + ")");
            return lngInterID;
        }

        /// <summary>
        /// Each row pairs a list class with its bill table and the party column and K3 party table
        /// it filters on.
        /// </summary>
        [Theory]
        [InlineData(typeof(Cls_S_Cg_POInStockBill), "Cg_POInStockBill", "HSupID", "t_Supplier")]
        [InlineData(typeof(Cls_S_Cg_POInStockBackBill), "Cg_POInStockBackBill", "HSupID", "t_Supplier")]
        [InlineData(typeof(Cls_S_Kf_ProductInBill), "Kf_ProductInBill", "HCusID", "t_Organization")]
        [InlineData(typeof(Cls_S_Kf_SellOutBill), "Kf_SellOutBill", "HCusID", "t_Organization")]
        [InlineData(typeof(Cls_S_Xs_SeOutStockBackBill), "Xs_SeOutStockBackBill", "HCusID", "t_Organization")]
        public void ListsAuditedBillsOfThePartyNewestFirst(Type oType, string sBill, string sPartyCol, string sPartyTable)
        {
            string sName = DbTest.NewCode("P");
            int lngParty = (int)DbTest.NewID();
            DbTest.RunK3("insert into " + sPartyTable + " (FItemID,FNumber,FName) values(" + lngParty + ",'" + sName + "','" + sName + "')");
            string sNo = DbTest.NewCode("B");
            // Bills 1 and 2 are audited bills of this party, and bill 1 has two lines. Bill 3 has
            // an empty checker and bill 4 a null one. Bill 5 is audited but has party 0.
            AddBill(sBill, "," + sPartyCol, "," + lngParty, sNo + "1", "tester", 2);
            AddBill(sBill, "," + sPartyCol, "," + lngParty, sNo + "2", "tester", 1);
            AddBill(sBill, "," + sPartyCol, "," + lngParty, sNo + "3", "", 1);
            AddBill(sBill, "," + sPartyCol, "," + lngParty, sNo + "4", null, 1);
            AddBill(sBill, "," + sPartyCol, ",0", sNo + "5", "tester", 1);

            Cls_S_Xt_BaseBill oList = (Cls_S_Xt_BaseBill)Activator.CreateInstance(oType);
            // Bill 2 comes before bill 1, whose lines follow in entry order. Bills 3 and 4 drop
            // out for their checker, and bill 5 for its party.
            Assert.Equal(new[] { sNo + "2/1", sNo + "1/1", sNo + "1/2" }, Rows(oList.GetBillList(sName)));

            // no key value: every audited bill; those with an empty or null checker are left out
            string[] sAll = Rows(oList.GetBillList(""));
            // Bill 5 has no party of its own, yet it still shows when the key is empty.
            Assert.Contains(sNo + "5/1", sAll);
            Assert.Contains(sNo + "1/2", sAll);
            Assert.DoesNotContain(sNo + "3/1", sAll);
            Assert.DoesNotContain(sNo + "4/1", sAll);
        }

        [Fact]
        public void SalesOrdersLeaveOutClosedBillsAndLines()
        {
            string sName = DbTest.NewCode("C");
            int lngCus = (int)DbTest.NewID();
            DbTest.RunK3("insert into t_Organization (FItemID,FNumber,FName) values(" + lngCus + ",'" + sName + "','" + sName + "')");
            string sNo = DbTest.NewCode("B");
            int lngOpen = AddBill("Xs_SeOrderBill", ",HCusID", "," + lngCus, sNo + "1", "tester", 2);
            DbTest.Run("update Xs_SeOrderBillSub set HCloseMan='tester' where HInterID=" + lngOpen + " and HEntryID=2");
            AddBill("Xs_SeOrderBill", ",HCusID,HCloseMan", "," + lngCus + ",'tester'", sNo + "2", "tester", 1);
            AddBill("Xs_SeOrderBill", ",HCusID", "," + lngCus, sNo + "3", null, 1);

            Cls_S_Xs_SeOrderBill oList = new Cls_S_Xs_SeOrderBill();
            Assert.Equal(new[] { sNo + "1/1" }, Rows(oList.GetBillList(sName)));

            // A3 orders, the second view: only the checker and the header's closer count
            string sCode = DbTest.NewCode("A");
            DbTest.Run("insert into a3.Customer (Code,Name) values('" + sCode + "','" + sName + "')");
            // Each entry holds the bill-number suffix, the checker and the header closer; null
            // goes through Text as SQL null.
            string[][] sBills = { new[] { "1", "tester", null }, new[] { "2", "tester", "tester" }, new[] { "3", "", null } };
            foreach (string[] sBill in sBills)
            {
                DbTest.Run("insert into a3.SeOrderBill (HMainID,HBillNo,HDate,HCusNumber,HChecker,HCloseMan) values('" + sNo + sBill[0] + "','" + sNo + sBill[0] + "',now(),'" + sCode + "'," + Text(sBill[1]) + "," + Text(sBill[2]) + ")");
                // Each A3 order gets a single entry, HSubID '1', quantity 5.
                DbTest.Run("insert into a3.SeOrderBillEntry (HMainID,HSubID,HQty) values('" + sNo + sBill[0] + "','1',5)");
            }
            // Bill 2 drops out for its closer and bill 3 for its empty checker, which leaves bill
            // 1 alone.
            Assert.Equal(new[] { sNo + "1/1" }, Rows(oList.GetBillList2(sName)));
        }

        [Theory]
        [InlineData(typeof(Cls_S_Crm_CampaignBill), "Crm_SellCampaignBill", true, true, true)]
        [InlineData(typeof(Cls_S_Crm_SellChanceBill), "Crm_SellChanceBill", false, true, true)]
        [InlineData(typeof(Cls_S_Crm_CusAppealBill), "Crm_CusAppealBill", true, false, true)]
        [InlineData(typeof(Cls_S_Sc_MouldEntrustOutPlanBill), "Sc_MouldEntrustOutPlanBill", true, false, false)]
        public void ListsOneBillByItsKey(Type oType, string sBill, bool bLines, bool bKeyIsID, bool bAuditedOnly)
        {
            string sNo = DbTest.NewCode("B");
            // With no lines the list has no hsubid column, so each expected row ends in a bare
            // slash.
            int iLines = bLines ? 2 : 0;
            int lngAudited = AddBill(sBill, "", "", sNo + "1", "tester", iLines);
            int lngNotAudited = AddBill(sBill, "", "", sNo + "2", null, iLines);
            string[] sLines = bLines ? new[] { "/1", "/2" } : new[] { "/" };

            Cls_S_Xt_BaseBill oList = (Cls_S_Xt_BaseBill)Activator.CreateInstance(oType);
            // The key is the header's interior id for some classes and the bill number for others,
            // as bKeyIsID selects.
            Assert.Equal(sLines.Select(s => sNo + "1" + s), Rows(oList.GetBillList(bKeyIsID ? lngAudited.ToString() : sNo + "1")));
            // The unaudited bill yields no rows when only audited bills are listed. Otherwise it
            // comes back in the same shape as the audited one.
            Assert.Equal(bAuditedOnly ? new string[0] : sLines.Select(s => sNo + "2" + s).ToArray(),
                Rows(oList.GetBillList(bKeyIsID ? lngNotAudited.ToString() : sNo + "2")));
        }

        [Theory]
        [InlineData(typeof(Cls_S_K3_MateOutBillList), 24, 2)]
        [InlineData(typeof(Cls_S_K3_ProdInBillList2), 2, 24)]
        public void ListsK3StockBillsOfTheirTypeByDepartment(Type oType, int iTranType, int iOtherType)
        {
            string sDept = DbTest.NewCode("D");
            int lngDept = (int)DbTest.NewID();
            DbTest.RunK3("insert into t_Department (FItemID,FNumber,FName) values(" + lngDept + ",'" + sDept + "','" + sDept + "')");
            string sNo = DbTest.NewCode("B");
            // Two bills of the class's own type and one of the other type. The two data rows swap
            // 24 and 2, so each class must reject the other's bills.
            int[] iTypes = { iTranType, iTranType, iOtherType };
            for (int i = 0; i < iTypes.Length; i++)
            {
                int lngInterID = (int)DbTest.NewID();
                DbTest.RunK3("insert into ICStockBill (FInterID,FBillNo,FTranType,Fdate,FDeptID) values(" + lngInterID + ",'" + sNo + (i + 1) + "'," + iTypes[i] + ",now()," + lngDept + ")");
                DbTest.RunK3("insert into ICStockBillEntry (FInterID,FEntryID,FQty) values(" + lngInterID + ",1,3)");
            }

            Cls_S_Xt_BaseBill oList = (Cls_S_Xt_BaseBill)Activator.CreateInstance(oType);
            // Bill 2 is listed before bill 1, and bill 3, of the other type, is absent.
            Assert.Equal(new[] { sNo + "2/1", sNo + "1/1" }, Rows(oList.GetBillList(sDept)));
        }

        [Fact]
        public void ListsK3DeliveryNoticesAndReturnNoticesApart()
        {
            string sName = DbTest.NewCode("C");
            int lngCus = (int)DbTest.NewID();
            DbTest.RunK3("insert into t_Organization (FItemID,FNumber,FName) values(" + lngCus + ",'" + sName + "','" + sName + "')");
            string sNo = DbTest.NewCode("B");
            // Both types go to the same tables, and each bill number ends in its type, so 83 and
            // 82 show which list picked it.
            foreach (int iTranType in new[] { 83, 82 })
            {
                int lngInterID = (int)DbTest.NewID();
                DbTest.RunK3("insert into SEOutStock (FInterID,FBillNo,FTranType,FDate,FCustID) values(" + lngInterID + ",'" + sNo + iTranType + "'," + iTranType + ",now()," + lngCus + ")");
                DbTest.RunK3("insert into SEOutStockEntry (FInterID,FEntryID,FQty) values(" + lngInterID + ",1,4)");
            }

            Cls_S_K3_SeOutStockBillList oList = new Cls_S_K3_SeOutStockBillList();
            // GetBillList returns only type 83 and GetBillList2 only type 82.
            Assert.Equal(new[] { sNo + "83/1" }, Rows(oList.GetBillList(sName)));
            Assert.Equal(new[] { sNo + "82/1" }, Rows(oList.GetBillList2(sName)));
        }

        [Fact]
        public void ListsReleasedBomLinesStillToIssue()
        {
            string sNo = DbTest.NewCode("B");
            int lngReleased = (int)DbTest.NewID();
            int lngPlanned = (int)DbTest.NewID();
            // Status 1 marks the released bill and status 0 the planned one.
            DbTest.RunK3("insert into PPBom (FInterID,FBillNo,FDate,FStatus) values(" + lngReleased + ",'" + sNo + "1',now(),1),(" + lngPlanned + ",'" + sNo + "2',now(),0)");
            // line 1 is still to issue (a request drawn from another bill type doesn't count); line 2 is all requested,
            // line 3 all issued; a bill not yet released is left out
            DbTest.RunK3("insert into PPBomEntry (FInterID,FEntryID,FQtyMust,FStockQty) values(" + lngReleased + ",1,10,4),(" + lngReleased + ",2,10,0),(" + lngReleased + ",3,10,10),(" + lngPlanned + ",1,10,0)");
            int lngRequest = (int)DbTest.NewID();
            DbTest.Run("insert into Kf_MateOutRequestBillSub (HInterID,HEntryID,HSourceInterID,HSourceEntryID,HSourceBillType,HQty) values("
                + lngRequest + ",1," + lngReleased + ",2,'88',6)," + "(" + lngRequest + ",2," + lngReleased + ",2,'88',4),(" + lngRequest + ",3," + lngReleased + ",1,'24',10)");

            Cls_S_K3_PPBomList oList = new Cls_S_K3_PPBomList();
            DataSet ds = oList.GetBillList(sNo + "1");
            Assert.Equal(new[] { sNo + "1/1" }, Rows(ds));
            Assert.Equal(0m, Convert.ToDecimal(ds.Tables[0].Rows[0]["已申请数量"]));
            // The planned bill, status 0, lists nothing even though its line is not issued.
            Assert.Empty(Rows(oList.GetBillList(sNo + "2")));
        }
    }
}
