/*
 * Copies a config.xml file between this PC and a connected Windows Mobile device over RAPI.
 * Device_Connected must run first, because it sets the desktop path in the user's application-data
 * folder and finds the device through a WMI query. getDeviceConfigFile pulls the device file
 * through CopyFile, which opens a RAPI session and calls CopyFromDevice. The two
 * PushtoDeviceConfigFile overloads send the desktop file, or a given local path, through
 * CeCopyToDevice. Device paths are kept relative to the device's Program Files folder, and
 * LocalizedProgramFilesName prefixes that folder before each transfer; failures come back as false
 * with a text message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Management;
using System.IO;
using System.Threading;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace DesktopConfig
{
     /// <summary>
     /// Windows Mobile version of the device-config operations; its instance fields hold the
     /// desktop and device paths that the public methods share.
     /// </summary>
     class Windows_Mobile_Implimentation:IDeviceConfigImplimentation
     {



         #region Device Config file Support
         /// <summary>
         /// Win32 file-API values passed to CeCreateFile; the handle is compared with
         /// INVALID_HANDLE_VALUE through ToInt64, so a handle of -1 matches in both 32- and 64-bit
         /// processes.
         /// </summary>
         const int ERROR_SUCCESS = 0;
         const int OPEN_EXISTING = 3;
         const int INVALID_HANDLE_VALUE = -1;
         const int FILE_ATTRIBUTE_NORMAL = 0x00000080;
         const uint GENERIC_READ = 0x80000000;
         const uint GENERIC_WRITE = 0x40000000;

         /// <summary>
         /// Null until Device_Connected runs; after that it is the local end for
         /// getDeviceConfigFile, the first PushtoDeviceConfigFile overload and the file that
         /// CopyFromDevice creates when it is missing.
         /// </summary>
         private string ConfigFileonDesktop;

        /// <summary>
        /// Returns at once and signals heRapiInit in the passed block when the connection attempt
        /// ends; CopyFile waits on that event.
        /// </summary>
        [DllImport("rapi.dll")]
        public static extern void CeRapiInitEx(ref RAPIINIT pRapiInit);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        public static extern int CeRapiUninit();

        /// <summary>
        /// Blocking connect used by CopyFromDevice and CeCopyToDevice; a result of 0 means a new
        /// session was opened.
        /// </summary>
        [DllImport("rapi.dll")]
        private static extern int CeRapiInit();

        [DllImport("rapi.dll")]
        private static extern int CeCloseHandle(IntPtr hObject);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr CeCreateFile(string lpFileName,uint dwDesiredAccess, int dwShareMode,
                             int lpSecurityAttributes, int dwCreationDisposition,int dwFlagsAndAttributes,int hTemplateFile);

        [DllImport("rapi.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern int CeGetSpecialFolderPath(int nFolder, uint nBufferLength, StringBuilder lpBuffer); 

        const int CSIDL_PROGRAM_FILES = 38;

        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        private static extern bool CeDeleteFile(string lpFileName);



        /// <summary>
        /// Returns zero on failure; at end of file it succeeds and sets lpNumberOfbytesRead to 0.
        /// </summary>
        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        private static extern int CeReadFile(IntPtr hFile,
                                            byte[] lpBuffer,
                                            int nNumberOfbytesToRead,
                                            ref int lpNumberOfbytesRead,
                                            int lpOverlapped);
        /// <summary>
        /// Returns zero on failure, which CeCopyToDevice turns into an IOException.
        /// </summary>
        [DllImport("rapi.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern int CeWriteFile(IntPtr hFile, byte[] lpBuffer,int nNumberOfBytesToWrite, out int nNumberOfBytesWritten, int lpOverlapped);

        [DllImport("kernel32.dll")]
        public static extern uint GetLastError();

        [DllImport("kernel32.dll")]
        private static extern uint WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds);

        const uint WAIT_OBJECT_0 = 0;
        /// <summary>
        /// Five seconds, in milliseconds, for the CeRapiInitEx event.
        /// </summary>
        const uint RAPI_INIT_TIMEOUT = 5000;
        /// <summary>
        /// unchecked is needed because 0x80041001 is above int.MaxValue; the cast gives the
        /// negative HRESULT that CeRapiInit returns when a session already exists.
        /// </summary>
        const int CERAPI_E_ALREADYINITIALIZED = unchecked((int)0x80041001);

        /// <summary>
        /// Native RAPIINIT block; cbsize must hold the marshaled size of the struct before
        /// CeRapiInitEx is called, and the field order follows the native layout.
        /// </summary>
        public struct RAPIINIT
        {
            public int cbsize;
            public IntPtr heRapiInit;
            public uint hrRapiInit;
        }
        public List<USBDeviceInfo> Device_Connected()
        {
            string Path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Sets the shared desktop path that the later copy calls read, so this method must run
            // before them.
            ConfigFileonDesktop = Path + "\\config.xml";
            
            return GetUSBDevices();
        }

         public bool getDeviceConfigFile(USBDeviceInfo DeviceDetails,out string Message)
        {
            string DeviceConfigPathwithFile;
            // Gives "\EnterpriseBrowser\Config\Config.xml", which CopyFile then prefixes with the
            // device's Program Files folder.
            DeviceConfigPathwithFile = ConfigFileonDevice + "\\Config.xml";
            return CopyFile(DeviceConfigPathwithFile,ConfigFileonDesktop,out Message);
            
            
        }

         public bool PushtoDeviceConfigFile(USBDeviceInfo DeviceDetails, out string Message)
         {
             string DeviceConfigPathwithFile;
             DeviceConfigPathwithFile = ConfigFileonDevice + "\\Config.xml";
             return CeCopyToDevice(ConfigFileonDesktop, DeviceConfigPathwithFile, out Message);
         }

         /// <summary>
         /// Same as the overload above, except that changedPath is the local source instead of
         /// ConfigFileonDesktop.
         /// </summary>
         public bool PushtoDeviceConfigFile(USBDeviceInfo DeviceDetails, out string Message, string changedPath)
         {
             string DeviceConfigPathwithFile;
             DeviceConfigPathwithFile = ConfigFileonDevice + "\\Config.xml";
             return CeCopyToDevice(changedPath, DeviceConfigPathwithFile, out Message);
         }

        /// <summary>
        /// Relative to the device's Program Files folder, with no trailing separator, so callers
        /// append "\Config.xml".
        /// </summary>
        private string ConfigFileonDevice = "\\EnterpriseBrowser\\Config";

        /// <summary>
        /// Prefix and marker that bracket the Debug log lines each method writes on entry and on
        /// exit.
        /// </summary>
        private string starting_message = "Loading: ";
        private string ending_message = " End of ";
        
//File system
		/// <summary>
		/// Gets the Program Files folder path of the device
		/// </summary>
        private string LocalizedProgramFilesName()
        {
            StringBuilder Buf = new StringBuilder(260); // MAX_PATH
            CeGetSpecialFolderPath(CSIDL_PROGRAM_FILES, 260U, Buf);
            return Buf.ToString();
        }
        /// <summary>
        /// Opens an asynchronous RAPI session, then copies SourceFile from the device to
        /// DestinationFile. It returns true only when CopyFromDevice ends without throwing. Any
        /// exception becomes false, with its message copied into Message.
        /// </summary>
        private bool CopyFile(string SourceFile, string DestinationFile,out string Message)
        {
            
            string text = starting_message + "CopyFile(string SourceFile,string DestinationFile, out string Message) " + SourceFile + " " + DestinationFile;
            Logger.Debug(text);
            Message = string.Empty;
            try
            {
                RAPIINIT rapiInit = new RAPIINIT();
                // The marshaled size must be set before the call, or the block is not filled in.
                rapiInit.cbsize = Marshal.SizeOf(rapiInit);
                CeRapiInitEx(ref rapiInit);
                // hrRapiInit is filled in when heRapiInit is signalled. Zero then means the RAPI
                // connection came up; any other value, or no signal in time, is reported as a
                // disconnected device, and the finally block still calls CeRapiUninit in both cases.
                if (WaitForSingleObject(rapiInit.heRapiInit, RAPI_INIT_TIMEOUT) == WAIT_OBJECT_0 && rapiInit.hrRapiInit == 0u)
                {
                    try
                    {
                        // Turns the relative device path into a full one, for example the Program
                        // Files folder followed by "\EnterpriseBrowser\Config\Config.xml".
                        SourceFile = LocalizedProgramFilesName() + SourceFile;
                        // The session opened above is still live, so CeRapiInit inside this call
                        // can return CERAPI_E_ALREADYINITIALIZED, which CopyFromDevice accepts.
                        this.CopyFromDevice(SourceFile, DestinationFile);
                    }
                    catch (FileNotFoundException ex)
                    {
                        text = "FileNotFoundException";
                        Logger.Error(text, ex);
                        Message = ex.Message;
                        text = ending_message + "CopyFile";
                        Logger.Debug(text);
                        return false;
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        text = "UnauthorizedAccessException";
                        Logger.Error(text, ex);
                        Message = ex.Message;
                        text = ending_message + "CopyFile";
                        Logger.Debug(text);
                        return false;
                    }
                    catch (Exception ex)
                    {
                        text = "Exception";
                        Logger.Error(text, ex);
                        Message = ex.Message;
                        text = ending_message + "CopyFile";
                        Logger.Debug(text);
                        return false;
                    }
                }
                else
                {
                    Message = "Device is not Connected";
                    text = ending_message + "CopyFile";
                    Logger.Debug(text);
                    return false;
                }
            }
            finally
            {
                CeRapiUninit();
            }
            // Reached only after the inner try completes without an exception.
            text = ending_message + "CopyFile";
            Logger.Debug(text);
            return true;
        }
		/// <summary>
		/// Lists the ActiveSync device attached to this PC
		/// </summary>		
        private List<USBDeviceInfo> GetUSBDevices()
        {
            string text = starting_message + "GetUSBDevices()";
            Logger.Debug(text);
            List<USBDeviceInfo> list = new List<USBDeviceInfo>();
            ManagementObjectCollection managementObjectCollection;
            using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("Select * From Win32_PnPEntity"))
            {
                // The collection is kept after the searcher is disposed, and it is disposed on
                // both return paths.
                managementObjectCollection = managementObjectSearcher.Get();
            }
            foreach (ManagementBaseObject managementBaseObject in managementObjectCollection)
            {
                if (((string)managementBaseObject.GetPropertyValue("DeviceID")).ToLower().StartsWith("activesync"))
                {
                    list.Add(new USBDeviceInfo((string)managementBaseObject.GetPropertyValue("DeviceID"), (string)managementBaseObject.GetPropertyValue("PNPDeviceID"), (string)managementBaseObject.GetPropertyValue("Description"), (string)managementBaseObject.GetPropertyValue("Name"), DeviceType.WM));                
                    // The early return stops at the first match and skips the closing log line.
                    managementObjectCollection.Dispose();
                    return list;
                }
            }
            managementObjectCollection.Dispose();
            text = ending_message + "GetUSBDevices()";
            Logger.Debug(text);
            return list;
        }
		
		/// <summary>
		/// Copies a file from the device to this PC
		/// </summary>
		public void CopyFromDevice(string remote_file, string local_file)
		{
            string text = starting_message + "CopyFromDevice(string remote_file, string local_file) " + remote_file + " " + local_file;
            Logger.Debug(text);
			bool bCloseRapi;
			
			//Connect to device if not already done so
			int init = CeRapiInit();
			// bCloseRapi records whether this call opened the session, so that only then does it
			// uninitialise RAPI on the normal path.
			bCloseRapi = init==0;
            // A session already opened by the caller, for example by CopyFile, is accepted; any
            // other nonzero result means no device.
            if (bCloseRapi == false && init != CERAPI_E_ALREADYINITIALIZED)
            {
                throw new IOException("Device is not Connected");
            }
			
			IntPtr hFile = IntPtr.Zero;
			// OPEN_EXISTING makes the open fail with an invalid handle when the file is missing,
			// which becomes a FileNotFoundException.
			hFile = CeCreateFile(remote_file, GENERIC_READ,0,0,OPEN_EXISTING,FILE_ATTRIBUTE_NORMAL,0);
            try {
            if (hFile.ToInt64() == INVALID_HANDLE_VALUE) { CeCloseHandle(hFile); CeRapiUninit(); throw new FileNotFoundException("The file cannot be read from Device"); }
            }
            catch (ArithmeticException E)
            { 
                CeCloseHandle(hFile); CeRapiUninit(); text = "ArithmeticException: "; Logger.Error(text, E); throw new FileNotFoundException("The file cannot be read from Device"); 
            }
			System.IO.FileStream fs ;
            // Creates an empty desktop config file when none exists, whatever local_file is.
            if (File.Exists(ConfigFileonDesktop) == false)
            {
                StreamWriter streamWriter = File.CreateText(ConfigFileonDesktop); streamWriter.Close(); streamWriter.Dispose();
            
            }
            try
            {
                // FileMode.Create truncates an existing local_file, so a partly read device file
                // replaces the old contents.
                fs = new System.IO.FileStream(local_file, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                
            }
            catch (UnauthorizedAccessException UA)
            { text = "UnauthorizedAccessException: "; Logger.Error(text, UA); CeCloseHandle(hFile); CeRapiUninit(); throw new UnauthorizedAccessException("Please run with Admin Privilages"); }
			int bytesRead=0;
			int bufsize = 4096;
			byte[] abBuf= new byte[bufsize];

			// Reads arrive in 4096-byte chunks; a read reporting zero bytes ends the loop, and a
			// zero return from CeReadFile is a failed read, thrown so that the copy is not
			// reported as done.
			if (CeReadFile(hFile,abBuf,bufsize,ref bytesRead,0)==0) bytesRead = -1;
			while (bytesRead > 0)
			{
				fs.Write(abBuf,0,bytesRead);
				if (CeReadFile(hFile,abBuf,bufsize,ref bytesRead,0)==0) bytesRead = -1;
			}
			// A negative count marks a failed CeReadFile; the handles are released before the
			// IOException goes to the caller.
			if (bytesRead < 0) {
				CeCloseHandle(hFile);
				fs.Close();
				if (bCloseRapi) CeRapiUninit();
				throw new IOException("The file cannot be read from Device");
			}
			CeCloseHandle(hFile);
			fs.Flush();
			fs.Close();
			if (bCloseRapi) CeRapiUninit();
            // A last check that the local file exists after the stream is closed.
            if (File.Exists(local_file) == false)
            {
                text = "FileDoesnotExist: "; Logger.Info(text);
                CeRapiUninit();
                throw new FileNotFoundException("The file was not copied to the desktop");
            }
            text = ending_message + "CopyFromDevice"; Logger.Debug(text);
            
		}

         const int CREATE_NEW = 1;
		/// <summary>
		/// Copies a file from this PC to the device
		/// </summary>		
		public bool CeCopyToDevice(string local_file, string remote_file, out string message)
		{
            string text = starting_message + "CeCopyToDevice(string local_file, string remote_file,out string message) " + local_file + " " + remote_file;
            Logger.Debug(text);
            message = string.Empty;
			bool bSuccess = false;
			// remote_file is relative to the device's Program Files folder.
			if(!File.Exists(local_file))
			{
				CeRapiUninit();
                message = "File Does not exist in Desktop";
				return false;
			}			
			
			bool bCloseRapi;
			
			// Unlike CopyFromDevice, an existing session also counts as not connected here,
			// because only a result of 0 continues.
			bCloseRapi = CeRapiInit()==0;
			if (bCloseRapi == false)
			{
				CeRapiUninit();
                message = "Device is not Connected";
				return false;
			}
            // Same prefixing as in CopyFile, so remote_file becomes a full device path.
            remote_file = LocalizedProgramFilesName() + remote_file;
			BinaryReader binaryReader;
			try
			{
				binaryReader = new BinaryReader(File.OpenRead(local_file));        
			}
			catch (IOException E)
            { text = "IOException: "; Logger.Error(text, E); CeRapiUninit(); message = E.Message; return false; }			
			
			// CREATE_NEW below fails if the file already exists, so any old copy is deleted first;
			// the one-second pause comes between the delete and the create.
			CeDeleteFile(remote_file);
			Thread.Sleep(1000);			
			
			IntPtr hFile= IntPtr.Zero;
			// An invalid handle here returns false with "The file copying failed".
			hFile = CeCreateFile(remote_file,GENERIC_WRITE,0,0,CREATE_NEW,FILE_ATTRIBUTE_NORMAL,0);
			try{
			if (hFile.ToInt64() == INVALID_HANDLE_VALUE) { CeCloseHandle(hFile); binaryReader.Close(); CeRapiUninit(); message = "The file copying failed"; return false; }
			}
            catch (ArithmeticException E) { text = "ArithmeticException: "; Logger.Error(text,E); CeCloseHandle(hFile); binaryReader.Close(); CeRapiUninit(); message = "The file cannot be read from Desktop"; return false; }
			int retval;
			try
			{
				// For example, a 2500-byte file is written as 1024, 1024 and 452 bytes, then a
				// read of 0 ends the loop.
				byte[] buf = new byte[1024];
				bool bEnd=false;
				while(!bEnd) {
					int read;
					
					// The file is copied in 1024-byte blocks until Read returns zero. A failed
					// CeWriteFile throws, so bSuccess stays false.
					read = binaryReader.Read(buf,0,1024);
					if(read==0)
                        bEnd = true;
					
					else if (CeWriteFile(hFile, buf, read, out retval, 0) == 0)
						throw new IOException("The file cannot be written to Device");
				}
				// Set only after the loop ends at a zero-byte read.
				bSuccess = true;
			}
            catch (Exception E) { text = "Exception: "; Logger.Error(text,E); CeCloseHandle(hFile); CeRapiUninit(); message = "The file copying failed"; }
            finally { CeCloseHandle(hFile); binaryReader.Close(); }
			// Ends the session for both outcomes before the result is returned.
			CeRapiUninit();			
            text = ending_message + "CeCopyToDevice(string local_file, string remote_file,out string message)"; Logger.Debug(text);
			return bSuccess;
		}
        #endregion        
     }
}
