/*
 * Declares delegate signatures for upload completion and progress callbacks; the progress handler
 * receives its status as an untyped Object that the handler must interpret.
 */
using System;
using AlnoZa.Logger;

using Google.GData.Client; 
using Google.GData.Extensions.MediaRss;
using Google.GData.Extensions;
using Google.GData.Extensions.Location;
using Google.GData.Extensions.Exif;
using Google.GData.YouTube;
using Google.YouTube;

namespace AlnoZa.YouTubeUploader
{
    public delegate void OnCompleteEventHandler(Object sender, EventArgs e);
    public delegate void OnProgressEventHandler(Object sender, Object status);
}
