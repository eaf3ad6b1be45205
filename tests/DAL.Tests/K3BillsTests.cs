/*
 * Drives the K3-writing bill classes end to end against the test databases. Each test builds a
 * header model and detail lines, saves them, and reads them back through ShowBill on a fresh or
 * cleared object. It then checks IsExistBillNo, modifies and deletes the bill, and checks K3
 * tables directly through DbTest. Some theories run once per ClsPub.VersionNum value, a static the
 * bill classes read, and the constructor fixes ClsPub.CurUserName, which is where the expected
 * maker "tester" comes from. Hand-held paths first seed Kf_BillSub_PDA in the system database, and
 * material-issue tests track the quantity related back to a material request.
 */
using System;
using System.Data;
using Model;
using Pub_Class;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// Bills written into K3: the five stock bills, production orders and BOM changes.
    /// </summary>
    public class K3BillsTests
    {
        /// <summary>
        /// IsExistBillNo is asked two ways here. With Add and ID 0 it must report a used number as
        /// taken. With Modify and the bill's own ID it must not count that bill against itself.
        /// </summary>
        const ClsPub.Enum_BillStatus Add = ClsPub.Enum_BillStatus.eBillStatus_Add;
        const ClsPub.Enum_BillStatus Modify = ClsPub.Enum_BillStatus.eBillStatus_Modify;

        /// <summary>
        /// xUnit makes a new instance for every test, so this runs before each one. The not-exists
        /// guard keeps t_User to a single 'tester' row however many tests run.
        /// </summary>
        public K3BillsTests()
        {
            ClsPub.CurUserName = "tester";
            DbTest.RunK3("insert into t_User (FName) select 'tester' from dual where not exists (select 1 from t_User where FName='tester')");
        }

        /// <summary>
        /// The batch declares an output variable, calls GetICMaxNumOld for 'ICStockBill' and
        /// selects it, which is the shape TSql's Batch pattern turns into set, call and select. The
        /// single cell goes through isLong. Tests use it where they must supply HInterID
        /// themselves.
        /// </summary>
        static long NextID()
        {
            return ClsPub.isLong(DbTest.QueryK3("declare @InterID int set @InterID=0 exec GetICMaxNumOld 'ICStockBill',@InterID output select ltrim(@InterID)").Rows[0][0]);
        }

        /// <summary>
        /// Returns null when the query finds no row, so deletions can be asserted with Assert.Null.
        /// Callers that index [0] straight away assume the row exists.
        /// </summary>
        static DataRow K3Row(string sSQL)
        {
            DataTable t = DbTest.QueryK3(sSQL);
            return t.Rows.Count == 0 ? null : t.Rows[0];
        }

        /// <summary>
        /// Each case pairs a version with the FSelTranType the saved header must carry: 12.1 with
        /// 72, and 12.2 with 71. The same string is also put on every line as HSourceBillType.
        /// </summary>
        [Theory]
        [InlineData("12.1", "72")]
        [InlineData("12.2", "71")]
        public void POStockInAddShowModifyDelete(string sVersion, string sSourceType)
        {
            // VersionNum is static and is read by the bill class. It is set before the object is
            // built, and tests run one at a time so one case cannot change it under another.
            ClsPub.VersionNum = sVersion;
            ClsKf_POStockInBill_K3 oBill = new ClsKf_POStockInBill_K3();
            string sBillNo = DbTest.NewCode("PI"), sReturn = "";
            oBill.omodel.HBillNo = sBillNo;
            oBill.omodel.HDate = new DateTime(2026, 1, 5);
            oBill.omodel.HSupID = 7;
            oBill.omodel.HKeeperID = 8;
            oBill.omodel.HRedBlueFlag = 1;
            // The explanation contains a single quote, so the round trip checks that such text is
            // stored and read back unchanged.
            oBill.omodel.HExplanation = "O'Neil";
            // Line i gets quantity 2i and money 3i at price 1.5. The second line (index 1) should
            // therefore read back as quantity 4 and money 6, in warehouse 4 with batch B2.
            for (int i = 1; i <= 2; i++)
                oBill.DetailColl.Add(new ClsKf_POStockInBillSub_K3 { HEntryID = i, HMaterID = 100 + i, HUnitID = 3, HWHID = 4, HQty = 2 * i, HAuxQty = 2 * i, HQtyMust = 2 * i,
                    HPrice = 1.5, HMoney = 3 * i, HBatchNo = "B" + i, HRemark = "line" + i, HSourceBillType = sSourceType, HSourceInterID = 9, HSourceEntryID = i, HPOOrderBillNo = "PO1" });
            // A successful AddBill leaves the new bill's ID in omodel.HInterID, which the rest of
            // the test uses for every lookup.
            Assert.True(oBill.AddBill(ref sReturn));
            long lngID = oBill.omodel.HInterID;
            // the follow-up procedure by the last line's source type
            Assert.Equal(sSourceType, K3Row("select FSelTranType from ICStockBill where FInterID=" + lngID)[0].ToString());
            // The header's FPOOrdBillNo must hold the lines' HPOOrderBillNo value.
            Assert.Equal("PO1", K3Row("select FPOOrdBillNo from ICStockBill where FInterID=" + lngID)[0]);

            // A separate object proves that ShowBill fills omodel and DetailColl from the
            // database, not from state left behind by AddBill.
            ClsKf_POStockInBill_K3 oShow = new ClsKf_POStockInBill_K3();
            Assert.True(oShow.ShowBill(lngID, ref sReturn));
            Assert.Equal(sBillNo, oShow.omodel.HBillNo);
            Assert.Equal(new DateTime(2026, 1, 5), oShow.omodel.HDate);
            Assert.Equal(7, oShow.omodel.HSupID);
            Assert.Equal(8, oShow.omodel.HKeeperID);
            Assert.Equal("O'Neil", oShow.omodel.HExplanation);
            // HMaker was never set on the saved model; the expected value is ClsPub.CurUserName
            // from the constructor.
            Assert.Equal("tester", oShow.omodel.HMaker);
            Assert.Equal(2, oShow.DetailColl.Count);
            Assert.Equal(4, oShow.DetailColl[1].HQty);
            Assert.Equal(1.5, oShow.DetailColl[1].HPrice);
            Assert.Equal(6, oShow.DetailColl[1].HMoney);
            Assert.Equal("B2", oShow.DetailColl[1].HBatchNo);
            Assert.Equal(4, oShow.DetailColl[1].HWHID);

            // the number is taken for a new bill, not for the bill itself
            Assert.True(oBill.IsExistBillNo(ref sReturn, sBillNo, Add, 0));
            // The number counts as free when checked under Modify against its own bill. The next
            // check shows that an unused number is free under Add.
            Assert.False(oBill.IsExistBillNo(ref sReturn, sBillNo, Modify, lngID));
            Assert.False(oBill.IsExistBillNo(ref sReturn, sBillNo + "X", Add, 0));

            // a modified bill keeps its two lines, and its source type
            oShow.DetailColl[0].HQty = 9;
            // Only the first line's quantity changes, to 9. The checks that follow require that
            // both lines survive, and that FSelTranType keeps the value it got on add.
            Assert.True(oShow.ModifyBill(lngID, ref sReturn));
            Assert.Equal(sSourceType, K3Row("select FSelTranType from ICStockBill where FInterID=" + lngID)[0].ToString());
            Assert.True(oShow.ShowBill(lngID, ref sReturn));
            Assert.Equal(2, oShow.DetailColl.Count);
            Assert.Equal(9, oShow.DetailColl[0].HQty);

            // After deletion no ICStockBillEntry row keeps the ID, and ShowBill returns false for
            // it.
            Assert.True(oShow.DeleteBill(lngID, ref sReturn));
            Assert.Null(K3Row("select FInterID from ICStockBillEntry where FInterID=" + lngID));
            Assert.False(oShow.ShowBill(lngID, ref sReturn));
        }

        [Theory]
        [InlineData("12.1")]
        [InlineData("12.2")]
        public void MoveStockAddShowModifyDeleteAndPDA(string sVersion)
        {
            ClsPub.VersionNum = sVersion;
            ClsKf_MoveStockBill_K3 oBill = new ClsKf_MoveStockBill_K3();
            string sBillNo = DbTest.NewCode("MS"), sReturn = "";
            oBill.omodel.HBillNo = sBillNo;
            oBill.omodel.HDate = new DateTime(2026, 1, 6);
            oBill.omodel.HDeptID = 5;
            for (int i = 1; i <= 2; i++)
                oBill.DetailColl.Add(new ClsKf_MoveStockBillSub_K3 { HEntryID = i, HMaterID = 200 + i, HUnitID = 3, HQty = 5 * i, HPrice = 2.5, HMoney = 12.5 * i,
                    HSCWHID = 1, HWHID = 2, HSPID = 6, HBatchNo = "M" + i, HRemark = "move", HSourceBillType = "", HSourceBillNo = "" });
            // sReturn is passed as the assertion message, so a failed save shows the text the bill
            // class returned.
            Assert.True(oBill.AddBill(ref sReturn), sReturn);
            long lngID = oBill.omodel.HInterID;

            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            Assert.Equal(sBillNo, oBill.omodel.HBillNo);
            Assert.Equal(5, oBill.omodel.HDeptID);
            Assert.Equal("tester", oBill.omodel.HMaker);
            Assert.Equal(2, oBill.DetailColl.Count);
            Assert.Equal(10, oBill.DetailColl[1].HQty);
            Assert.Equal(2.5, oBill.DetailColl[1].HPrice);
            Assert.Equal(25, oBill.DetailColl[1].HMoney);
            Assert.Equal(1, oBill.DetailColl[1].HSCWHID);
            Assert.Equal(2, oBill.DetailColl[1].HWHID);
            Assert.Equal(6, oBill.DetailColl[1].HSPID);

            Assert.True(oBill.IsExistBillNo(ref sReturn, sBillNo, Add, 0));
            Assert.False(oBill.IsExistBillNo(ref sReturn, sBillNo, Modify, lngID));

            // Dropping the second line before ModifyBill, then finding a single line after
            // ShowBill, shows that modify replaces the stored line set.
            oBill.DetailColl.RemoveAt(1);
            Assert.True(oBill.ModifyBill(lngID, ref sReturn), sReturn);
            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            Assert.Single(oBill.DetailColl);
            Assert.True(oBill.DeleteBill(lngID, ref sReturn));
            Assert.Null(K3Row("select FInterID from ICStockBillEntry where FInterID=" + lngID));
            Assert.False(oBill.ShowBill(lngID, ref sReturn));

            // the hand-held's scanned lines of this number become the bill's lines, out of the header's warehouse
            string sPDANo = DbTest.NewCode("MP");
            // Two scanned rows of bill type '41' under the new number: materials 301 and 302,
            // quantities 4 and 6, both with HWHID 2.
            DbTest.Run("insert into Kf_BillSub_PDA (HBillType,HBillNo,HMaterID,HUnitID,HWHID,HQty,HPrice,HMoney) values ('41','" + sPDANo + "',301,3,2,4,1,4),('41','" + sPDANo + "',302,3,2,6,1,6)");
            ClsKf_MoveStockBill_K3 oPDA = new ClsKf_MoveStockBill_K3();
            // AddBill_PDA is handed an ID from NextID. The header's HSCWHID of 11 is the source
            // warehouse that every resulting line must show.
            oPDA.omodel.HInterID = NextID();
            oPDA.omodel.HBillNo = sPDANo;
            oPDA.omodel.HSCWHID = 11;
            Assert.True(oPDA.AddBill_PDA(ref sReturn));
            Assert.True(oPDA.ShowBill(oPDA.omodel.HInterID, ref sReturn));
            Assert.Equal(sPDANo, oPDA.omodel.HBillNo);
            Assert.Equal(2, oPDA.DetailColl.Count);
            // The test expects lines in insertion order: index 1 is material 302 with quantity 6,
            // taking HSCWHID 11 from the header.
            Assert.Equal(302, oPDA.DetailColl[1].HMaterID);
            Assert.Equal(11, oPDA.DetailColl[1].HSCWHID);
            Assert.Equal(6, oPDA.DetailColl[1].HQty);
        }

        [Fact]
        public void OtherOutAddShowModifyDelete()
        {
            ClsKf_OtherOutBill_K3 oBill = new ClsKf_OtherOutBill_K3();
            string sBillNo = DbTest.NewCode("OO"), sReturn = "";
            oBill.omodel.HBillNo = sBillNo;
            oBill.omodel.HDate = new DateTime(2026, 1, 7);
            oBill.omodel.HSupplyID = 4;
            oBill.omodel.HRemark = "other";
            // This bill sets HMaker itself, and the value is cleared on the same object before
            // ShowBill.
            oBill.omodel.HMaker = "tester";
            for (int i = 1; i <= 2; i++)
                oBill.DetailColl.Add(new ClsKf_OtherOutBillSub_K3 { HEntryID = i, HMaterID = 400 + i, HUnitID = 3, HQty = i, HQtyMust = i, HAuxqty = i, HAuxprice = 3, HAmount = 3 * i, HDCStockID = 8, HBatchNo = "O" + i });
            Assert.True(oBill.AddBill(ref sReturn), sReturn);
            long lngID = oBill.omodel.HInterID;

            // Clearing the maker first means that reading "tester" back proves ShowBill reloaded
            // it from the stored header.
            oBill.omodel.HMaker = "";
            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            Assert.Equal("other|tester", oBill.omodel.HRemark + "|" + oBill.omodel.HMaker);
            Assert.Equal(4, oBill.omodel.HSupplyID);
            // HRedBlueFlag was never set here, yet it must read back as true.
            Assert.True(oBill.omodel.HRedBlueFlag);
            Assert.Equal(2, oBill.DetailColl.Count);
            Assert.Equal(6, oBill.DetailColl[1].HAmount);
            Assert.Equal(8, oBill.DetailColl[1].HDCStockID);
            // The `as string` cast yields null for a DBNull, so this asserts that the header got a
            // FUUID string value.
            Assert.NotNull(K3Row("select FUUID from ICStockBill where FInterID=" + lngID)[0] as string);

            Assert.True(oBill.IsExistBillNo(ref sReturn, sBillNo, Add, 0));
            Assert.False(oBill.IsExistBillNo(ref sReturn, sBillNo, Modify, lngID));

            oBill.DetailColl[0].HQty = 7;
            Assert.True(oBill.ModifyBill(lngID, ref sReturn));
            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            Assert.Equal(2, oBill.DetailColl.Count);
            Assert.Equal(7, oBill.DetailColl[0].HQty);
            Assert.True(oBill.DeleteBill(lngID, ref sReturn));
            Assert.Null(K3Row("select FInterID from ICStockBillEntry where FInterID=" + lngID));
            Assert.False(oBill.ShowBill(lngID, ref sReturn));
        }

        [Fact]
        public void SellOutAddShowModifyDeleteAndPDA()
        {
            ClsKf_SellOutBill_K3 oBill = new ClsKf_SellOutBill_K3();
            string sBillNo = DbTest.NewCode("SO"), sReturn = "";
            oBill.omodel.HBillNo = sBillNo;
            oBill.omodel.HDate = new DateTime(2026, 1, 8);
            oBill.omodel.HSupID = 12;
            oBill.omodel.HAddress = "dock";
            oBill.omodel.HWHID = 3;
            for (int i = 1; i <= 2; i++)
                oBill.DetailColl.Add(new ClsKf_SellOutBillSub_K3 { HEntryID = i, HMaterID = 500 + i, HUnitID = 3, HQty = i, HQtyMust = i, HAuxQty = i, HAuxQtyMust = i, HAuxPrice = 4, HAmount = 4 * i, HWhID = 3, HBatchNo = "S" + i });
            Assert.True(oBill.AddBill(ref sReturn));
            long lngID = oBill.omodel.HInterID;

            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            Assert.Equal(new DateTime(2026, 1, 8), oBill.omodel.HDate);
            Assert.Equal(12, oBill.omodel.HSupID);
            Assert.Equal(3, oBill.omodel.HWHID);
            Assert.Equal(2, oBill.DetailColl.Count);
            Assert.Equal(8, oBill.DetailColl[1].HAmount);
            Assert.Equal("S2", oBill.DetailColl[1].HBatchNo);
            Assert.True(oBill.IsExistBillNo(ref sReturn, sBillNo, Add, 0));
            Assert.False(oBill.IsExistBillNo(ref sReturn, sBillNo, Modify, lngID));

            // a modified bill keeps its two lines
            oBill.DetailColl[1].HQty = 5;
            // The second line's quantity becomes 5; after ShowBill both lines must still be there.
            Assert.True(oBill.ModifyBill(lngID, ref sReturn));
            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            Assert.Equal(2, oBill.DetailColl.Count);
            Assert.Equal(5, oBill.DetailColl[1].HQty);
            Assert.True(oBill.DeleteBill(lngID, ref sReturn));
            Assert.Null(K3Row("select FInterID from ICStockBillEntry where FInterID=" + lngID));
            Assert.False(oBill.ShowBill(lngID, ref sReturn));

            // the hand-held: a scanned barcode's line, then the bill from the scanned lines of its number
            string sPDANo = DbTest.NewCode("SP"), sBarCode = DbTest.NewCode("BC");
            // Two scanned rows of type '21' share the number. The first carries the barcode:
            // material 601, batch P1, quantity 2, money 10. The second has an empty barcode:
            // material 602, money 5.
            DbTest.Run("insert into Kf_BillSub_PDA (HBillType,HBillNo,HBarCode,HMaterID,HUnitID,HWHID,HBatchNo,HQty,HPrice,HMoney) values ('21','" + sPDANo + "','" + sBarCode + "',601,3,2,'P1',2,5,10),('21','" + sPDANo + "','',602,3,2,'P2',1,5,5)");
            // The line found for the barcode must expose the scanned quantity 2 as HAuxQty and the
            // money 10 as HAmount. A barcode with no scanned row must give null.
            ClsKf_SellOutBillSub_K3 oInfo = oBill.get_SellOutInfoByBarCode(sBarCode);
            Assert.Equal(601, oInfo.HMaterID);
            Assert.Equal("P1", oInfo.HBatchNo);
            Assert.Equal(2, oInfo.HAuxQty);
            Assert.Equal(10, oInfo.HAmount);
            Assert.Null(oBill.get_SellOutInfoByBarCode(sBarCode + "X"));

            // Building the bill from the scanned number must take both rows, including the one
            // without a barcode.
            ClsKf_SellOutBill_K3 oPDA = new ClsKf_SellOutBill_K3();
            oPDA.omodel.HInterID = NextID();
            oPDA.omodel.HBillNo = sPDANo;
            Assert.True(oPDA.AddBill_PDA(ref sReturn));
            Assert.True(oPDA.ShowBill(oPDA.omodel.HInterID, ref sReturn));
            Assert.Equal(2, oPDA.DetailColl.Count);
            Assert.Equal(602, oPDA.DetailColl[1].HMaterID);
            Assert.Equal(5, oPDA.DetailColl[1].HAmount);
        }

        /// <summary>
        /// A material request with one line of the given quantity; returns its HInterID.
        /// </summary>
        static long NewRequest(double dQty)
        {
            // CreateBillID takes the bill type "1214" and reports through s. The same type is
            // written as HBillType, matching the source type NewMateOut puts on its lines.
            string s = "";
            long lngID = ClsPub.CreateBillID("1214", ref s);
            DbTest.Run("insert into Kf_MateOutRequestBillMain (HInterID,HBillNo,HBillType) values (" + lngID + ",'" + DbTest.NewCode("RQ") + "','1214')");
            // A single entry (HEntryID 1) carrying the requested quantity. HRelationQty is left to
            // whatever the issue bills record.
            DbTest.Run("insert into Kf_MateOutRequestBillSub (HInterID,HEntryID,HQty) values (" + lngID + ",1," + dQty + ")");
            return lngID;
        }

        /// <summary>
        /// Each quantity becomes a line of material 700 that points at request entry 1 twice: as
        /// its source (type "1214") and as its request. Every line also carries production order
        /// 77.
        /// </summary>
        static ClsKf_MateOutBill_K3 NewMateOut(long lngRequest, params double[] dQtys)
        {
            ClsKf_MateOutBill_K3 oBill = new ClsKf_MateOutBill_K3();
            oBill.omodel.HBillNo = DbTest.NewCode("MO");
            oBill.omodel.HDate = new DateTime(2026, 1, 9);
            oBill.omodel.HUse = "use";
            for (int i = 0; i < dQtys.Length; i++)
                oBill.DetailColl.Add(new ClsKf_MateOutBillSub_K3 { HEntryID = i + 1, HMaterID = 700, HUnitID = 3, HQty = dQtys[i], HQtyMust = dQtys[i], HWHID = 4, HBatchNo = "L",
                    HSourceBillType = "1214", HSourceInterID = lngRequest, HSourceEntryID = 1, HRequestInterID = lngRequest, HRequestEntryID = 1, HICMOInterID = 77, HICMOBillNo = "MO77" });
            return oBill;
        }

        static double Relation(long lngRequest)
        {
            // Each request made here has exactly one line, so Rows[0] is the quantity recorded as
            // issued against it.
            return ClsPub.isDoule(DbTest.Query("select HRelationQty from Kf_MateOutRequestBillSub where HInterID=" + lngRequest).Rows[0][0]);
        }

        [Fact]
        public void MateOutAddShowModifyDelete()
        {
            long lngRequest = NewRequest(10);
            // an issue-bill line of another source type with the same IDs is not counted
            long lngOther = DbTest.NewID();
            // A tran-type 24 bill with a line of source type '85' points at the same request ID
            // and entry with quantity 5. The expected relation of 7 leaves this 5 out.
            DbTest.RunK3("insert into ICStockBill (FInterID,FTranType) values (" + lngOther + ",24)");
            DbTest.RunK3("insert into ICStockBillEntry (FInterID,FEntryID,FQty,FSourceTranType,FSourceInterId,FSourceEntryID) values (" + lngOther + ",1,5,'85'," + lngRequest + ",1)");
            // Two lines of 3 and 4 against a request of 10.
            ClsKf_MateOutBill_K3 oBill = NewMateOut(lngRequest, 3, 4);
            string sReturn = "";
            Assert.True(oBill.AddBill(ref sReturn), sReturn);
            long lngID = oBill.omodel.HInterID;
            // The test requires the generated ID to be above 10000000.
            Assert.True(lngID > 10000000);
            // 3 + 4 = 7 must appear both in the request's HRelationQty and as hmoqty in
            // h_v_KF_K3MOSQ for that request.
            Assert.Equal(7, Relation(lngRequest));
            Assert.Equal(7, ClsPub.isDoule(DbTest.Query("select hmoqty from h_v_KF_K3MOSQ where hinterid=" + lngRequest).Rows[0][0]));

            ClsKf_MateOutBill_K3 oShow = new ClsKf_MateOutBill_K3();
            Assert.True(oShow.ShowBill(lngID, ref sReturn));
            Assert.Equal(oBill.omodel.HBillNo, oShow.omodel.HBillNo);
            Assert.Equal("use", oShow.omodel.HUse);
            Assert.Equal("tester", oShow.omodel.HMaker);
            Assert.Equal(2, oShow.DetailColl.Count);
            Assert.Equal(4, oShow.DetailColl[1].HQty);
            Assert.Equal(77, oShow.DetailColl[1].HICMOInterID);
            Assert.Equal(4, oShow.DetailColl[1].HWHID);
            Assert.True(oShow.IsExistBillNo(ref sReturn, oShow.omodel.HBillNo, Add, 0));
            Assert.False(oShow.IsExistBillNo(ref sReturn, oShow.omodel.HBillNo, Modify, lngID));

            // a change within the request's quantity is saved and recounted
            oShow.DetailColl[1].HQty = 6;
            // The second line goes from 4 to 6, so the relation becomes 3 + 6 = 9, still within
            // 10. The saved header must then carry FSelTranType 85.
            Assert.True(oShow.ModifyBill(lngID, ref sReturn), sReturn);
            Assert.Equal(9, Relation(lngRequest));
            Assert.Equal(85, ClsPub.isLong(K3Row("select FSelTranType from ICStockBill where FInterID=" + lngID)[0]));
            // and keeps its maker, warehouse and production order
            ClsKf_MateOutBill_K3 oAgain = new ClsKf_MateOutBill_K3();
            // A fresh object checks that modify kept the maker, line warehouse 4 and production
            // order 77.
            Assert.True(oAgain.ShowBill(lngID, ref sReturn));
            Assert.Equal("tester", oAgain.omodel.HMaker);
            Assert.Equal(4, oAgain.DetailColl[1].HWHID);
            Assert.Equal(77, oAgain.DetailColl[1].HICMOInterID);
            // Deleting the bill must bring the request's related quantity back to 0.
            Assert.True(oShow.DeleteBill(lngID, ref sReturn));
            Assert.Null(K3Row("select FInterID from ICStockBillEntry where FInterID=" + lngID));
            Assert.Equal(0, Relation(lngRequest));
            Assert.False(oShow.ShowBill(lngID, ref sReturn));
        }

        [Fact]
        public void OtherInHeaderOf122KeepsTheStorekeeper()
        {
            long lngID = NextID();
            ClsKf_OtherInBillMain_K3 oMain = new ClsKf_OtherInBillMain_K3 { HInterID = lngID, HBillNo = DbTest.NewCode("OI"), HBillType = "10",
                HDate = new DateTime(2026, 3, 1), HSManagerID = 5, HManagerID = 6 };
            // The header insert SQL comes straight from K3_BaseFun for version "12.2", with no
            // bill class involved. HSManagerID 5 must land in FSManagerID.
            DbTest.RunK3(K3_BaseFun.Fun_GetAddBillMainSQL_OtherIn(oMain, "12.2"));
            Assert.Equal(5, ClsPub.isLong(K3Row("select FSManagerID from ICStockBill where FInterID=" + lngID)[0]));
        }

        [Fact]
        public void MateOutBeyondTheRequestIsRefused()
        {
            // A request of 5, of which the first bill takes 2 + 2 = 4, leaving 1.
            long lngRequest = NewRequest(5);
            string sReturn = "";
            ClsKf_MateOutBill_K3 oBill = NewMateOut(lngRequest, 2, 2);
            Assert.True(oBill.AddBill(ref sReturn), sReturn);

            // a new bill taking more than is left is rolled back
            ClsKf_MateOutBill_K3 oOver = NewMateOut(lngRequest, 2);
            // One more line of 2 would bring the total to 6, above 5. The save must fail with the
            // message naming the request, leave no ICStockBill header or KF_K3MOSQ row under the
            // ID it had taken, and leave the relation at 4.
            Assert.False(oOver.AddBill(ref sReturn));
            Assert.Equal("关联数量超出，id：" + lngRequest, sReturn);
            Assert.Null(K3Row("select FInterID from ICStockBill where FInterID=" + oOver.omodel.HInterID));
            Assert.Empty(DbTest.Query("select HMOInterID from KF_K3MOSQ where HMOInterID=" + oOver.omodel.HInterID).Rows);
            Assert.Equal(4, Relation(lngRequest));

            // so is a change beyond it, and the bill stays as it was
            oBill.DetailColl[0].HQty = 4;
            // Raising the first line from 2 to 4 would also give 6. The change is refused, the
            // relation stays 4, and the stored line keeps 2.
            Assert.False(oBill.ModifyBill(oBill.omodel.HInterID, ref sReturn));
            Assert.Equal("关联数量超出，id：" + lngRequest, sReturn);
            Assert.Equal(4, Relation(lngRequest));
            Assert.True(oBill.ShowBill(oBill.omodel.HInterID, ref sReturn));
            Assert.Equal(2, oBill.DetailColl[0].HQty);
        }

        [Theory]
        [InlineData("12.1")]
        [InlineData("12.2")]
        public void ICMOAddShowModifyDelete(string sVersion)
        {
            ClsPub.VersionNum = sVersion;
            ClsSc_ICMOBill_K3 oBill = new ClsSc_ICMOBill_K3();
            string sBillNo = DbTest.NewCode("IC"), sReturn = "";
            oBill.omodel.HBillNo = sBillNo;
            oBill.omodel.HDate = new DateTime(2026, 2, 1);
            oBill.omodel.HMaterID = 801;
            oBill.omodel.HUnitID = 3;
            oBill.omodel.HDeptID = 6;
            oBill.omodel.HPlanQty = 120;
            oBill.omodel.HBatchNo = "G1";
            oBill.omodel.HStockType = "成品";
            oBill.omodel.HRoutingInterID = 31;
            oBill.omodel.HPlanBeginDate = new DateTime(2026, 2, 2);
            oBill.omodel.HPlanEndDate = new DateTime(2026, 2, 9);
            // Plan begin and end dates, routing 31, and stock type are set only to be read back
            // after ShowBill.
            Assert.True(oBill.AddBill(ref sReturn));
            long lngID = oBill.omodel.HInterID;

            ClsSc_ICMOBill_K3 oShow = new ClsSc_ICMOBill_K3();
            Assert.True(oShow.ShowBill(lngID, ref sReturn));
            Assert.Equal(sBillNo, oShow.omodel.HBillNo);
            Assert.Equal(new DateTime(2026, 2, 1), oShow.omodel.HDate);
            Assert.Equal(801, oShow.omodel.HMaterID);
            Assert.Equal(6, oShow.omodel.HDeptID);
            Assert.Equal(120, oShow.omodel.HPlanQty);
            Assert.Equal("G1", oShow.omodel.HBatchNo);
            Assert.Equal("成品", oShow.omodel.HStockType);
            Assert.Equal(new DateTime(2026, 2, 9), oShow.omodel.HPlanEndDate);
            Assert.True(oShow.IsExistBillNo(ref sReturn, sBillNo, Add, 0));
            Assert.False(oShow.IsExistBillNo(ref sReturn, sBillNo, Modify, lngID));

            // a modified order replaces its row
            oBill.omodel.HPlanQty = 150;
            // After modify exactly one ICMO row must carry the ID, and it must read back with the
            // new planned quantity of 150.
            Assert.True(oBill.ModifyBill(lngID, ref sReturn));
            Assert.Single(DbTest.QueryK3("select FQty from ICMO where FInterID=" + lngID).Rows);
            Assert.True(oShow.ShowBill(lngID, ref sReturn));
            Assert.Equal(150, oShow.omodel.HPlanQty);

            Assert.True(oShow.DeleteBill(lngID, ref sReturn));
            Assert.False(oShow.ShowBill(lngID, ref sReturn));
        }

        [Fact]
        public void ICMOProcessPlanAndCostObject()
        {
            ClsPub.VersionNum = "12.2";
            ClsSc_ICMOBill_K3 oBill = new ClsSc_ICMOBill_K3();
            string sReturn = "";
            oBill.omodel.HBillNo = DbTest.NewCode("IC");
            oBill.omodel.HDate = new DateTime(2026, 2, 1);
            oBill.omodel.HPlanQty = 40;
            oBill.omodel.HRoutingInterID = 31;
            Assert.True(oBill.AddBill(ref sReturn));
            long lngID = oBill.omodel.HInterID;

            // one plan an order, on the order's routing or the one given
            Assert.True(oBill.ProcessPlanBill_Add(lngID, ref sReturn));
            // The plan must copy the order's planned quantity of 40 and routing 31, with the maker
            // taken from ClsPub.CurUserName, and it must be the only plan for the order.
            DataTable t = DbTest.Query("select HBillNo,HPlanQty,HRoutingID,HMaker from Sc_ProcessPlanBillMain where HICMOInterID=" + lngID);
            Assert.Single(t.Rows);
            Assert.Equal(40, ClsPub.isDoule(t.Rows[0]["HPlanQty"]));
            Assert.Equal(31, ClsPub.isLong(t.Rows[0]["HRoutingID"]));
            Assert.Equal("tester", t.Rows[0]["HMaker"]);
            // A second plan for the same order is refused even with another routing. The message
            // starts and ends with fixed text around the existing plan's bill number.
            Assert.False(oBill.ProcessPlanBill_Add(lngID, 32, ref sReturn));
            Assert.StartsWith("工序计划单，单据号：", sReturn);
            Assert.EndsWith("已生成工序计划单！", sReturn);
            // An ID 1000000 past the order's must get the not-found message.
            Assert.False(oBill.ProcessPlanBill_Add(lngID + 1000000, ref sReturn));
            Assert.Equal("生产任务单不存在！", sReturn);

            // A second AddBill on the same object makes another order. Its plan must take routing
            // 32 given as an argument over the order's own 31.
            Assert.True(oBill.AddBill(ref sReturn));
            Assert.True(oBill.ProcessPlanBill_Add(oBill.omodel.HInterID, 32, ref sReturn));
            Assert.Equal(32, ClsPub.isLong(DbTest.Query("select HRoutingID from Sc_ProcessPlanBillMain where HICMOInterID=" + oBill.omodel.HInterID).Rows[0][0]));

            // the product's cost object, 0 without one
            string sItem = DbTest.NewCode("IT");
            // The new item has no cost object at first, so 0 is expected. A cb_CostObj_Product row
            // with item ID + 5000 then makes that value the result.
            DbTest.RunK3("insert into t_ICItem (FNumber,FName) values ('" + sItem + "','" + sItem + "')");
            long lngItem = ClsPub.isLong(K3Row("select FItemID from t_ICItem where FNumber='" + sItem + "'")[0]);
            Assert.Equal(0, oBill.GetCostObjByHMaterID(lngItem));
            DbTest.RunK3("insert into cb_CostObj_Product (FCostObjID,FProductID) values (" + (lngItem + 5000) + "," + lngItem + ")");
            Assert.Equal(lngItem + 5000, oBill.GetCostObjByHMaterID(lngItem));
        }

        [Fact]
        public void PPBomChangeShowCheckChangeDelete()
        {
            // Three IDs from NextID: the change bill, the production order its lines refer to, and
            // an issue bill against that order.
            long lngID = NextID(), lngICMO = NextID(), lngOut = NextID();
            string sBillNo = DbTest.NewCode("BC"), sReturn = "";
            DbTest.RunK3("insert into PPBomChange (FID,FBillNo,FClassTypeID,FDate,FBillerID) values (" + lngID + ",'" + sBillNo + "',1002502,'2026-03-01',5)");
            // Two change lines for the order's BOM entries 1 and 2: items 901 and 902, units 3 and
            // 4, required quantities 10 and 20, batches C1 and C2.
            DbTest.RunK3("insert into PPBomChangeEntry (FID,FIndex,FICMOInterID,FPPBomEntryID,FItemID,FUnitID,FAuxQtyMust,FBatchNo) values ("
                + lngID + ",1," + lngICMO + ",1,901,3,10,'C1'),(" + lngID + ",2," + lngICMO + ",2,902,4,20,'C2')");
            // a production issue of 6 against the order's second BOM line
            DbTest.RunK3("insert into ICStockBill (FInterID,FBillNo,FTranType) values (" + lngOut + ",'" + sBillNo + "',24)");
            // The issue line takes 6 against BOM entry 2 only, so entry 1 has nothing picked.
            DbTest.RunK3("insert into ICStockBillEntry (FInterID,FEntryID,FQty,FICMOInterID,FPPBomEntryID) values (" + lngOut + ",1,6," + lngICMO + ",2)");

            ClsSc_PPBomChange_K3 oBill = new ClsSc_PPBomChange_K3();
            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            Assert.Equal(sBillNo, oBill.omodel.FBillNo);
            Assert.Equal(new DateTime(2026, 3, 1), oBill.omodel.FDate);
            Assert.Equal(2, oBill.DetailColl.Count);
            Assert.Equal(902, oBill.DetailColl[1].FItemID);
            // The stored FUnitID of 4 comes back through FProductUnitID.
            Assert.Equal(4, oBill.DetailColl[1].FProductUnitID);
            Assert.Equal(20, oBill.DetailColl[1].FAuxQtyMust);
            Assert.Equal("C2", oBill.DetailColl[1].FBatchNo);
            Assert.True(oBill.IsExistBillNo(ref sReturn, sBillNo, Add, 0));
            Assert.False(oBill.IsExistBillNo(ref sReturn, sBillNo, Modify, lngID));

            // Checking must write the biller's ID as checker, flag "1", and today's date as the
            // check date.
            Assert.True(oBill.CheckBill_K3(lngID, ref sReturn));
            DataRow r = K3Row("select FCheckerID,FCheckFlag,FCheckDate from PPBomChange where FID=" + lngID);
            Assert.Equal(oBill.omodel.FBillerID, ClsPub.isLong(r["FCheckerID"]));
            Assert.Equal("1", r["FCheckFlag"]);
            Assert.Equal(DateTime.Today, r["FCheckDate"]);
            // Unchecking must turn FCheckFlag back to "0".
            Assert.True(oBill.AbandonCheck_K3(lngID, ref sReturn));
            Assert.Equal("0", K3Row("select FCheckFlag from PPBomChange where FID=" + lngID)[0]);

            // a change records what was issued; then it can be neither changed again nor unchecked
            Assert.True(oBill.ChangeBill_K3(lngID, ref sReturn));
            // After a change every line is flagged "1" and FAuxQtyPick holds what was issued
            // against its BOM entry: 0 for entry 1 and 6 for entry 2.
            Assert.True(oBill.ShowBill(lngID, ref sReturn));
            Assert.Equal("1", oBill.DetailColl[0].FChangeFlag);
            Assert.Equal(0, oBill.DetailColl[0].FAuxQtyPick);
            Assert.Equal(6, oBill.DetailColl[1].FAuxQtyPick);
            // A second change and an uncheck are both refused, each with its own message.
            Assert.False(oBill.ChangeBill_K3(lngID, ref sReturn));
            Assert.Equal("单据已变更,变更失败！", sReturn);
            Assert.False(oBill.AbandonCheck_K3(lngID, ref sReturn));
            Assert.Equal("单据已变更,反审核单据失败！", sReturn);

            // Deleting must remove the change lines along with the header, so ShowBill fails and
            // no PPBomChangeEntry row keeps the ID.
            Assert.True(oBill.DeleteBill(lngID, ref sReturn));
            Assert.False(oBill.ShowBill(lngID, ref sReturn));
            Assert.Null(K3Row("select FID from PPBomChangeEntry where FID=" + lngID));
        }
    }
}
