using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
namespace AlnoZa.DiscBurnerApi.MediaItem
{
	/// <summary>
	/// Represents virtual (doesn not physically exist on the file system) directory item which will be written to disc.
	/// </summary>
	internal class VirtualDirectoryItem : AlnoZa.DiscBurnerApi.Utils.TagProvider, AlnoZa.DiscBurnerApi.MediaItem.IMediaItem
	{
		#region Private members

		/// <summary>
		/// List of sub items (files and directories).
		/// </summary>
		List<IMediaItem> mediaItems;

		/// <summary>
		/// Name of this directory.
		/// </summary>
		string directoryName;

		/// <summary>
		/// Name of this directory which will be displayed on disc.
		/// </summary>
		string displayName;

		/// <summary>
		/// Name defined by user. Is not null only in case when user set the name by splittet name
		/// </summary>
		string nameDefinedByUser;

		/// <summary>
		/// Calculated number of files.
		/// </summary>
		int numberOfFiles;

		/// <summary>
		/// Calculated number of directories.
		/// </summary>
		int numberOfDirectories;

		/// <summary>
		/// Reference to parent item.
		/// </summary>
		IMediaItem parentItem;

		#endregion

		/// <summary>
		/// Constructs VirtualDirectoryItem and initializes it with specified name.
		/// </summary>
		/// <param name="directoryName">Name of this directory..</param>
		public VirtualDirectoryItem(string directoryName)
		{
			this.mediaItems = new List<IMediaItem>();
			this.directoryName = directoryName;
			this.displayName = directoryName;
			this.nameDefinedByUser = directoryName;
			// The value -1 marks the count as not yet worked out.
			this.numberOfFiles = -1;
			this.numberOfDirectories = -1;
			this.parentItem = null;
		}

		/// <summary>
		/// A virtual directory has no location on the file system, so Path and SourcePath both give
		/// the disc path.
		/// </summary>
		public string Path
		{
			get
			{
				return DestinationPath;
			}
		}

		public string SourcePath
		{
			get
			{
				return DestinationPath;
			}
		}

		public string DestinationPath
		{
			get
			{
				if (this.parentItem == null)
				{
					return DisplayName;
				}
				return System.IO.Path.Combine(parentItem.DestinationPath, DisplayName);	
			}
		}

		/// <summary>
		/// Name of the directory which will be displayed on disc.
		/// </summary>
		public string DisplayName
		{
			get
			{
				if ((this.nameDefinedByUser == null) || (this.nameDefinedByUser.Length == 0))
				{
					return displayName;
				} else {
					return nameDefinedByUser;
				}
			}
		}

		/// <summary>
		/// If name was changed by user, returns new display name for this file or directory
		/// </summary>
		public string NameDefinedByUser
		{
			get
			{
				return nameDefinedByUser;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("Name defined by user cannot be null");
				}

				if (value.Length == 0)
				{
					throw new ArgumentException("Name defined by user cannot be empty");
				}

				nameDefinedByUser = value;
			}
		}

		/// <summary>
		/// Is always true.
		/// </summary>
		public bool IsDirectory
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Number of files in this directory and in all sub directories.
		/// </summary>
		public int NumberOfFiles
		{
			get
			{
				// The total is worked out on the first read and kept until the sub items are handed
				// out or one is removed. Later reads return the stored value.
				if (numberOfFiles == -1)
				{
					int sum = 0;
					foreach (IMediaItem item in mediaItems)
					{
						sum += item.NumberOfFiles;
					}
					numberOfFiles = sum;
				}
				return numberOfFiles;
			}
		}

		/// <summary>
		/// Number of directories in this directory and in all sub directories.
		/// </summary>
		public int NumberOfDirectories
		{
			get
			{
				if (numberOfDirectories == -1)
				{
					int sum = 0;
					foreach (IMediaItem item in mediaItems)
					{
						sum += item.NumberOfDirectories;
					}
					// The +1 counts this directory itself, e.g. a directory holding two empty sub
					// directories gives 1 + 1 + 1 = 3.
					numberOfDirectories = sum + 1;
				}
				return numberOfDirectories;
			}
		}

		/// <summary>
		/// Root item of this item.
		/// </summary>
		public IMediaItem RootItem
		{
			get
			{
				// if we have no parent it means we are root item
				if (parentItem == null)
				{
					return this;
				}
				return parentItem.RootItem;
			}
		}

		/// <summary>
		/// Parent item of this item.
		/// </summary>
		public IMediaItem ParentItem
		{
			get
			{
				return parentItem;
			}
		}

		/// <summary>
		/// List of this directory's sub items - files and folders.
		/// </summary>
		public IList<IMediaItem> SubItems
		{
			get
			{
				// The caller may change the list, so the kept counts are worked out again.
				numberOfFiles = numberOfDirectories = -1;
				return mediaItems;
			}
		}

		/// <summary>
		/// Size of the directory (sum of all sub items sized).
		/// </summary>
		public long SizeOnDisc
		{
			get
			{
				// Only sub items take space. An empty directory gives 0, and the directory itself
				// adds nothing.
				long sum = 0;
				foreach (IMediaItem item in mediaItems)
				{
					sum += item.SizeOnDisc;
				}
				return sum;
			}
		}

		/// <summary>
		/// Sets parent item of this item.
		/// </summary>
		/// <param name="parentItem">Parent item.</param>
		public void SetParentItem(IMediaItem parentItem)
		{
			this.parentItem = parentItem;
		}

		/// <summary>
		/// Compares this item with path and isDirectory. If paths and isDirectory are the same - returns reference to itself.
		/// </summary>
		/// <param name="path">Path to compare with.</param>
		/// <param name="isDirectory">Same as IsDirectory property to compare with.</param>
		/// <returns>Reference to itself if paths are the same. Otherwise - searches all sub items for such path and isDirectory values and returns reference to it if found. Otherwise - null.</returns>
		public IMediaItem SearchItem(string path, bool isDirectory)
		{
			if (path == null)
			{
				return null;
			}

			// A path equal to this directory but searched as a file falls through to the sub
			// items, so a file with that same path can still be found.
			if(path == DestinationPath)
			{
				if(isDirectory)
				{
					return this;
				}
			}
			IMediaItem foundItem = null;
			// Every sub item's destination path begins with this one, so a path that does not
			// start with it cannot lie below here and the sub items are skipped. This prefix test
			// ignores case, unlike the equality tests.
			if(path.StartsWith(DestinationPath, StringComparison.CurrentCultureIgnoreCase))
			{
				// Sub items are searched in list order and the first match wins.
				foreach (IMediaItem item in mediaItems)
				{
					IMediaItem resultedItem = item.SearchItem(path, isDirectory);
					if(resultedItem != null)
					{
						foundItem = resultedItem;
						break;
					}
				}
			}
			return foundItem;
		}

		/// <summary>
		/// Removes sub item with specified path and isDirectory (if it exists).
		/// </summary>
		/// <param name="path">Path where to search.</param>
		/// <param name="isDirectory">Is directory to search.</param>
		/// <returns>True if element was found and deleted, otherwise - false.</returns>
		public bool DelSubItem(string path, bool isDirectory)
		{
			if (path == null)
			{
				return false;
			}

			// Only direct sub items are checked, so an item deeper in the tree is not removed.
			foreach (IMediaItem item in mediaItems)
			{
				if(item.IsDirectory == isDirectory)
				{
					if(item.DestinationPath == path)
					{
						// Returning right after Remove keeps the foreach from stepping over a
						// changed list, which would throw InvalidOperationException. Only the
						// first matching item is removed.
						mediaItems.Remove(item);
						numberOfFiles = numberOfDirectories = -1;
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Returns destination path of this directory.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return DestinationPath;
		}
	}
}
