namespace Foundation.Core.Models
{
    public struct Position
    {
        /// <summary>
        /// For muting the setting this must be 255.
        /// </summary>
        public byte Value { get; }

        public bool Muted { get; }

        /// <summary>
        /// The constructor sets Muted independently of Value.
        /// </summary>
        public Position(byte value, bool muted = false)
        {
            Value = value;
            Muted = muted;
        }

    }
}
