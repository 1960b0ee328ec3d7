// A stand-in for the LicAuth10 licence assembly: the name of one licensed feature.
using System;

namespace LicAuth10
{
    public class LicenseLabel
    {
        public Int32 Slot { get; set; }

        public UInt32 Value { get; set; }

        public String Label { get; set; }

        public String Group { get; set; }
    }
}
