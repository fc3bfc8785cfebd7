/*
 * Exercises iTunesXmlLib with xUnit facts: parsing a sample library, finding the current user's
 * library through a preferences file, checking for an install through the registry, and pulling
 * text from between tags. The facts that locate files or registry keys steer the library with
 * environment variables toward fresh temporary folders, so every file and key they create starts
 * empty.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using iTunesXmlLibrary;
using Microsoft.Win32;
using Xunit;

namespace iTunesXmlLibrary.Tests
{
	/// <summary>
	/// Tests of iTunesXmlLib: loading a library, finding it for the current user, the registry check and string extraction.
	/// </summary>
	public class iTunesXmlLibTests
	{
		/// <summary>
		/// Resolved against the test binaries' folder, so Library.xml must be copied to the output
		/// directory; the J1 and J2 facts both read it.
		/// </summary>
		static readonly string SamplePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Library.xml");

		/// <summary>
		/// J1: the header, every track field, a file over 2 GB too, the playlists with their tracks and the music playlist; a second load replaces the lists.
		/// </summary>
		[Fact]
		public void LoadReadsHeaderTracksAndPlaylists()
		{
			var lib = new iTunesXmlLib(SamplePath);
			lib.Load();
			// A second Load must replace the track and playlist lists, not add to them, or the
			// counts and orders checked below would double.
			lib.Load();

			Assert.Equal(1, lib.MajorVersion);
			Assert.Equal(1, lib.MinorVersion);
			// Converting to UTC keeps the check independent of the machine's time zone.
			Assert.Equal(new DateTime(2020, 5, 1, 10, 0, 0, DateTimeKind.Utc), lib.Date.ToUniversalTime());
			Assert.Equal("12.10.5.18", lib.ApplicationVersion);
			Assert.Equal(5, lib.Features);
			Assert.True(lib.ShowContentRatings);
			Assert.Equal("file://localhost/C:/Users/Ann/Music/iTunes/iTunes%20Media/", lib.MusicFolder);
			Assert.Equal("A1B2C3D4E5F60718", lib.LibraryPersistentId);

			// Tracks stay in file order.
			Assert.Equal(new[] { 101, 102, 103 }, lib.Tracks.Select(t => t.TrackId));
			iTunesTrack track = lib.Tracks[0];
			Assert.Equal("Rock & Roll", track.Name);
			Assert.Equal("Led Zeppelin", track.Artist);
			Assert.Equal("Led Zeppelin", track.AlbumArtist);
			Assert.Equal("Led Zeppelin IV", track.Album);
			Assert.Equal("Rock", track.Genre);
			Assert.Equal("MPEG audio file", track.Kind);
			Assert.Equal(5472256, track.Size);
			Assert.Equal(220238, track.TotalTime);
			Assert.Equal(2, track.TrackNumber);
			Assert.Equal(1971, track.Year);
			Assert.Equal(new DateTime(2019, 3, 4, 5, 6, 7, DateTimeKind.Utc), track.DateModified.ToUniversalTime());
			Assert.Equal(new DateTime(2019, 3, 5, 6, 7, 8, DateTimeKind.Utc), track.DateAdded.ToUniversalTime());
			Assert.Equal(192, track.BitRate);
			Assert.Equal(44100, track.SampleRate);
			Assert.Equal("Zeppelin IV", track.SortAlbum);
			Assert.Equal("0F1E2D3C4B5A6978", track.PersistentId);
			Assert.Equal("File", track.TrackType);
			Assert.Equal("file://localhost/C:/Users/Ann/Music/Rock%20&%20Roll.mp3", track.Location);
			Assert.Equal(4, track.FileFolderCount);
			Assert.Equal(1, track.LibraryFolderCount);

			// Playlists keep file order, not the name order that Sort gives them, so the master
			// playlist comes first.
			Assert.Equal(new[] { "Library", "Music", "Jazz & Classics" }, lib.Playlists.Select(p => p.Name));
			iTunesPlaylist master = lib.Playlists[0];
			Assert.True(master.Master);
			Assert.False(master.Visible);
			Assert.True(master.AllItems);
			Assert.Equal(201, master.PlaylistId);
			Assert.Equal("1111111111111111", master.PlaylistPersistentId);
			// Same checks that MusicPlaylist is the instance held in Playlists, not a copy.
			Assert.Same(lib.Playlists[1], lib.MusicPlaylist);
			Assert.Equal(4, lib.MusicPlaylist.DistinguishedKind);
			// iTunesTrack does not override Equals, so this passes only if playlist entries are
			// the very objects in lib.Tracks.
			Assert.Equal(new[] { lib.Tracks[1], lib.Tracks[2] }, lib.Playlists[2].Tracks);

			string big = Path.GetTempFileName();
			// 3221225472 is above int.MaxValue (2147483647), so Size has to be read as a long; the
			// file holds only a Tracks key and one track's keys, with no header.
			File.WriteAllText(big, "<key>Tracks</key>\n<key>Track ID</key><integer>1</integer>\n<key>Size</key><integer>3221225472</integer>\n");
			lib = new iTunesXmlLib(big);
			lib.Load();
			File.Delete(big);
			Assert.Equal(3221225472L, lib.Tracks[0].Size);
		}

		/// <summary>
		/// J1 errors: an empty or null path, and a path with no file.
		/// </summary>
		[Fact]
		public void LoadRejectsMissingPaths()
		{
			Assert.Throws<ArgumentNullException>(() => new iTunesXmlLib(null));
			// An empty path is rejected in the constructor with the same exception as null, before
			// any file is touched.
			Assert.Throws<ArgumentNullException>(() => new iTunesXmlLib(string.Empty));
			// A fresh GUID name makes sure no such file exists.
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".xml");
			var e = Assert.Throws<iTunesXmlLibraryNotFoundException>(() => new iTunesXmlLib(path).Load());
			Assert.Contains(path, e.Message);
		}

		/// <summary>
		/// J2: the library is found through the preferences file, a path of any characters too; a missing file or location throws.
		/// </summary>
		[Fact]
		public void LoadFindsTheCurrentUsersLibrary()
		{
			string config = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(config);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
			// On Unix the backslashes are ordinary file-name characters, so prefs names a single
			// file directly inside config and needs no subfolders.
			string prefs = Path.Combine(config, @"Apple Computer\iTunes\iTunesPrefs.xml");
			try
			{
				var e = Assert.Throws<iTunesPrefsNotFoundException>(() => new iTunesXmlLib().Load());
				Assert.Contains(prefs, e.Message);

				// The file has a data entry, but under another key, which must give the location
				// error and not a decoding attempt.
				File.WriteAllText(prefs, "<dict>\n<key>Other</key>\n<data>\nQQA=\n</data>\n</dict>\n");
				Assert.Throws<iTunesXmlLibraryLocationNotFound>(() => new iTunesXmlLib().Load());

				string data = Convert.ToBase64String(Encoding.Unicode.GetBytes(SamplePath));
				// The path is UTF-16 encoded, then base64, and split across tab-indented lines
				// after 8 characters, so the reader has to join the lines and drop the whitespace
				// before decoding.
				File.WriteAllText(prefs, "<dict>\n\t<key>iTunes Library XML Location:1</key>\n\t<data>\n\t" + data.Substring(0, 8) + "\n\t" + data.Substring(8) + "\n\t</data>\n</dict>\n");
				var lib = new iTunesXmlLib();
				lib.Load();
				Assert.Equal(SamplePath, lib.FilePath);
				Assert.Equal(3, lib.Tracks.Count);

				string accented = Path.Combine(config, "Bibliothèque Musique.xml");
				// A trailing NUL and a non-ASCII letter are encoded and no dict wraps the key, yet
				// the result must equal the plain path, so the NUL is stripped and the whole name
				// survives decoding.
				File.WriteAllText(prefs, "<key>iTunes Library XML Location:1</key>\n<data>\n" + Convert.ToBase64String(Encoding.Unicode.GetBytes(accented + "\0")) + "\n</data>\n");
				Assert.Equal(accented, new iTunesXmlLib().LoadFilePathForCurrentUser());
			}
			finally
			{
				// Cleared even when an assertion fails, so later tests do not keep this config
				// folder.
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
				Directory.Delete(config, true);
			}
		}

		/// <summary>
		/// J3: iTunes is installed when ProgramFolder is under either key, kept in a temporary registry.
		/// </summary>
		[Fact]
		public void IsiTunesInstalledReadsEitherRegistryKey()
		{
			string registry = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			// Points the file-backed registry at an empty folder, so the first check sees neither
			// key.
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
			Assert.False(iTunesXmlLib.IsiTunesInstalled());
			foreach (string key in new[] { @"SOFTWARE\Apple Computer, Inc.\iTunes", @"SOFTWARE\Wow6432Node\Apple Computer, Inc.\iTunes" })
			{
				Registry.LocalMachine.CreateSubKey(key).SetValue("ProgramFolder", @"C:\Program Files\iTunes\");
				Assert.True(iTunesXmlLib.IsiTunesInstalled());
				// Each key is removed before the next pass, so each one is shown to be enough on
				// its own.
				Registry.LocalMachine.DeleteSubKeyTree(key);
			}
			Assert.False(iTunesXmlLib.IsiTunesInstalled());
		}

		/// <summary>
		/// J4: case-insensitive extraction, entity decoding, and each error path.
		/// </summary>
		[Fact]
		public void ExtractStringFindsTextBetweenTags()
		{
			// The start tag is found regardless of case and the text comes back raw, with its
			// entity still encoded.
			Assert.Equal("A &#38; B", iTunesXmlLib.ExtractString("<KEY>", "</key>", "x<key>A &#38; B</KEY>y"));
			Assert.Equal("A & B", iTunesXmlLib.ExtractXmlString("<key>", "</key>", "<key>A &#38; B</key>"));

			var e = Assert.Throws<SubStringNotFoundException>(() => iTunesXmlLib.ExtractString("<a>", "</a>", "<b></b>"));
			Assert.Equal("<a>", e.SubString);
			Assert.Equal("<b></b>", e.DataString);
			Assert.Equal("Substring '<a>' not found in data string '<b></b>'.", e.Message);
			// The start tag is present, so the exception names the missing end tag.
			Assert.Equal("</a>", Assert.Throws<SubStringNotFoundException>(() => iTunesXmlLib.ExtractString("<a>", "</a>", "<a>x")).SubString);
			Assert.Throws<SubStringNotFoundException>(() => iTunesXmlLib.ExtractXmlString("<a>", "</a>", string.Empty));
			// An empty start tag counts as missing, like a null end tag.
			Assert.Throws<ArgumentNullException>(() => iTunesXmlLib.ExtractString(string.Empty, "</a>", "<a></a>"));
			Assert.Throws<ArgumentNullException>(() => iTunesXmlLib.ExtractString("<a>", null, "<a></a>"));
		}
	}
}
