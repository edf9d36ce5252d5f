/*
 * Describes one recorded action: a type name, optional module, data, extra and comment fields, and
 * a creation time in Unix seconds.
 */
using System;

namespace ValneRio.Model
{
    /// <summary>
    /// 统计分类
    /// </summary>
    public enum CollectType
    {
        Init,  //统计开始
        Login, //软件登录
        Click, //软件内部某个按钮的点击统计
        Stay,  //统计模块的使用时间
        Dump,  //软件崩溃的dump收集
        Exit,  //软件退出

        Crash  //软件未收集的崩溃信息
    }

    /// <summary>
    /// 操作信息
    /// </summary>
    public class OperatorInfo
    {
        /// <summary>
        /// 统计类型
        /// </summary>
        public string type { get; set; } = "";

        /// <summary>
        /// 统计的模块分类  eg: download
        /// </summary>
        public string modules { get; set; } = "";
        /// <summary>
        /// 统计时间
        /// </summary>
        public string time_stamp { get; set; } = "";

        /// <summary>
        /// 统计数据
        /// </summary>
        public string data { get; set; } = "";
        public string ext1 { get; set; } = "";
        public string ext2 { get; set; } = "";
        public string ext3 { get; set; } = "";
        public string comment { get; set; } = "";

        public OperatorInfo(CollectType type)
        {
            // Enum values are sent by name, so CollectType.Stay becomes Stay.
            this.type = type.ToString();
            this.time_stamp = GetTimeStamp();
        }

        /// <summary>
        /// Used by Collect.Custom, so any caller-chosen type string passes through unchanged.
        /// </summary>
        public OperatorInfo(string type)
        {
            this.type = type;
            this.time_stamp = GetTimeStamp();
        }

        private string GetTimeStamp()
        {
            TimeSpan t = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Rounded to whole seconds since the Unix epoch in UTC.
            return Convert.ToInt64(t.TotalSeconds).ToString();
        }
    }
}
