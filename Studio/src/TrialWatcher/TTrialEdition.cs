using System;
using System.IO;
using System.Windows.Forms;
using Borland.Vcl.Classes;
using Borland.Vcl.IniFiles;
using Borland.Vcl.Registry;
using Dalvibex.EnDeCrypt;
using ESELLERATECONTROL350Lib;
using SysUtils = Borland.Vcl.SysUtils.Unit;

namespace TrialWatcher
{
    public class TTrialEdition : IDisposable
    {
        protected internal bool Disposed_;
        // File name of .INI file that contains serial number after registration
        internal string LicenseFileName;
        // Encrypted edition name, used as the name of the registry value
        // that holds the expiry date
        internal string EncryptedEditionName;
        // Encryption guid "seed" used in Encrypt/Decrypt functions
        internal string EncryptionKey;
        // Maximum number of days the trial can run
        internal int MaxTrialDays;
        // Instance of EnDeCrypt object
        internal EncDec Encryptor;
        // Instance of Registry object
        internal TRegistry Registry;
        // Instance of ActiveX component that does the connection to eSellerate
        internal eSellerClass SellerClient;
        // The Trial edition that will be modified
        internal TTDEdition Edition;

        // Frees the Reg and EnDeCrypt objects
        protected virtual void Destroy()
        {
            // The guard makes a second Dispose do nothing, so nothing is freed twice.
            if (!Disposed_)
            {
                object Temp = Registry;
                // FreeAndNil takes an object by ref, so a temporary is used and the field is
                // cleared separately.
                SysUtils.FreeAndNil(ref Temp);
                Registry = null;
                Temp = Encryptor;
                SysUtils.FreeAndNil(ref Temp);
                Encryptor = null;
                Disposed_ = true;
            }
        }

        void IDisposable.Dispose()
        {
            this.Destroy();
        }

        // Returns the location of the license file, or an empty string
        // if it is not found
        internal string FindLicenseFile()
        {
            // Common application data is searched first, then the Windows folder. An empty string
            // means neither holds the file.
            string SpecialFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            SpecialFolder = SpecialFolder + "\\Dalvibex Solutions\\Top Dictionary Studio 2005\\" + LicenseFileName;
            if (SysUtils.FileExists(SpecialFolder))
                return SpecialFolder;
            else
            {
                SpecialFolder = System.Environment.GetEnvironmentVariable("windir");
                SpecialFolder = SpecialFolder + "\\" + LicenseFileName;
                if (SysUtils.FileExists(SpecialFolder))
                    return SpecialFolder;
                else
                    return "";
            }
        }

        // Writes the DateTime until which the Trial edition can run in the Registry
        internal void WriteExpiryDate()
        {
            // The expiry is now plus MaxTrialDays; with 30, a first run on the 1st stores the
            // 31st. It is stored encrypted with EncryptionKey.
            string ExpiryDate = SysUtils.DateTimeToStr(SysUtils.Now() + (double)MaxTrialDays);
            Registry.WriteString(EncryptedEditionName, EncDec.Encrypt(ExpiryDate, EncryptionKey));
        }

        // Checks read/write access to the .INI file that contains the Serial Number
        internal bool CanWriteFile(string FileName)
        {
            bool Result = true;
            // Either a read-only attribute or a failed write-open gives false. The file must
            // exist, because GetAttributes runs outside the try.
            if ((File.GetAttributes(FileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                Result = false;
            FileStream F = null;
            try
            {
                F = new FileStream(FileName, FileMode.Open, FileAccess.Write, FileShare.Read);
            }
            catch (Exception)
            {
                Result = false;
            }
            if (F != null)
                F.Close();
            return Result;
        }

        // Creates the .txt file on the desktop with all information about
        // the registration and the Serial Number
        internal void SaveRegistrationInfo()
        {
            string ADesktopFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            TStringList ALst = new TStringList();
            ALst.Add("Registration Informaton for Top Dictionary Studio 2005: " + Edition.Name);
            ALst.Add("-----------------------------------------------------------");
            // The file name includes Edition.Name, so each edition writes its own file to the
            // desktop.
            ALst.Add("Serial Number: " + SellerClient.GetSerialNumber(SellerClient.GetSerialNumberCount()));
            ALst.Add("-----------------------------------------------------------");
            ALst.Add("");
            ALst.Add("NOTE: Keep this information in case you reinstall the software or Windows.");
            ALst.SaveToFile(ADesktopFolder + "\\Top Dictionary Studio 2005 " + Edition.Name + " Registration Information.txt");
            object Temp = ALst;
            SysUtils.FreeAndNil(ref Temp);
        }

        public TTrialEdition(string LicFileName, string MyGuid, TTDEdition Edition, int MaxDays)
        {
            SellerClient = new eSellerClass();
            // Create an instance of EnDeCrypt object
            Encryptor = new EncDec();
            // Create an instance of Reg object
            Registry = new TRegistry();

            // Input all parameters
            LicenseFileName = LicFileName;
            // The registry value name is derived from the edition name and the key, so each
            // edition gets its own expiry entry.
            EncryptedEditionName = EncDec.Encrypt(Edition.Name, MyGuid);
            MaxTrialDays = MaxDays;
            EncryptionKey = MyGuid;
            this.Edition = Edition;
        }

        // Verifies if a valid Serial number is found on the machine and enables
        // the Trial edition to run normally
        public bool CheckIfRegistered()
        {
            bool Result;
            TIniFile MyIni;
            // Get the file name
            string Code = FindLicenseFile();
            // A missing license file, a missing serial or a failed validation all count as
            // unregistered.
            if (string.IsNullOrEmpty(Code))
                Result = false;
            else
            {
                MyIni = new TIniFile(Code);
                // The section and key must match what PutSerial writes.
                string SerialNo = MyIni.ReadString(Edition.Name, "Serial", "");
                if (string.IsNullOrEmpty(SerialNo))
                    Result = false;
                else
                {
                    SerialNo = EncDec.Decrypt(SerialNo, EncryptionKey);
                    Result = ValidateSerial(SerialNo);
                }
            }
            return Result;
        }

        // Returns the number of days this software can still run
        public int ReturnNumberOfDaysLeft()
        {
            // This sets the global date format, so the string written by WriteExpiryDate parses
            // back the same way. It also affects all other date formatting in the process.
            SysUtils.DateSeparator = "/";
            SysUtils.ShortDateFormat = "MM/DD/YY";
            SysUtils.LongDateFormat = "MM/DD/YYYY";
            TRegistry Reg = Registry;
            // The key is created if it is missing. The expiry is written only on the first run, so
            // later runs count down from that date.
            Reg.OpenKey("SOFTWARE\\Intel\\Indeo\\5.0", true);
            if (!Reg.ValueExists(EncryptedEditionName))
                WriteExpiryDate();
            int Result;
            string AResultStr = EncDec.Decrypt(Reg.ReadString(EncryptedEditionName), EncryptionKey);
            Borland.Delphi.System.TDateTime DaysLeft = SysUtils.StrToDateTime(AResultStr);
            DaysLeft = (Borland.Delphi.System.TDateTime)(DaysLeft - SysUtils.Now());
            // Adds one day so the current day still counts. For example, an expiry 10.5 days ahead
            // gives 11.5 here.
            DaysLeft += 1d;
            AResultStr = SysUtils.FloatToStr((double)DaysLeft);
            Borland.Delphi.System.Unit.Delete(ref AResultStr, 3, (AResultStr == null ? 0 : AResultStr.Length) - 2);
            if (Borland.Delphi.System.Unit.Pos(SysUtils.DecimalSeparator.ToString(), AResultStr) > 0)
                Borland.Delphi.System.Unit.Delete(ref AResultStr, 2, 1);
            // This is here in case you went back in time and the day difference is
            // negative
            if (AResultStr == "-1" || AResultStr == "-2" || AResultStr == "-3")
                AResultStr = "0";
            Result = SysUtils.StrToInt(AResultStr);
            // A count above the trial length is treated as expired.
            if (Result > MaxTrialDays)
                Result = 0;
            return Result;
        }

        // Procedure of writing the Serial number
        public void PutSerial(string SN)
        {
            TStringList SL;
            string Code = FindLicenseFile();
            TIniFile MyIni;
            // A new file always goes to common application data. An existing file is updated
            // wherever FindLicenseFile found it.
            if (string.IsNullOrEmpty(Code))
            {
                // This is for new registration
                Code = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                Code += "\\Dalvibex Solutions\\Top Dictionary Studio 2005";
                // Create the directory
                Borland.Delphi.System.Unit.MkDir(Code);
                Code = Code + "\\" + LicenseFileName;
                SL = new TStringList();
                SL.Add("[" + Edition.Name + "]");
                // This writes the INI by hand, with the same section and key that
                // CheckIfRegistered reads.
                SL.Add("Serial=" + EncDec.Encrypt(SN, EncryptionKey));
                SL.SaveToFile(Code);
                object Temp = SL;
                SysUtils.FreeAndNil(ref Temp);
            }
            // If there is info in "regular directory" then update this
            else if (!CanWriteFile(Code))
                MessageBox.Show("You do not have enough privileges to enter the serial number. Please give your serial number to your computer administrator and ask him to register the product.",
                    "Top Dictionary Studio 2005", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                MyIni = new TIniFile(Code);
                MyIni.WriteString(Edition.Name, "Serial", EncDec.Encrypt(SN, EncryptionKey));
                // UpdateFile writes the information to the INI file
                MyIni.UpdateFile();
                object Temp = MyIni;
                SysUtils.FreeAndNil(ref Temp);
            }
        }

        // Function of validation of the given serial number
        public bool ValidateSerial(string SN)
        {
            if (SellerClient.ValidateSerialNumber(ToString(), "", "", Edition.PubKey) > 0)
                Application.Exit();
            bool Result = SellerClient.ValidateSerialNumber(SN, "", "", Edition.PubKey) > 0;
            if (Result)
            {
                // Only the first 7 characters are compared with Edition.Prefix, without regard to
                // case. A shorter serial is compared whole.
                string SerialPrefix = SN == null ? "" : (SN.Length > 7 ? SN.Substring(0, 7) : SN);
                if (SerialPrefix.ToUpper() != Edition.Prefix.ToUpper())
                    Result = false;
            }
            return Result;
        }

        // Starts the eSellerate purchase and handles its result
        public int Purchase()
        {
            int Result, WSerNoCount;
            string AMessage = "";
            Result = SellerClient.Purchase(Edition.PublisherID, Edition.RefNum, "",
                "http://www.dalvibex-solutions.example",
                "Registering Top Dictionary Studio 2005: " + Edition.Name, "", 0, "", "", "", "", "");
            // Only the listed error codes show a message. Any other non-zero result returns to the
            // caller silently.
            switch (Result)
            {
                case -25000:
                case -25002:
                case -25003:
                case -25004:
                    AMessage = "Product activation for Top Dictionary failed. " +
                        "Please contact the makers of Top Dictionary for further information.";
                    break;
                case -25001:
                    AMessage = "Product activation for Top Dictionary failed. " +
                        "Our server may not have finished processing your order yet. " +
                        "Please recheck your serial number and try " +
                        "again in a few minutes.";
                    break;
                case -25005:
                case -25009:
                    AMessage = "Product activation for oft failed. " +
                        "Top Dictionary has already been registered on another computer. " +
                        "Please contact the makers of Top Dictionary for further information.";
                    break;
                case -2:
                    AMessage = "The eSellerate Purchase engine was not found!";
                    break;
            }

            if (AMessage != "")
                MessageBox.Show(AMessage, "Top Dictionary Studio 2005", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else if (Result == 0)
            {
                WSerNoCount = SellerClient.GetSerialNumberCount();
                string SerialNumber = SellerClient.GetSerialNumber(WSerNoCount);
                // The desktop file is written and the success message shown before the serial is
                // stored in the license file.
                SaveRegistrationInfo();
                MessageBox.Show("You have registered Top Dictionary Studio 2005: " + Edition.Name + " successfuly!" +
                    "\r" + "\r" + "Your registration details are stored in a file placed on your desktop." +
                    "\r" + "Keep this information in case you reinstall the software or Windows.",
                    "Top Dictionary Studio 2005", MessageBoxButtons.OK, MessageBoxIcon.Information);
                PutSerial(SerialNumber);
            }
            return Result;
        }
    }
}
