// A stand-in for the LicAuth10 licence assembly: the data of one decoded licence.
using System;

namespace LicAuth10
{
    public class LicenseData
    {
        /// <summary>
        /// Licensed features: label L is granted when (flags[L.Slot] &amp; L.Value) == L.Value.
        /// </summary>
        public UInt32[] flags = new UInt32[0];

        /// <summary>
        /// Dongle serial number the licence is for; 11111 stands for every dongle.
        /// </summary>
        public Int32 key;

        public bool IsPermanent { get; set; }

        public DateTime Expire { get; set; }
    }
}
