using System;

namespace iTunesXmlLibrary
{
	/// <summary>
	/// An exception thrown when the iTunes XML library file is not found.
	/// </summary>
	public class iTunesXmlLibraryNotFoundException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the iTunesXmlLibraryNotFoundException class using the library file path.
		/// </summary>
		/// <param name="filePath">The path where the iTunes XML library file was expected.</param>
		public iTunesXmlLibraryNotFoundException(string filePath)
			: base(string.Format("iTunes XML library file '{0}' not found.", filePath))
		{
		}
	}
}
