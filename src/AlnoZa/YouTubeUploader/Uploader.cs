/*
 * Uploads one video file per Upload call through the GData resumable uploader, authenticating with
 * ClientLogin. Each attempt is tracked as a UserState in one of two lists guarded by lock(this):
 * queue for active operations and retryQueue for attempts waiting to run again. Upload builds an
 * UploadRow and starts it through DoRowUpload and InsertVideo, then returns while the transfer
 * runs asynchronously. The completion callback OnDone routes each result: a success goes to
 * ParseAndFinish, which records the video id, while failures and cancellations go to retryQueue,
 * which a 30-second timer drains through RetryRows and RetryRow. When both lists are empty,
 * OnCompleteHandler fires and ResultCode holds the outcome.
 */
using Google.GData.Client;
using Google.GData.Client.ResumableUpload;
using Google.GData.Extensions.MediaRss;
using Google.GData.YouTube;
using Google.YouTube;
using AlnoZa;
using AlnoZa.SimpleLogger;
using AlnoZa.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace AlnoZa.YouTubeUploader
{
    public class Uploader
    {
        /// <summary>
        /// Raised from OnDone once queue and retryQueue are both empty, including the direct
        /// OnDone(null, null) call that Upload makes when nothing is waiting.
        /// </summary>
        public event OnCompleteEventHandler OnCompleteHandler;
        /// <summary>
        /// Raised for every progress report that carries a UserState with a row, with the
        /// percentage boxed as the second argument, whether or not a log line was written.
        /// </summary>
        public event OnProgressEventHandler OnProgressHandler;

        /// <summary>
        /// Property names looked up in the PropsProvider; LoadProps reads the chunk size and retry
        /// count entries.
        /// </summary>
        public const string CONFIG_MAXTHREADS = "MaxThreads";
        public const string CONFIG_CHUNKSIZE  = "ChunkSize";
        public const string CONFIG_RETRYCOUNT = "RetryCount";

        private string ytClient="4oK7BeARss+e1bzjxuJ0sw==";
        private string ytDeveloperKey = "6aXfDnHak7GmeXFBFM9eW33ZPkkAG/1asSJspy2ViuPjZ7rRJIryKHrAtllJ/E4F/zSALC0wKPBKQkO3gdxaFbr/uR/KfNDiKQbd8fv5mtibAQgYYxJ7FfYDHCIoYB1yyAwy7VMQlNHmckXD9Dj8di7qvQz/+VNF+wRymBohPsalERcGdtEjiq5hZs7+p52tuw7EfQzcvRHSXUGvhMhYR20Y2ujvhRq7Vrzw7cwRHhMW5R6k3/8bNlGbiXod47tK2u3a68owzljmFLRXOpe9tA==";

        /// <summary>
        /// Base of the resumable create URI built in InsertVideo. The constructor may replace it
        /// from the YouTubeUploadAddress property, and SetProxy uses it to find the service point.
        /// </summary>
        private string youtubeUploadAddress = "https://uploads.gdata.youtube.com";
        private string videoLinkPrefix = "http://www.youtube.com/watch?v=";
        private const string ApplicationName = "YouTubeUploader";
        public static readonly string RequestFactoryTimeout_PN = "RequestFactoryTimeout";
        public static readonly string YouTubeUploadAddress_PN = "YouTubeUploadAddress";
        public static readonly string YouTubeClientLoginUrl_PN = "YouTubeClientLoginUrl";

        /// <summary>
        /// One upload request stored as six string cells, indexed by the ColumnId constants. Tag
        /// holds the row's current UserState once an attempt has started, and DoRowUpload treats
        /// that as a row already in progress.
        /// </summary>
        internal class UploadRow
        {
            public UploadRow()
            {
                // The array is sized from the last column id, so ColumnIdFileName 5 gives six
                // cells, indices 0 to 5. ColumnIdFileName must stay the largest id, or a column
                // falls outside the array.
                this.cells = new string[ColumnIdFileName + 1];
            }

            public string[] Cells
            {
                get
                {
                    return this.cells;
                }
            }

            internal static int ColumnIdTitle = 0;
            internal static int ColumnIdDesc = 1;
            internal static int ColumnIdTags = 2;
            internal static int ColumnIdCategory = 3;
            internal static int ColumnIdPrivate = 4;
            internal static int ColumnIdFileName = 5;

            public object Tag;
            private string[] cells;
        }

        /// <summary>
        /// Per-attempt state passed to the resumable uploader as its user token and handed back in
        /// progress and completion events. RetryCounter starts at 1 for a first attempt.
        /// CurrentPosition and ResumeUri decide in RetryRow whether to resume the transfer or start
        /// over.
        /// </summary>
        internal class UserState
        {
            internal UserState(UploadRow r)
            {
                this.row = r;
                this.currentPosition = 0;
                this.retryCounter = 0;
            }

            internal UploadRow Row
            {
                get
                {
                    return this.row;
                }
            }

            internal long CurrentPosition
            {
                get
                {
                    return this.currentPosition;
                }
                set
                {
                    this.currentPosition = value;
                }
            }

            internal string Error
            {
                get
                {
                    return this.errorText;
                }
                set
                {
                    this.errorText = value;
                }
            }
            internal int RetryCounter
            {
                get
                {
                    return this.retryCounter;
                }
                set
                {
                    this.retryCounter = value;
                }
            }

            internal string HttpVerb
            {
                get
                {
                    return this.httpVerb;
                }
                set
                {
                    this.httpVerb = value;
                }
            }

            internal Uri ResumeUri
            {
                get
                {
                    return this.resumeUri;
                }
                set
                {
                    this.resumeUri = value;
                }
            }
            private UploadRow row;
            private long currentPosition;
            private string httpVerb;
            private Uri resumeUri;
            private int retryCounter;
            private string errorText;
        }

        /// <summary>
        /// Setting true makes the timer fire at once and then every 30 seconds; false pushes the
        /// next tick out by int.MaxValue milliseconds. RetryTimer_Tick checks the flag too, so a
        /// tick that is already running does nothing once the flag is cleared.
        /// </summary>
        protected bool RetryTimerEnabled
        {
            get
            {
                return this.retryTimerEnabled;
            }
            set
            {
                this.retryTimerEnabled = value;
                if (value)
                {
                    this.RetryTimer.Change(0, 30000);
                }
                else
                {
                    this.RetryTimer.Change(int.MaxValue, int.MaxValue);
                }
            }
        }

        private AlnoZa.SimpleLogger.Log log;

        /// <summary>
        /// Shared by all instances. Upload maps categoryIndex to a term through it, and
        /// GetVideoCategoryList exposes its labels in the same order, so an index picked from that
        /// list selects the matching term.
        /// </summary>
        private static CategoryList categoryList = new CategoryList();

        private string user;
        private string password;

        private string videoId;

        private ResumableUploader resumableUploader;
        private UploadRow[] Rows = new UploadRow[0];
        private System.Threading.Timer RetryTimer;
        private EventWaitHandle uploadCompleteEvent = new EventWaitHandle(false, EventResetMode.AutoReset);
        private Authenticator youTubeAuthenticator;

        /// <summary>
        /// Outcome read through ResultCode. It starts as UnknownError and is overwritten by each
        /// completion, retry and success.
        /// </summary>
        private YTConstants.UploaderError errorCode = YTConstants.UploaderError.UnknownError;
        private string errorInfoString = "";
        /// <summary>
        /// Cap on queue: DoRowUpload and RetryRows start no new work while queue holds this many
        /// states.
        /// </summary>
        private int maxQueue = 3;
        /// <summary>
        /// Passed to the ResumableUploader constructor in Upload; the ChunkSize property may
        /// override it.
        /// </summary>
        private int chunkSize = 25;
        /// <summary>
        /// Upper bound on RetryCounter, enforced by AddToRetryQueue. With 50, a state whose counter
        /// goes from 50 to 51 is dropped instead of queued.
        /// </summary>
        private int retryCount = 50;
        /// <summary>
        /// Both lists are changed under lock(this). OnDone puts a failed state into retryQueue
        /// before taking it out of queue, so Finished never sees that state in neither list.
        /// </summary>
        private List<UserState> queue;
        private List<UserState> retryQueue;
        private PropsProvider propsProvider;
        private string youtubeAccount;
        private GDataCredentials credentials;
        private bool retryTimerEnabled;

        public Uploader(PropsProvider propsProvider, AlnoZa.SimpleLogger.Log logger, string user, string password)
        {
            this.propsProvider = propsProvider;
            // A configured upload address takes precedence; the built-in value is only the
            // fallback.
            this.youtubeUploadAddress = propsProvider.Get(YouTubeUploadAddress_PN, this.youtubeUploadAddress);
            this.log = logger;
            this.user = user;
            this.password = password;
            youtubeAccount = user;

            // ytClient and ytDeveloperKey are replaced by ecdc.make output before any use.
            // ytDeveloperKey is what is sent as DeveloperKey and to YouTubeRequestSettings.
            this.ytClient = ecdc.make(this.ytClient, this.videoLinkPrefix, false);
            this.ytDeveloperKey = ecdc.make(this.ytDeveloperKey, this.videoLinkPrefix, false);

            this.queue = new List<UserState>();
            this.retryQueue = new List<UserState>();

            this.lastProgressPresent = 0;

            LoadProps();

            credentials = new GDataCredentials(this.user, this.password);
            // The credentials object is built before this check, but an empty user or password
            // still aborts construction with InvalidCredentialsException.
            if (string.IsNullOrEmpty(this.user) || string.IsNullOrEmpty(this.password))
            {
                throw new InvalidCredentialsException("Credentials not provided");
            }

            if (credentials != null)
            {
                try
                {
                   // The login URL comes from the YouTubeClientLoginUrl property, with the public
                   // ClientLogin endpoint as the fallback. If construction throws, the
                   // authenticator stays null and no error is raised here.
                   this.youTubeAuthenticator = new ClientLoginAuthenticator(ApplicationName, ServiceNames.YouTube, credentials,
                       new Uri(propsProvider.Get(YouTubeClientLoginUrl_PN, "https://www.google.com/accounts/ClientLogin")));
                    this.youTubeAuthenticator.DeveloperKey = this.ytDeveloperKey;
                }
                catch (Exception)
                {
                    this.youTubeAuthenticator = null;
                }
            }

            // The timer fires immediately and then every 30 seconds, but RetryTimer_Tick does
            // nothing until RetryTimerEnabled is set, and retryTimerEnabled starts false.
            this.RetryTimer = new System.Threading.Timer(new System.Threading.TimerCallback(RetryTimer_Tick), null, 0, 30000);
        }

        /// <summary>
        /// Runs on a thread-pool thread, so RetryRows can run at the same time as an Upload call or
        /// a completion callback; the list changes inside it are made under lock(this).
        /// </summary>
        private void RetryTimer_Tick(object state)
        {
            if (this.RetryTimerEnabled)
            {
                log.inf("Entering the retryTimer");
                this.RetryRows();
            }
        }

        /// <summary>
        /// Only the chunk size and retry count are read, each only when its key exists; the thread
        /// cap keeps its field value.
        /// </summary>
        private void LoadProps()
        {
            if (propsProvider.ContainsKey(CONFIG_CHUNKSIZE))
            {
                this.chunkSize = propsProvider.Get(Uploader.CONFIG_CHUNKSIZE, this.chunkSize);
            }
            if (propsProvider.ContainsKey(CONFIG_RETRYCOUNT))
            {
                this.retryCount = propsProvider.Get(Uploader.CONFIG_RETRYCOUNT, this.retryCount);
            }
        }

        /// <summary>
        /// Upload a video to YouTube
        /// </summary>
        /// <param name="title">Video title</param>
        /// <param name="description">Video description</param>
        /// <param name="categoryIndex">Category index into CategoryList</param>
        /// <param name="tags">Video tags, separated by spaces</param>
        /// <param name="privateVideo">Indicates a private video</param>
        /// <param name="fileName">Media file full name</param>

        public YTConstants.UploaderError Upload(string title, string description, int categoryIndex, string tags, bool privateVideo, string fileName)
        {
            // A fresh uploader per call picks up the current chunk size. Its completion and
            // progress events drive the rest of the upload through OnDone and OnProgress.
            this.resumableUploader = new ResumableUploader(this.chunkSize);
            this.resumableUploader.AsyncOperationCompleted += new AsyncOperationCompletedEventHandler(OnDone);
            this.resumableUploader.AsyncOperationProgress += new AsyncOperationProgressEventHandler(OnProgress);

            StringBuilder sb = new StringBuilder("Uploading started");
            sb.AppendFormat("Retry counter = {0}, Threads = {1}, Chunksize = {2}", this.retryCount, this.maxQueue, this.chunkSize);
            this.log.inf(sb.ToString());

            UploadRow r = new UploadRow();
            r.Cells[UploadRow.ColumnIdTitle] = title;
            r.Cells[UploadRow.ColumnIdDesc] = description;
            r.Cells[UploadRow.ColumnIdTags] = tags;
            // categoryIndex indexes the static CategoryList, so 0 gives the term "Autos" and 14
            // gives "Travel". An index outside 0 to 14 throws from the list indexer before any
            // upload starts.
            r.Cells[UploadRow.ColumnIdCategory] = categoryList[categoryIndex].Term;
            // Stored as text and read back in InsertVideo by a lower-cased comparison with "true".
            r.Cells[UploadRow.ColumnIdPrivate] = (privateVideo) ? "true" : "false";
            r.Cells[UploadRow.ColumnIdFileName] = fileName;

            // With the timer on, a retry queued by an early failure is drained by the next tick,
            // even before this method finishes.
            this.RetryTimerEnabled = true;

            // Starts the insert asynchronously; the transfer continues after this call returns.
            this.DoRowUpload(r);

            // Starts any waiting retries up to the thread cap, or switches the timer off when none
            // are waiting.
            this.RetryRows();

            if (this.Finished())
            {
                // no wait done. finish
                this.OnDone(null, null);
            }

            // An upload that failed on another thread before this point is already queued for its
            // retry, and keeps the timer running.
            this.StopRetryTimerIfNoRetryWaits();

            // Success here means the upload was started. The final outcome is in ResultCode once
            // OnCompleteHandler fires.
            return YTConstants.UploaderError.Success;
        }

        /// <summary>
        /// Cancel all the uploads
        /// </summary>
        /// <returns>True if success</returns>
        public bool Cancel()
        {
            // Any exception thrown while cancelling is swallowed and reported as false.
            try
            {
                this.CancelProcessingQueue();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        private bool Finished()
        {
            // Under the lock RetryRows holds while it moves a row from retryQueue to queue, so a
            // row being retried is never seen in neither list.
            lock (this)
            {
                if (this.queue.Count == 0 && this.retryQueue.Count == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// High-water mark of the logged percentage, shared by every operation; ParseAndFinish
        /// resets it to 0 after a success.
        /// </summary>
        private int lastProgressPresent;

        private void OnProgress(object sender, AsyncOperationProgressEventArgs e)
        {
            UserState us = e.UserState as UserState;

            if (us != null && us.Row != null)
            {
                // A report is logged only when its percentage is higher than any logged so far, so
                // repeated reports at 40% log once. The event below still fires for every report.
                if (e.ProgressPercentage > this.lastProgressPresent)
                {
                    this.lastProgressPresent = e.ProgressPercentage;
                    StringBuilder sb = new StringBuilder("OnProgress: ");
                    // RetryCounter is 1 on a first attempt, so a value of 3 logs "Retrying (2)".
                    if (us.RetryCounter > 1)
                    {
                        sb.AppendFormat("Retrying ({0}), {1}% done", (us.RetryCounter - 1), e.ProgressPercentage);
                    }
                    else
                    {
                        sb.AppendFormat("{0}% done, ", e.ProgressPercentage);
                    }
                    sb.AppendFormat("[{0}] | {1}", e.Position, e.Uri);

                    this.log.inf(sb.ToString());
                }

                if (this.OnProgressHandler != null)
                {
                    object percentage = e.ProgressPercentage;
                    this.OnProgressHandler(this, percentage);
                }
            }
        }

        private void OnDone(object sender, AsyncOperationCompletedEventArgs e)
        {
            this.log.inf("<== OnDone");
            // A null argument comes from Upload's direct call and skips straight to the completion
            // check at the end.
            if (e != null)
            {
                UserState us = e.UserState as UserState;
                // Starts as the cancellation flag, so the loop over Rows below runs only after a
                // cancelled operation.
                bool doUpload = e.Cancelled;
                if (us != null && us.Row != null)
                {
                    if (e.Cancelled)
                    {
                        this.log.inf("Cancelled. Current Pos = " + us.CurrentPosition);
                        this.errorCode = YTConstants.UploaderError.CancelUpload;
                        // Reset to 0 so that AddToRetryQueue raises it to 1: a cancellation never
                        // uses up the retry budget. The timer is not switched on here, so the
                        // queued state waits until something else enables it.
                        us.RetryCounter = 0;
                        us.Row.Tag = us;
                        this.AddToRetryQueue(us); //To the same place. As not a member of any queue here.
                    }
                    else if (e.Error != null)
                    {
                        this.log.dbg(string.Format("{0} has been caught (current pos is {1}", e.Error.GetType().ToString(), us.CurrentPosition));
                        this.log.dbg("Error was: " + e.Error.ToString() + " - " + e.Error.Message);

                        if (e.Error is WebException)
                        {
                            log.dbg(string.Format("WebException responce: {0}", (e.Error as WebException).Response));
                        }
                        us.Error = e.Error.Message;
                        // Not a success: the row is retried below, as the resume path marks it.
                        this.errorCode = YTConstants.UploaderError.UnknownError;
                        this.errorInfoString = "Tried (" + us.RetryCounter + "). Last error: " + us.Error;
                        us.Row.Tag = us;
                        // Only an exception whose exact type is WebException and whose message
                        // contains ": (403)" counts as a bad login. That row is then neither
                        // retried nor queued again.
                        if ((e.Error.GetType() == typeof(WebException)) && e.Error.Message.Contains(": (403)"))
                        {
                            errorCode = YTConstants.UploaderError.InvalidLogin;
                            log.err("The login/password provided may be invalid, stop the task");
                            doUpload = false;
                        }
                        else
                        {
                            // Waits half a second on the callback thread before queueing the
                            // retry. TryARetry drops the state once RetryCounter passes
                            // retryCount.
                            System.Threading.Thread.Sleep(500);
                            this.TryARetry(us);
                        }
                    }
                    else
                    {
                        this.ParseAndFinish(us, e.ResponseStream);
                    }
                }
                // Removal comes after any re-queue above, so the state is already in retryQueue
                // when it leaves queue. us is null here if the token was not a UserState.
                this.RemoveFromProcessingQueue(us);


                if (doUpload)
                {
                    // Continue with anouther one
                    foreach (UploadRow row in this.Rows)
                    {
                        // DoRowUpload skips rows that are already tagged and stops at the thread
                        // cap; the loop ends after the first row it starts.
                        if (this.DoRowUpload(row))
                        {
                            break;
                        }
                    }
                }
                Trace.Unindent();
            }

            // Reached both for real completions and for Upload's direct call, so OnCompleteHandler
            // fires whenever neither list holds a state at this moment.
            if (Finished())
            {
                if (this.OnCompleteHandler != null)
                {
                    System.EventArgs args = new System.EventArgs();
                    this.OnCompleteHandler(this, args);
                }
            }

            this.log.inf("==> OnDone");
        }

        private bool DoRowUpload(UploadRow row)
        {
            // Refuses to start a row while the active list is full.
            if (queue.Count >= this.maxQueue)
            {
                return false;
            }

            // A row whose Tag already holds a UserState has been started, so it is not inserted
            // twice. A new row starts with RetryCounter 1.
            UserState us = row.Tag as UserState;
            if (us != null)
            {
                return false;
            }

            bool ins = this.InsertVideo(row, 1);

            return ins;
        }

        /// <summary>
        /// Returns labels in CategoryList order whatever Locale is passed, so position i matches
        /// categoryIndex i in Upload.
        /// </summary>
        public static string[] GetVideoCategoryList(string Locale)
        {
            // Can't do localization here, really
           return categoryList.GetCategoryList(true);
        }

        private bool RetryRow(UserState us)
        {
            if (us != null)
            {
                // Resuming needs both a non-zero byte offset and a resume URI; otherwise the row
                // is inserted again from the start.
                if ((us.CurrentPosition > 0) && (us.ResumeUri != null))
                {
                    // We were able to retrieve a resume Uri. continue
                    string contentType = MediaFileSource.GetContentTypeForFileName(us.Row.Cells[UploadRow.ColumnIdFileName]);
                    MediaFileSource m = new MediaFileSource(us.Row.Cells[UploadRow.ColumnIdFileName], contentType);
                    Stream readStream = m.Data;
                    // The file is reopened and positioned at CurrentPosition, so sending continues
                    // from that byte offset with the stored HttpVerb.
                    readStream.Seek(us.CurrentPosition, SeekOrigin.Begin);

                    // Added to queue before ResumeAsync, so the removal in OnDone has a matching
                    // entry.
                    lock (this)
                    {
                        // Keep track of this one
                        this.queue.Add(us);
                    }
                    // Resume the upload
                    this.errorCode = YTConstants.UploaderError.UnknownError;
                    this.errorInfoString = "Retrying (" + us.RetryCounter + "). Last error: " + us.Error;
                    this.log.inf("Retrying a row, current position is: " + us.CurrentPosition + ", ResumeUri: " + us.ResumeUri);
                    this.resumableUploader.ResumeAsync(this.youTubeAuthenticator, us.ResumeUri, us.HttpVerb, readStream, contentType, us);
                    return true;
                }
                else
                {
                    // Start of. no uri to resume from.
                    this.log.inf("before InsertVideo()");
                    // InsertVideo creates a new UserState, so the attempt count is carried over by
                    // passing RetryCounter + 1. Example: a first attempt at 1 fails,
                    // AddToRetryQueue raises it to 2, and this insert then runs with 3.
                    return this.InsertVideo(us.Row, us.RetryCounter + 1);
                }
            }
            return false;
        }

        private bool InsertVideo(UploadRow row, int retryCounter)
        {
            log.inf("Enter InsertVideo()");
            Google.YouTube.Video newVideo = new Google.YouTube.Video();
            newVideo.Title = row.Cells[UploadRow.ColumnIdTitle];
            newVideo.Description = row.Cells[UploadRow.ColumnIdDesc];
            newVideo.Keywords = row.Cells[UploadRow.ColumnIdTags];
            newVideo.Tags.Add(new MediaCategory(row.Cells[UploadRow.ColumnIdCategory]));
            newVideo.Private = row.Cells[UploadRow.ColumnIdPrivate].ToLower() == "true";
            string mediaFile = row.Cells[UploadRow.ColumnIdFileName];
            string contentType = MediaFileSource.GetContentTypeForFileName(mediaFile);
            newVideo.MediaSource = new MediaFileSource(mediaFile, contentType);
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("\r\n\tFile: ");
            strBuilder.Append(mediaFile);
            strBuilder.Append("\r\n\tcontentType: ");
            strBuilder.Append(contentType);

            strBuilder.Append("\r\n\tTags: ");
            strBuilder.Append(row.Cells[UploadRow.ColumnIdTags]);
            strBuilder.Append("\r\n\tCategory: ");
            strBuilder.Append(row.Cells[UploadRow.ColumnIdCategory]);
            log.inf(strBuilder.ToString());

            // Create URI for the account's uploads feed, with the account name escaped: user "a b"
            // becomes ".../users/a%20b/uploads".
            string resumableCreateUri = this.youtubeUploadAddress + "/resumable/feeds/api/users/" + Uri.EscapeDataString(youtubeAccount) + "/uploads";

            AtomLink link = new AtomLink(resumableCreateUri);
            // The entry carries the create URI as a link with the uploader's create-media
            // relation; InsertAsync takes no URI argument, so the target travels on the entry.
            link.Rel = Google.GData.Client.ResumableUpload.ResumableUploader.CreateMediaRelation;
            newVideo.YouTubeEntry.Links.Add(link);

            UserState u = new UserState(row);
            u.RetryCounter = retryCounter;
            // Queued under the lock before InsertAsync, so even a fast completion finds the state
            // in queue to remove.
            lock (this)
            {
                log.inf("- before this.queue.Add(u)");
                this.queue.Add(u);
            }

            this.resumableUploader.InsertAsync(this.youTubeAuthenticator, newVideo.YouTubeEntry, u);
            // Tagging marks the row as started, which makes DoRowUpload skip it from now on.
            row.Tag = u;

            return true;
        }

        private void ParseAndFinish(UserState u, Stream s)
        {
            log.inf("<== ParseAndFinish");
            // A separate request object is used only to parse the response stream into a Video.
            // Its timeout comes from the RequestFactoryTimeout property, 9999999 when that
            // property is absent.
            Google.YouTube.YouTubeRequestSettings settings = new Google.YouTube.YouTubeRequestSettings(ApplicationName, ytDeveloperKey);
            Google.YouTube.YouTubeRequest r = new Google.YouTube.YouTubeRequest(settings);
            ((GDataRequestFactory)r.Service.RequestFactory).Timeout = this.propsProvider.Get<int>(RequestFactoryTimeout_PN, 9999999);
            Google.YouTube.Video v = r.ParseVideo(s);
            this.log.inf("Upload successful");
            this.errorCode = YTConstants.UploaderError.Success;
            u.Row.Tag = u;
            // Only the latest success is kept; VideoLink builds its URL from this id.
            this.videoId = v.VideoId;

            lock (this)
            {
                // A success resets the counter of every waiting state to 0, so the other rows get
                // their full retry budget again.
                foreach (UserState userState in this.retryQueue)
                {
                    userState.RetryCounter = 0;
                }
            }

            this.lastProgressPresent = 0;

            log.inf("==> ParseAndFinish");
        }

        private void RemoveFromProcessingQueue(UserState u)
        {
            lock (this)
            {
                this.queue.Remove(u);
            }
        }

        private bool AddToRetryQueue(UserState u)
        {
            // Incremented before the check: with retryCount 50, a state at 50 becomes 51 and is
            // dropped, ResultCode becomes RetryNumberExceeded and false is returned.
            u.RetryCounter += 1;
            if (u.RetryCounter > this.retryCount)
            {
                this.errorCode = YTConstants.UploaderError.RetryNumberExceeded;
                this.errorInfoString = "Number of retries exceeded. Last error was: " + u.Error;
                return false;
            }
            lock (this)
            {
                log.dbg("--before retryQueue.Add(u), u.RetryCounter " + u.RetryCounter);
                this.retryQueue.Add(u);
            }
            return true;
        }

        private void TryARetry(UserState u)
        {
            // The timer is switched on only when the state was queued, so an exhausted row leaves
            // the timer as it was.
            if (AddToRetryQueue(u))
                this.RetryTimerEnabled = true;
        }

        private void CancelProcessingQueue()
        {
            lock (this)
            {
                // The timer goes off first, so no retry starts while active operations are being
                // cancelled; states already in retryQueue stay there.
                this.RetryTimerEnabled = false;
                foreach (UserState us in queue)
                {
                    resumableUploader.CancelAsync(us);
                }
                // A new list replaces the old one instead of clearing it. The later removals in
                // OnDone find nothing to remove.
                queue = new List<UserState>();
            }
        }

        private void RetryRows()
        {
            if (this.retryQueue.Count > 0)
            {
                // Enabling makes the timer fire at once, so a tick may enter this method again on
                // another thread.
                this.RetryTimerEnabled = true;

                while (true)
                {
                    // The counts are read outside the lock as a quick exit; emptiness is checked
                    // again under the lock before the head is taken.
                    if (this.queue.Count >= this.maxQueue || this.retryQueue.Count == 0)
                    {
                        break;
                    }

                    UserState u;
                    lock (this)
                    {
                        if (this.retryQueue.Count == 0)
                            return;

                        // The oldest waiting state goes first. RetryRow adds either this state or
                        // a new one from InsertVideo to queue, so each pass grows queue by one
                        // until it reaches maxQueue.
                        u = this.retryQueue[0];
                        this.retryQueue.Remove(u);
                        this.RetryRow(u);
                    }
                }

            }
            else
            {
                // A row queued meanwhile by a failure keeps the timer running.
                this.StopRetryTimerIfNoRetryWaits();
                this.Finished();
            }
        }

        /// <summary>
        /// Under the lock AddToRetryQueue takes, so a failure that queues a row after the check
        /// switches the timer on again through TryARetry.
        /// </summary>
        private void StopRetryTimerIfNoRetryWaits()
        {
            lock (this)
            {
                if (this.retryQueue.Count == 0)
                {
                    this.RetryTimerEnabled = false;
                }
            }
        }

        public void SetProxy(long proxyType, string host, long port, string user, string password, string domain)
        {
			// Only the HTTP proxy type gets a scheme prefix; any other type keeps the host as
			// given.
			if (proxyType == (long)AlnoZa.Utils.NetUtils.ProxyType.PROXY_HTTP)
			{
				// Only HTTP work for now
				host = AlnoZa.Utils.NetUtils.GetProxySchemePrefix(AlnoZa.Utils.NetUtils.ProxyType.PROXY_HTTP) + host;
			}

            // Host and port are joined as "host:port", so port 8080 gives "...:8080".
            Uri url = new Uri(host + ":" + port);
            ICredentials credentials = new NetworkCredential(user, password, domain);
            // This replaces the process-wide default proxy with one that uses the given domain
            // credentials, so every WebRequest relying on the default is affected.
            WebRequest.DefaultWebProxy = new WebProxy(url, false, null, credentials);
            ServicePoint sp = ServicePointManager.FindServicePoint(this.youtubeUploadAddress, WebRequest.DefaultWebProxy);
            // Turns off Expect: 100-continue for the upload host's service point when reached
            // through that proxy.
            sp.Expect100Continue = false;
        }

        public string VideoLink
        {
            get
            {
                // null until a success has stored an id; after that, the prefix followed by the
                // id.
                if (string.IsNullOrEmpty(this.videoId))
                {
                    return null;
                }

                if (this.videoId.Length > 0)
                {
                    return this.videoLinkPrefix + this.videoId;
                }

                return "";
            }
        }

        /// <summary>
        /// Holds the last value written by any completion path, so with several operations it
        /// reflects whichever finished last.
        /// </summary>
        public YTConstants.UploaderError ResultCode
        {
            get
            {
                return this.errorCode;
            }
            private set
            {
                this.errorCode = value;
            }
        }
    }
}
