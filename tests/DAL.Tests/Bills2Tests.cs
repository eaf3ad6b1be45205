/*
 * Runs the bill data-access classes against a live database: each test writes rows, either
 * directly or through a class's own AddBill, then checks what ShowBill, CheckBill, CloseBill,
 * DeleteBill and the view lookups read back or create. NewBill is the shared helper that inserts a
 * header and its numbered lines straight into the class's tables, so ShowBill can be tested
 * without AddBill. Tests share ClsPub.CurUserName, which several classes write as maker or
 * checker, so the tests that check it set it first. Bill numbers and codes come from
 * DbTest.NewCode, which lets runs repeat on the same database.
 */
using System;
using System.Collections;
using System.Data;
using DBUtility;
using Pub_Class;
using Xunit;

namespace DAL.Tests
{
    public class Bills2Tests
    {
        /// <summary>
        /// A saved bill of the class's tables: header with its number and lines 1..n; returns its HInterID.
        /// </summary>
        static long NewBill(ClsXt_BaseBill oBill, string sBillNo, int iLines, string sHeadCols = "", string sHeadVals = "", string sLineCols = "", Func<int, string> fLineVals = null)
        {
            // CreateBillID fills this by ref, but only the returned ID is used.
            string s = "";
            long lngID = ClsPub.CreateBillID(oBill.BillType, ref s);
            // The header always gets the fixed date and the maker "tester" that ShowAndDeleteBill
            // asserts. Extra header columns must each start with a comma, and sHeadVals must match
            // sHeadCols in count and order, as in ",HWHID,HSCWHID" with ",4,6".
            DbTest.Run("insert into " + oBill.MvarItemKey + " (HInterID,HBillNo,HBillType,HDate,HMaker" + sHeadCols + ") values ("
                + lngID + ",'" + sBillNo + "','" + oBill.BillType + "','2026-01-05','tester'" + sHeadVals + ")");
            // Lines get HEntryID 1..iLines and HRemark "line"+i. iLines of 0 writes a header with
            // no lines, which ProcessReportCheckMakesOneMoveBillPerLine uses. fLineVals gets the
            // entry number and must return a leading comma.
            for (int i = 1; i <= iLines; i++)
                DbTest.Run("insert into " + oBill.MvarItemKeySub + " (HInterID,HEntryID,HRemark" + sLineCols + ") values ("
                    + lngID + "," + i + ",'line" + i + "'" + (fLineVals == null ? "" : fLineVals(i)) + ")");
            return lngID;
        }

        /// <summary>
        /// Each listed type must derive from ClsXt_BaseBill and have a parameterless constructor,
        /// because Activator creates it with no arguments.
        /// </summary>
        [Theory]
        [InlineData(typeof(ClsSb_EquipDotCheckBill))]
        [InlineData(typeof(ClsSb_EquipMaintainBill))]
        [InlineData(typeof(ClsSb_EquipRepairWorkBill))]
        [InlineData(typeof(ClsSc_ICMOReportBill))]
        [InlineData(typeof(ClsSc_MateWasterRequestBill))]
        [InlineData(typeof(ClsSc_ProcessReport))]
        [InlineData(typeof(ClsXs_MonthAvgValueBill))]
        [InlineData(typeof(ClsXs_SeOutStockBill))]
        [InlineData(typeof(ClsKf_MateOutRequestBill))]
        public void ShowAndDeleteBill(Type tBill)
        {
            ClsXt_BaseBill oBill = (ClsXt_BaseBill)Activator.CreateInstance(tBill);
            string sBillNo = DbTest.NewCode("B");
            long lngID = NewBill(oBill, sBillNo, 2);
            string sReturn = "";

            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            // omodel and DetailColl are read by name through DbTest.Field, because ClsXt_BaseBill
            // does not expose them here.
            object oHead = DbTest.Field(oBill, "omodel");
            Assert.Equal(sBillNo, DbTest.Field(oHead, "HBillNo"));
            Assert.Equal(lngID, DbTest.Field(oHead, "HInterID"));
            Assert.Equal("tester", DbTest.Field(oHead, "HMaker"));
            Assert.Equal(new DateTime(2026, 1, 5), DbTest.Field(oHead, "HDate"));
            // This list object is kept so a later failed ShowBill can be checked against it.
            IList oLines = (IList)DbTest.Field(oBill, "DetailColl");
            Assert.Equal(2, oLines.Count);
            foreach (object oLine in oLines)
                Assert.Equal("line" + DbTest.Field(oLine, "HEntryID"), DbTest.Field(oLine, "HRemark"));

            // an unknown bill keeps what was shown
            Assert.False(oBill.ShowBill(-lngID, ref sReturn));
            // After a failed show, oLines still holds two lines, so the failed show did not clear
            // the list read earlier.
            Assert.Equal("单据未找到！", sReturn);
            Assert.Equal(2, oLines.Count);

            // After delete, the header can no longer be shown and no line rows remain for the ID.
            Assert.True(oBill.DeleteBill(lngID, ref sReturn));
            Assert.False(oBill.ShowBill(lngID, ref sReturn));
            Assert.Equal(0, DbTest.Count(oBill.MvarItemKeySub, "HInterID=" + lngID));
        }

        [Fact]
        public void ICMOSortGroupSavesWorkersPerKey()
        {
            ClsSc_ICMOSortBill_Group oBill = new ClsSc_ICMOSortBill_Group();
            // The new bill ID is used only as a unique ICMO ID, so the group key cannot collide
            // with earlier runs. The apostrophe in sSplit checks that a quote in the key survives
            // save and lookup.
            long lngICMO = ClsPub.CreateBillID("3708", ref ClsPub.sExeReturnInfo);
            string sSplit = "S'" + lngICMO;
            oBill.omodel.HICMOInterID = lngICMO;
            oBill.omodel.HICMOBillNo = DbTest.NewCode("MO");
            oBill.omodel.HSplitNO = sSplit;
            oBill.omodel.HMaterID = 7;
            oBill.omodel.HSourceID = 3;
            oBill.omodel.HGroupID = 2;
            foreach (long lngEmp in new long[] { 11, 12 })
                oBill.DetailColl.Add(new Model.ClsSc_ICMOSortBill_GroupSub { HEmpID = lngEmp });
            string sReturn = "";
            Assert.True(oBill.AddBill(ref sReturn));

            ClsSc_ICMOSortBill_Group oShow = new ClsSc_ICMOSortBill_Group();
            // A group is found by four parts together: ICMO ID, split number, source ID and group
            // ID. Here these are the 3 and 2 set above.
            Assert.True(oShow.ShowBill(lngICMO, sSplit, 3, 2, ref sReturn));
            Assert.Equal(7, oShow.omodel.HMaterID);
            Assert.Equal(oBill.omodel.HICMOBillNo, oShow.omodel.HICMOBillNo);
            // Workers come back in the order they were added: 11, then 12.
            Assert.Equal(new long[] { 11, 12 }, oShow.DetailColl.ConvertAll(o => o.HEmpID).ToArray());

            // saving again replaces the key's workers; another group is its own key
            oBill.DetailColl.RemoveAt(0);
            // After removing worker 11, a second AddBill for the same key leaves only worker 12,
            // so the old workers are replaced rather than added to.
            Assert.True(oBill.AddBill(ref sReturn));
            Assert.True(oShow.ShowBill(lngICMO, sSplit, 3, 2, ref sReturn));
            Assert.Single(oShow.DetailColl);
            Assert.Equal(12, oShow.DetailColl[0].HEmpID);

            // a failed save gives false and keeps the saved workers
            oBill.omodel.HICMOBillNo = null;
            // With HICMOBillNo null the save returns false. The show that follows still finds
            // worker 12, so the failed save did not remove the workers already stored.
            Assert.False(oBill.AddBill(ref sReturn));
            Assert.True(oShow.ShowBill(lngICMO, sSplit, 3, 2, ref sReturn));
            Assert.Single(oShow.DetailColl);
            // Group 9 is a different key with nothing saved, so the show fails with the same
            // message an unknown bill gives.
            Assert.False(oShow.ShowBill(lngICMO, sSplit, 3, 9, ref sReturn));
            Assert.Equal("单据未找到！", sReturn);
        }

        [Fact]
        public void QualityReportSubAddModifyShowDelete()
        {
            // AddBill writes the current user as HMaker, which is checked below.
            ClsPub.CurUserName = "tester";
            ClsSc_QualityReportBillSub_WMS oBill = new ClsSc_QualityReportBillSub_WMS();
            string sBarCode = DbTest.NewCode("C'");
            oBill.omodel.HQualityReportEntryID = 2;
            oBill.omodel.HReportType = 1;
            oBill.omodel.HBadReasonID = 5;
            oBill.omodel.HBarCode = sBarCode;
            oBill.omodel.HSourceBillNo = "QR1";
            string sReturn = "";
            Assert.True(oBill.AddBill(ref sReturn));
            // AddBill puts the new ID into omodel.HInterID, and this test reads it from there.
            long lngID = oBill.omodel.HInterID;

            ClsSc_QualityReportBillSub_WMS oShow = new ClsSc_QualityReportBillSub_WMS();
            Assert.True(oShow.ShowBill(lngID, ref sReturn));
            Assert.Equal(sBarCode, oShow.omodel.HBarCode);
            // HBillType is not set above, so this value comes from the class itself.
            Assert.Equal("3729", oShow.omodel.HBillType);
            Assert.Equal("tester", oShow.omodel.HMaker);
            Assert.Equal(5, oShow.omodel.HBadReasonID);

            oShow.omodel.HWasterReasonID = 8;
            oShow.omodel.HRelationBillNo = "R'1";
            // oShow holds every field from its show, so ModifyBill rewrites them all.
            // HSourceBillNo keeps "QR1", and the quoted "R'1" round-trips unchanged.
            Assert.True(oShow.ModifyBill(lngID, ref sReturn));
            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            Assert.Equal(8, oBill.omodel.HWasterReasonID);
            Assert.Equal("R'1", oBill.omodel.HRelationBillNo);
            Assert.Equal("QR1", oBill.omodel.HSourceBillNo);

            Assert.True(oBill.DeleteBill(lngID, ref sReturn));
            Assert.False(oBill.ShowBill(lngID, ref sReturn));
        }

        [Fact]
        public void SeSampleExtendAddCheckCloseDelete()
        {
            ClsPub.CurUserName = "tester";
            string sBillNo = DbTest.NewCode("SS");
            ClsXs_SeSampleBill_Extend_Ctl oCtl = new ClsXs_SeSampleBill_Extend_Ctl();
            oCtl.omodel.HBillNo = sBillNo;
            oCtl.omodel.HCusNumber = "C01";
            oCtl.omodel.HRequester = "req";
            oCtl.omodel.HRequesterDate = "2026/1/5";
            oCtl.omodel.HRequesterNote = "it's urgent";
            string sReturn = "";
            Assert.True(oCtl.AddBill(ref sReturn));
            // ModifyBill is called with 0 right after the add and must still return true.
            Assert.True(oCtl.ModifyBill(0, ref sReturn));

            ClsXs_SeSampleBill_Extend_Ctl oShow = new ClsXs_SeSampleBill_Extend_Ctl();
            Assert.True(oShow.ShowBill(sBillNo, ref sReturn));
            Assert.Equal("it's urgent", oShow.omodel.HRequesterNote);
            // The requester date is given as text and comes back formatted as the short date of
            // the current culture, so the expected value is built the same way.
            Assert.Equal(new DateTime(2026, 1, 5).ToShortDateString(), oShow.omodel.HRequesterDate);

            // the manager signs; the finance manager is next
            Assert.True(oCtl.CheckBill(sBillNo, 120.5, "HManager", "ok", ref sReturn));
            Assert.Equal("审核成功！", sReturn);
            Assert.True(oShow.ShowBill(sBillNo, ref sReturn));
            Assert.Equal("tester", oShow.omodel.HManager);
            Assert.Equal("ok", oShow.omodel.HManagerNote);
            Assert.Equal(120.5, oShow.omodel.HReceiveMoney);
            Assert.Equal(1, oShow.omodel.HStatus);
            // A bill number that was never added makes the check fail with its failure message.
            Assert.False(oCtl.CheckBill(DbTest.NewCode("SS"), 1, "HManager", "", ref sReturn));
            Assert.Equal("审核失败！", sReturn);

            // a sent-back form is no longer found, and is logged
            Assert.True(oCtl.CloseBill(sBillNo, ref sReturn));
            Assert.False(oShow.ShowBill(sBillNo, ref sReturn));
            Assert.Equal(1, DbTest.Count("Xt_Log", "HText='退回产品需求单:" + sBillNo + "'"));
            Assert.False(oCtl.CheckBill(sBillNo, 1, "HAccManager", "", ref sReturn));

            // HItemID comes from the earlier successful show. The delete removes the form row by
            // that ID, and the count then confirms no row with the number is left.
            Assert.True(oCtl.DeleteBill(oShow.omodel.HItemID, ref sReturn));
            Assert.Equal(0, DbTest.Count("Xs_SeSampleBill_Extend", "HBillNo='" + sBillNo + "'"));
        }

        [Fact]
        public void SellOutCheckExtendAddCheckCloseDelete()
        {
            ClsPub.CurUserName = "tester";
            string sBillNo = DbTest.NewCode("SO");
            ClsA3_SellOutBill_CheckExtend_Ctl oCtl = new ClsA3_SellOutBill_CheckExtend_Ctl();
            oCtl.omodel.HBillNo = sBillNo;
            oCtl.omodel.HReceiveType = "cash";
            oCtl.omodel.HReceiveMoney = 300;
            oCtl.omodel.HRequesterDate = "2026/1/5";
            string sReturn = "";
            Assert.True(oCtl.AddBill(ref sReturn));
            Assert.True(oCtl.ModifyBill(0, ref sReturn));

            // This CheckBill takes a date instead of an amount. The named column gets the current
            // user, its Date column gets this date, and HReceiveMoney keeps the 300 from the add.
            Assert.True(oCtl.CheckBill(sBillNo, new DateTime(2026, 2, 3), "HAccManager", "paid", ref sReturn));
            Assert.Equal("审核成功！", sReturn);
            ClsA3_SellOutBill_CheckExtend_Ctl oShow = new ClsA3_SellOutBill_CheckExtend_Ctl();
            Assert.True(oShow.ShowBill(sBillNo, ref sReturn));
            Assert.Equal(300, oShow.omodel.HReceiveMoney);
            Assert.Equal("tester", oShow.omodel.HAccManager);
            Assert.Equal(new DateTime(2026, 2, 3).ToShortDateString(), oShow.omodel.HAccManagerDate);
            Assert.Equal(1, oShow.omodel.HStatus);
            // A column name the form does not have gives false and the failure message.
            Assert.False(oCtl.CheckBill(sBillNo, DateTime.Today, "HNobody", "", ref sReturn));
            Assert.Equal("审核失败！", sReturn);

            Assert.True(oCtl.CloseBill(sBillNo, ref sReturn));
            Assert.False(oShow.ShowBill(sBillNo, ref sReturn));
            Assert.Equal("单据未找到！", sReturn);
            Assert.Equal(1, DbTest.Count("Xt_Log", "HText='退回发货单：" + sBillNo + "'"));

            Assert.True(oCtl.DeleteBill(oShow.omodel.HItemID, ref sReturn));
            Assert.Equal(0, DbTest.Count("A3_SellOutBill_CheckExtend", "HBillNo='" + sBillNo + "'"));
        }

        [Fact]
        public void MateWasterCheckMakesMoveStockBill()
        {
            ClsPub.CurUserName = "tester";
            ClsSc_MateWasterRequestBill oBill = new ClsSc_MateWasterRequestBill();
            string sBillNo = DbTest.NewCode("W");
            long lngID = NewBill(oBill, sBillNo, 2, ",HWHID,HSCWHID", ",4,6", ",HMaterID,HQty", i => "," + (20 + i) + "," + i * 1.5);
            string sReturn = "";
            // Checking the waste request creates a move-stock bill. Its sub rows link back through
            // HSourceInterID and HSourceEntryID, which the query below joins and orders on.
            Assert.True(oBill.CheckBill(lngID, ref sReturn));

            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            Assert.Equal("tester", oBill.omodel.HChecker);
            DataTable dt = DbTest.Query("select m.HInterID,m.HWHID,m.HSCWHID,m.HMaker,s.HMaterID,s.HQty,s.HSourceBillNo from Kf_MoveStockBillMain m join Kf_MoveStockBillSub s on s.HInterID=m.HInterID where s.HSourceInterID=" + lngID + " order by s.HSourceEntryID");
            Assert.Equal(2, dt.Rows.Count);
            // Both warehouses are copied from the request header, and HMaker is the current user.
            Assert.Equal(4, ClsPub.isLong(dt.Rows[0]["HWHID"]));
            Assert.Equal(6, ClsPub.isLong(dt.Rows[0]["HSCWHID"]));
            Assert.Equal("tester", dt.Rows[0]["HMaker"]);
            Assert.Equal(22, ClsPub.isLong(dt.Rows[1]["HMaterID"]));
            Assert.Equal(3.0, ClsPub.isDoule(dt.Rows[1]["HQty"]));
            Assert.Equal(sBillNo, dt.Rows[1]["HSourceBillNo"]);

            // a transfer bill that already holds the next transfer ID fails the check, and the request stays unchecked
            long lngOther = NewBill(oBill, DbTest.NewCode("W"), 1);
            // This reads the next ID that bill type 1207 would hand out and stores a move-stock
            // header under it first. The move-stock insert inside the check then collides and
            // throws.
            long lngTaken = ClsPub.isLong(DbTest.Query("select HMaxID+1 from Xt_BillID where HBillType='1207'").Rows[0][0]);
            DbTest.Run("insert into Kf_MoveStockBillMain (HInterID) values (" + lngTaken + ")");
            Assert.ThrowsAny<Exception>(() => oBill.CheckBill(lngOther, ref sReturn));
            // The blocking row is removed so the ID can be used by later runs.
            DbTest.Run("delete from Kf_MoveStockBillMain where HInterID=" + lngTaken);
            // HChecker is still empty, so the request is not marked checked when creating the
            // transfer fails.
            Assert.Equal("", DbTest.Query("select ifnull(HChecker,'') from Sc_MateWasterRequestBillMain where HInterID=" + lngOther).Rows[0][0]);
        }

        [Fact]
        public void ProcessReportCheckMakesOneMoveBillPerLine()
        {
            ClsPub.CurUserName = "tester";
            ClsSc_ProcessReport oBill = new ClsSc_ProcessReport();
            long lngID = NewBill(oBill, DbTest.NewCode("P"), 2, ",HICMOInterID", ",77", ",HProcID,HQty", i => "," + (30 + i) + "," + i * 10);
            string sReturn = "";
            Assert.True(oBill.CheckBill(lngID, ref sReturn));

            // On success sReturn holds the new move-bill numbers, each followed by a comma.
            // Trimming the last comma and splitting gives one number per report line.
            string[] sBillNos = sReturn.TrimEnd(',').Split(',');
            Assert.Equal(2, sBillNos.Length);
            DataTable dt = DbTest.Query("select m.HBillNo,m.HICMOInterID,s.HProcID,s.HQty from Sc_ProcProdMoveBillMain m join Sc_ProcProdMoveBillSub s on s.HInterID=m.HInterID where s.HSourceInterID=" + lngID + " order by s.HSourceEntryID");
            // Ordering by HSourceEntryID puts the bill numbers in the same order as in sReturn,
            // and each move bill copies the header's ICMO ID.
            Assert.Equal(sBillNos, new[] { (string)dt.Rows[0]["HBillNo"], (string)dt.Rows[1]["HBillNo"] });
            Assert.Equal(77, ClsPub.isLong(dt.Rows[0]["HICMOInterID"]));
            Assert.Equal(32, ClsPub.isLong(dt.Rows[1]["HProcID"]));
            Assert.Equal(20.0, ClsPub.isDoule(dt.Rows[1]["HQty"]));
            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            Assert.Equal("tester", oBill.omodel.HChecker);

            // a report without lines makes nothing and stays unchecked
            long lngEmpty = NewBill(oBill, DbTest.NewCode("P"), 0);
            // With no lines, the check returns false and HChecker stays empty.
            Assert.False(oBill.CheckBill(lngEmpty, ref sReturn));
            Assert.True(oBill.ShowBill(lngEmpty, ref sReturn));
            Assert.Equal("", oBill.omodel.HChecker);
        }

        [Fact]
        public void MateOutRequestCardNoAndView()
        {
            ClsKf_MateOutRequestBill oBill = new ClsKf_MateOutRequestBill();
            string sBillNo = DbTest.NewCode("R");
            long lngID = NewBill(oBill, sBillNo, 2);
            string sClosed = DbTest.NewCode("R");
            // This second bill is closed through HCloseMan. It is still found by ID below but is
            // left out of the pick list.
            long lngClosed = NewBill(oBill, sClosed, 2, ",HCloseMan", ",'closer'");
            string sReturn = "";

            // CXCardNo returns true while a request has no card. After AddCardNo it returns false
            // with its message, so a card is written at most once. The IDs are cast to int, so
            // they must fit in an int.
            Assert.True(oBill.CXCardNo((int)lngID, ref sReturn));
            Assert.True(oBill.AddCardNo((int)lngID, "C'9", ref sReturn));
            Assert.False(oBill.CXCardNo((int)lngID, ref sReturn));
            Assert.Equal("申请单已存在卡号，不允许写卡！", sReturn);
            // The quoted card number "C'9" is stored unchanged.
            Assert.Equal("C'9", DbTest.Query("select HCardNo from Kf_MateOutRequestCardNo where HInterID=" + lngID).Rows[0][0]);

            ClsKf_MateOutRequestBill_View oView = new ClsKf_MateOutRequestBill_View();
            Assert.True(oView.GetInfoByNumber(sBillNo));
            Assert.Equal(lngID, oView.omodel.HInterID);
            Assert.True(oView.GetInfoByID(lngClosed));
            Assert.Equal(sClosed, oView.omodel.HBillNo);
            Assert.False(oView.GetInfoByNumber(DbTest.NewCode("R")));
            // the pick list holds each open bill once
            DataTable dt = DbTest.Query(oView.SQLName);
            Assert.Single(dt.Select("hmainid=" + lngID));
            Assert.Empty(dt.Select("hmainid=" + lngClosed));
        }

        [Fact]
        public void PonderationTempFindAndViews()
        {
            // The random ID falls in 900000000..999999998, because Next(99999999) returns at most
            // 99999998.
            long lngBill = 900000000 + new Random().Next(99999999);
            string sItem = DbTest.NewCode("M");
            // Material and customer rows go into the second database reached through RunK3 and
            // QueryK3. The view joins them for HMaterNumber and HCusName.
            DbTest.RunK3("insert into t_ICItem (FNumber,FName) values ('" + sItem + "','料" + sItem + "')");
            long lngMater = ClsPub.isLong(DbTest.QueryK3("select FItemID from t_ICItem where FNumber='" + sItem + "'").Rows[0][0]);
            string sCus = DbTest.NewCode("K");
            DbTest.RunK3("insert into t_Organization (FNumber,FName) values ('" + sCus + "','客户" + sCus + "')");
            // The stock bill's FSupplyID is the new customer's FItemID, and that link gives the
            // customer name below.
            DbTest.RunK3("insert into ICStockBill (FInterID,FBillNo,FTranType,FSupplyID) select " + lngBill + ",'XOUT1',21,FItemID from t_Organization where FNumber='" + sCus + "'");
            string sCode = DbTest.NewCode("BC");
            // Three temp rows share one bill and material, with barcodes sCode+0..2 and quantities
            // 0, 1 and 2.
            for (int i = 0; i < 3; i++)
                DbTest.Run("insert into KF_PonderationBillMain_Temp (HInterID,HBillType,HBarCode,HMaterID,HQty,HAddr) values ("
                    + lngBill + ",'1205','" + sCode + i + "'," + lngMater + "," + i + ",'A1')");

            ClsKF_PonderationBillMain_Temp_View oView = new ClsKF_PonderationBillMain_Temp_View();
            // Barcode sCode+"2" is the row with quantity 2. Its HItemID is then used to look the
            // same row up by ID.
            Assert.True(oView.GetInfoByNumber(sCode + "2"));
            Assert.Equal(lngBill, oView.omodel.HInterID);
            Assert.Equal(2.0, oView.omodel.HQty);
            Assert.Equal("A1", oView.omodel.HAddr);
            long lngItemID = oView.omodel.HItemID;
            Assert.True(oView.GetInfoByID(lngItemID));
            Assert.Equal(sCode + "2", oView.omodel.HBarCode);
            Assert.False(oView.GetInfoByNumber(DbTest.NewCode("BC")));

            // The last argument is added to the query as its tail, here an order clause. A bill
            // type with no rows returns null rather than an empty DataSet.
            DataSet Ds = oView.GetInfoByID_View(lngBill, "1205", " order by HBarCode");
            Assert.Equal(3, Ds.Tables[0].Rows.Count);
            Assert.Equal(sItem, Ds.Tables[0].Rows[0]["HMaterNumber"]);
            Assert.Null(oView.GetInfoByID_View(lngBill, "1206", ""));
            // barcodes with a quantity only
            Ds = oView.GetBarCodeByID_View(lngBill, "1205", lngMater, "");
            Assert.Equal(2, Ds.Tables[0].Rows.Count);
            // The filter text is passed as is, so it must start with " and". A bill ID with no
            // rows returns null.
            Ds = oView.GetCusAndBarCodeByID_View(lngBill, " and HQty>0");
            Assert.Equal(2, Ds.Tables[0].Rows.Count);
            Assert.Equal("客户" + sCus, Ds.Tables[0].Rows[0]["HCusName"]);
            Assert.Null(oView.GetCusAndBarCodeByID_View(-lngBill, ""));
        }

        [Fact]
        public void A3SellOutShowFromViewWithCheckExtend()
        {
            string sMainID = DbTest.NewCode("A3");
            string sBillNo = DbTest.NewCode("XS");
            DbTest.Run("insert into a3.SellOutBill (HMainID,HBillNo,HDate,HCusNumber,HInnerBillNo) values ('" + sMainID + "','" + sBillNo + "','2026-03-04','C09','N1')");
            for (int i = 1; i <= 2; i++)
                DbTest.Run("insert into a3.SellOutBillEntry (HMainID,HSubID,HMaterNumber,HQty,HQtyMust,HPrice,HMoney,HWHNumber) values ('"
                    + sMainID + "','" + i + "','M" + i + "'," + i + ",5,2," + 2 * i + ",'W1')");
            ClsA3_SellOutBill oBill = new ClsA3_SellOutBill();
            string sReturn = "";
            Assert.True(oBill.ShowBill(sMainID, ref sReturn));
            Assert.Equal(sBillNo, oBill.omodel.HBillNo);
            Assert.Equal(new DateTime(2026, 3, 4), oBill.omodel.HDate);
            // The bill's HCusNumber is read into HSupID.
            Assert.Equal("C09", oBill.omodel.HSupID);
            // Before any sign-off form is checked, HCheckerID is 0.
            Assert.Equal(0, oBill.omodel.HCheckerID);
            Assert.Equal(2, oBill.DetailColl.Count);
            Assert.Equal(4.0, oBill.DetailColl.Find(o => o.HEntryID == "2").HMoney);

            // the sign-off form of the bill's number is shown with it
            ClsA3_SellOutBill_CheckExtend_Ctl oCtl = new ClsA3_SellOutBill_CheckExtend_Ctl();
            oCtl.omodel.HBillNo = sBillNo;
            oCtl.omodel.HRequesterDate = "2026/3/4";
            Assert.True(oCtl.AddBill(ref sReturn));
            // Once a sign-off form with the same bill number is checked, ShowBill shows a nonzero
            // HCheckerID and the note from the HLstManager column.
            Assert.True(oCtl.CheckBill(sBillNo, DateTime.Today, "HLstManager", "go", ref sReturn));
            Assert.True(oBill.ShowBill(sMainID, ref sReturn));
            Assert.NotEqual(0, oBill.omodel.HCheckerID);
            Assert.Equal("go", oBill.omodel.HLstManagerNote);
            Assert.False(oBill.ShowBill(DbTest.NewCode("A3"), ref sReturn));
            Assert.Equal("单据未找到！", sReturn);
        }
    }
}
