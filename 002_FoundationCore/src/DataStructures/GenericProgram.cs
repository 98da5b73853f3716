namespace Foundation.Core.BusinessLayer.DataStructures
{
    public enum GenericProgram
    {
        /// <summary>
        /// Starts at 100, so Cinema is 101 and Conversation is 102.
        /// </summary>
        Cafe = 100,
        Cinema,
        Conversation  // Placeholder for Progarm without wind noise (Formerly "Conversation 2")
    }
}
