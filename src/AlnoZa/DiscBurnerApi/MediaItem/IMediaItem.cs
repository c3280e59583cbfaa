/*
 * Describes a node in a tree of items to write to disc, reached through SubItems, ParentItem and
 * RootItem, with a numeric Tag inherited from ITagProvider.
 */
using System.Collections.Generic;
using AlnoZa.DiscBurnerApi.Utils;

namespace AlnoZa.DiscBurnerApi.MediaItem
{
    public interface IMediaItem : ITagProvider
    {
        string Path { get; }
        string SourcePath { get; }
        string DestinationPath { get; }
        string DisplayName { get; }
        string NameDefinedByUser { get; set; }
        long SizeOnDisc {get;}
        bool IsDirectory { get; }
        int NumberOfFiles { get; }
        int NumberOfDirectories { get; }
        IList<IMediaItem> SubItems { get; }
        IMediaItem RootItem { get; }
        IMediaItem ParentItem { get; }
        /// <summary>
        /// Both lookup and removal match on the path together with the directory flag.
        /// </summary>
        IMediaItem SearchItem(string path, bool isDirectory);
        bool DelSubItem(string path, bool isDirectory);
    }
}
