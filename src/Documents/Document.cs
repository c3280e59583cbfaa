/*
 * Holds a document's title, size, author and location behind plain get/set properties. The default
 * constructor leaves the strings null and the size zero, the four-argument constructor sets all
 * four, and Assign overwrites all four on an existing instance.
 */
namespace Documents
{
    internal class Document
    {
        private string mTitle;
        private int mSize;
        private string mAuthor;
        private string mLocation;

        public Document()
        {
            mTitle = null;
            mSize = 0;
            mAuthor = null;
            mLocation = null;
        }

        /// <summary>
        /// Stores the arguments as given, with no checks, so null strings and any int, negative
        /// included, are accepted.
        /// </summary>
        public Document(string strTitle, int iSize, string strAuthor, string strLocation)
        {
            mTitle = strTitle;
            mSize = iSize;
            mAuthor = strAuthor;
            mLocation = strLocation;
        }

        public string Title
        {
            get
            {
                return mTitle;
            }

            set
            {
                mTitle = value;
            }
        }

        public int Size
        {
            get
            {
                return mSize;
            }

            set
            {
                mSize = value;
            }
        }

        public string Author
        {
            get
            {
                return mAuthor;
            }

            set
            {
                mAuthor = value;
            }
        }

        public string Location
        {
            get
            {
                return mLocation;
            }

            set
            {
                mLocation = value;
            }
        }

        /// <summary>
        /// Does the same four assignments as the four-argument constructor so an instance can be
        /// reused, and every field is replaced, with none kept from before.
        /// </summary>
        public void Assign(string strTitle, int iSize, string strAuthor, string strLocation)
        {
			mTitle = strTitle;
			mSize = iSize;
			mAuthor = strAuthor;
			mLocation = strLocation;
		}
    }
}
