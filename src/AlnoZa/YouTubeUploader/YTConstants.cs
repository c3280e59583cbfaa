/*
 * Maps uploader error codes to message strings and file extensions to MIME type strings through
 * static lookups. A static constructor fills two error tables once, before first use.
 * TranslateUploaderError picks a table by translation type and returns an empty string for any
 * code that table lacks. GetMediaType matches a dotted extension case-insensitively and returns an
 * empty string for extensions it does not list.
 */
using System;
using System.Collections.Generic;
using AlnoZa.Utils;

namespace AlnoZa.YouTubeUploader
{
	public class YTConstants
	{
		public enum ErrorTranslationType { Raw, Localized };
		public enum UploaderError
		{
			Success = 0,
			NoInternetConnect,
			InvalidLogin,
			InvalidParam,
			CancelUpload,
			IOError,
			UnknownMediaType,
			OutOfMemory,
			RetryNumberExceeded,
			WebError,
			UnknownError
		};

		/// <summary>
		/// The raw table, filled in the static constructor; it has no entries for Success or
		/// WebError.
		/// </summary>
		static Dictionary<UploaderError, string> rawTranlationDict = new Dictionary<UploaderError, string>();
		static Dictionary<UploaderError, string> verboseTranlationDict = new Dictionary<UploaderError, string>();

		/// <summary>
		/// Runs once, before the first access to any static member; Add throws on a repeated key,
		/// so each code can appear only once per table.
		/// </summary>
		static YTConstants()
		{
			rawTranlationDict.Add(UploaderError.NoInternetConnect, "NoInternetConnect");
			rawTranlationDict.Add(UploaderError.InvalidLogin, "invalid login/password");
			rawTranlationDict.Add(UploaderError.InvalidParam, "file doesn't exist or is empty");
			rawTranlationDict.Add(UploaderError.CancelUpload, "Cancelled by the user");
			rawTranlationDict.Add(UploaderError.IOError, "UploadError");
			rawTranlationDict.Add(UploaderError.UnknownMediaType, "Unknown media file extension");
			rawTranlationDict.Add(UploaderError.OutOfMemory, "OutOfMemory");
			rawTranlationDict.Add(UploaderError.RetryNumberExceeded, "RetryNumberExceeded");
			rawTranlationDict.Add(UploaderError.UnknownError, "UnknownError");
			
			// The verbose table covers only four codes, so every other code translates to an empty
			// string under Localized.
			verboseTranlationDict.Add(UploaderError.InvalidLogin, "InvalidLoginPassword");
			verboseTranlationDict.Add(UploaderError.OutOfMemory, "FileTooLarge");
			verboseTranlationDict.Add(UploaderError.CancelUpload, "Cancelled");
			verboseTranlationDict.Add(UploaderError.RetryNumberExceeded, "Retry number exceeded");
		}

		public static string TranslateUploaderError(UploaderError error, ErrorTranslationType type)
		{
			Dictionary<UploaderError, string> translationDict;
			// Any type other than Raw, which includes Localized, uses the verbose table.
			if (type == ErrorTranslationType.Raw)
				translationDict = rawTranlationDict;
			else
				translationDict = verboseTranlationDict;

			if (translationDict.ContainsKey(error))
				return translationDict[error];

			// Unlisted codes give an empty string rather than null; for example, WebError with Raw
			// returns "".
			return string.Empty;
		}
		
		public static string GetMediaType(string ext)
		{
			string mediatype = "";
			// The extension must include its leading dot. ToLower makes ".MOV" match ".mov" and
			// return "video/quicktime", and a null ext throws NullReferenceException.
			switch (ext.ToLower())
			{
				case ".avi":
					mediatype = "video/avi";
					break;
				
				case ".mpeg":
				case ".mts":
				case ".mpg":
				case ".m4v":
				case ".mov" :
					mediatype = "video/quicktime";
					break;
				
				case ".mp4":
					mediatype = "video/mp4";
					break;
				
				case ".wmv":
					mediatype = "video/x-ms-wmv";
					break;
				
				case ".flv":
					mediatype = "flv-application/octet-stream";
					break;
				
		  		case ".3gp":
					mediatype = "video/3gpp";
					break;
				
				case ".mkv":
					mediatype = "video/x-matroska";
					break;
				
		  		case ".ogg":
					mediatype = "application/ogg";
					break;
				
				case ".divx":
					mediatype = "video/divx";
					break;
				
				case ".swf":
					mediatype = "application/x-shockwave-flash";
					break;
			}
			// This stays empty when no case matched; for example, ".txt" returns "".
			return mediatype;
		}
	}
}
