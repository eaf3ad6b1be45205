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

        /// <summary>
        /// A code no other test uses, so tests may share the database.
        /// </summary>
        public static string NewCode(string sPrefix)
        {
            return sPrefix + System.Guid.NewGuid().ToString("N").Substring(0, 10);
        }
    }
}
