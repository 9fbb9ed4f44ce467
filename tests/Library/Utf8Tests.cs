/*
 * Checks the UTF-8 helpers of BVSDKAdapter for fixed SDK buffers and unmanaged strings. Writing
 * gives a buffer of exactly the asked size, cut so its last byte is zero, and reading stops at the
 * terminator. An empty string gives an allocated terminator from one helper and a zero pointer
 * from the other.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using SelraRix;
using Xunit;

namespace Tests.Library
{
    /// <summary>
    /// The UTF-8 helpers of BVSDKAdapter that fill and read the SDK's fixed char buffers.
    /// </summary>
    public class Utf8Tests
    {
        [Fact]
        public void ChineseTextGoesIntoAFixedBufferAndBack()
        {
            byte[] buffer = null;
            BVSDKAdapter.String2Utf8Byte("监控中心 A1", ref buffer, 64);
            // A null buffer is created at the requested 64 bytes.
            Assert.Equal(64, buffer.Length);
            Assert.Equal("监控中心 A1", BVSDKAdapter.GetUtf8Byte(buffer));
        }

        [Fact]
        public void TooLongTextIsCutAndTheLastByteStaysZero()
        {
            byte[] buffer = new byte[] { 9, 9, 9, 9, 9, 9 };
            // The six-byte buffer is replaced by one of 4 bytes: three letters and a terminator.
            // Neither the old contents nor the old length survive.
            BVSDKAdapter.String2Utf8Byte("abcdef", ref buffer, 4);
            Assert.Equal(new byte[] { 0x61, 0x62, 0x63, 0 }, buffer);
            Assert.Equal("abc", BVSDKAdapter.GetUtf8Byte(buffer));
        }

        [Fact]
        public void ABufferWithoutTextReadsEmpty()
        {
            Assert.Equal("", BVSDKAdapter.GetUtf8Byte(null));
            // A one-byte buffer holding a letter and no zero reads as empty too.
            Assert.Equal("", BVSDKAdapter.GetUtf8Byte(new byte[1] { 0x41 }));
            Assert.Equal("", BVSDKAdapter.GetUtf8Byte(new byte[32]));
        }

        [Fact]
        public void NativeStringsAreTerminatedAndEmptyOnesMayBeNull()
        {
            IntPtr text = BVSDKAdapter.String2Utf8Intptr("设备");
            // The two characters take 3 UTF-8 bytes each, so 7 bytes cover the text and its
            // terminator.
            byte[] bytes = new byte[7];
            Marshal.Copy(text, bytes, 0, 7);
            Marshal.FreeHGlobal(text);
            Assert.Equal(Encoding.UTF8.GetBytes("设备"), new ArraySegment<byte>(bytes, 0, 6));
            Assert.Equal(0, bytes[6]);

            IntPtr empty = BVSDKAdapter.String2Utf8Intptr("");
            Assert.NotEqual(IntPtr.Zero, empty);
            Assert.Equal(0, Marshal.ReadByte(empty));
            Marshal.FreeHGlobal(empty);

            // String2Utf8IntptrV2 returns a zero pointer for an empty string, where
            // String2Utf8Intptr returns one allocated zero byte.
            Assert.Equal(IntPtr.Zero, BVSDKAdapter.String2Utf8IntptrV2(""));
        }
    }
}
