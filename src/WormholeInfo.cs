using System;

namespace WormholeThingie
{
    // One wormhole type, as read from five lines of wh.txt.
    class WormholeInfo
    {
        public String Name;
        public long TargetSystemClass;
        public long MaxStabilityWindow;
        public long MaxMassCapacity;
        public long MassRegeneration;
        public long MaxJumpableMass;
    }
}
