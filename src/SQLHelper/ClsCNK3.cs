namespace SQLHelper
{
    /// <summary>
    /// K3账套数据库（配置文件中的连接串 K3）
    /// </summary>
    public class ClsCNK3 : ClsSqlHelper
    {
        public ClsCNK3()
            : base("K3")
        { }
    }
}
