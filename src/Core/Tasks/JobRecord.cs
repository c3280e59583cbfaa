/*
 * Holds a name, a size, a label and an owner, all mutable and unchecked, set one at a time through
 * the properties or all together through the four-argument constructor or Update.
 */
namespace Core.Tasks
{
	internal class JobRecord
	{
		private string name;

		private int size;

		private string label;

		private string owner;

		/// <summary>
		/// Leaves both strings null and the size zero, so callers reading Name, Label or Owner must
		/// handle null.
		/// </summary>
		public JobRecord()
		{
			this.name = null;
			this.size = 0;
			this.label = null;
			this.owner = null;
		}

		public JobRecord(string n, int o, string p, string q)
		{
			this.name = n;
			this.size = o;
			this.label = p;
			this.owner = q;
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public int Size
		{
			get
			{
				return this.size;
			}
			set
			{
				this.size = value;
			}
		}

		public string Label
		{
			get
			{
				return this.label;
			}
			set
			{
				this.label = value;
			}
		}

		public string Owner
		{
			get
			{
				return this.owner;
			}
			set
			{
				this.owner = value;
			}
		}

		/// <summary>
		/// Overwrites all four fields in the constructor's argument order; null strings and
		/// negative sizes are stored as given.
		/// </summary>
		public void Update(string n, int o, string p, string q)
		{
			this.name = n;
			this.size = o;
			this.label = p;
			this.owner = q;
		}
	}
}
