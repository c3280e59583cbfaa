using System;
using System.Resources;

namespace AlnoZa.AppFxApi
{
    #region IWorker

    /// <summary>
    /// Provides common interface for project's background work.
    /// </summary>
    public interface IWorker : ILoggable
    {
        /// <summary>
        /// Raised once when the background work ends, whether it completed, failed or was
        /// cancelled.
        /// </summary>
        event EventHandler<System.ComponentModel.RunWorkerCompletedEventArgs> completedEvent;
        event EventHandler<System.ComponentModel.ProgressChangedEventArgs> progressChangedEvent;
        /// <summary>
        /// Raised per processed item, separately from percentage progress, so listeners can react
        /// to each result.
        /// </summary>
        event EventHandler<ItemProcessedEventArgs> itemProcessedEvent;

        /// <summary>
        /// Call before starting work so that messages can be resolved from both resource sets.
        /// </summary>
        void SetResourceManagers(ResourceManager resman, ResourceManager commonResman);
        void SetTempDir(string tempDir);
        /// <summary>
        /// Requests cancellation; completion is still reported through completedEvent.
        /// </summary>
        void Cancel();
    }

    #endregion IWorker

    #region IMp3TagReader & IMp3TagWriter

    public interface IMp3TagWriter : ILoggable
    {
        /// <summary>
        /// Initializes the tag writer
        /// </summary>
        bool Init(string loggerId);
        /// <summary>
        /// Directory for intermediate files written while tagging.
        /// </summary>
        void SetTempDir(string tempDir);
        /// <summary>
        /// Sets new VideoConverter
        /// </summary>
        void SetVideoConverter(object converter);

        /// <summary>
        /// Writes MP3 tags
        /// </summary>
        /// <param name="fileName">MP3 file to write tags to</param>
        /// <param name="info">ConversionInfo object</param>
        void Write(string fileName, AlnoZa.Utils.ConversionInfo info);
    }

    public interface IMp3TagReader
    {
        /// <summary>
        /// Returns the tag data read from the given MP3 file.
        /// </summary>
        AlnoZa.Utils.BasicInfo Read(string fileName);
    }
    #endregion IMp3TagReader & IMp3TagWriter
}
