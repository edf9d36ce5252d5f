/*
 * User and tenant details attached to each record after Login. Every field defaults to empty.
 */
namespace ValneRio.Model
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public class UserInfo
    {
        public string user_id { get; set; } = "";
        public string user_name { get; set; } = "";
        public string tenant_id { get; set; } = "";
        public string tenant_name { get; set; } = "";
        public string mobile { get; set; } = "";
    }
}
