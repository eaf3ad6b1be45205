/*
 * Walks the unit class through a parent and a child: add, lookup by code and by ID, the parent
 * losing its leaf mark, the code check, a renaming modify that carries the child's code along, and
 * delete, child first.
 */
using Pub_Class;
using Xunit;

namespace DAL.Tests
{
    public class GyUnitTests
    {
        [Fact]
        public void AddModifyFindAndDeleteUnits()
        {
            ClsPub.CurUserName = "tester";
            string sParent = DbTest.NewCode("U");
            ClsGy_Unit_Ctl oCtl = new ClsGy_Unit_Ctl();
            oCtl.oModel.HNumber = sParent;
            oCtl.oModel.HName = "箱" + sParent;
            oCtl.oModel.HEndFlag = true;
            oCtl.oModel.HRate = 12;
            oCtl.oModel.HStandard = true;
            Assert.True(oCtl.AddNew());

            ClsGy_Unit_View oView = new ClsGy_Unit_View();
            Assert.True(oView.GetInfoByNumber(sParent));
            // Rate and standard flag come back as saved; the parent's ID keys the later steps.
            long lngParent = oView.omodel.HItemID;
            Assert.Equal(12f, oView.omodel.HRate);
            Assert.True(oView.omodel.HStandard);

            ClsGy_Unit_Ctl oChild = new ClsGy_Unit_Ctl();
            oChild.oModel.HNumber = sParent + ".01";
            oChild.oModel.HName = "盒" + sParent;
            oChild.oModel.HParentID = lngParent;
            oChild.oModel.HLevel = 2;
            oChild.oModel.HEndFlag = true;
            Assert.True(oChild.AddNew());
            Assert.True(oView.GetInfoByID(lngParent));
            Assert.False(oView.omodel.HEndFlag);

            // a taken code is found, a free one is not
            Assert.True(oCtl.HavParentCode(sParent, 0));
            Assert.False(oCtl.HavParentCode(sParent, lngParent));

            // the parent's new code carries its child along
            string sNew = DbTest.NewCode("V");
            // The controller takes the view's loaded model, so the modify writes every field as
            // found with only the code changed; HOldNumber gives it the old code.
            oCtl.oModel = oView.omodel;
            oCtl.oModel.HNumber = sNew;
            oCtl.HOldNumber = sParent;
            Assert.True(oCtl.ModifyByID(lngParent));
            // The child is found by name, since its code has changed with the parent's.
            Assert.True(oView.GetInfoByName("盒" + sParent));
            Assert.Equal(sNew + ".01", oView.omodel.HNumber);
            Assert.True(oView.GetInfoByNumber(sNew));
            Assert.False(oView.GetInfoByNumber(sParent));

            Assert.True(oCtl.DeleteByNumber(sNew + ".01"));
            Assert.True(oCtl.DeleteByID(lngParent));
            Assert.False(oView.GetInfoByID(lngParent));
        }
    }
}
