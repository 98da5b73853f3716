namespace Foundation.Core
{
    /// <summary>
    /// Stores the selection indexes for the playlist and browse lists. Each one reads its default
    /// until it is set. The defaults are -1 for the playlist, default-option, user-playlist and
    /// explore-radio selections. The sort index defaults to 1, and the other indexes default to 0.
    /// Of the two flags, IsPlaylistSelected defaults to false and NoUpcomingSongs to true.
    /// </summary>
    public class PlaylistSettings: PropertyStore
    {
        public int PlaylistSelectedIndex { get => Get<int>(-1); set => Set(value); }

        public int DefaultPlaylistOptionsSelectedIndex { get => Get<int>(-1); set => Set(value); }

        public int NewUserPlaylistIndex { get => Get<int>(0); set => Set(value); }

        public int UserPlaylistSelectedIndex { get => Get<int>(-1); set => Set(value); }

        /// <summary>
        /// This index starts at 1, unlike its neighbours, so a fresh store reads the second sort
        /// option.
        /// </summary>
        public int SortPlaylistSelectedIndex { get => Get<int>(1);  set => Set(value); }

        public int MaxCustomPlaylistSortIndex { get => Get<int>(0); set => Set(value); }

        public int CountrySelectedIndex { get => Get<int>(0); set => Set(value); }

        public int ExploreRadiosSelectedIndex { get => Get<int>(-1); set => Set(value); }

        public int MusicGenreSelectedIndex { get => Get<int>(0); set => Set(value); }

        public int MoodsSelectedIndex { get => Get<int>(0); set => Set(value); }

        public int TopicSelectedIndex { get => Get<int>(0); set => Set(value); }

        public bool IsPlaylistSelected { get => Get<bool>(); set => Set(value); }

        /// <summary>
        /// This is the only flag in this class that defaults to true.
        /// </summary>
        public bool NoUpcomingSongs { get => Get<bool>(true); set => Set(value); }

        public int SearchTypeSelectedIndex { get => Get<int>(0); set => Set(value); }
    }
}
