namespace AlnoZa.HtmlGeneratorApi
{
	/// <summary>
	/// Writes the web page(s) that play the converted files added to it.
	/// </summary>
	public interface IHtmlGenerator
	{
		void Init(string outputPath, HtmlGenerationSettings settings);
		void Add(object item);
		void Generate(int playerColor);
	}

	public class HtmlGenerationSettings
	{
	}
}
