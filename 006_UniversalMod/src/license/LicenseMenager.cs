using System;
using System.Collections.Generic;
using LicAuth10;

namespace UniversalMod.license
{
    /// <summary>
    /// Holds the licences of the program and answers whether a feature is licensed. A licence
    /// grants label L when (flags[L.Slot] &amp; L.Value) == L.Value, for its own dongle key or
    /// for every key (11111), until Expire unless it is permanent.
    /// </summary>
    public class LicenseMenager
    {
        /// <summary>
        /// Key of a licence that holds for every dongle.
        /// </summary>
        public const Int32 AllKeys = 11111;

        private static LicenseMenager current;

        private List<LicenseData> licenses = new List<LicenseData>();
        private List<LicenseLabel> labels = new List<LicenseLabel>();

        public static LicenseMenager Current
        {
            get
            {
                if (current == null)
                {
                    current = new LicenseMenager();
                }
                return current;
            }
        }

        public List<LicenseData> Licenses
        {
            get { return licenses; }
        }

        public List<LicenseLabel> Labels
        {
            get { return labels; }
        }

        /// <summary>
        /// Decodes the code through LicAuth10 and keeps the licence; false when the code is refused.
        /// </summary>
        public bool AddLicense(String code)
        {
            LicenseData data;
            if (!LicenseCode.TryDecode(code, out data))
            {
                return false;
            }
            licenses.Add(data);
            return true;
        }

        /// <summary>
        /// True when a licence in force for the key (or for every key) has every bit of value in
        /// its flags slot.
        /// </summary>
        public bool IsValid(int slot, int value, int key)
        {
            foreach (LicenseData ld in licenses)
            {
                if (ld.key != key && ld.key != AllKeys)
                    continue;
                if (GetStatus(ld) == LicenseStatus.ERROR)
                    continue;
                if (ld.flags == null || slot < 0 || slot >= ld.flags.Length)
                    continue;
                if ((ld.flags[slot] & (UInt32)value) == (UInt32)value)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The worst status of all licences (OK, WARNING within 7 days of expiry, ERROR when
        /// expired); NOLICENSE when there is none.
        /// </summary>
        public LicenseStatus GlobalStatus
        {
            get
            {
                if (licenses.Count == 0)
                {
                    return LicenseStatus.NOLICENSE;
                }
                LicenseStatus status = LicenseStatus.OK;
                foreach (LicenseData ld in licenses)
                {
                    LicenseStatus ldStatus = GetStatus(ld);
                    if (ldStatus > status)
                    {
                        status = ldStatus;
                    }
                }
                return status;
            }
        }

        /// <summary>
        /// Status of one licence, as the licence screen colours it.
        /// </summary>
        private static LicenseStatus GetStatus(LicenseData ld)
        {
            LicenseStatus status = LicenseStatus.OK;
            if (!ld.IsPermanent)
            {
                DateTime alertTime = DateTime.Now.Add(TimeSpan.FromDays(7));
                if ((ld.Expire > DateTime.Now) && (ld.Expire < alertTime))
                {
                    status = LicenseStatus.WARNING;
                }
                if (ld.Expire < DateTime.Now)
                {
                    status = LicenseStatus.ERROR;
                }
            }
            return status;
        }
    }
}
