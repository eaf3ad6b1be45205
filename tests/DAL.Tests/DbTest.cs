using System.Data;
using Pub_Class;

// The library keeps the login in statics (ClsPub.CurUserName, VersionNum), as the one-user program does,
// so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DAL.Tests
{
    /// <summary>
    /// Reads the test database straight through the program's own helper, to check what a job wrote.
    /// </summary>
    public static class DbTest
    {
        public static DataTable Query(string sSQL)
        {
            return new SQLHelper.ClsCN().RunProcReturn(sSQL, "t").Tables[0];
        }

        public static DataTable QueryK3(string sSQL)
        {
            return new SQLHelper.ClsCNK3().RunProcReturn(sSQL, "t").Tables[0];
        }

        public static void Run(string sSQL)
        {
            new SQLHelper.ClsCN().RunProc(sSQL);
        }

        public static void RunK3(string sSQL)
        {
            new SQLHelper.ClsCNK3().RunProc(sSQL);
        }

        private static readonly System.Random oRnd = new System.Random();

        /// <summary>
        /// An ID (or numeric code) no other test uses.
        /// </summary>
        public static long NewID()
        {
            lock (oRnd) return oRnd.Next(100000000, 2000000000);
        }

        /// <summary>
        /// A public field of a DAL class or model, for tests that serve several classes.
        /// </summary>
        public static object Field(object o, string sName)
        {
            return o.GetType().GetField(sName).GetValue(o);
        }

        public static long Count(string sTable, string sWhere)
        {
            return ClsPub.isLong(Query("select count(*) from " + sTable + " where " + sWhere).Rows[0][0]);
        }

        /// <summary>
        /// A code no other test uses, so tests may share the database.
        /// </summary>
        public static string NewCode(string sPrefix)
        {
            return sPrefix + System.Guid.NewGuid().ToString("N").Substring(0, 10);
        }
    }
}
