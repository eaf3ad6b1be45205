namespace SQLHelper
{
    /// <summary>
    /// 第二个K3账套数据库（配置文件中的连接串 K32）
    /// </summary>
    public class ClsCNK32 : ClsSqlHelper
    {
        public ClsCNK32()
            : base("K32")
        { }
    }
}
