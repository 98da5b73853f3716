namespace Foundation.Core
{
    /// <summary>
    /// Records the selected radio station and song as PropertyStore values. Every string reads
    /// empty until set, and the song id reads -1.
    /// </summary>
    public class PlayerDataSettings: PropertyStore
    {
        public string SelectedRadioImageURL { get => Get<string>(""); set => Set(value); }
        
        public string SelectedRadioPermalink { get => Get<string>(""); set => Set(value); }

        public string SelectedSongPlaylistContainer { get => Get<string>(""); set => Set(value); }

        public string SelectedRadioDescription { get => Get<string>(""); set => Set(value); }

        public string SelectedRadioURL { get => Get<string>(""); set => Set(value); }

        public string SelectedPlaylistType { get => Get<string>(""); set => Set(value); }

        public string SelectedRadioTitle { get => Get<string>(""); set => Set(value); }

        public string SelectedSongLocation { get => Get<string>(""); set => Set(value); }

        public string SelectedUserPlaylistName { get => Get<string>(""); set => Set(value); }

        /// <summary>
        /// The -1 default is only returned while nothing is stored. Storing a non-int value would
        /// also make it read -1, since Get checks the stored value's type.
        /// </summary>
        public int SelectedSongId { get => Get<int>(-1); set => Set(value); }
    }
}
