/*
 * Shared helpers and process-wide state. The converters turn database or UI values into numbers,
 * booleans, dates and strings without throwing, and map null and DBNull to 0, false,
 * DateTime.MinValue or an empty string. The server helpers each create a fresh ClsCN, which reads
 * the clock, fetches a new bill ID or bill number through stored procedures, or writes a log row.
 * The static fields are shared by every caller, and sExeReturnInfo is overwritten by each call
 * that passes it by ref.
 */
using System;
using System.Data;

namespace Pub_Class
{
    /// <summary>
    /// 公共函数与全局信息
    /// </summary>
    public static class ClsPub
    {
        /// <summary>
        /// 最近一次数据库操作的返回信息
        /// </summary>
        public static string sExeReturnInfo = "";
        /// <summary>
        /// 当前登录用户名
        /// </summary>
        public static string CurUserName = "";
        /// <summary>
        /// K3 版本号，"12.1" 或 "12.2"，登录时设置
        /// </summary>
        public static string VersionNum = "";

        /// <summary>
        /// 单据状态
        /// </summary>
        public enum Enum_BillStatus
        {
            eBillStatus_Add,
            eBillStatus_Modify
        }

        /// <summary>
        /// 选择窗体的返回标志
        /// </summary>
        public enum Enum_OKTag
        {
            OK,
            Cancel
        }

        public static long isLong(object oValue)
        {
            long lngValue;
            if (oValue == null || oValue == DBNull.Value)
                return 0;
            // Text that is not an integer, such as "12.7", falls back to the double parser and is
            // truncated toward zero, so 12.7 gives 12 and "abc" gives 0.
            if (long.TryParse(oValue.ToString().Trim(), out lngValue))
                return lngValue;
            return (long)isDoule(oValue);
        }

        public static int isInt(object oValue)
        {
            return (int)isLong(oValue);
        }

        public static double isDoule(object oValue)
        {
            double dValue;
            if (oValue == null || oValue == DBNull.Value)
                return 0;
            // Parsing follows the current culture's number format, and text that does not parse
            // gives 0, the same as null.
            if (double.TryParse(oValue.ToString().Trim(), out dValue))
                return dValue;
            return 0;
        }

        public static Single isSingle(object oValue)
        {
            return (Single)isDoule(oValue);
        }

        public static bool isBool(object oValue)
        {
            bool bValue;
            if (oValue == null || oValue == DBNull.Value)
                return false;
            if (bool.TryParse(oValue.ToString().Trim(), out bValue))
                return bValue;
            // Text other than true/false is read as a number, so "1" gives true, while "0" and
            // unparseable text give false.
            return isDoule(oValue) != 0;
        }

        /// <summary>
        /// 转为日期；空值或非日期为 DateTime.MinValue
        /// </summary>
        public static DateTime isDate(object oValue)
        {
            DateTime dValue;
            if (oValue == null || oValue == DBNull.Value)
                return DateTime.MinValue;
            // A real DateTime is returned directly, which skips the ToString/TryParse round trip
            // that would drop fractions of a second.
            if (oValue is DateTime)
                return (DateTime)oValue;
            if (DateTime.TryParse(oValue.ToString().Trim(), out dValue))
                return dValue;
            return DateTime.MinValue;
        }

        public static string isStrNull(object oValue)
        {
            if (oValue == null || oValue == DBNull.Value)
                return "";
            return oValue.ToString();
        }

        /// <summary>
        /// 布尔值转为SQL中的 1/0
        /// </summary>
        public static string BoolToString(bool bValue)
        {
            return bValue ? "1" : "0";
        }

        /// <summary>
        /// 服务器当前日期时间
        /// </summary>
        public static string GetServerDate()
        {
            // A negative type selects date plus time.
            return GetServerDate(-1);
        }

        /// <summary>
        /// 服务器日期：iType 小于0 为日期加时间，否则只有日期
        /// </summary>
        public static string GetServerDate(int iType)
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            DataSet Ds = oCn.RunProcReturn("select getdate() as HDate", "HDate");
            DateTime dDate = isDate(Ds.Tables[0].Rows[0]["HDate"]);
            // The text is formatted with the client's culture. An iType of 0 or more keeps only
            // the date part.
            return iType < 0 ? dDate.ToString() : dDate.ToShortDateString();
        }

        /// <summary>
        /// 取新单据内码
        /// </summary>
        public static long CreateBillID(string sBillType, ref string sReturn)
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // The procedure runs once per call and the ID is read from column HInterID of its
            // first row. On a database error sReturn gets the message and the exception
            // propagates.
            DataSet Ds = oCn.RunProcReturn("exec h_p_Xt_CreateBillID @HBillType", "Xt_BillID", ref sReturn, oCn.CreatePara("@HBillType", sBillType));
            return isLong(Ds.Tables[0].Rows[0]["HInterID"]);
        }

        /// <summary>
        /// 取新单据号；bSave 为真时占用该号，否则只预览下一个号
        /// </summary>
        public static string CreateBillCode(string sBillType, ref string sReturn, bool bSave)
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // bSave is sent to @HSave as 1 or 0.
            DataSet Ds = oCn.RunProcReturn("exec h_p_Xt_CreateBillCode @HBillType,@HSave", "Xt_BillCode", ref sReturn, oCn.CreatePara("@HBillType", sBillType), oCn.CreatePara("@HSave", bSave ? 1 : 0));
            return isStrNull(Ds.Tables[0].Rows[0]["HBillNo"]);
        }

        /// <summary>
        /// 写操作日志
        /// </summary>
        public static void Add_Log(string sModule, string sText, string sUser)
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // HDate takes the database's own getdate(). A failed insert leaves its error text in
            // the shared sExeReturnInfo before the exception propagates.
            oCn.RunProc("insert into Xt_Log (HModule,HText,HUser,HDate) values(@HModule,@HText,@HUser,getdate())", ref sExeReturnInfo, oCn.CreatePara("@HModule", sModule), oCn.CreatePara("@HText", sText), oCn.CreatePara("@HUser", sUser));
        }
    }
}
