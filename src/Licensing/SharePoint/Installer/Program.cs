/*
 * Starts the installer's Windows Forms UI after putting in place a process-wide HTTPS certificate
 * check and a UI-thread exception handler. Main sets both before Application.Run, so later web
 * requests and UI-thread exceptions pass through them. An unhandled UI-thread exception is shown
 * as its message chain, written to a log file under local application data, and then ends the
 * application.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Net;
using System.Text;
namespace Renrivan.Licensing.SharePoint.Installer
{
    static class Program
    {
        public static bool NoDeployment { get; set; }
        public static bool DoUninstall { get; set; }
        /// <summary>
        /// Hex certificate hash that CertificateValidation accepts whatever the chain or name
        /// errors are. It is compared without regard to case.
        /// </summary>
        private const string SslThumbprint = "ab6530340c7fc3efc9912522f2bd5ea2f73acee7";

        [STAThread]
        static void Main(string[] args)
        {
            // This callback is global to the AppDomain, so it covers every HTTPS request the form
            // makes.
            ServicePointManager.ServerCertificateValidationCallback = CertificateValidation;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // CatchException sends UI-thread exceptions to the ThreadException event instead of
            // the default dialog. The handler on the next line must be attached before Run.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Application.Run(new MainForm());
        }
        /// <summary>
        /// Returns true when the certificate's SHA-1 hash string matches SslThumbprint, even if
        /// there are policy errors. Otherwise it accepts the certificate only when SslPolicyErrors
        /// is None.
        /// </summary>
        private static bool CertificateValidation(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            if (SslThumbprint.Equals(cert.GetCertHashString(), StringComparison.OrdinalIgnoreCase))
                return true;

            return error == SslPolicyErrors.None;
        }
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Shown before logging, so the user sees the error even if writing the log throws.
            DisplayError(e.Exception);

            try
            {
                string errorPath;

                errorPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                errorPath = Path.Combine(errorPath, "Vendor Deployment Toolkit 2007");
                if (!Directory.Exists(errorPath))
                    Directory.CreateDirectory(errorPath);
                // This StreamWriter constructor overwrites any existing Error.txt, so only the
                // latest exception is kept.
                using (StreamWriter sw = new StreamWriter(Path.Combine(errorPath, "Error.txt")))
                {
                    sw.WriteLine(e.Exception.ToString());
                }
            }
            finally
            {
                // In finally so the application exits even when the folder or file cannot be
                // written.
                Application.Exit();
            }
        }
        /// <summary>
        /// This function traverses the exception chain and displays its contents.
        /// The final exception would not have an inner exception so this function would stop at
        /// that point.
        /// </summary>
        /// <param name="ex">Exception to show</param>
        public static void DisplayError(Exception ex)
        {
            StringBuilder exceptionMessage = new StringBuilder();

            // For an outer exception wrapping one inner exception, the text is two lines: "-->
            // outer message" then "--> inner message".
            while (ex != null)
            {
                exceptionMessage.Append("--> ");
                exceptionMessage.AppendLine(ex.Message);
                ex = ex.InnerException;
            }

            MessageBox.Show(exceptionMessage.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
