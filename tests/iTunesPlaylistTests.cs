using System;
using System.Collections.Generic;
using System.Linq;
using iTunesXmlLibrary;
using Xunit;

namespace iTunesXmlLibrary.Tests
{
	/// <summary>
	/// Tests of iTunesPlaylist's sort order.
	/// </summary>
	public class iTunesPlaylistTests
	{
		/// <summary>
		/// J5: playlists sort by name, and comparing with null throws.
		/// </summary>
		[Fact]
		public void PlaylistsSortByName()
		{
			// The names are listed out of order so Sort must move them.
			var playlists = new List<iTunesPlaylist>
			{
				new iTunesPlaylist { Name = "Music" },
				new iTunesPlaylist { Name = "Jazz" },
				new iTunesPlaylist { Name = "Library" },
			};
			playlists.Sort();
			Assert.Equal(new[] { "Jazz", "Library", "Music" }, playlists.Select(p => p.Name));
			// A null argument throws ArgumentNullException instead of being ordered before or
			// after.
			Assert.Throws<ArgumentNullException>(() => playlists[0].CompareTo(null));
		}
	}
}
