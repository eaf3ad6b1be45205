/*
 * Database access through named connection strings. Each statement or query normally opens its own
 * connection and disposes it in finally. BeginTran keeps one connection and transaction on the
 * object and registers it in a per-thread map keyed by connection string. Other helpers on the
 * same thread and string, such as a new ClsCN made inside ClsPub, find it through TranHolder and
 * run on its connection and transaction. Commit or RollBack ends it through EndTran, which drops
 * the map entry and disposes the connection. Errors are copied into sReturn and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace SQLHelper
{
    /// <summary>
    /// 数据库访问：连接串按名称取自配置文件的 connectionStrings，提供者由 DbProviderFactories 给出。
    /// BeginTran 之后的语句都在该事务中执行，直到 Commit 或 RollBack；同一线程中连接串相同而没有自己事务的对象，
    /// 其语句也加入该事务。
    /// </summary>
    public class ClsSqlHelper
    {
        /// <summary>
        /// The factory and connection string are fixed at construction; a different database needs
        /// a different helper.
        /// </summary>
        private DbProviderFactory oFactory;
        private string sConnectionString;
        /// <summary>
        /// Non-null only between BeginTran and Commit or RollBack; TranHolder uses oTransaction to
        /// tell whether this object holds a transaction.
        /// </summary>
        private DbConnection oConnection;
        private DbTransaction oTransaction;
        // 本线程中各连接串上开着事务的对象
        [ThreadStatic]
        private static Dictionary<string, ClsSqlHelper> oOpenTrans;

        public ClsSqlHelper(string sConnectionName)
        {
            // A name missing from connectionStrings fails here, before any connection is
            // attempted.
            ConnectionStringSettings oSetting = ConfigurationManager.ConnectionStrings[sConnectionName];
            if (oSetting == null)
                throw new ConfigurationErrorsException("配置文件中没有连接串：" + sConnectionName);
            oFactory = DbProviderFactories.GetFactory(oSetting.ProviderName);
            sConnectionString = oSetting.ConnectionString;
        }

        /// <summary>
        /// 开始事务
        /// </summary>
        public void BeginTran()
        {
            oConnection = OpenConnection();
            oTransaction = oConnection.BeginTransaction();
            // A ThreadStatic field gets no initializer on other threads, so each thread's map is
            // created on that thread's first BeginTran.
            if (oOpenTrans == null)
                oOpenTrans = new Dictionary<string, ClsSqlHelper>();
            // Only the first open transaction per connection string is registered. A second
            // helper's own transaction stays private to it and does not take over the entry.
            if (!oOpenTrans.ContainsKey(sConnectionString))
                oOpenTrans[sConnectionString] = this;
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public void Commit()
        {
            // Without BeginTran there is nothing to commit, and EndTran only resets state.
            if (oTransaction != null)
                oTransaction.Commit();
            EndTran();
        }

        /// <summary>
        /// 回滚事务；没有事务时什么也不做
        /// </summary>
        public void RollBack()
        {
            try
            {
                // The Connection check skips Rollback once the transaction has already completed.
                // The finally block still releases the connection either way.
                if (oTransaction != null && oTransaction.Connection != null)
                    oTransaction.Rollback();
            }
            finally
            {
                EndTran();
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        public bool RunProc(string sSQL)
        {
            string sReturn = "";
            return RunProc(sSQL, ref sReturn);
        }

        /// <summary>
        /// 执行SQL语句；出错时 sReturn 带回错误信息，异常照样抛出
        /// </summary>
        public bool RunProc(string sSQL, ref string sReturn)
        {
            return RunProc(sSQL, ref sReturn, new DbParameter[0]);
        }

        /// <summary>
        /// 执行带参数的SQL语句
        /// </summary>
        public bool RunProc(string sSQL, ref string sReturn, params DbParameter[] oParas)
        {
            // A borrowed connection belongs to the transaction holder and is left open. Only a
            // connection opened for this single call is disposed in finally.
            ClsSqlHelper oTran = TranHolder();
            DbConnection oCn = oTran != null ? oTran.oConnection : OpenConnection();
            try
            {
                using (DbCommand oCmd = CreateCommand(oCn, oTran, sSQL, oParas))
                {
                    oCmd.ExecuteNonQuery();
                }
                sReturn = "";
                return true;
            }
            catch (Exception ex)
            {
                // The message goes to the caller's ref string before the rethrow, so the caller
                // gets both the text and the exception.
                sReturn = ex.Message;
                throw;
            }
            finally
            {
                if (oTran == null)
                    oCn.Dispose();
            }
        }

        /// <summary>
        /// 执行查询，返回数据集
        /// </summary>
        public DataSet RunProcReturn(string sSQL, string sTableName)
        {
            string sReturn = "";
            return RunProcReturn(sSQL, sTableName, ref sReturn);
        }

        /// <summary>
        /// 执行查询，返回数据集；出错时 sReturn 带回错误信息，异常照样抛出
        /// </summary>
        public DataSet RunProcReturn(string sSQL, string sTableName, ref string sReturn)
        {
            return RunProcReturn(sSQL, sTableName, ref sReturn, new DbParameter[0]);
        }

        /// <summary>
        /// 执行带参数的查询，返回数据集
        /// </summary>
        public DataSet RunProcReturn(string sSQL, string sTableName, ref string sReturn, params DbParameter[] oParas)
        {
            ClsSqlHelper oTran = TranHolder();
            DbConnection oCn = oTran != null ? oTran.oConnection : OpenConnection();
            try
            {
                DataSet Ds = new DataSet();
                using (DbCommand oCmd = CreateCommand(oCn, oTran, sSQL, oParas))
                using (DbDataAdapter oAdapter = oFactory.CreateDataAdapter())
                {
                    // The command already carries any transaction, so Fill runs inside it.
                    oAdapter.SelectCommand = oCmd;
                    // 未给表名时用默认表名 Table（Fill 不接受空表名）
                    oAdapter.Fill(Ds, string.IsNullOrEmpty(sTableName) ? "Table" : sTableName);
                }
                sReturn = "";
                return Ds;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
                throw;
            }
            finally
            {
                if (oTran == null)
                    oCn.Dispose();
            }
        }

        /// <summary>
        /// 生成命令参数，名称如 @HItemID
        /// </summary>
        public DbParameter CreatePara(string sName, object oValue)
        {
            DbParameter oPara = oFactory.CreateParameter();
            oPara.ParameterName = sName;
            // A null value becomes DBNull.Value so the parameter is sent as SQL NULL.
            oPara.Value = oValue ?? DBNull.Value;
            return oPara;
        }

        private DbConnection OpenConnection()
        {
            DbConnection oCn = oFactory.CreateConnection();
            oCn.ConnectionString = sConnectionString;
            oCn.Open();
            return oCn;
        }

        /// <summary>
        /// 语句所在事务的持有者：自己，或本线程中同一连接串上开着事务的另一对象；没有时为 null
        /// </summary>
        private ClsSqlHelper TranHolder()
        {
            ClsSqlHelper oHolder = null;
            // An object's own transaction takes precedence over one registered by another helper.
            if (oTransaction != null)
                return this;
            // The map is null on a thread that never called BeginTran, which means there is no
            // holder.
            if (oOpenTrans != null)
                oOpenTrans.TryGetValue(sConnectionString, out oHolder);
            return oHolder;
        }

        private DbCommand CreateCommand(DbConnection oCn, ClsSqlHelper oTran, string sSQL, DbParameter[] oParas)
        {
            DbCommand oCmd = oCn.CreateCommand();
            oCmd.CommandText = sSQL;
            // A command on a borrowed connection must carry that connection's transaction.
            oCmd.Transaction = oTran != null ? oTran.oTransaction : null;
            oCmd.Parameters.AddRange(oParas);
            return oCmd;
        }

        private void EndTran()
        {
            ClsSqlHelper oHolder;
            // Only the registered holder removes the entry, so ending an unregistered transaction
            // leaves another helper's entry in place.
            if (oOpenTrans != null && oOpenTrans.TryGetValue(sConnectionString, out oHolder) && oHolder == this)
                oOpenTrans.Remove(sConnectionString);
            // Clearing both fields makes later calls on this object open their own connections
            // again.
            oTransaction = null;
            if (oConnection != null)
                oConnection.Dispose();
            oConnection = null;
        }
    }
}
