/*
 * Reads machine-specific values through WMI (System.Management) and keeps the management objects
 * it finds in fields so later reads reuse them. The WMI class names, object paths and property
 * names are held as byte arrays, and convertToString turns them into text at each use. Each
 * instance property finds its object on first read, returns one property value as a string, and
 * wraps any failure in an ApplicationException. Dispose releases whichever cached objects were
 * created, and the finalizer leaves them alone.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Management;

namespace solmerel.NET.Security{
    /// <summary>
    /// Provides some permanent static information.
    /// </summary>
    public sealed class UniqueManagementInformation : IDisposable{
        /// <summary>
        /// Returns installation drive letter name.
        /// </summary>
        public static string RootDriveLetter{
            // Takes the first two characters of the startup path's root and lowercases them, so a
            // root of "C:\" gives "c:". LogicalDiskID compares against the uppercased form.
            get{ return System.IO.Directory.GetDirectoryRoot(Application.StartupPath).Substring(0, 2).ToLower(); }
        }

        #region byte arrays
        /// <summary>
        /// These arrays are never used directly; each is passed through convertToString wherever a
        /// path or property name is needed.
        /// </summary>
        private byte[] processorDeviceByteArray 
            = new byte[] { 119, 105, 110, 51, 50, 95, 112, 114, 111, 99, 101, 115, 115, 111, 114, 46, 100, 101, 118,
                105, 99, 101, 105, 100, 61, 34, 67, 80, 85, 48, 34 };//win32_processor.deviceid="CPU0"

        private byte[] processorIDByteArray 
            = new byte[] { 80, 114, 111, 99, 101, 115, 115, 111, 114, 73, 100 };//ProcessorID

        private byte[] operatingSystemByteArray 
            = new byte[] { 87, 105, 110, 51, 50, 95, 79, 112, 101, 114, 97, 116, 105, 110, 103, 83, 121, 115, 116,
                                101, 109 };//Win32_OperatingSystem

        private byte[] installDateByteArray 
            = new byte[] { 73, 110, 115, 116, 97, 108, 108, 68, 97, 116, 101 };//InstallDate

        private byte[] logicalDiskByteArray 
            = new byte[] { 87, 105, 110, 51, 50, 95, 76, 111, 103, 105, 99, 97, 108, 68, 105, 115, 107 };//Win32_LogicalDisk

        private byte[] deviceIDByteArray 
            = new byte[] { 68, 101, 118, 105, 99, 101, 73, 68 };//DeviceID

        private byte[] volumeSerialNumberByteArray 
            = new byte[] { 86, 111, 108, 117, 109, 101, 83, 101, 114, 105, 97, 108, 78, 117, 109, 98, 101, 114 };//VolumeSerialNumber
        #endregion

        /// <summary>
        /// Each cached object stays null until its property is first read, and Dispose releases
        /// only the ones that are non-null.
        /// </summary>
        private System.Management.ManagementObject processorMngObject;
        private System.Management.ManagementObject operatingSystemMngObject;
        private System.Management.ManagementObject logicalDiskMngObject;

        /// <summary>
        /// Returns CPU ID information.
        /// </summary>
        public string ProcessorID{
            get{
                try{
                    if(processorMngObject == null){
                        // The object is created once from the converted path and reused on later
                        // reads.
                        processorMngObject = new ManagementObject(convertToString(processorDeviceByteArray));
                    }
                    // The property value is cast to string, so a value of another type throws
                    // InvalidCastException, which the catch below wraps.
                    return (string)processorMngObject[convertToString(processorIDByteArray)];
                }
                catch(Exception exc){
                    // Every failure, including object creation or lookup, surfaces as this one
                    // exception type, with the cause kept as the inner exception.
                    throw new ApplicationException("Windows Management Information could not be retrieved!", exc);
                }
            }
        }

        /// <summary>
        /// Returns Windows installation date.
        /// </summary>
        public string WindowsInstallDate{
            get{
                try{
                    if(operatingSystemMngObject == null){
                        // Only the first instance returned is kept. The class and the collection
                        // are disposed by the using blocks, but the kept object stays in the
                        // field.
                        using(System.Management.ManagementClass mc = new ManagementClass(convertToString(operatingSystemByteArray))){
                            using(ManagementObjectCollection moCollection = mc.GetInstances()){
                                foreach(ManagementObject mo in moCollection){
                                    this.operatingSystemMngObject = mo;
                                    break;
                                }
                            }
                        }
                    }
                    // If the class had no instances, the field is still null here. The resulting
                    // NullReferenceException is wrapped, and the next read enumerates again.
                    return (string)operatingSystemMngObject[convertToString(installDateByteArray)];
                }
                catch(Exception exc){
                    throw new ApplicationException("Windows Management Information could not be retrieved!", exc);
                }
            }
        }

        /// <summary>
        /// Returns Windows installation hard disk information.
        /// </summary>
        public string LogicalDiskID{
            get{
                try{
                    if(logicalDiskMngObject == null){
                        using(System.Management.ManagementClass mc = new ManagementClass(convertToString(logicalDiskByteArray))){
                            using(ManagementObjectCollection moCollection = mc.GetInstances()){
                                foreach(ManagementObject mo in moCollection){
                                    // An instance is kept only when its identifier equals the
                                    // uppercased root, for example "C:". A null identifier makes
                                    // ToString throw, and that error is wrapped.
                                    if(mo[convertToString(deviceIDByteArray)].ToString() == RootDriveLetter.ToUpper()){
                                        logicalDiskMngObject = mo;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // When no instance matched, the field is null and this read fails. The next
                    // read repeats the search.
                    return (string)logicalDiskMngObject[convertToString(volumeSerialNumberByteArray)];
                }
                catch(Exception exc){
                    throw new ApplicationException("Windows Management Information could not be retrieved!", exc);
                }
            }
        }
        
        /// <summary>
        /// Turns each byte into the char with the same code value and appends it, so an empty array
        /// gives an empty string.
        /// </summary>
        private string convertToString(byte[] byteArray){
            string result = string.Empty;
            foreach(byte bt in byteArray){
                result = result + Convert.ToChar(bt);
            }
            return result;
        }

        #region Constructor & Destructor & Dispose

        /// <summary>
        /// Passes false so the finalizer does not touch the cached management objects.
        /// </summary>
        ~UniqueManagementInformation(){ this.Dispose(false); }

        public void Dispose(){
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only a call with true releases the cached objects, and the disposed flag stops a second
        /// call from releasing them again.
        /// </summary>
        public void Dispose(bool disposing){
            if(!this.disposed){
                if(disposing){
                    //release objects
                    if(processorMngObject != null) processorMngObject.Dispose();
                    if(logicalDiskMngObject != null) logicalDiskMngObject.Dispose();
                    if(operatingSystemMngObject != null) operatingSystemMngObject.Dispose();
                }
            }
            this.disposed = true;
        }

        private bool disposed;

        #endregion
    }

}
