using System;

namespace WormholeThingie
{
    // One unknown space system, as read from wspace.txt. Systems compare by name, so that
    // WsList.BinarySearch finds them in the name-sorted list.
    class WSpaceInfo : IComparable<WSpaceInfo>
    {
        public String Name;
        public String SystemID;
        public String ConstellationID;
        public String RegionID;
        public long Class;
        public String Anomaly;

        public int CompareTo(WSpaceInfo Other)
        {
            return String.CompareOrdinal(Name, Other.Name);
        }
    }
}
