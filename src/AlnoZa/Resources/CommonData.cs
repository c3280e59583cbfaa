/*
 * Exposes the shared UI texts as static string properties. Each property is a lookup, under its
 * own name, in one ResourceManager over the AlnoZa.Resources.CommonData resources of this
 * assembly. The manager is created on first use and reused after that. The lookup runs again on
 * every read and passes no culture, so it uses the current UI culture, and a text read after that
 * culture changes comes in the new language. Strings holds a fixed text that is not looked up.
 */
using System.Resources;

namespace AlnoZa.Resources
{
	/// <summary>
	/// The family's common texts (CommonData.resx), for the current UI culture.
	/// </summary>
	public class CommonData
	{
		/// <summary>
		/// Null until the first read of ResourceManager.
		/// </summary>
		private static ResourceManager resourceManager;

		public static ResourceManager ResourceManager
		{
			get
			{
				// Created once, on first read, and then handed out on every later read.
				if (resourceManager == null)
				{
					// The base name must match the embedded resources' name; if it does not, the
					// first GetString throws MissingManifestResourceException.
					resourceManager = new ResourceManager("AlnoZa.Resources.CommonData", typeof(CommonData).Assembly);
				}
				return resourceManager;
			}
		}

		/// <summary>
		/// Each property's key is its own name. GetString falls back to the neutral resources when
		/// the UI culture lacks a text, and returns null when no resources hold it; a control given
		/// null as Text shows it empty.
		/// </summary>
		public static string AdFreeProducts { get { return ResourceManager.GetString("AdFreeProducts"); } }
		public static string AnErrorOccurred { get { return ResourceManager.GetString("AnErrorOccurred"); } }
		/// <summary>
		/// Captions of the editor's last three rows, the audio settings.
		/// </summary>
		public static string AudioBitrate { get { return ResourceManager.GetString("AudioBitrate"); } }
		public static string AudioChannels { get { return ResourceManager.GetString("AudioChannels"); } }
		public static string AudioFormat { get { return ResourceManager.GetString("AudioFormat"); } }
		public static string AudioSampleRate { get { return ResourceManager.GetString("AudioSampleRate"); } }
		public static string Cancel { get { return ResourceManager.GetString("Cancel"); } }
		public static string Cancelled { get { return ResourceManager.GetString("Cancelled"); } }
		public static string CheckForUpdates { get { return ResourceManager.GetString("CheckForUpdates"); } }
		public static string Close { get { return ResourceManager.GetString("Close"); } }
		public static string CloseAfterConversion { get { return ResourceManager.GetString("CloseAfterConversion"); } }
		public static string Complete { get { return ResourceManager.GetString("Complete"); } }
		public static string Confirm { get { return ResourceManager.GetString("Confirm"); } }
		public static string ConversionCompleteSuccessful { get { return ResourceManager.GetString("ConversionCompleteSuccessful"); } }
		public static string ConversionFailed { get { return ResourceManager.GetString("ConversionFailed"); } }
		public static string ConversionProgress { get { return ResourceManager.GetString("ConversionProgress"); } }
		public static string Converting { get { return ResourceManager.GetString("Converting"); } }
		public static string CreateITunesPlaylist { get { return ResourceManager.GetString("CreateITunesPlaylist"); } }
		public static string CurrentFileProgress { get { return ResourceManager.GetString("CurrentFileProgress"); } }
		public static string DefaultOutputDirectoryForComments { get { return ResourceManager.GetString("DefaultOutputDirectoryForComments"); } }
		public static string DownloadFailed { get { return ResourceManager.GetString("DownloadFailed"); } }
		/// <summary>
		/// The preset editor's window title.
		/// </summary>
		public static string EditPresets { get { return ResourceManager.GetString("EditPresets"); } }
		public static string FileIsFailed { get { return ResourceManager.GetString("FileIsFailed"); } }
		public static string FilesNotOpened { get { return ResourceManager.GetString("FilesNotOpened"); } }
		public static string FlashPlayer { get { return ResourceManager.GetString("FlashPlayer"); } }
		public static string Information { get { return ResourceManager.GetString("Information"); } }
		public static string Language { get { return ResourceManager.GetString("Language"); } }
		public static string LearnMore { get { return ResourceManager.GetString("LearnMore"); } }
		public static string NameFormat { get { return ResourceManager.GetString("NameFormat"); } }
		public static string NameFormatPattern { get { return ResourceManager.GetString("NameFormatPattern"); } }
		/// <summary>
		/// Both the editor's New button caption and the name given to each added preset, so that
		/// name is in the language current at the time New is pressed.
		/// </summary>
		public static string NewPreset { get { return ResourceManager.GetString("NewPreset"); } }
		public static string NewVersionAvailable { get { return ResourceManager.GetString("NewVersionAvailable"); } }
		/// <summary>
		/// Shown for the video list's -1 entry and for the NONE audio format; only the text is
		/// localized, and the entry keeps its id.
		/// </summary>
		public static string None { get { return ResourceManager.GetString("None"); } }
		/// <summary>
		/// OK and Cancel caption the editor's two dialog buttons.
		/// </summary>
		public static string OK { get { return ResourceManager.GetString("OK"); } }
		public static string OpenFolder { get { return ResourceManager.GetString("OpenFolder"); } }
		public static string Options { get { return ResourceManager.GetString("Options"); } }
		public static string OrderPremiumSub { get { return ResourceManager.GetString("OrderPremiumSub"); } }
		public static string Path4OnlineVideoConversionHtml { get { return ResourceManager.GetString("Path4OnlineVideoConversionHtml"); } }
		public static string Player { get { return ResourceManager.GetString("Player"); } }
		public static string PlayerColor { get { return ResourceManager.GetString("PlayerColor"); } }
		public static string PlayerImageLabel { get { return ResourceManager.GetString("PlayerImageLabel"); } }
		public static string PlayerType { get { return ResourceManager.GetString("PlayerType"); } }
		public static string PremiumUserBenefits { get { return ResourceManager.GetString("PremiumUserBenefits"); } }
		/// <summary>
		/// The four preset text fields' captions (category, description, extension, name), used by
		/// the editor's SetCulture.
		/// </summary>
		public static string PresetCategory { get { return ResourceManager.GetString("PresetCategory"); } }
		public static string PresetDescription { get { return ResourceManager.GetString("PresetDescription"); } }
		public static string PresetExtension { get { return ResourceManager.GetString("PresetExtension"); } }
		public static string PresetName { get { return ResourceManager.GetString("PresetName"); } }
		public static string PriorityTechSupport { get { return ResourceManager.GetString("PriorityTechSupport"); } }
		public static string RemoteSessions { get { return ResourceManager.GetString("RemoteSessions"); } }
		public static string ShowAnHTMLExampleFileAfterConversion { get { return ResourceManager.GetString("ShowAnHTMLExampleFileAfterConversion"); } }
		public static string SomeFilesWereNotProcessed { get { return ResourceManager.GetString("SomeFilesWereNotProcessed"); } }
		public static string Stop { get { return ResourceManager.GetString("Stop"); } }
		public static string TagAlbum { get { return ResourceManager.GetString("TagAlbum"); } }
		public static string TagArtist { get { return ResourceManager.GetString("TagArtist"); } }
		public static string TagArtwork { get { return ResourceManager.GetString("TagArtwork"); } }
		public static string TagComment { get { return ResourceManager.GetString("TagComment"); } }
		public static string TagGenre { get { return ResourceManager.GetString("TagGenre"); } }
		public static string TagTitle { get { return ResourceManager.GetString("TagTitle"); } }
		public static string TagTrack { get { return ResourceManager.GetString("TagTrack"); } }
		public static string TagYear { get { return ResourceManager.GetString("TagYear"); } }
		/// <summary>
		/// Caption of the editor's tags checkbox.
		/// </summary>
		public static string TaggableFormat { get { return ResourceManager.GetString("TaggableFormat"); } }
		public static string Tags { get { return ResourceManager.GetString("Tags"); } }
		public static string Theme { get { return ResourceManager.GetString("Theme"); } }
		public static string TotalProgress { get { return ResourceManager.GetString("TotalProgress"); } }
		public static string VersionIsActual { get { return ResourceManager.GetString("VersionIsActual"); } }
		/// <summary>
		/// The video rows' captions in the editor, set in SetCulture's order.
		/// </summary>
		public static string VideoBitrate { get { return ResourceManager.GetString("VideoBitrate"); } }
		public static string VideoCodec { get { return ResourceManager.GetString("VideoCodec"); } }
		public static string VideoFormat { get { return ResourceManager.GetString("VideoFormat"); } }
		public static string VideoFrameRate { get { return ResourceManager.GetString("VideoFrameRate"); } }
		public static string VideoHeight { get { return ResourceManager.GetString("VideoHeight"); } }
		public static string VideoWidth { get { return ResourceManager.GetString("VideoWidth"); } }
		public static string WeWorkWith { get { return ResourceManager.GetString("WeWorkWith"); } }
	}

	/// <summary>
	/// Plain constants, not looked up in the resources, so they are the same in every language.
	/// </summary>
	public static class Strings
	{
		/// <summary>
		/// The widest duration text, which sizes the list's duration column.
		/// </summary>
		public static readonly string DefVolStr = "00:00:00";
	}
}
