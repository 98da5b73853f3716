/*
 * Checks that a tail buffer capped at 1024 bytes keeps only the newest bytes while still counting
 * every byte it was given.
 */
using System.Text;
using Foundation.Core;
using Xunit;

namespace Foundation.Core.Tests.Utilities
{
    public class BoundedTailStreamTests
    {
        [Fact]
        public void KeepsOnlyTheLastBytesWritten()
        {
            var stream = new BoundedTailStream(1024);
            stream.Write(Encoding.ASCII.GetBytes(new string('a', 1000)));
            stream.Write(Encoding.ASCII.GetBytes(new string('b', 100)));

            var tail = stream.ToTailBytes();

            Assert.Equal(1100, stream.TotalBytesWritten);
            Assert.Equal(1024, tail.Length);
            // 1100 bytes were written and 1024 kept, so the oldest 76 'a' bytes drop off, leaving
            // 924 'a' followed by 100 'b'.
            Assert.Equal(new string('a', 924) + new string('b', 100), Encoding.ASCII.GetString(tail));
        }
    }
}
