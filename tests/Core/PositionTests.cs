/*
 * Checks that tile-to-room conversion floors, so tile -1 gives room -1, not 0.
 */
using Core;
using Core.Utility;
using Xunit;

namespace CoreTests
{
    public class PositionTests
    {
        [Fact]
        public void ToRoomIndexRoundsNegativeTilesDown()
        {
            Assert.Equal(new Point(-1, 0), Position.ToRoomIndex(new Point(-1, 5)));
            Assert.Equal(new Point(1, 1), Position.ToRoomIndex(new Point(10, 19)));
        }
    }
}
