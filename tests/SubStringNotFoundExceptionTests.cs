using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using iTunesXmlLibrary;
using Xunit;

namespace iTunesXmlLibrary.Tests
{
	/// <summary>
	/// Tests of SubStringNotFoundException's serialization.
	/// </summary>
	public class SubStringNotFoundExceptionTests
	{
		/// <summary>
		/// J6: a BinaryFormatter round trip keeps the message, sub-string and data string.
		/// </summary>
		[Fact]
		public void RoundTripKeepsItsData()
		{
			var formatter = new BinaryFormatter();
			using (var stream = new MemoryStream())
			{
				formatter.Serialize(stream, new SubStringNotFoundException("<a>", "data"));
				// Rewind, or Deserialize would start reading at the end of the stream.
				stream.Position = 0;
				var e = (SubStringNotFoundException)formatter.Deserialize(stream);
				Assert.Equal("Substring '<a>' not found in data string 'data'.", e.Message);
				// The extra properties survive only if the exception writes them into its
				// serialization data itself.
				Assert.Equal("<a>", e.SubString);
				Assert.Equal("data", e.DataString);
			}
		}
	}
}
