using System;
using System.Collections.Generic;
using iTunesXmlLibrary;

namespace Example
{
	/// <summary>
	/// Loads an iTunes library and prints what it holds.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Loads the library at the given path, or the current user's library when no path is given, and prints it.
		/// </summary>
		/// <param name="args">The library file path, optional.</param>
		/// <returns>0 once printed, 1 when a file or location is missing.</returns>
		public static int Main(string[] args)
		{
			// With no argument the path is taken from the current user's iTunes preferences, which
			// are read during Load.
			iTunesXmlLib lib = args.Length > 0 ? new iTunesXmlLib(args[0]) : new iTunesXmlLib();
			// Only the three lookup failures become exit code 1; any other exception from Load
			// propagates.
			try
			{
				lib.Load();
			}
			catch (Exception e) when (e is iTunesXmlLibraryNotFoundException || e is iTunesPrefsNotFoundException || e is iTunesXmlLibraryLocationNotFound)
			{
				Console.WriteLine(e.Message);
				return 1;
			}

			Console.WriteLine("Library: {0}", lib.FilePath);
			// The u format appends a Z without converting, so the date must be made UTC first.
			Console.WriteLine("Version {0}.{1}, iTunes {2}, dated {3:u}", lib.MajorVersion, lib.MinorVersion, lib.ApplicationVersion, lib.Date.ToUniversalTime());
			Console.WriteLine("Features {0}, show content ratings {1}, persistent id {2}", lib.Features, lib.ShowContentRatings, lib.LibraryPersistentId);
			Console.WriteLine("Music folder: {0}", lib.MusicFolder);
			foreach (iTunesTrack track in lib.Tracks)
			{
				Console.WriteLine("Track {0}: {1} - {2} ({3})", track.TrackId, track.Artist, track.Name, track.Album);
			}

			List<iTunesPlaylist> playlists = new List<iTunesPlaylist>(lib.Playlists);
			playlists.Sort();
			foreach (iTunesPlaylist playlist in playlists)
			{
				Console.WriteLine("Playlist {0}: {1} tracks", playlist.Name, playlist.Tracks.Count);
			}

			// MusicPlaylist may be null, and an empty name is printed then.
			Console.WriteLine("Music playlist: {0}", lib.MusicPlaylist == null ? string.Empty : lib.MusicPlaylist.Name);
			Console.WriteLine("iTunes installed: {0}", iTunesXmlLib.IsiTunesInstalled());
			return 0;
		}
	}
}
