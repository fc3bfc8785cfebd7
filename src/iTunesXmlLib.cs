/*
 * Loads an iTunes XML library into memory by scanning the file one trimmed line at a time and
 * matching fixed key/value text patterns, without an XML parser. If no path was given, Load first
 * calls LoadFilePathForCurrentUser, which reads the per-user preferences file and decodes a
 * base64, UTF-16 path stored there. Load then walks three sections in file order: header keys,
 * then track records, then playlist records. Playlists link to tracks by Track ID, so every track
 * must already be in Tracks before the playlists section is read. ExtractXmlString and
 * ExtractString pull each value out from between its markers, and IsiTunesInstalled is a separate
 * registry check.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Web;
using Microsoft.Win32;

namespace iTunesXmlLibrary
{
    /// <summary>
    /// An iTunes library.
    /// </summary>
    public class iTunesXmlLib 
	{
		/// <summary>
		/// The iTunes XML library file path.
		/// </summary>
		public string FilePath { get; private set; }

		/// <summary>
		/// iTunes major version.
		/// </summary>
		public int MajorVersion { get; private set; }

		/// <summary>
		/// iTunes minor version.
		/// </summary>
		public int MinorVersion { get; private set; }

		/// <summary>
		/// Date the iTunes XML library was last modified.
		/// </summary>
		public DateTime Date { get; private set; }

		/// <summary>
		/// iTunes application version.
		/// </summary>
		public string ApplicationVersion { get; private set; }

		/// <summary>
		/// Features.
		/// </summary>
		public int Features { get; private set; }

		/// <summary>
		/// Whether to show content ratings.
		/// </summary>
		public bool ShowContentRatings { get; private set; }

		/// <summary>
		/// The path to the iTunes music folder that contains music for the library.
		/// </summary>
		public string MusicFolder { get; private set; }

		/// <summary>
		/// The library persistent id.
		/// </summary>
		public string LibraryPersistentId { get; private set; }

		/// <summary>
		/// The list of iTunes tracks in this library.
		/// </summary>
		public Collection<iTunesTrack> Tracks { get; private set; }

		/// <summary>
		/// The list of playlists in this library.
		/// </summary>
		public Collection<iTunesPlaylist> Playlists { get; private set; }

		/// <summary>
		/// The master playlist. The master playlist should be the main playlist accessed for listening to music.
		/// </summary>
		public iTunesPlaylist MusicPlaylist { get; private set; }

        /// <summary>
        /// Initializes a new instance of the iTunesXmlLib class.
        /// </summary>
        public iTunesXmlLib()
        {
            // FilePath is left empty so that Load will fall back to the per-user lookup in
            // LoadFilePathForCurrentUser.
            this.FilePath = string.Empty;
			this.Tracks = new Collection<iTunesTrack>();
            this.Playlists = new Collection<iTunesPlaylist>();
        }

        /// <summary>
        /// Initializes a new instance of the iTunesXmlLib class.
        /// </summary>
        public iTunesXmlLib(string filePath)
		{
			// Both null and empty paths throw ArgumentNullException, so the per-user lookup is
			// only reachable through the parameterless constructor.
			if (string.IsNullOrEmpty(filePath))
			{
				throw new ArgumentNullException("filePath");
			}

            this.FilePath = filePath;
			this.Tracks = new Collection<iTunesTrack>();
            this.Playlists = new Collection<iTunesPlaylist>();		
		}

		/// <summary>
		/// Determines the iTunes library file path for the current user.
		/// </summary>
		/// <returns>Returns the iTunes library file path for the current user.</returns>
		public string LoadFilePathForCurrentUser()
		{
			// Retrieve the iTunes preferences file.
			string prefsFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			// The preferences file sits under the current user's roaming application data folder;
			// if it is absent, the lookup stops here with iTunesPrefsNotFoundException.
			prefsFilePath = Path.Combine(prefsFilePath, @"Apple Computer\iTunes\iTunesPrefs.xml");
			if (!File.Exists(prefsFilePath))
			{
				throw new iTunesPrefsNotFoundException(prefsFilePath);
			}

			// Parse the preferences file for the XML library file path.
			string location = string.Empty;
			// These two flags form a small state machine: first find the key line, then find the
			// line with the opening data tag, then collect every later line until the closing tag.
			bool foundFilePathKey = false;
			bool foundFilePathData = false;
			using (StreamReader sr = File.OpenText(prefsFilePath))
			{
				while (!sr.EndOfStream)
				{
					// ReadLine drops the line ending, and the trim removes indentation, so
					// whitespace-only lines are skipped and no stray spaces reach the base64 text
					// built in the loop.
					string line = sr.ReadLine();
					if (string.IsNullOrEmpty(line))
					{
						continue;
					}
					else
					{
						line = line.Trim();
						if (string.IsNullOrEmpty(line))
						{
							continue;
						}
					}

					if (!foundFilePathKey)
					{
						// The match is a case-insensitive substring search, so the key may share
						// its line with other text; the matching line itself is never collected.
						const string key = "<key>iTunes Library XML Location:1</key>";
						if (line.IndexOf(key, StringComparison.OrdinalIgnoreCase) > -1)
						{
							foundFilePathKey = true;
						}
						continue;
					}
					else
					{
						if (!foundFilePathData)
						{
							const string key = "<data>";
							// The line that holds the opening data tag is skipped, so only lines
							// strictly after it are added to location.
							if (line.IndexOf(key, StringComparison.OrdinalIgnoreCase) > -1)
							{
								foundFilePathData = true;
							}
							continue;
						}
						else
						{
							const string key = "</data>";
							if (line.IndexOf(key, StringComparison.OrdinalIgnoreCase) > -1)
							{
								// The closing tag ends the scan before its line is appended. If
								// the file ends first, whatever has been collected so far is still
								// used.
								break;
							}

							// The lines are joined without separators, which rebuilds one
							// continuous base64 string from a value split across several lines.
							location = location + line;
						}
					}
				}

				// Location stays empty if the key or the data tag was never found, or if nothing
				// came between the tags; all three cases raise the same exception.
				if (string.IsNullOrEmpty(location))
				{
					throw new iTunesXmlLibraryLocationNotFound();
				}
			}

			// Invalid base64 makes Convert.FromBase64String throw FormatException. The decoded
			// bytes are read as UTF-16 little-endian, two bytes per character, so the bytes 0x43
			// 0x00 become "C".
			byte[] bytes = Convert.FromBase64String(location);
			location = Encoding.Unicode.GetString(bytes);

			if (string.IsNullOrEmpty(location))
			{
				throw new iTunesXmlLibraryLocationNotFound();
			}
			// NUL characters are removed from the decoded text; a value made only of NULs is
			// treated as not found.
			location = location.Replace("\0", string.Empty);
			if (string.IsNullOrEmpty(location))
			{
				throw new iTunesXmlLibraryLocationNotFound();
			}

			return location;
		}

		/// <summary>
		/// Loads the iTunes library from an XML file.
		/// </summary>
		public void Load()
		{
			// If the file path is not already known, try to find it.
			if (string.IsNullOrEmpty(this.FilePath))
			{
				// Any exception from the lookup propagates. The found path is stored, so a later
				// Load reuses it without looking it up again.
				this.FilePath = this.LoadFilePathForCurrentUser();
			}

			// Validate the file path.
			if (!File.Exists(this.FilePath))
			{
				throw new iTunesXmlLibraryNotFoundException(this.FilePath);
			}

			// Clearing first makes a second Load replace the earlier data instead of appending to
			// it. Resetting MusicPlaylist keeps a playlist from an earlier file from surviving.
			this.Tracks.Clear();
			this.Playlists.Clear();
			this.MusicPlaylist = null;

			// Parse the XML file for track information.
			using (StreamReader sr = File.OpenText(this.FilePath))
			{
				// The flags split the file into the header (until the Tracks key), the tracks
				// section (until the Playlists key), and the playlists section (from there to the
				// end of the file).
				bool tracksStarted = false;
				bool tracksFinished = false;
				bool playlistsStarted = false;

				// These hold the record being filled. Each key line sets a property on the most
				// recent one, so a record's ID line (for tracks) or Name line (for playlists) must
				// come before its other keys.
				iTunesTrack track = null;
				iTunesPlaylist playlist = null;

				while (!sr.EndOfStream)
				{
					string line = sr.ReadLine();
					if (string.IsNullOrEmpty(line))
					{
						continue;
					}
					else
					{
						line = line.Trim();
						if (string.IsNullOrEmpty(line))
						{
							continue;
						}
					}
					
					if (tracksStarted && !tracksFinished)
					{
						// Each key and its value must sit on one line. Because every pattern
						// includes the opening key tag, "<key>Album</key>" does not match a "Sort
						// Album" or "Album Artist" line.
						if (line.IndexOf("<key>Track ID</key><integer>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							track = new iTunesTrack();
							string val = ExtractXmlString("<key>Track ID</key><integer>", "</integer>", line);
							// int.Parse throws FormatException or OverflowException on a malformed
							// or out-of-range value, which aborts the whole Load with the
							// collections partly filled.
							track.TrackId = int.Parse(val);
							this.Tracks.Add(track);
						}
						else if (line.IndexOf("<key>Name</key><string>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							track.Name = ExtractXmlString("<key>Name</key><string>", "</string>", line);
						}
						else if (line.IndexOf("<key>Artist</key><string>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							track.Artist = ExtractXmlString("<key>Artist</key><string>", "</string>", line);
						}
						else if (line.IndexOf("<key>Album Artist</key><string>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							track.AlbumArtist = ExtractXmlString("<key>Album Artist</key><string>", "</string>", line);
						}
						else if (line.IndexOf("<key>Album</key><string>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							track.Album = ExtractXmlString("<key>Album</key><string>", "</string>", line);
						}
						else if (line.IndexOf("<key>Genre</key><string>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							track.Genre = ExtractXmlString("<key>Genre</key><string>", "</string>", line);
						}
						else if (line.IndexOf("<key>Kind</key><string>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							track.Kind = ExtractXmlString("<key>Kind</key><string>", "</string>", line);
						}
						else if (line.IndexOf("<key>Size</key><integer>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Size</key><integer>", "</integer>", line);
							// Size is parsed as long, so byte counts above int's limit, such as
							// 3000000000, still fit.
							track.Size = long.Parse(val);
						}
						else if (line.IndexOf("<key>Total Time</key><integer>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Total Time</key><integer>", "</integer>", line);
							track.TotalTime = int.Parse(val);
						}
						else if (line.IndexOf("<key>Track Number</key><integer>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Track Number</key><integer>", "</integer>", line);
							track.TrackNumber = int.Parse(val);
						}
						else if (line.IndexOf("<key>Year</key><integer>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Year</key><integer>", "</integer>", line);
							track.Year = int.Parse(val);
						}
						else if (line.IndexOf("<key>Date Modified</key><date>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Date Modified</key><date>", "</date>", line);
							// DateTime.Parse uses the current culture; a value with a UTC marker
							// is converted to local time.
							track.DateModified = DateTime.Parse(val);
						}
						else if (line.IndexOf("<key>Date Added</key><date>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Date Added</key><date>", "</date>", line);
							track.DateAdded = DateTime.Parse(val);
						}
						else if (line.IndexOf("<key>Bit Rate</key><integer>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Bit Rate</key><integer>", "</integer>", line);
							track.BitRate = int.Parse(val);
						}
						else if (line.IndexOf("<key>Sample Rate</key><integer>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Sample Rate</key><integer>", "</integer>", line);
							track.SampleRate = int.Parse(val);
						}
						else if (line.IndexOf("<key>Sort Album</key><string>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							track.SortAlbum = ExtractXmlString("<key>Sort Album</key><string>", "</string>", line);
						}
						else if (line.IndexOf("<key>Persistent ID</key><string>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							track.PersistentId = ExtractXmlString("<key>Persistent ID</key><string>", "</string>", line);
						}
						else if (line.IndexOf("<key>Track Type</key><string>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							track.TrackType = ExtractXmlString("<key>Track Type</key><string>", "</string>", line);
						}
						else if (line.IndexOf("<key>Location</key><string>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							track.Location = ExtractXmlString("<key>Location</key><string>", "</string>", line);
						}
						else if (line.IndexOf("<key>File Folder Count</key><integer>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>File Folder Count</key><integer>", "</integer>", line);
							track.FileFolderCount = int.Parse(val);
						}
						else if (line.IndexOf("<key>Library Folder Count</key><integer>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Library Folder Count</key><integer>", "</integer>", line);
							track.LibraryFolderCount = int.Parse(val);
						}
						else if (line.IndexOf("<key>Playlists</key>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							// The Playlists key closes the tracks section for good, because
							// tracksFinished is never reset during this Load.
							tracksFinished = true;
							playlistsStarted = true;
						}
					}
					else if (!tracksStarted && !tracksFinished)
					{
						// Header keys are only recognised before the Tracks key; the same text
						// appearing later is ignored.
						if (line.IndexOf("<key>Tracks</key>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							tracksStarted = true;
						}
						else if (line.IndexOf("<key>Major Version</key><integer>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Major Version</key><integer>", "</integer>", line);
							this.MajorVersion = int.Parse(val);
						}
						else if (line.IndexOf("<key>Minor Version</key><integer>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Minor Version</key><integer>", "</integer>", line);
							this.MinorVersion = int.Parse(val);
						}
						else if (line.IndexOf("<key>Date</key><date>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Date</key><date>", "</date>", line);
							this.Date = DateTime.Parse(val);
						}
						else if (line.IndexOf("<key>Application Version</key><string>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							this.ApplicationVersion = ExtractXmlString("<key>Application Version</key><string>", "</string>", line);
						}
						else if (line.IndexOf("<key>Features</key><integer>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Features</key><integer>", "</integer>", line);
							this.Features = int.Parse(val);
						}
						else if (line.IndexOf("<key>Show Content Ratings</key><", StringComparison.OrdinalIgnoreCase) > -1)
						{
							// Boolean values are self-closing tags, so cutting between the
							// trailing "<" of the start marker and "/>" leaves the tag name. For
							// example, "<key>Show Content Ratings</key><true/>" gives "true",
							// which bool.Parse accepts in any letter case.
							string val = ExtractXmlString("<key>Show Content Ratings</key><", "/>", line);
							this.ShowContentRatings = bool.Parse(val);
						}
						else if (line.IndexOf("<key>Music Folder</key><string>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							this.MusicFolder = ExtractXmlString("<key>Music Folder</key><string>", "</string>", line);
						}
						else if (line.IndexOf("<key>Library Persistent ID</key><string>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							this.LibraryPersistentId = ExtractXmlString("<key>Library Persistent ID</key><string>", "</string>", line);
						}
					}
					else if (playlistsStarted)
					{
						if (line.IndexOf("<key>Name</key><string>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							// A playlist record begins at its Name line and is added at once. This
							// is the same pattern as a track name, but this branch is only reached
							// after the Playlists key.
							playlist = new iTunesPlaylist();
							playlist.Name = ExtractXmlString("<key>Name</key><string>", "</string>", line);
							this.Playlists.Add(playlist);
						}
						else if (line.IndexOf("<key>Master</key><", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Master</key><", "/>", line);
							playlist.Master = bool.Parse(val);
						}
						else if (line.IndexOf("<key>Playlist ID</key><integer>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Playlist ID</key><integer>", "</integer>", line);
							playlist.PlaylistId = int.Parse(val);
						}
						else if (line.IndexOf("<key>Playlist Persistent ID</key><string>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							playlist.PlaylistPersistentId = ExtractXmlString("<key>Playlist Persistent ID</key><string>", "</string>", line);
						}
						else if (line.IndexOf("<key>Visible</key><", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Visible</key><", "/>", line);
							playlist.Visible = bool.Parse(val);
						}
						else if (line.IndexOf("<key>All Items</key><", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>All Items</key><", "/>", line);
							playlist.AllItems = bool.Parse(val);
						}
						else if (line.IndexOf("<key>Distinguished Kind</key><integer>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Distinguished Kind</key><integer>", "</integer>", line);
							playlist.DistinguishedKind = int.Parse(val);
						}
						else if (line.IndexOf("<key>Music</key><", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Music</key><", "/>", line);
							playlist.Music = bool.Parse(val);
							// When more than one playlist has Music set to true, the last one read
							// becomes MusicPlaylist.
							if (playlist.Music)
							{
								this.MusicPlaylist = playlist;
							}
						}
						else if (line.IndexOf("<key>Movies</key><", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Movies</key><", "/>", line);
							playlist.Movies = bool.Parse(val);
						}
						else if (line.IndexOf("<key>TV Shows</key><", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>TV Shows</key><", "/>", line);
							playlist.TvShows = bool.Parse(val);
						}
						else if (line.IndexOf("<key>Podcasts</key><", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Podcasts</key><", "/>", line);
							playlist.Podcasts = bool.Parse(val);
						}
						else if (line.IndexOf("<key>iTunesU</key><", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>iTunesU</key><", "/>", line);
							playlist.iTunesU = bool.Parse(val);
						}
						else if (line.IndexOf("<key>Audiobooks</key><", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Audiobooks</key><", "/>", line);
							playlist.Audiobooks = bool.Parse(val);
						}
						else if (line.IndexOf("<key>Books</key><", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Books</key><", "/>", line);
							playlist.Books = bool.Parse(val);
						}
						else if (line.IndexOf("<key>Party Shuffle</key><", StringComparison.OrdinalIgnoreCase) > -1)
						{
							string val = ExtractXmlString("<key>Party Shuffle</key><", "/>", line);
							playlist.PartyShuffle = bool.Parse(val);
						}
						else if (line.IndexOf("<key>Track ID</key><integer>", StringComparison.OrdinalIgnoreCase) > -1)
						{
							// In this section, Track ID lines are references to tracks, not new
							// tracks. The linear scan adds every track with that id, so a
							// duplicate id adds more than one track and an unknown id adds none;
							// the cost grows with tracks times playlist entries.
							string val = ExtractXmlString("<key>Track ID</key><integer>", "</integer>", line);
							int trackId = int.Parse(val);
							// Find the track with this id.
							foreach (iTunesTrack t in this.Tracks)
							{
								if (t.TrackId == trackId)
								{
									playlist.Tracks.Add(t);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Extracts a string from data given XML starting and ending tags.
		/// </summary>
		public static string ExtractXmlString(string startString, string endString, string dataString)
		{
			// Extracts the string, then decodes HTML-encoded characters.
			return HttpUtility.HtmlDecode(ExtractString(startString, endString, dataString));
		}

		/// <summary>
		/// Extracts a string from data given starting and ending tags.
		/// </summary>
		public static string ExtractString(string startString, string endString, string dataString)
		{
			// Empty markers are argument errors, but empty data is reported as a not-found
			// substring.
			if (string.IsNullOrEmpty(startString))
			{
				throw new ArgumentNullException("startString");
			}

			if (string.IsNullOrEmpty(endString))
			{
				throw new ArgumentNullException("endString");
			}

			if (string.IsNullOrEmpty(dataString))
			{
				throw new SubStringNotFoundException(startString, dataString);
			}

			// The search is an ordinal, case-insensitive search for the first occurrence. For
			// example, with start "<a>", end "</a>" and data "x<a>hi</a>", the start index is 1
			// and becomes 4, the end is found at 6, and "hi" is returned.
			int startIndex = dataString.IndexOf(startString, StringComparison.OrdinalIgnoreCase);
			if (startIndex < 0)
			{
				throw new SubStringNotFoundException(startString, dataString);
			}

			startIndex = startIndex + startString.Length;

			// The end marker is searched only after the start marker, so text inside or before the
			// start marker cannot end the value; adjacent markers give an empty string.
			int endIndex = dataString.IndexOf(endString, startIndex, StringComparison.OrdinalIgnoreCase);
			if (endIndex < 0)
			{
				// When the end marker is missing, the exception reports the end marker, not the
				// start marker.
				throw new SubStringNotFoundException(endString, dataString);
			}

			return dataString.Substring(startIndex, endIndex - startIndex);
		}

		/// <summary>
		/// Whether iTunes is installed.
		/// </summary>
		public static bool IsiTunesInstalled()
		{
			// Validate iTunes is installed first.
			string keyName = @"HKEY_LOCAL_MACHINE\SOFTWARE\Apple Computer, Inc.\iTunes";
			// Registry.GetValue returns the given default when the value is missing and null when
			// the key does not exist; IsNullOrEmpty covers both. A non-string value would make the
			// cast throw InvalidCastException.
			string installPath = (string)Registry.GetValue(keyName, "ProgramFolder", string.Empty);
			if (string.IsNullOrEmpty(installPath))
			{
				// Try the 64-bit registry.
				keyName = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Apple Computer, Inc.\iTunes";
				// On 64-bit Windows, entries written by 32-bit programs appear under Wow6432Node,
				// so this second path is tried.
				installPath = (string)Registry.GetValue(keyName, "ProgramFolder", string.Empty);
				if (string.IsNullOrEmpty(installPath))
				{
					// iTunes is not installed.
					return false;
				}
			}

			// Only a non-empty ProgramFolder value is checked; the folder it names is never tested
			// for existence.
			return true;
		}
    }
}
