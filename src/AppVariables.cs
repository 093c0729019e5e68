/*
 * Computes every file path, connection string and piece of display text the program uses, once per
 * instance, and stores them in readonly fields set in the constructor. The paths come from three
 * roots: the drive letter of the Windows directory, the directory holding the executable, and the
 * user's temp directory. Each path appends a backslash and a fixed file name, so trailing
 * separators are removed from the roots first.
 */
using System;
using System.Windows.Forms;
using Branevik.Lib.Install;

namespace Branevik.WelmeLix
{
    public class AppVariables
    {
        public readonly string SystemDrive;
        public readonly string ApplicationDir;
        public readonly string TempDir;
        /// <summary>
        /// Working copies in the temp directory have fixed names, so two runs at once would share
        /// and overwrite the same files.
        /// </summary>
        public readonly string TempDecryptedTkePath;
        public readonly string TempDecryptedDatPath;
        public readonly string TempDecryptedCp2Path;
        public readonly string TempDecryptedMdbPath;
        public readonly string TempExtractedDatPath;
        public readonly string TempExtractedCp2Path;
        /// <summary>
        /// Points the Jet OLE DB provider at the temp copy of the database, not at the files beside
        /// the executable.
        /// </summary>
        public readonly string ConnectionString;
        public readonly string TkePath;
        public readonly string AiExtractPath;
        public readonly string DecryptedDatPath;
        public readonly string DecryptedCp2Path;
        public readonly string EncryptedDatPath;
        public readonly string EncryptedCp2Path;
        public readonly string EncryptedMdbPath;
        public readonly string TemplateMdbPath;
        public readonly string ProductName;
        public readonly string CompanyUrl;
        public readonly string CompanySalesPhone;
        public readonly string CompanyTechPhone;
        public readonly string CompanyFaxNumber;
        public readonly string CompanyTechEmail;
        public readonly string CompanySalesEmail;
        public readonly string ProductCopyright;
        public readonly string JavawPath;
        public readonly string JavaClassPath;

        public AppVariables()
        {
            string winDir = Helper.GetWinDir();

            // Uses the first character of the Windows directory as the drive letter; for example
            // "D:\Windows" gives "D:", and an empty result falls back to "C:".
            SystemDrive = (winDir.Length == 0) ? "C:" : winDir[0] + ":"; 
            ProductName = "CYDEMEX to Wincomp Utility";
            CompanyUrl = "http://www.vendor.example";
            CompanySalesPhone = "1-800-555-0100";
            CompanyTechPhone = "1-800-555-0101";
            CompanyFaxNumber = "1-800-555-0102";
            CompanyTechEmail = "tech@vendor.example";
            CompanySalesEmail = "sales@vendor.example";
            ProductCopyright = string.Format(@"© {0} 2009", Application.CompanyName);
            ApplicationDir = Helper.RemoveTrailingSlash(System.IO.Path.GetDirectoryName(Application.ExecutablePath));
            // GetTempPath ends with a separator, which would otherwise double up with the leading
            // backslash of each derived path.
            TempDir = Helper.RemoveTrailingSlash(System.IO.Path.GetTempPath());
            TempDecryptedTkePath = TempDir + @"\comp.dat";
            TempDecryptedDatPath = TempDir + @"\UARCOMPS.DAT";
            TempDecryptedCp2Path = TempDir + @"\UARCOMPS.CP2";
            TempDecryptedMdbPath = TempDir + @"\UARCOMPS.MDB";
            TempExtractedDatPath = TempDir + @"\UARCOMPS.DAT.tmp";
            TempExtractedCp2Path = TempDir + @"\UARCOMPS.CP2.tmp";
            ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + TempDecryptedMdbPath;
            // Rooted on the system drive rather than the application directory, so it changes with
            // where Windows is installed.
            TkePath = SystemDrive + @"\tke\lib\tkencrypt.zip";
            AiExtractPath = ApplicationDir + @"\ADDONS\AIEXTRACT\aiExtract.exe";
            DecryptedDatPath = ApplicationDir + @"\UARCOMPS.DAT";
            DecryptedCp2Path = ApplicationDir + @"\UARCOMPS.CP2";
            EncryptedDatPath = ApplicationDir + @"\UARCOMPS.DAS";
            EncryptedCp2Path = ApplicationDir + @"\UARCOMPS.CPS";
            EncryptedMdbPath = ApplicationDir + @"\UARCOMPS.MDS";
            TemplateMdbPath = ApplicationDir + @"\EMPTY.MDB";

            // The Java executable and class library come from a runtime folder beside the
            // executable, not from any system-wide installation.
            string jrePath = ApplicationDir + @"\jre6";

            JavawPath = jrePath + @"\bin\javaw.exe";
            JavaClassPath = jrePath + @"\lib\rt.jar";
        }
    }
}
