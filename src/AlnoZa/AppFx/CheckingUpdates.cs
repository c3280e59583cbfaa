/*
 * Runs a background check for a newer build of the current program and, when it is due, asks the
 * user on the UI thread whether to open the program's web page. The constructor records its
 * settings and the caller's UI culture, then starts a worker thread running CheckUpdates. That
 * thread reads a version manifest from the update URL, compares it with this executable's file
 * version, and records the outcome in ResultOfCheckUpdate. It also stores the prompt time in
 * regedit. Message boxes are marshalled onto the owner form's thread, and Cancel only suppresses
 * those dialogs.
 */
using System;
using System.Threading;
using System.Net;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using System.Diagnostics;
using System.Windows.Forms;
using AlnoZa.Utils;
using AlnoZa.Resources;


namespace AlnoZa.AppFx
{
    public class CheckingUpdates
    {
        /// <summary>
        /// Holds the outcome of the last check. It reads as VersionIsActual (0) until the worker
        /// thread assigns it.
        /// </summary>
        public enum CheckUpdateResult
        {
            NoConnection = -1,
            VersionIsActual = 0,
            UpdateIsAvailable = 1
        }

        /// <summary>
        /// Lets the lambda that calls MessageBox.Show be passed to Control.Invoke as a delegate
        /// taking the parent form.
        /// </summary>
        private delegate DialogResult MsgBoxShower (Form parent);

        private static readonly string UpdateManifestFileName = "BRARENIAUpdate.xml";

        private static readonly string UpdateUrl = Programs.UpdateDirectoryUrl + "/" + UpdateManifestFileName;

        private bool showEvenIfNoUpdates;
        private int programID;
        private Regedit regedit;

        private string language;
        private string culture;
        
        private bool cancelled;

        private Form parent;

        /// <summary>
        /// This is written by the worker thread, so a caller reading it straight after construction
        /// may see the value from before the check finished.
        /// </summary>
        public CheckUpdateResult ResultOfCheckUpdate { get; set; }

        public CheckingUpdates(Form owner, int programID, Regedit regedit, string Language, bool showEvenIfNoUpdates)
        {
            this.regedit = regedit;
            this.programID = programID;
            this.showEvenIfNoUpdates = showEvenIfNoUpdates;
            this.language = Language;

            // A new thread does not take this thread's UI culture, so its name is saved here and
            // applied on the worker in CheckUpdates.
            culture = Thread.CurrentThread.CurrentUICulture.ToString();

            parent = owner;

            Thread thread = new Thread(new ThreadStart(CheckUpdates));

            thread.Start();
        }

        private void CheckUpdates()
        {
            // Culture-dependent text shown by the worker, such as the CommonData strings, then
            // matches the caller's UI culture.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            
            DateTime current = DateTime.Now;
            // If the stored value is 0, FromFileTime gives a date in 1601, so the interval counts
            // as elapsed and the first available update is prompted.
            DateTime lastTime = DateTime.FromFileTime(regedit.GetValue("LastTime", 0L));
            TimeSpan timeSpanSinceLast = current - lastTime;
            long period = regedit.GetValue("Next", 7);

            ResultOfCheckUpdate = CheckUpdateResult.VersionIsActual;
          
            if (IsUpdateAvailable())
            {
                ResultOfCheckUpdate = CheckUpdateResult.UpdateIsAvailable;

                // The number of whole days since the last prompt is compared with the stored
                // period. For example, with a period of 7, a prompt after 6.9 days is skipped and
                // one after 7.0 days is shown. An available update that is not yet due shows
                // nothing, even when showEvenIfNoUpdates is set.
                if (timeSpanSinceLast.Days >= period)
                {
                    // Only a shown prompt starts the period again.
                    regedit.SetValue("LastTime", DateTime.Now.ToFileTime());
                    ShowResult(true);
                }
            }
            else
            {
                if (showEvenIfNoUpdates)
                {
                    ShowResult(false);
                }
            }
        }

        /// <summary>
        /// Control.Invoke runs the dialog on the owner's thread and blocks the worker until the
        /// user closes it.
        /// </summary>
        public void ShowResult (bool newVersionIsAvailable)
        {
            if (cancelled)
            {
                return;
            }

            if (newVersionIsAvailable)
            {
                DialogResult result = (DialogResult) parent.Invoke (
                    new MsgBoxShower ((Form p) => MessageBox.Show (p, 
                        CommonData.NewVersionAvailable, 
                        CommonData.Confirm, 
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question)),
                    parent);

                if (result == DialogResult.Yes)
                {
                    string urlSubstring = Programs.GetProgramPageUrlSubstring((Programs.ID) programID);
                    // An empty language gives the root URL plus the page part. Otherwise the
                    // language code and a slash are put between them.
                    string fullUrl = String.IsNullOrEmpty (language) ?
                        Programs.CompanyRootUrl + urlSubstring :
                        Programs.CompanyRootUrl + language + "/" + urlSubstring;

                    NetUtils.OpenUrlInBrowser(fullUrl);
                }
            }
            else
            {
                parent.Invoke(new MsgBoxShower ((Form p) => MessageBox.Show (p,
                    CommonData.VersionIsActual,
                    CommonData.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk)), 
                    parent);
            }
        }

        /// <summary>
        /// Maps only the four listed culture names to short codes. Any other name, including
        /// "de-AT", returns "", which ShowResult treats as no language segment.
        /// </summary>
        public static string GetLanguageCode(string culture)
        {
            switch (culture)
            {
                case "de-DE":
                    return "de";
                case "fr-FR":
                    return "fr";
                case "es-ES":
                    return "es";
                case "zh-CHS":
                    return "cn";
                default:
                    return "";
            }
        }

        public bool IsUpdateAvailable()
        {
            FileVersionInfo thisAppVersionInfo = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            string thisAppVer = thisAppVersionInfo.FileVersion;

            string xmlUpdateManifestItemVersion;
            Version thisAppVersion, availableVersion;

            // A failed download, malformed XML, or a version string that Version cannot parse all
            // report "no update" rather than throwing.
            try
            {
                xmlUpdateManifestItemVersion = ParseXML(UpdateUrl);
                thisAppVersion = new Version(thisAppVer);
                availableVersion = new Version(xmlUpdateManifestItemVersion);
            }
            catch
            {
                return false;
            }

            if (availableVersion.Major > thisAppVersion.Major)
            {
                return true;
            }
            if ( (availableVersion.Major == thisAppVersion.Major) && 
                 (availableVersion.Minor > thisAppVersion.Minor) )
            {
                return true;
            }
            if ( (availableVersion.Major == thisAppVersion.Major) && 
                 (availableVersion.Minor == thisAppVersion.Minor) && 
                 (availableVersion.Build > thisAppVersion.Build) )
            {
                return true;
            }
            return false;
        }

        private bool DownloadUpdateXmlManifest (string saveToFileName)
        {
            if (File.Exists(saveToFileName))
            {
                try
                {
                    File.Delete(saveToFileName);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            WebClient webClient = new WebClient();
            try
            {
                webClient.DownloadFile(UpdateUrl, saveToFileName);
            }
            catch (WebException)
            {
                return false;
            }
            return true;
        }

        private string ParseXML(string pathToBRARENIAUpdateXML)
        {
            List<string> updateVersionInfo = new List<string>();
            List<string> updateKeyInfo = new List<string>();
            List<string> updateLinkInfo = new List<string>();

            // XmlTextReader is given the update URL directly, so the manifest is streamed from the
            // network rather than read from a saved file.
            using (XmlTextReader reader = new XmlTextReader(pathToBRARENIAUpdateXML))
            {
                reader.DtdProcessing = DtdProcessing.Ignore;
                reader.XmlResolver = null;

                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (reader.Name)
                            {
                                case "Version":
                                    // Moving past the start tag leaves the reader on the element's
                                    // text node, whose Value is the content. An empty element
                                    // would instead yield the next node's value.
                                    reader.Read();
                                    updateVersionInfo.Add(reader.Value);
                                    break;
                                case "Key":
                                    reader.Read();
                                    updateKeyInfo.Add(reader.Value);
                                    break;
                                case "Link":
                                    reader.Read();
                                    updateLinkInfo.Add(reader.Value);
                                    break;
                            }
                            break;
                    }
                }
            }
            if (programID < updateVersionInfo.Count)
            {
                return updateVersionInfo[programID];    
            }
            else
            {
                return "0.0.0.0";
            }
        }

        /// <summary>
        /// Setting this flag does not stop the worker thread. It only makes any later ShowResult
        /// call return without showing a dialog.
        /// </summary>
        public void Cancel()
        {
            cancelled = true;
        }
    }
}
