/*
 * Reads one property of a WMI class named "Win32_" plus the given table name and returns it as
 * text.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace ProgramUtility.License
{
    public static class SystemInfo
    {
        public static string RunQuery(string TableName, string MethodName)
        {
            ManagementObjectSearcher mos = new ManagementObjectSearcher("Select * from Win32_" + TableName);
            // The first instance whose property reads and converts without throwing wins; each
            // failure shows a message box and moves on, and no success yields "".
            foreach (ManagementObject managementObject in mos.Get())
            {
                try
                {
                    return managementObject[MethodName].ToString();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            return "";
        }
    }
}
