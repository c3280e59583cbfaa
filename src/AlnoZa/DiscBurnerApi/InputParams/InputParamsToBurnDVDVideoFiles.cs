using AlnoZa.DiscBurnerApi.Defs;
using AlnoZa.DiscBurnerApi.MediaItem;
using AlnoZa.DiscBurnerApi.Utils;
using System.Collections.Generic;

namespace AlnoZa.DiscBurnerApi.InputParams
{
    /// <summary>
    /// Plain settings holder for one DVD video burn; no property checks its value, so whoever
    /// consumes these settings must validate them.
    /// </summary>
    public class InputParamsToBurnDVDVideoFiles : TagProvider
    {
        private MediaFileLayout mediaItems;
        private List<BurnFileSystemType> fileSystemTypes;
        private string           clientName;
        private string           volumeName;
        private string           tempDirectoryForStashFiles;
        private int              discWriteSpeed;
        private bool             rotationTypeIsPureCAV;
        private bool             exclusiveAccess;
        private bool             continueMultiSession;
        private bool             closeMedia;
        private BurnVerificationType verificationLevel;
        private bool             ejectMedia;

        public InputParamsToBurnDVDVideoFiles()
        {
            // The file layout and file system list start as null rather than empty, so reading
            // code has to handle null as well as empty.
            mediaItems                = null;
            fileSystemTypes           = null;
            clientName                = null;
            volumeName                = null;
            tempDirectoryForStashFiles = null;
            // Write speed starts at zero, and no other limit is set here.
            discWriteSpeed            = 0;
            rotationTypeIsPureCAV     = false;
            exclusiveAccess           = false;
            continueMultiSession      = false;
            // The disc is closed after burning unless the caller sets this to false, so a later
            // multi-session append needs it turned off beforehand.
            closeMedia                = true;
            // With the default of None, no verification runs unless the caller asks for one.
            verificationLevel         = BurnVerificationType.None;
            // The disc is ejected by default, so callers that read the disc right after writing
            // must turn this off.
            ejectMedia                = true;
        }

        /// <summary>
        /// Names of source directories or files that must be written to disc
        /// </summary>
        public MediaFileLayout MediaItems
        {
            get { return mediaItems; }
            // The setter keeps the caller's layout object itself, so later changes the caller
            // makes to it also show up here.
            set { mediaItems = value; }
        }

        /// <summary>
        /// List of file systems used to burn the disc
        /// </summary>
        public List<BurnFileSystemType> FileSystemTypes
        {
            get { return fileSystemTypes; }
            // The list reference is stored as given; adding or removing items through either
            // reference changes the file systems used for the burn.
            set { fileSystemTypes = value; }
        }

        /// <summary>
        /// Name of your app to be registered as the owner of the CD/DVD/BD session
        /// </summary>
        public string ClientName
        {
            get { return clientName; }
            set { clientName = value; }
        }

        /// <summary>
        /// Disc volume name
        /// </summary>
        public string VolumeName
        {
            get { return volumeName; }
            set { volumeName = value; }
        }

        /// <summary>
        /// Temporary directory to place temporary stash files during
        /// creation of disc layout (may be needed for some file system types)
        /// </summary>
        public string TempDirectoryForStashFiles
        {
            get { return tempDirectoryForStashFiles; }
            set { tempDirectoryForStashFiles = value; }
        }

        /// <summary>
        /// Optional write speed limit in CD/DVD/BD speed units
        /// </summary>
        public int DiscWriteSpeed
        {
            get { return discWriteSpeed; }
            set { discWriteSpeed = value; }
        }

        /// <summary>
        /// Optional: if true, use rotation type='pure CAV'
        /// while writing to the disc. By default DDBurn uses
        /// rotation type 'Clv' for tray loaded drives 
        /// and 'Pure CAV' for slot loaded drives
        /// </summary>
        public bool RotationTypeIsPureCAV
        {
            get { return rotationTypeIsPureCAV; }
            set { rotationTypeIsPureCAV = value; }
        }

        /// <summary>
        /// Reserved for future use
        /// </summary>
        public bool ExclusiveAccess
        {
            // This value is only stored and returned here; nothing in this class acts on it.
            get { return exclusiveAccess; }
            set { exclusiveAccess = value; }
        }

        /// <summary>
        /// Set it true if you add files to data in previous multi-session
        /// </summary>
        public bool ContinueMultiSession
        {
            get { return continueMultiSession; }
            set { continueMultiSession = value; }
        }

        /// <summary>
        /// Set it false to keep DVD/BD disc opened after burning
        /// </summary>
        public bool CloseMedia
        {
            get { return closeMedia; }
            set { closeMedia = value; }
        }

        /// <summary>
        /// Optional: verify written data after burning is finished
        /// with this method. Level QuickVerify is fastest, then ByFileSystemStructure and 
        /// ByBytesCompare is slowest
        /// </summary>
        public BurnVerificationType VerificationLevel
        {
            get { return verificationLevel; }
            set { verificationLevel = value; }
        }

        /// <summary>
        /// Whether to eject disc from the burner after successful writing/verification
        /// </summary>
        public bool EjectMedia
        {
            get { return ejectMedia; }
            set { ejectMedia = value; }
        }
    }
}
