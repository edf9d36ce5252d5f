namespace ValneRio.Model
{
    /// <summary>
    /// 统计单个信息
    /// </summary>
    public class CollectInfo
    {
        /// <summary>
        /// 软件统一标识
        /// </summary>
        public SoftInfo soft_info;
        /// <summary>
        /// 用户信息
        /// </summary>
        public UserInfo user_info;
        /// <summary>
        /// 软件统计操作信息
        /// </summary>
        public OperatorInfo operator_info;
        /// <summary>
        /// 软件局部标识 区分软件某次启动不同窗口之间的联系
        /// </summary>
        public string guid = "";
    }
}
