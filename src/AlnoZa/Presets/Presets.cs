/*
 * Holds presets in memory and reads and writes them as XML grouped by category. Load replaces both
 * lists from a file and remembers its path. Save writes back to that path, so a collection must
 * come from Load, or be a Copy of one that did, before Save. Copy gives an editing copy with its
 * own lists and cloned presets that saves to the same file. A preset's category lives in its
 * Category field and, on disk, in its parent element.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace AlnoZa.Presets
{
	/// <summary>
	/// Output settings of a conversion. VideoFormat is a VideoDefs.VideoFormat (-1 for audio only),
	/// AudioFormat an AudioDefs.AudioFormat.ID; bitrates are in bits per second; Extension has its
	/// leading dot.
	/// </summary>
	public class Preset
	{
		/// <summary>
		/// The defaults match Load, which sets "" from GetAttribute for a missing text attribute
		/// and -1 for a missing format.
		/// </summary>
		public string Name = "";
		public string Description = "";
		public string Category = "";
		public string Extension = "";
		public int VideoFormat = -1;
		public int VideoWidth;
		public int VideoHeight;
		public double VideoFrameRate;
		public int VideoBitrate;
		public int AudioFormat = -1;
		public int AudioBitrate;
		public int AudioSampleRate;
		public int AudioChannels;

		/// <summary>
		/// A shallow copy is enough: every field is a number or an immutable string, so changing
		/// the clone leaves the source as it was.
		/// </summary>
		public Preset Clone()
		{
			return (Preset)MemberwiseClone();
		}
	}

	/// <summary>
	/// The presets file: &lt;presets default="category"&gt; holding &lt;category name="..."&gt;
	/// elements, each holding &lt;preset .../&gt; elements with one attribute per Preset field.
	/// </summary>
	public class PresetCollection
	{
		/// <summary>
		/// Null until Load succeeds or Copy carries it over; Save passes it to XmlWriter.Create,
		/// which throws on null.
		/// </summary>
		private string path;

		public PresetCollection()
		{
			Categories = new List<string>();
			Presets = new List<Preset>();
			DefaultCategory = "";
		}

		/// <summary>
		/// In the order of the file's category elements, which Save keeps.
		/// </summary>
		public IList<string> Categories { get; private set; }

		public string DefaultCategory { get; set; }

		public IList<Preset> Presets { get; private set; }

		/// <summary>
		/// A copy to edit: its own lists and presets, saved to the same file.
		/// </summary>
		public PresetCollection Copy()
		{
			PresetCollection copy = new PresetCollection();
			copy.path = path;
			copy.DefaultCategory = DefaultCategory;
			// New lists and cloned presets, so adds, removals and field changes on the copy do not
			// reach this collection.
			foreach (string category in Categories) copy.Categories.Add(category);
			foreach (Preset preset in Presets) copy.Presets.Add(preset.Clone());
			return copy;
		}

		/// <summary>
		/// Throws on a file that is missing or not a presets file.
		/// </summary>
		public void Load(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			XmlElement root = doc.DocumentElement;
			if (root.Name != "presets")
			{
				throw new XmlException("Not a presets file: " + path);
			}
			// Cleared only after the file parsed and its root passed the check, so a throw up to
			// here leaves the old contents.
			Categories.Clear();
			Presets.Clear();
			DefaultCategory = root.GetAttribute("default");
			// Only direct children named category are read; a preset element outside a category is
			// ignored.
			foreach (XmlElement category in root.SelectNodes("category"))
			{
				Categories.Add(category.GetAttribute("name"));
				foreach (XmlElement e in category.SelectNodes("preset"))
				{
					Preset p = new Preset();
					// A preset takes its category from the parent element's name.
					p.Category = category.GetAttribute("name");
					p.Name = e.GetAttribute("name");
					p.Description = e.GetAttribute("description");
					p.Extension = e.GetAttribute("extension");
					p.VideoFormat = Int(e, "videoFormat", -1);
					p.VideoWidth = Int(e, "videoWidth", 0);
					p.VideoHeight = Int(e, "videoHeight", 0);
					// Read with the invariant culture, so "29.97" is 29.97 in any locale.
					p.VideoFrameRate = e.HasAttribute("videoFrameRate") ? double.Parse(e.GetAttribute("videoFrameRate"), CultureInfo.InvariantCulture) : 0;
					p.VideoBitrate = Int(e, "videoBitrate", 0);
					p.AudioFormat = Int(e, "audioFormat", -1);
					p.AudioBitrate = Int(e, "audioBitrate", 0);
					p.AudioSampleRate = Int(e, "audioSampleRate", 0);
					p.AudioChannels = Int(e, "audioChannels", 0);
					Presets.Add(p);
				}
			}
			// Set last, so a load that throws keeps the previous path.
			this.path = path;
		}

		/// <summary>
		/// Writes the collection back to the file it was loaded from.
		/// </summary>
		public void Save()
		{
			// Categories used by presets but not listed are appended, so every preset gets
			// written. A listed category with no presets is still written as an empty element.
			List<string> categories = new List<string>(Categories);
			foreach (Preset p in Presets)
			{
				if (!categories.Contains(p.Category)) categories.Add(p.Category);
			}
			XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
			// XmlWriter.Create replaces the file; disposing the writer ends it.
			using (XmlWriter w = XmlWriter.Create(path, settings))
			{
				w.WriteStartElement("presets");
				w.WriteAttributeString("default", DefaultCategory);
				foreach (string category in categories)
				{
					w.WriteStartElement("category");
					w.WriteAttributeString("name", category);
					foreach (Preset p in Presets)
					{
						// Presets of one category keep their list order.
						if (p.Category != category) continue;
						w.WriteStartElement("preset");
						w.WriteAttributeString("name", p.Name);
						w.WriteAttributeString("description", p.Description);
						w.WriteAttributeString("extension", p.Extension);
						w.WriteAttributeString("videoFormat", p.VideoFormat.ToString(CultureInfo.InvariantCulture));
						w.WriteAttributeString("videoWidth", p.VideoWidth.ToString(CultureInfo.InvariantCulture));
						w.WriteAttributeString("videoHeight", p.VideoHeight.ToString(CultureInfo.InvariantCulture));
						// Invariant culture so Load parses it back the same way.
						w.WriteAttributeString("videoFrameRate", p.VideoFrameRate.ToString(CultureInfo.InvariantCulture));
						w.WriteAttributeString("videoBitrate", p.VideoBitrate.ToString(CultureInfo.InvariantCulture));
						w.WriteAttributeString("audioFormat", p.AudioFormat.ToString(CultureInfo.InvariantCulture));
						w.WriteAttributeString("audioBitrate", p.AudioBitrate.ToString(CultureInfo.InvariantCulture));
						w.WriteAttributeString("audioSampleRate", p.AudioSampleRate.ToString(CultureInfo.InvariantCulture));
						w.WriteAttributeString("audioChannels", p.AudioChannels.ToString(CultureInfo.InvariantCulture));
						w.WriteEndElement();
					}
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
		}

		private static int Int(XmlElement e, string name, int defaultValue)
		{
			// A missing attribute gives the default. An empty or non-numeric value makes int.Parse
			// throw FormatException, which ends Load.
			return e.HasAttribute(name) ? int.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture) : defaultValue;
		}
	}
}
