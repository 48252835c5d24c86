/*
 * Checks SaveHeader's output against the Ico layout. The file holds a 6-byte directory of reserved
 * zero, type and count, then one 16-byte entry per frame, then the PNG frames back to back up to
 * the end of the file. It also covers the cursor type and the inputs for which the call returns
 * false and leaves the disk untouched.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace IconTests.Tests
{
    public class IconUtilityTests
    {
        private static readonly int[] Sizes = { 16, 24, 32, 48, 64, 96, 128, 256, 512 };

        [Fact]
        public void TheIconHoldsNineChainedPngFramesOfEachSize()
        {
            string path = Ui.NewFile("frames.ico");
            using (Bitmap source = new Bitmap(Ui.Picture("frames.png", 70, 50)))
                Assert.True(IconUtility.SaveHeader(path, source, false));

            byte[] file = File.ReadAllBytes(path);
            Assert.Equal(new byte[] { 0, 0, 1, 0, 9, 0 }, new ArraySegment<byte>(file, 0, 6));
            // Frames start after the directory and the entries: 6 + 9 × 16 = 150, and each later
            // offset adds the size of the frame before it.
            int expectedOffset = 6 + 9 * 16;
            for (int i = 0; i < 9; i++)
            {
                int entry = 6 + i * 16;
                // Width and height are single bytes, so 256 and 512 are both stored as 0.
                Assert.Equal(Sizes[i] >= 256 ? 0 : Sizes[i], file[entry]);
                Assert.Equal(Sizes[i] >= 256 ? 0 : Sizes[i], file[entry + 1]);
                // Entry bytes 6 and 7 hold the bit count.
                Assert.Equal(32, BitConverter.ToUInt16(file, entry + 6));
                int size = BitConverter.ToInt32(file, entry + 8);
                int offset = BitConverter.ToInt32(file, entry + 12);
                Assert.Equal(expectedOffset, offset);
                using (Image frame = Image.FromStream(new MemoryStream(file, offset, size)))
                    Assert.Equal(new Size(Sizes[i], Sizes[i]), frame.Size);
                expectedOffset += size;
            }
            Assert.Equal(expectedOffset, file.Length);
        }

        [Fact]
        public void AnotherExtensionWritesACursor()
        {
            string path = Ui.NewFile("frames.cur");
            using (Bitmap source = new Bitmap(8, 8))
                Assert.True(IconUtility.SaveHeader(path, source, true));

            // Byte 2 is the low byte of the type field, which is 2 for a cursor.
            Assert.Equal(2, File.ReadAllBytes(path)[2]);
        }

        [Fact]
        public void NoPictureNoNameOrAnExistingFileWithoutOverwriteWritesNothing()
        {
            string path = Ui.NewFile("kept.ico");
            File.WriteAllText(path, "kept");
            using (Bitmap source = new Bitmap(8, 8))
            {
                Assert.False(IconUtility.SaveHeader(Ui.NewFile("none.ico"), null, true));
                Assert.False(IconUtility.SaveHeader(string.Empty, source, true));
                Assert.False(IconUtility.SaveHeader(path, source, false));
            }
            // The null-picture call must not have created the file.
            Assert.False(File.Exists(Ui.NewFile("none.ico")));
            Assert.Equal("kept", File.ReadAllText(path));
        }
    }
}
