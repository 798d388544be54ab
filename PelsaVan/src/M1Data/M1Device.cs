/*
 * Plain data holders with no behaviour: Device groups an Organization, a Member list and an
 * integer type ID, while M1DeviceType holds a string member ID, a type ID and a wait time,
 * unlinked and unchecked.
 */
using System.Collections.Generic;
using PelsaVan.OrgData;

namespace PelsaVan.M1Data
{
    public class Device
    {
        private Organization _OrgEntiyy;

        public Organization OrgEntiyy
        {
            get { return _OrgEntiyy; }
            set { _OrgEntiyy = value; }
        }

        private List<Member> _AllMembers;

        /// <summary>
        /// Returns the stored list itself, not a copy, so changes through it are shared; it stays
        /// null until set.
        /// </summary>
        public List<Member> AllMembers
        {
            get { return _AllMembers; }
            set { _AllMembers = value; }
        }
        //设备类型
        int _DeviceTypeID;

        public int DeviceTypeID
        {
            get { return _DeviceTypeID; }
            set { _DeviceTypeID = value; }
        }
    }

    public class M1DeviceType
    {
        string _MemberID;

        public string MemberID
        {
            get { return _MemberID; }
            set { _MemberID = value; }
        }

        int _DeviceTypeID;

        public int DeviceTypeID
        {
            get { return _DeviceTypeID; }
            set { _DeviceTypeID = value; }
        }

        int _WaitTime;

        /// <summary>
        /// No unit or range is enforced here; the value reads 0 until assigned.
        /// </summary>
        public int WaitTime
        {
            get { return _WaitTime; }
            set { _WaitTime = value; }
        }

    }

}
