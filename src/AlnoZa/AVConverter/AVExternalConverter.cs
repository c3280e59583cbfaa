using AlnoZa.AppFxApi;
using AlnoZa.Utils;

namespace AlnoZa.AVConverter
{
	/// <summary>
	/// The converter code object of the program: the converter, and also the MP3 tag writer and
	/// reader, which it hands on to Mp3TagWriterImpl. Main gets both from the same settings key.
	/// </summary>
	public class AVExternalConverter : AVConverterImpl, IMp3TagWriter, IMp3TagReader
	{
		private readonly Mp3TagWriterImpl tagWriter = new Mp3TagWriterImpl();

		bool IMp3TagWriter.Init(string loggerId)
		{
			return tagWriter.Init(loggerId);
		}

		void IMp3TagWriter.SetTempDir(string tempDir)
		{
			tagWriter.SetTempDir(tempDir);
		}

		void IMp3TagWriter.SetVideoConverter(object converter)
		{
			tagWriter.SetVideoConverter(converter);
		}

		void IMp3TagWriter.Write(string fileName, ConversionInfo info)
		{
			tagWriter.Write(fileName, info);
		}

		BasicInfo IMp3TagReader.Read(string fileName)
		{
			return tagWriter.Read(fileName);
		}
	}
}
