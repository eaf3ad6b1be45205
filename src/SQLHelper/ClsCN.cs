namespace SQLHelper
{
    /// <summary>
    /// 本系统数据库（配置文件中的连接串 HDB）
    /// </summary>
    public class ClsCN : ClsSqlHelper
    {
        public ClsCN()
            : base("HDB")
        { }
    }
}
