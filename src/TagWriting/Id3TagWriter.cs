/*
 * Writes tag values into an audio file's ID3v2 tag through TagLib#. WriteTags opens the file, gets
 * or creates its ID3v2 tag, empties any old content, forces version 2.3, copies fields from a
 * TagsInfo object, optionally embeds one artwork image as the front cover, then saves and disposes
 * the file. Every other method casts its object arguments to the TagLib type it needs and does one
 * property access or call, so a wrong argument type throws InvalidCastException at that cast.
 */
using System;
using TagLib;
using TagLib.Id3v2;

namespace TagWriting
{
	class Id3TagWriter
	{
		/// <summary>
		/// fileName must be a string path and tags a TagsInfo. An UnsupportedFormatException from
		/// opening, editing or saving is rethrown as FormatException, with a localized prefix
		/// joined to the TagLib message. Other exceptions, including the missing-tag one below,
		/// propagate unchanged after the file is disposed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteTags(object fileName, object tags)
		{
			try
			{
				TagLib.File file = (TagLib.File)OpenFile(fileName);
				try
				{
					// With create set to true, GetTag adds an ID3v2 tag to a file that has none, such
					// as a freshly converted MP3.
					TagLib.Id3v2.Tag tag = GetTag(file, TagTypes.Id3v2, true) as TagLib.Id3v2.Tag;
					// Null means this file type yielded no ID3v2 tag even with create set, and the
					// error appends fileName to a localized message.
					if (tag == null)
					{
						throw new NullReferenceException((string)ConcatStrings(Localization.Bootstrap.LookupString(2046), fileName));
					}
					// Clearing first means any field not set below, such as an unparsable year,
					// ends up absent instead of keeping its old value.
					if (!IsTagEmpty(tag))
					{
						ClearTag(tag);
					}
					// Version 3 makes the saved tag ID3v2.3, whatever version was read or
					// defaulted.
					SetVersion(tag, (byte)3);
					AlnoZa.Utils.TagsInfo info = (AlnoZa.Utils.TagsInfo)tags;
					SetTrack(tag, (uint)info.Track);
					SetTitle(tag, info.Title);
					uint year;
					// Year is written only when the text parses as an unsigned integer. "1999"
					// sets 1999, while "" or "n/a" leave it unset.
					if (uint.TryParse(info.Year, out year))
					{
						SetYear(tag, year);
					}
					SetAlbum(tag, info.Album);
					// Genre and artist are single values in TagsInfo, so each is wrapped in a
					// one-element array for the multi-valued Genres and Performers properties.
					string[] genres = new string[1];
					genres[0] = info.Genre;
					SetGenres(tag, genres);
					string[] performers = new string[1];
					performers[0] = info.Artist;
					SetPerformers(tag, performers);
					SetComment(tag, info.Comment);
					// Any exception from loading or attaching the artwork is caught and ignored,
					// so the text fields are still saved, just without a picture.
					try
					{
						if (info.AttachPicture && !IsStringEmpty(info.ArtworkFileName))
						{
							TagLib.Picture[] pictures = new TagLib.Picture[1];
							pictures[0] = new TagLib.Picture(info.ArtworkFileName);
							SetPictures(tag, pictures);
							// The type is set after assignment by reading back the tag's first
							// picture, marking the embedded image as the front cover.
							SetPictureType(((IPicture[])GetPictures(tag))[0], PictureType.FrontCover);
						}
					}
					catch
					{
					}
					SaveFile(file);
				}
				finally
				{
					// The file is disposed whether or not editing and saving succeed, releasing
					// the file TagLib opened.
					if (file != null)
					{
						DisposeObject(file);
					}
				}
			}
			catch (UnsupportedFormatException ex)
			{
				throw new FormatException((string)ConcatStrings(Localization.Bootstrap.LookupString(2094), GetExceptionMessage(ex)));
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object OpenFile(object fileName)
		{
			return TagLib.File.Create((string)fileName);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTag(object file, TagLib.TagTypes type, bool create)
		{
			return ((TagLib.File)file).GetTag(type, create);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsTagEmpty(object tag)
		{
			return ((TagLib.Tag)tag).IsEmpty;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClearTag(object tag)
		{
			((TagLib.Tag)tag).Clear();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetVersion(object tag, byte version)
		{
			((TagLib.Id3v2.Tag)tag).Version = version;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetTrack(object tag, uint track)
		{
			((TagLib.Tag)tag).Track = track;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetTitle(object tag, object title)
		{
			((TagLib.Tag)tag).Title = (string)title;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetYear(object tag, uint year)
		{
			((TagLib.Tag)tag).Year = year;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetAlbum(object tag, object album)
		{
			((TagLib.Tag)tag).Album = (string)album;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetGenres(object tag, object genres)
		{
			((TagLib.Tag)tag).Genres = (string[])genres;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPerformers(object tag, object performers)
		{
			((TagLib.Tag)tag).Performers = (string[])performers;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetComment(object tag, object comment)
		{
			((TagLib.Tag)tag).Comment = (string)comment;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsStringEmpty(object value)
		{
			// Null and "" are treated alike, so either one skips the artwork step.
			return string.IsNullOrEmpty((string)value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPictures(object tag, object pictures)
		{
			((TagLib.Tag)tag).Pictures = (IPicture[])pictures;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPictures(object tag)
		{
			return ((TagLib.Tag)tag).Pictures;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPictureType(object picture, TagLib.PictureType type)
		{
			((TagLib.IPicture)picture).Type = type;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SaveFile(object file)
		{
			((TagLib.File)file).Save();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object value)
		{
			((System.IDisposable)value).Dispose();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object ex)
		{
			return ((Exception)ex).Message;
		}
	}
}
