using System.Runtime.InteropServices;

namespace AlnoZa.HtmlSWFGenerator
{
	/// <summary>
	/// CoClass lets "new HTMLSWFGenerator()" create an HTMLSWFGeneratorClass COM object.
	/// </summary>
	[ComImport, Guid("A917A772-4FD3-405F-AF4E-78E8675442EC"), CoClass(typeof(HTMLSWFGeneratorClass))]
	public interface HTMLSWFGenerator : IHTMLSWFGenerator
	{
	}
}
