using System.IO;
using System;
using System.Collections.Generic;
namespace AlnoZa.DiscBurnerApi.MediaItem
{
	/// <summary>
	/// Represents a file item that can be burned to disc.
	/// </summary>
	internal class FileItem : AlnoZa.DiscBurnerApi.Utils.TagProvider, AlnoZa.DiscBurnerApi.MediaItem.IMediaItem
	{
		#region Constants

		/// <summary>
		/// Size of sector in bytes. Equals to 2048.
		/// </summary>
		public const long SECTOR_SIZE = 2048L;

		#endregion

		#region Private data members

		/// <summary>
		/// Length of the file.
		/// </summary>
		long fileLength;

		/// <summary>
		/// Full path to the file.
		/// </summary>
		string filePath;

		/// <summary>
		/// Name of the file. It may defer from the name of the file in filePath.
		/// </summary>
		string displayName;

		/// <summary>
		/// Name defined by user. Is not null only in case when user set the name by splittet name
		/// </summary>
		string nameDefinedByUser;

		/// <summary>
		/// Reference to parent item.
		/// </summary>
		IMediaItem parentItem;

		#endregion

		/// <summary>
		/// Constructs FileItem and initializes it with information about specified file.
		/// </summary>
		/// <param name="path">Full path to the file.</param>
		/// <exception cref="System.IO.FileNotFoundException">If file cannot be found.</exception>
		public FileItem(string path)
		{
			this.fileLength = 0;
			this.filePath = "";
			this.displayName = "";
			this.nameDefinedByUser = null;
			this.parentItem = null;

			// Checked before FileInfo is read so that a missing path fails here with the path
			// attached.
			if (File.Exists(path) == false)
			{
				throw new System.IO.FileNotFoundException("The file added to FileItem was not found!", path);
			}

			FileInfo info = new FileInfo(path);
			this.filePath = info.FullName;
			this.displayName = info.Name;
			// The length is read only once, here. Later changes to the file on the file system do
			// not show in SizeOnDisc.
			this.fileLength = info.Length;

			// Starting with the file's own name means DisplayName returns it until the user
			// renames the item.
			this.nameDefinedByUser = info.Name;
		}

		#region Implementing IMediaItem

		/// <summary>
		/// Size of the file.
		/// </summary>
		public long SizeOnDisc
		{
			get
			{
				// Rounds up to whole sectors, e.g. 5000 bytes gives 3 * 2048 = 6144 and 2048 bytes
				// one sector. An empty file takes no space on disc.
				if (this.fileLength > 0)
				{
					return ((this.fileLength + SECTOR_SIZE - 1) / SECTOR_SIZE) * SECTOR_SIZE;
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Full path to the file.
		/// </summary>
		public string Path
		{
			get
			{
				return filePath;
			}
		}

        /// <summary>
        /// Path and SourcePath both give the location on the file system, while DestinationPath
        /// gives the location on disc.
        /// </summary>
        public string SourcePath
        {
            get
            {
                return filePath;
            }
        }

		public string DestinationPath
		{
			get
			{
				// An item with no parent sits at the top of the disc, so its name is its whole
				// destination path. Otherwise the parent's path is built first, e.g. parent "Docs"
				// and name "a.txt" give "Docs\a.txt".
				if (this.parentItem == null)
				{
					return DisplayName;
				}
				return System.IO.Path.Combine(parentItem.DestinationPath, DisplayName);	
			}
		}

		/// <summary>
		/// Name of the file which will be displayed on disc.
		/// </summary>
		public string DisplayName
		{
			get
			{
				// A null or empty user name falls back to the name taken from the file.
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
		/// Is always false.
		/// </summary>
		public bool IsDirectory
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Is always 1.
		/// </summary>
		public int NumberOfFiles
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Is always 0.
		/// </summary>
		public int NumberOfDirectories
		{
			get
			{
				return 0;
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
		/// Is always null.
		/// </summary>
		public IList<IMediaItem> SubItems
		{
			get
			{
				return null;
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
		/// Compares this file with path and isDirectory. If paths and isDirectory are the same - returns reference to itself.
		/// </summary>
		/// <param name="path">Path to compare with.</param>
		/// <param name="isDirectory">Same as IsDirectory property to compare with.</param>
		/// <returns>Reference to itself if paths are the same and isDirectory is false. Otherwise - null.</returns>
		public IMediaItem SearchItem(string path, bool isDirectory)
		{
			if (path == null)
			{
				return null;
			}

			// Matches against the disc path, not the file system path, using case-sensitive
			// equality. A file never answers a search for a directory.
			if((path == DestinationPath) && (isDirectory == false))
			{
				return this;
			}
			return null;
		}

		/// <summary>
		/// Is not supported by this class (since it does not have sub items). Returns false.
		/// </summary>
		/// <param name="path">Path of item to delete.</param>
		/// <param name="isDirectory">If it is a directory.</param>
		/// <returns>Always false.</returns>
		public bool DelSubItem(string path, bool isDirectory)
		{
			// Not supported
			return false;
		}

		#endregion

		/// <summary>
		/// Returns full path to the file.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return filePath;
		}
	}
}
