/*
 * Sends emails through the SendGrid API, optionally with one attached file, and bundles recent log
 * files into a zip archive for sending. The synchronous entry points take the body from the caller
 * or choose it by the configured language. They run the async SendEmailAsync overloads on a
 * thread-pool task and block until those finish. SendEmailAsync checks the API key and hands off
 * to Execute, which builds and posts the message. For logs, FindLastLogFiles collects the files,
 * PrepareZipFromLogDirectory copies them into a scratch folder and CompressFile zips it; the API
 * key and host come from application settings, read once when the class is first used.
 */
using System;
using System.IO;
using System.Collections.Generic;
using HeartTracker;
using SendGrid;
using SendGrid.Helpers.Mail;
using static lanvavik.CSH;
using System.Threading.Tasks;
using System.IO.Compression;
using System.Linq;
using System.Configuration;

namespace lanvavik
{
    public class SendEmail
    {
        private static StaticLog Log = new StaticLog("SendEmail  1");
        /// <summary>
        /// Extension given to every copied log file inside the archive, and the extension
        /// FindLastLogFiles uses to build the excluded twin of the given file.
        /// </summary>
        private const string LogFileExtension = ".log";

        /// <summary>
        /// Send email using SendGrid.com app
        /// </summary>
        /// <param name="email"></param>
        /// <param name="subject"></param>
        /// <param name="message"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        public static async Task<bool> SendEmailAsync(string email, string subject, string message, string file)
        {
            // Checked before any file is opened or any request is made, so a missing SendGridKey
            // setting reaches the caller as an exception rather than as a false result.
            if (string.IsNullOrEmpty(SendGridKey))
            {
                throw new Exception("Null SendGridKey");
            }
            // Exceptions from opening the attachment or from the HTTP call are not caught here and
            // reach the caller.
            return await Execute(SendGridKey, subject, message, email, file);
        }

        /// <summary>
        /// Send email using SendGrid.com app
        /// </summary>
        /// <param name="toEmail"></param>
        /// <param name="subject"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static async Task<bool> SendEmailAsync(string toEmail, string subject,
                string message)
        {
            if (string.IsNullOrEmpty(SendGridKey))
            {
                throw new Exception("Null SendGridKey");
            }
            return await Execute(SendGridKey, subject, message, toEmail);
        }

        /// <summary>
        /// Read once by the static initializer, when the class is first touched; AppSettings yields
        /// null for an absent key, which SendEmailAsync rejects. As internal static fields they can
        /// be reassigned within the assembly, and each later Execute call uses the current value.
        /// </summary>
        internal static string SendGridKey = ConfigurationManager.AppSettings["SendGridKey"];
        internal static string SendGridHost = ConfigurationManager.AppSettings["SendGridHost"];

        /// <summary>
        /// Send Mail to email address with data file at attach
        /// </summary>
        /// <param name="email"></param>
        /// <param name="file"></param>
        /// <param name="subject"></param>
        /// <param name="zeroMessage"></param>
        public static bool SendMAPI3(string email, string file, string subject, bool zeroMessage)
        {
            bool result = false;
            string text = GetMailText();
            // Runs the async send on a thread-pool thread and blocks the caller until it
            // completes; GetResult rethrows any exception unwrapped, so result stays false only
            // when the service answers with a non-success status.
            Task.Run(async () =>
            {
                result = await SendEmailAsync(email, "StressSweeper Export Data", text, file);
            }).GetAwaiter().GetResult();
            return result;
        }

        /// <summary>
        /// Send Mail to email address with zipped log files at attach
        /// </summary>
        /// <param name="email"></param>
        /// <param name="file"></param>
        public static bool SendMAPI4(string email, string file)
        {
            bool result = false;
            string text = GetLogMailText();
            Task.Run(async () =>
            {
                // With a count of 2 this yields the given file plus at most one other, the newest
                // .log file in the same folder; a null file gives null, which makes the zip step
                // return false and skips sending.
                List<string> files = FindLastLogFiles(file, 2);
                // fileName receives the zip path; when packing fails no email is sent and the
                // method returns false.
                if (PrepareZipFromLogDirectory(files, out string fileName))
                {
                    result = await SendEmailAsync(email, "HeartTracker log file", text, fileName);
                }
            }).GetAwaiter().GetResult();
            return result;
        }

        /// <summary>
        /// Send email using SendGrid.com app
        /// </summary>
        /// <param name="mail"></param>
        /// <param name="name"></param>
        /// <param name="fromMail"></param>
        /// <param name="fromName"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <param name="files"></param>
        public static bool SendSMTP(string mail, string name,
            string fromMail, string fromName, string subject,
            string body,
            List<string> files)
        {
            bool result = false;
            // Only the first file is attached and any further entries are not sent; files must not
            // be null, since its Count is read first.
            if (files.Count >= 1)
            {
                string file = files[0];
                Task.Run(async () =>
                {
                    result = await SendEmailAsync(mail, subject, body, file);
                }).GetAwaiter().GetResult();
                return result;
            }
            Task.Run(async () =>
            {
                result = await SendEmailAsync(mail, subject, body);
            }).GetAwaiter().GetResult();
            return result;
        }

        #region Private methods

        /// <summary>
        /// Send email using SendGrid.com app
        /// </summary>
        /// <param name="apiKey"></param>
        /// <param name="subject"></param>
        /// <param name="message"></param>
        /// <param name="toEmail"></param>
        private static async Task<bool> Execute(string apiKey, string subject, string message, string toEmail)
        {
            var client = new SendGridClient(apiKey, SendGridHost);
            var msg = new SendGridMessage()
            {
                From = new EmailAddress("mail@velbetia.example", "Fennelin service"),
                Subject = subject,
                PlainTextContent = message,
                HtmlContent = message
            };
            msg.AddTo(new EmailAddress(toEmail));
            // Turns off click tracking for both HTML and plain text, so links in the body are
            // delivered as written rather than rewritten.
            msg.SetClickTracking(false, false);
            // ConfigureAwait(false) avoids resuming on the caller's synchronization context, which
            // matters when a caller blocks on the returned task from such a context.
            var response = await client.SendEmailAsync(msg).ConfigureAwait(false);
            // True for any 2xx status; SendGrid answers 202 Accepted, so true means the request
            // was accepted, not that the mail was delivered.
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Send email using SendGrid.com app with data file as attach 
        /// </summary>
        /// <param name="apiKey"></param>
        /// <param name="subject"></param>
        /// <param name="message"></param>
        /// <param name="toEmail"></param>
        /// <param name="file"></param>
        private static async Task<bool> Execute(string apiKey, string subject, string message, string toEmail, string file)
        {
            var client = new SendGridClient(apiKey, SendGridHost);
            var msg = new SendGridMessage()
            {
                From = new EmailAddress("mail@velbetia.example", "Fennelin service"),
                Subject = subject,
                PlainTextContent = message,
                HtmlContent = message,
                Attachments = new List<Attachment>()
            };
            msg.AddTo(new EmailAddress(toEmail));
            msg.SetClickTracking(false, false);
            // Only the bare file name becomes the attachment name, so the local folder path is not
            // included in the message.
            string fileName = Path.GetFileName(file);
            // Both the attachment read and the send are awaited inside the using block, so the
            // file stays open until the request ends and is closed afterwards, even on failure; a
            // missing file throws here.
            using (var fileStream = (Stream)File.OpenRead(file))
            {
                await msg.AddAttachmentAsync(fileName, fileStream).ConfigureAwait(false);
                var response = await client.SendEmailAsync(msg).ConfigureAwait(false);
                return response.IsSuccessStatusCode;
            }
        }

        /// <summary>
        /// Get Mail message text for email with data file at attach 
        /// </summary>
        /// <returns></returns>
        private static string GetMailText()
        {
            string text = "";
            // Picks the body by the configured UI language; any language without its own case gets
            // the default text.
            switch (MainConfig.ComSettings.Language)
            {
                case tLanguage.LNG_RUSSIAN:
                    {
                        text = "This is a StressSweeper export data file.\nPlease save attached file in your StressSweeper Data archive folder and use StressSweeper Import option.";
                        break;
                    }
                case tLanguage.LNG_FRENCH:
                    {
                        // This branch carries only a single sentence, without the save and import
                        // instructions of the other branches.
                        text = "Ceci est un fichier de données d'exportation de Stress Sweeper";
                        break;
                    }
                default:
                    {
                        text = "This is a StressSweeper export data file.\nPlease save attached file in your StressSweeper Data archive folder and use StressSweeper Import option.";
                        break;
                    }
            }

            return text;
        }

        /// <summary>
        /// Get Mail message text for email with log file at attach 
        /// </summary>
        /// <returns></returns>
        private static string GetLogMailText()
        {
            string text = "";
            // All three branches return the same sentence, so the language setting does not change
            // this body.
            switch (MainConfig.ComSettings.Language)
            {
                case tLanguage.LNG_RUSSIAN:
                    {
                        text = "This is a StressSweeper log file.";
                        break;
                    }
                case tLanguage.LNG_FRENCH:
                    {
                        text = "This is a StressSweeper log file.";
                        break;
                    }
                default:
                    {
                        text = "This is a StressSweeper log file.";
                        break;
                    }
            }

            return text;
        }

        /// <summary>
        /// Packs the directory with log files to a zip archive
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        /// <returns></returns>
        private static bool CompressFile(string source, string destination)
        {
            try
            {
                // Packs the folder's contents without the folder itself as an entry, and throws if
                // destination already exists, which is why PrepareZipFromLogDirectory deletes an
                // old archive first.
                ZipFile.CreateFromDirectory(source, destination);
                return true;
            }
            catch (Exception e)
            {
                // Failures are logged and reported as false instead of being thrown.
                Logger.LogError($"CompressFile thrown exception: {e.Message}");
                return false;
            }
        }

        /// <summary>
        /// Creates temp directory with all log files and creates zip archive with these files 
        /// </summary>
        /// <param name="files"></param>
        /// <param name="zipFile"></param>
        /// <returns></returns>
        private static bool PrepareZipFromLogDirectory(List<string> files, out string zipFile)
        {
            zipFile = "";
            // A null or empty list means there is nothing to pack, and zipFile stays empty.
            if (files == null)
            {
                return false;
            }

            if (files.Count == 0)
            {
                return false;
            }

            // The first entry decides both where the scratch folder goes and what the archive is
            // named.
            string file = files[0];
            try
            {
                var directory = Path.GetDirectoryName(file);
                // Scratch folder named Send beside the first file, e.g. for C:\logs\ht.txt it is
                // C:\logs\Send.
                var tempDirectory = Path.Combine(directory, "Send");
                if (Directory.Exists(tempDirectory))
                {
                    try
                    {
                        // Recursive delete clears copies from an earlier run; a failure is
                        // ignored, and if old copies remain, File.Copy below throws on a name
                        // clash and the outer catch returns false.
                        Directory.Delete(tempDirectory, true);
                    }
                    catch
                    {
                    }
                }
                Directory.CreateDirectory(tempDirectory);
                foreach (var s in files)
                {
                    var newFile = Path.GetFileName(s);
                    newFile = Path.Combine(tempDirectory, newFile);
                    // Each copy gets the .log extension, so C:\logs\ht.txt becomes
                    // C:\logs\Send\ht.log; File.Copy does not overwrite, so two sources differing
                    // only in extension would make it throw.
                    newFile = Path.ChangeExtension(newFile, LogFileExtension);
                    File.Copy(s, newFile);
                }

                zipFile = Path.GetFileName(file);
                zipFile = Path.Combine(directory, zipFile);
                // The archive sits beside the first file with a .zip extension, e.g.
                // C:\logs\ht.zip, outside the folder being packed.
                zipFile = Path.ChangeExtension(zipFile, ".zip");
                if (File.Exists(zipFile))
                {
                    // Removed because ZipFile.CreateFromDirectory throws when the destination
                    // already exists.
                    File.Delete(zipFile);
                }
                return CompressFile(tempDirectory, zipFile);
            }
            catch (Exception e)
            {
                // Any copy or delete failure is logged and reported as false; zipFile may then
                // hold a path with no archive behind it.
                Logger.LogError($"PrepareZipFromLogDirectory thrown exception: {e.Message}");
            }
            return false;
        }

        /// <summary>
        /// Find HTracker log files 
        /// </summary>
        /// <param name="file"></param>
        /// <param name="totalFiles"></param>
        /// <returns></returns>
        private static List<string> FindLastLogFiles(string file, int totalFiles)
        {
            // A null path yields null rather than an empty list, which PrepareZipFromLogDirectory
            // treats as nothing to send.
            if (file == null)
            {
                return null;
            }

            // The given file is always first, so the scratch folder and the zip name derive from
            // it.
            List<string> files = new List<string>(2) { file };
            try
            {
                var directory = Path.GetDirectoryName(file);
                var fileName = Path.GetFileName(file);
                // The given file's path with a .log extension, e.g. C:\logs\ht.log for
                // C:\logs\ht.txt; it is excluded below because its copy would collide with the
                // given file's copy, which is also renamed to .log.
                var maskFile = Path.ChangeExtension(file, LogFileExtension);
                DirectoryInfo info = new DirectoryInfo(directory);
                FileInfo[] files0 = info.GetFiles("*.log");
                // Keeps the newest totalFiles - 1 other .log files by creation time: with
                // totalFiles 2 that is one file, and with 1, Take(0) adds none; full paths are
                // compared as case-sensitive strings.
                List<string> rr = files0?.Where(s => s.FullName != maskFile && s.FullName != file).OrderByDescending(x => x.CreationTime).Select(s => s.FullName).Take(totalFiles - 1).ToList();
                if (rr != null && rr.Count > 0)
                {
                    files.AddRange(rr);
                }
            }
            catch (Exception e)
            {
                // A path without a folder part, or a folder that does not exist, throws above; the
                // error is logged and the list holding only the given file is returned.
                Logger.LogError($"FindLastLogFiles thrown exception: {e.Message}");
            }

            return files;
        }

        #endregion
    }
}
