/*
 * Holds a fixed, ordered set of fifteen video categories, each an AtomCategory under one scheme
 * URI, and hands them out by index or as an array of terms or labels.
 */
using Google.GData.Client;
using System.Collections.Generic;

namespace AlnoZa.YouTubeUploader
{
	internal class CategoryList
	{
		
		private List<AtomCategory> _cats = new List<AtomCategory>();
		private Google.GData.Client.AtomUri _catScheme =
            new AtomUri("http://gdata.youtube.com/schemas/2007/categories.cat");

		public CategoryList()
		{
			// Insertion order is the index order callers rely on, so reordering these calls
			// changes which category a given categoryIndex in Uploader selects.
			Add("Autos", "Autos & Vehicles");
			Add("Comedy");
			Add("Education");
            Add("Entertainment");
			Add("Film", "Film & Animation");
			Add("Games", "Gaming");
			Add("Howto", "Howto & Style");
			Add("Music");
			Add("News", "News & Politics");
			Add("Nonprofit", "Nonprofits & Activism");
			Add("People", "People & Blogs");
			Add("Animals", "Pets & Animals");
			Add("Tech", "Science & Technology");
			Add("Sports");
			Add("Travel", "Travel & Events");
		}

		protected void Add(string term)
		{
			// A one-argument category uses its term as its label, so "Comedy" gets term and label
			// "Comedy".
			Add(term, term);
		}

		protected void Add(string term, string label)
		{
			AtomCategory cat = new AtomCategory(term, _catScheme);
			cat.Label = label;
			_cats.Add(cat);
		}

		public string[] GetCategoryList(bool labelMode)
		{
			string[] res = new string[_cats.Count];
			for (int i = 0; i < _cats.Count; i++)
			{
				// labelMode true gives display labels such as "Autos & Vehicles"; false gives
				// terms such as "Autos", in constructor order.
				res[i] = (labelMode ? _cats[i].Label : _cats[i].Term);
			}
			return res;
		}

		public int Count
		{
			get
			{
				return _cats.Count;
			}
		}

		public AtomCategory this[int i]
		{
			get
			{
				return _cats[i];
			}

		}

	}
}
