/*
 * Holds queued records and the fill threshold. A bucket of one or less makes every add count as
 * full, because Count is at least one after an add.
 */
using System.Collections.Generic;

namespace ValneRio.Model
{
    public class CollectBatchInfo
    {
        public List<CollectInfo> collect_infos = new List<CollectInfo>();

        private int bucket = 5;

        public bool IsFill()
        {
            return collect_infos.Count >= bucket;
        }

        /// <summary>
        /// Shallow copy: a new list holding the same record objects, with the same threshold.
        /// </summary>
        public CollectBatchInfo Clone()
        {
            CollectBatchInfo info = new CollectBatchInfo();
            info.bucket = this.bucket;
            info.collect_infos.AddRange(this.collect_infos);
            return info;
        }

        /// <summary>
        /// 设置桶数量
        /// </summary>
        /// <param name="bucket"></param>
        public void SetBucket(int bucket)
        {
            this.bucket = bucket;
        }
    }
}
