/*
 * Holds two shared int values, a creator code and the previous programming date, and can copy
 * itself through ICloneable.
 */
using System;

namespace PelsaVan.OrgData
{
    /// <summary>
    /// 公共信息
    /// </summary>
    public class PublicInfo:ICloneable
    {
        private int createdBy;
        /// <summary>
        /// 代表，那个客户的软件创建
        /// </summary>
        public int CreatedBy
        {
            get { return createdBy; }
            set { createdBy = value; }
        }
        /// <summary>
        /// Copies both fields into a new instance; since both are ints, the copy shares no state
        /// with the original and later edits to either stay separate.
        /// </summary>
        public object Clone()
        {
            PublicInfo temp = new PublicInfo()
            {
                CreatedBy = this.CreatedBy,
                PreProgramDate = this.PreProgramDate,
            };
            return temp;
        }
        /// <summary>
        /// 上一次编程的日期yyyymmdd
        /// </summary>
        private int preProgramDate;
        /// <summary>
        /// 上一次编程的日期yyyymmdd
        /// </summary>
        public int PreProgramDate
        {
            get { return preProgramDate; }
            set { preProgramDate = value; }
        }
    }
}
