#pragma warning disable 1591

namespace AlnoZa.BurnUtils {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class StringResources {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AlnoZa.BurnUtils.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audio CD.
        /// </summary>
        public static string AudioCDWriteMethod {
            get {
                return ResourceManager.GetString("AudioCDWriteMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse....
        /// </summary>
        public static string Browse {
            get {
                return ResourceManager.GetString("Browse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Burn.
        /// </summary>
        public static string Burn {
            get {
                return ResourceManager.GetString("Burn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Burning has failed because CD/DVD-drive is busy. Please try again later..
        /// </summary>
        public static string BurnerBusy {
            get {
                return ResourceManager.GetString("BurnerBusy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Burning in progress....
        /// </summary>
        public static string Burning {
            get {
                return ResourceManager.GetString("Burning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Burning DVD folder....
        /// </summary>
        public static string BurningDVDFolder {
            get {
                return ResourceManager.GetString("BurningDVDFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Burning error. Try again or select another CD/DVD writing drive or the different writing speed..
        /// </summary>
        public static string BurningError {
            get {
                return ResourceManager.GetString("BurningError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Burning files....
        /// </summary>
        public static string BurningFiles {
            get {
                return ResourceManager.GetString("BurningFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Burning was in successfully completed..
        /// </summary>
        public static string BurningSuccess {
            get {
                return ResourceManager.GetString("BurningSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Burning tracks....
        /// </summary>
        public static string BurningTracks {
            get {
                return ResourceManager.GetString("BurningTracks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calibrating power....
        /// </summary>
        public static string CalibratingPower {
            get {
                return ResourceManager.GetString("CalibratingPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&#39;t launch.
        /// </summary>
        public static string CanNotLaunch {
            get {
                return ResourceManager.GetString("CanNotLaunch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear place....
        /// </summary>
        public static string ClearPlace {
            get {
                return ResourceManager.GetString("ClearPlace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Completed!.
        /// </summary>
        public static string Completed {
            get {
                return ResourceManager.GetString("Completed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create an Iso-file....
        /// </summary>
        public static string CreateFileSystem {
            get {
                return ResourceManager.GetString("CreateFileSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The disc contains data. Please erase..
        /// </summary>
        public static string DiscContainsData {
            get {
                return ResourceManager.GetString("DiscContainsData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The disc is write protected. Please use another disc in case of a possible error..
        /// </summary>
        public static string DiscIsNotWriteable {
            get {
                return ResourceManager.GetString("DiscIsNotWriteable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disc title.
        /// </summary>
        public static string DiscTitle {
            get {
                return ResourceManager.GetString("DiscTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disc will be cleaned before burning or use a new one in case of a possible error..
        /// </summary>
        public static string DiscWillBeCleaned {
            get {
                return ResourceManager.GetString("DiscWillBeCleaned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drive.
        /// </summary>
        public static string Drive {
            get {
                return ResourceManager.GetString("Drive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Eject disc after burning.
        /// </summary>
        public static string EjectDiscAfterBurning {
            get {
                return ResourceManager.GetString("EjectDiscAfterBurning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disc erasing has failed. This may happened if erasing is not supported for inserted disc. You may use another one for future..
        /// </summary>
        public static string ErasingError {
            get {
                return ResourceManager.GetString("ErasingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erasing in progress....
        /// </summary>
        public static string ErasingInProgress {
            get {
                return ResourceManager.GetString("ErasingInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disc erasing was in successfully completed..
        /// </summary>
        public static string ErasingSuccess {
            get {
                return ResourceManager.GetString("ErasingSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File systems:.
        /// </summary>
        public static string FileSystems {
            get {
                return ResourceManager.GetString("FileSystems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Finalization....
        /// </summary>
        public static string Finalization {
            get {
                return ResourceManager.GetString("Finalization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Formatting media....
        /// </summary>
        public static string FormattingMedia {
            get {
                return ResourceManager.GetString("FormattingMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free space:.
        /// </summary>
        public static string FreeSpace {
            get {
                return ResourceManager.GetString("FreeSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image burning.
        /// </summary>
        public static string ImageBurning {
            get {
                return ResourceManager.GetString("ImageBurning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initializing hardware....
        /// </summary>
        public static string InitializingHardware {
            get {
                return ResourceManager.GetString("InitializingHardware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert media and press retry..
        /// </summary>
        public static string InsertCDDisc {
            get {
                return ResourceManager.GetString("InsertCDDisc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No media inserted..
        /// </summary>
        public static string NoDisc {
            get {
                return ResourceManager.GetString("NoDisc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No recorders found..
        /// </summary>
        public static string NoRecorders {
            get {
                return ResourceManager.GetString("NoRecorders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is not enough free space for burning!.
        /// </summary>
        public static string NotEnoughFreeSpace {
            get {
                return ResourceManager.GetString("NotEnoughFreeSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The space of disc is insufficient. Please use larger space media..
        /// </summary>
        public static string NotSpaceOnDisc {
            get {
                return ResourceManager.GetString("NotSpaceOnDisc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Occupied space:.
        /// </summary>
        public static string OccupiedSpace {
            get {
                return ResourceManager.GetString("OccupiedSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please insert disc..
        /// </summary>
        public static string PleaseInsertDisc {
            get {
                return ResourceManager.GetString("PleaseInsertDisc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The disc is probably bad. Please try to use another disc.
        /// </summary>
        public static string ProbablyBad {
            get {
                return ResourceManager.GetString("ProbablyBad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recording device is busy....
        /// </summary>
        public static string RecorderBusy {
            get {
                return ResourceManager.GetString("RecorderBusy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Required space:.
        /// </summary>
        public static string RequiredSpace {
            get {
                return ResourceManager.GetString("RequiredSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Speed.
        /// </summary>
        public static string Speed {
            get {
                return ResourceManager.GetString("Speed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temp. directory:.
        /// </summary>
        public static string TempDirectory {
            get {
                return ResourceManager.GetString("TempDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validating media....
        /// </summary>
        public static string ValidatingMedia {
            get {
                return ResourceManager.GetString("ValidatingMedia", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
