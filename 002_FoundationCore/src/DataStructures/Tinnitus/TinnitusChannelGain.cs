/*
 * Holds a gain value per tinnitus channel, keyed by a channel enum with 20 members. The dictionary
 * starts empty, so a channel has an entry only after one is added.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.Tinnitus
{
    using System.Collections.Generic;

    public class TinnitusChannelGain
    {
        public IDictionary<TinnitusChannel, int> ChannelGainValues { get; }

        public TinnitusChannelGain()
        {
            ChannelGainValues = new Dictionary<TinnitusChannel, int>();
        }

        /// <summary>
        /// No explicit values are given, so the members are numbered from 0. Channel01 is 0 and
        /// Channel20 is 19.
        /// </summary>
        public enum TinnitusChannel
        {
            Channel01,
            Channel02,
            Channel03,
            Channel04,
            Channel05,
            Channel06,
            Channel07,
            Channel08,
            Channel09,
            Channel10,
            Channel11,
            Channel12,
            Channel13,
            Channel14,
            Channel15,
            Channel16,
            Channel17,
            Channel18,
            Channel19,
            Channel20
        }
    }
}
