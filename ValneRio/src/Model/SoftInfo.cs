/*
 * Name and version that identify the host application in every record.
 */
namespace ValneRio.Model
{
    /// <summary>
    /// 软件统一标识
    /// </summary>
    public class SoftInfo
    {
        public string soft_name { get; set; } = "";
        public string soft_version { get; set; } = "";
    }
}
