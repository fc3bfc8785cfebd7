using System;

namespace iTunesXmlLibrary
{
	/// <summary>
	/// An exception thrown when the iTunes preferences file holds no iTunes XML library location.
	/// </summary>
	public class iTunesXmlLibraryLocationNotFound : Exception
	{
		/// <summary>
		/// Initializes a new instance of the iTunesXmlLibraryLocationNotFound class.
		/// </summary>
		public iTunesXmlLibraryLocationNotFound()
			: base("The iTunes preferences file holds no iTunes XML library location.")
		{
		}
	}
}
