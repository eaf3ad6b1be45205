/*
 * Adds one unit of measure through the unit control object, reads it back by its code with the
 * unit view and prints it.
 */
using System;
using DAL;
using Pub_Class;

namespace UnitExample
{
    /// <summary>
    /// 示例：经配置文件连接数据库，新增一个计量单位并读回
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            ClsPub.CurUserName = "example";
            // The code is EX plus the time as hour, minute, second: 14:05:09 gives EX140509, so
            // runs in different seconds use different codes.
            string sNumber = "EX" + DateTime.Now.ToString("HHmmss");

            ClsGy_Unit_Ctl oCtl = new ClsGy_Unit_Ctl();
            oCtl.oModel.HNumber = sNumber;
            oCtl.oModel.HName = "千克";
            oCtl.oModel.HEndFlag = true;
            oCtl.oModel.HRate = 1;
            oCtl.oModel.HStandard = true;
            oCtl.AddNew();

            ClsGy_Unit_View oView = new ClsGy_Unit_View();
            if (oView.GetInfoByNumber(sNumber))
                Console.WriteLine("计量单位 " + oView.omodel.HItemID + " " + oView.omodel.HNumber + " " + oView.omodel.HName + " 换算率 " + oView.omodel.HRate);
            else
                Console.WriteLine("没有找到计量单位 " + sNumber);
        }
    }
}
