// A stand-in for the LicAuth10 licence assembly: the decoder of licence codes. The real
// decoding is not to be had, so this stand-in refuses every code and grants nothing.
using System;

namespace LicAuth10
{
    public static class LicenseCode
    {
        /// <summary>
        /// Decodes a licence code typed by the user. Always refuses: returns false and no data.
        /// </summary>
        public static bool TryDecode(String code, out LicenseData data)
        {
            data = null;
            return false;
        }
    }
}
