using System;

namespace PelsaVan.OrgData
{
    /// <summary>
    /// 组织机构：一个设计档（profile）数据库中的那一个组织（ProfileInfo 是它在设计档列表中的一行）
    /// </summary>
    public class Organization
    {
        /// <summary>
        /// 设计档数据库文件名（不含扩展名），ProfileInfo.Guid
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 组织编号 "001" 到 "999"
        /// </summary>
        public string OrgID { get; set; }

        public string OrgName { get; set; }

        public string OrgNote { get; set; }

        public DateTime OrgCreateTime { get; set; }

        /// <summary>
        /// 组织数据库版本
        /// </summary>
        public int OrgVersion { get; set; }

        /// <summary>
        /// 设定进度，新建时为 "0"
        /// </summary>
        public string OrgStep { get; set; }

        /// <summary>
        /// 最后修改（完成）日期，未设定时为 null
        /// </summary>
        public DateTime? FinishDate { get; set; }

        /// <summary>
        /// 组织应有的人数
        /// </summary>
        public int OrgMembership { get; set; }
    }
}
