using System;

namespace iTunesXmlLibrary
{
	/// <summary>
	/// An iTunes track.
	/// </summary>
	public class iTunesTrack
	{
		/// <summary>
		/// The track id.
		/// </summary>
		public int TrackId { get; set; }

		/// <summary>
		/// The track name.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// The track artist.
		/// </summary>
		public string Artist { get; set; }

		/// <summary>
		/// The album artist.
		/// </summary>
		public string AlbumArtist { get; set; }

		/// <summary>
		/// The album name.
		/// </summary>
		public string Album { get; set; }

		/// <summary>
		/// The track genre.
		/// </summary>
		public string Genre { get; set; }

		/// <summary>
		/// The kind of file, such as an MPEG audio file.
		/// </summary>
		public string Kind { get; set; }

		/// <summary>
		/// The file size in bytes.
		/// </summary>
		public long Size { get; set; }

		/// <summary>
		/// The track length in milliseconds.
		/// </summary>
		public int TotalTime { get; set; }

		/// <summary>
		/// The track number on the album.
		/// </summary>
		public int TrackNumber { get; set; }

		/// <summary>
		/// The year the track was released.
		/// </summary>
		public int Year { get; set; }

		/// <summary>
		/// Date the track was last modified.
		/// </summary>
		public DateTime DateModified { get; set; }

		/// <summary>
		/// Date the track was added to the library.
		/// </summary>
		public DateTime DateAdded { get; set; }

		/// <summary>
		/// The bit rate in kbps.
		/// </summary>
		public int BitRate { get; set; }

		/// <summary>
		/// The sample rate in Hz.
		/// </summary>
		public int SampleRate { get; set; }

		/// <summary>
		/// The album name used for sorting.
		/// </summary>
		public string SortAlbum { get; set; }

		/// <summary>
		/// The track persistent id.
		/// </summary>
		public string PersistentId { get; set; }

		/// <summary>
		/// The track type, such as File.
		/// </summary>
		public string TrackType { get; set; }

		/// <summary>
		/// The location of the track file, as a file URL.
		/// </summary>
		public string Location { get; set; }

		/// <summary>
		/// The file folder count.
		/// </summary>
		public int FileFolderCount { get; set; }

		/// <summary>
		/// The library folder count.
		/// </summary>
		public int LibraryFolderCount { get; set; }
	}
}
