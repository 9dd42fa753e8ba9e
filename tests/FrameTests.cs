/*
 * Checks that the CRC test accepts a fixed eight-byte frame and rejects it once a single byte is
 * changed, and that opening a port that does not exist gives false with an error that names the
 * port.
 */
using DalleVia.Helpers;
using Xunit;

namespace DalleVia.Tests
{
    public class FrameTests
    {
        [Fact]
        public void CheckCRC_AcceptsKnownFrameAndRejectsDamagedOne()
        {
            byte[] frame = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0xC5, 0xCD };
            Assert.True(Frame.CheckCRC(ref frame, 8));

            frame[5] = 0x0B;
            Assert.False(Frame.CheckCRC(ref frame, 8));
        }

        [Fact]
        public void OpeningAPortThatIsNotThere_GivesFalseAndTheReason()
        {
            string error = null;

            Assert.False(new SerialManager().otworz_port(ref error, "/dev/ttyUSB_brak", 115200));
            Assert.Contains("/dev/ttyUSB_brak", error);
        }
    }
}
