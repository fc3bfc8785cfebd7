using System;

namespace iTunesXmlLibrary
{
	/// <summary>
	/// An exception thrown when the iTunes preferences file is not found.
	/// </summary>
	public class iTunesPrefsNotFoundException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the iTunesPrefsNotFoundException class using the preferences file path.
		/// </summary>
		/// <param name="filePath">The path where the iTunes preferences file was expected.</param>
		public iTunesPrefsNotFoundException(string filePath)
			: base(string.Format("iTunes preferences file '{0}' not found.", filePath))
		{
		}
	}
}
