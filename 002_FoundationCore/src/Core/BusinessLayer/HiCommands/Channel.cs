using Foundation.Core.BusinessLayer.HiCommands;
using System;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    /// <summary>
    /// Container class for HiCommand Output Types.
    /// </summary>
    public class Channel
    {
        /// <summary>
        /// HiCommand output type value.
        /// </summary>
        /// <value>The type of the output.</value>
        public HiCommandChannels OutputType { get; set; }

        /// <summary>
        /// Wraps one HiCommandChannels value. Two instances built from the same value compare equal
        /// and hash alike.
        /// </summary>
        public Channel(HiCommandChannels supportedOutput)
        {
            OutputType = supportedOutput;
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="Channel"/>.
        /// This compares the value of <see cref="OutputType"/>.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with the current <see cref="Channel"/>.</param>
        /// <returns><c>true</c> if the specified <see cref="object"/> is equal to the current <see cref="Channel"/>;
        /// otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            // A null argument or any non-Channel argument returns false. A boxed HiCommandChannels
            // is not converted here, because the implicit operator only applies at compile time.
            Channel channel = obj as Channel;
            if (channel == null)
            {
                return false;
            }

            return channel.OutputType.Equals(OutputType);
        }

        /// <summary>
        /// Serves as a hash function for a <see cref="Channel"/> object.
        /// </summary>
        /// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode()
        {
            // The enum's underlying integer is the hash, so equal OutputType values always give
            // equal hashes, as Equals requires.
            return (int)OutputType;
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="Channel"/>
        /// object based on the value of the <seealso cref="OutputType"/>.
        /// </summary>
        /// <returns>A <see cref="T:System.String"/> that represents the current <see cref="Channel"/> object.</returns>
        public override string ToString()
        {
            // Returns the member name, or the number for a value with no named member.
            return OutputType.ToString();
        }

        /// <summary>
        /// Workaround as previously defined commands are of
        /// Type.Channel
        /// </summary>
        /// <param name="hiCommandChannel">Hi command channel.</param>
        public static implicit operator Channel(HiCommandChannels hiCommandChannel) => new Channel(hiCommandChannel);
    }
}
