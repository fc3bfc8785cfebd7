using System;
using System.Collections.ObjectModel;

namespace iTunesXmlLibrary
{
    /// <summary>
    /// An iTunes playlist.
    /// </summary>
    public class iTunesPlaylist : IComparable<iTunesPlaylist> 
    {
		/// <summary>
		/// The playlist tracks.
		/// </summary>
		public Collection<iTunesTrack> Tracks { get; private set; }
        
		/// <summary>
		/// The playlist name.
		/// </summary>
        public string Name { get; set; }
        
		/// <summary>
		/// Whether this playlist is the master playlist.
		/// </summary>
        public bool Master { get; set; }
        
		/// <summary>
		/// The playlist id.
		/// </summary>
        public int PlaylistId { get; set; }
       
		/// <summary>
		/// The playlist persistent id.
		/// </summary>
		public string PlaylistPersistentId { get; set; }
        
		/// <summary>
		/// Whether this playlist is visible.
		/// </summary>
        public bool Visible { get; set; }
        
		/// <summary>
		/// Whether to display all items in this playlist.
		/// </summary>
		public bool AllItems { get; set; }

        /// <summary>
        /// The distinguished kind.
        /// </summary>
        public int DistinguishedKind { get; set; }

        /// <summary>
        /// Whether the master playlist should let users access music.
        /// </summary>
        public bool Music { get; set; }
        
		/// <summary>
		/// Whether the master playlist should let users access movies.
		/// </summary>
        public bool Movies { get; set; }
        
		/// <summary>
		/// Whether the master playlist should let users access TV shows.
		/// </summary>
        public bool TvShows { get; set; }
        
		/// <summary>
		/// Whether the master playlist should let users access podcasts.
		/// </summary>
        public bool Podcasts { get; set; }
        
		/// <summary>
		/// Whether the master playlist should let users access iTunes U.
		/// </summary>
        public bool iTunesU { get; set; }
        
		/// <summary>
		/// Whether the master playlist should let users access audiobooks.
		/// </summary>
        public bool Audiobooks { get; set; }
        
		/// <summary>
		/// Whether the master playlist should let users access books.
		/// </summary>
        public bool Books { get; set; }
		
		/// <summary>
		/// Whether this playlist is part of the global party shuffle.
		/// </summary>
		public bool PartyShuffle { get; set; }

        /// <summary>
        /// Initializes a new instance of the iTunesPlaylist class.
        /// </summary>
        public iTunesPlaylist()
        {
            // Empty strings rather than null, so CompareTo works on a playlist that was never
            // given a name.
            this.Name = string.Empty;
            this.PlaylistPersistentId = string.Empty;
            // Visible stays true unless the file has a Visible key for this playlist.
            this.Visible = true;
			// The setter is private, so this collection is the one the loader fills.
			this.Tracks = new Collection<iTunesTrack>();
        }
        
        /// <summary>
		/// Compares this playlist with another one and indicates whether this instance precedes, follows, or appears in the same position in the sort order as the specified value.
        /// </summary>
        /// <param name="other">An playlist to compare with this playlist.</param>
        /// <returns>A value that indicates the relative order of the playlists being compared.</returns>
        public int CompareTo(iTunesPlaylist other)
        {
			if (other == null)
			{
				// A null argument is rejected rather than ordered first.
				throw new ArgumentNullException("other");
			}

			// Ordering is by Name alone, culture-sensitive; playlists with the same name compare
			// equal whatever their ids.
			return this.Name.CompareTo(other.Name);
        }
    }
}
