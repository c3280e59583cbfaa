using System.Drawing;

namespace AlnoZa.AppFx
{
	public enum ProgressColorKind { Current, Error, PROC_DONE, PROC_ERROR }

	/// <summary>
	/// A line of the progress window: a file name in a colour, the progress line of the file being
	/// converted, or the success summary.
	/// </summary>
	public class ProcessingString
	{
		public enum StringKind { Text, PROGRESS, Success }

		public ProcessingString(StringKind kind)
		{
			Kind = kind;
		}

		public ProcessingString(string text, Color color)
		{
			Kind = StringKind.Text;
			Text = text;
			Color = color;
		}

		public StringKind Kind { get; private set; }

		public string Text { get; private set; }

		public Color Color { get; private set; }
	}
}
