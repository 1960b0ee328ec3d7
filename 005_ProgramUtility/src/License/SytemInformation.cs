/*
 * Collects board, disk, video, BIOS and operating-system identifiers into the struct's private
 * fields through eight separate SystemInfo.RunQuery calls.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace ProgramUtility.License
{
    public struct SytemInformation
    {
        string BaseBoardProduct;

        string BaseBoardManufacturer;

        string DiskDriveSignature;

        string VideoControllerCaption;

        string PhysicalMediaSerialNumber;

        string BIOSVersion;

        string OperatingSystemSerialNumber;

        string OperationSystemLabel;

        /// <summary>
        /// A field whose query finds no instance, or whose every instance fails, is set to "" and
        /// message boxes may appear. Because this is a struct, only the instance called on is
        /// filled, so calling it on a copy leaves the original unchanged.
        /// </summary>
        public void FillStruct()
        {
            BaseBoardProduct = SystemInfo.RunQuery("BaseBoard", "Product");
            BaseBoardManufacturer = SystemInfo.RunQuery("BaseBoard", "Manufacturer");
            DiskDriveSignature = SystemInfo.RunQuery("DiskDrive", "Signature");
            VideoControllerCaption = SystemInfo.RunQuery("VideoController", "Caption");
            PhysicalMediaSerialNumber = SystemInfo.RunQuery("PhysicalMedia", "SerialNumber");
            BIOSVersion = SystemInfo.RunQuery("BIOS", "Version");
            OperatingSystemSerialNumber = SystemInfo.RunQuery("OperatingSystem", "SerialNumber");
            OperationSystemLabel = SystemInfo.RunQuery("OperatingSystem", "Name");
        }

        public void FillStructFromString()
        { 
        
        }
        
        public void SaveStructToString()
        { 
        
        }

        private string ChangeData(string s)
        {
            return "";
        }
    }
}
