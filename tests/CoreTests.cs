/*
 * xUnit tests for the native helpers reached through ImportDllClass. Each test first opens a pair
 * of sample files with TestFiles.Open. Later calls pass 1 or 2 to pick the first or second opened
 * file, as the assertions show. The tests check file names, sizes and MD5 digests, PE validity and
 * 32-bit detection, icon extraction into a MY_BUFFER, hex-time formatting and byte-range
 * comparison.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using BiShe.Common;
using BiShe.ImportDll;
using Xunit;

namespace BiShe.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Uppercase hex MD5 of a file. BitConverter gives pairs like "AB-CD-…", and removing the
        /// hyphens leaves 32 characters for the 16-byte digest.
        /// </summary>
        private static string Md5Of(string path)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(path))).Replace("-", "");
            }
        }

        [Fact]
        public void OpenedPairHoldsNamesSizesAndMd5()
        {
            OPENED_FILE opened = TestFiles.Open(TestFiles.PairA, TestFiles.Plain);

            Assert.Equal("PairA.dll", opened.szFileName1);
            Assert.Equal("Plain.exe", opened.szFileName2);
            Assert.Equal(Path.GetDirectoryName(TestFiles.PairA), opened.szFilePath1);
            Assert.Equal(TestFiles.Plain, opened.szFileFullName2);
            Assert.Equal((uint)new FileInfo(TestFiles.PairA).Length, opened.dwFileSize1);
            Assert.Equal((uint)new FileInfo(TestFiles.Plain).Length, opened.dwFileSize2);
            // The native digest is read as exactly 32 ANSI characters and compared ignoring case,
            // so either upper or lower hex passes.
            Assert.Equal(Md5Of(TestFiles.PairA), Marshal.PtrToStringAnsi(opened.pszMD5Value1, 32), true);
            Assert.Equal(Md5Of(TestFiles.Plain), Marshal.PtrToStringAnsi(opened.pszMD5Value2, 32), true);
            Assert.Equal(1u, ImportDllClass.IsValidPeFileEx(1));
            Assert.Equal(1u, ImportDllClass.Is32BitApplicationEx(2));
        }

        [Fact]
        public void NonPeAndMissingFilesAreRefused()
        {
            // The second path is a temp-folder name that is not expected to exist, and its map
            // view pointer must stay zero.
            OPENED_FILE opened = TestFiles.Open(TestFiles.NotPe, Path.Combine(Path.GetTempPath(), "no-such-file.exe"));

            Assert.Equal(0u, ImportDllClass.IsValidPeFileEx(1));
            Assert.Equal(0u, ImportDllClass.IsValidPeFileEx(2));
            Assert.Equal(IntPtr.Zero, opened.pvMapView2);
        }

        [Fact]
        public void Pe32PlusIsValidButNot32Bit()
        {
            TestFiles.Open(TestFiles.Pe64, TestFiles.PairA);

            Assert.Equal(1u, ImportDllClass.IsValidPeFileEx(1));
            Assert.Equal(0u, ImportDllClass.Is32BitApplicationEx(1));
            Assert.Equal(1u, ImportDllClass.Is32BitApplicationEx(2));
        }

        [Fact]
        public void FirstIconDecodesAndFileWithoutIconGivesZero()
        {
            TestFiles.Open(TestFiles.PairA, TestFiles.Plain);

            IntPtr pBuffer = ImportDllClass.GetResourceIconBufferFirstEx(1);
            Assert.NotEqual(IntPtr.Zero, pBuffer);
            // The bytes are copied out before FreeMyBufferEx releases the buffer, so pvBuffer is
            // not read after it is freed.
            MY_BUFFER buffer = (MY_BUFFER)Marshal.PtrToStructure(pBuffer, typeof(MY_BUFFER));
            byte[] bytes = new byte[buffer.dwSize];
            Marshal.Copy(buffer.pvBuffer, bytes, 0, bytes.Length);
            ImportDllClass.FreeMyBufferEx(pBuffer);
            using (Image image = Image.FromStream(new MemoryStream(bytes)))
            {
                Assert.Equal(32, image.Width);
            }

            Assert.Equal(IntPtr.Zero, ImportDllClass.GetResourceIconBufferFirstEx(2));
        }

        [Fact]
        public void HexTimeAndByteCompare()
        {
            StringBuilder sb = new StringBuilder(200);
            // The formatted text is checked only as a prefix, so anything the native code appends
            // after the seconds is ignored.
            ImportDllClass.GetStandardTimeFromHexTimeEx(sb, 200, 0x5E0BE100);
            Assert.StartsWith("2020-01-01 00:00:00", sb.ToString());

            IntPtr a = Marshal.StringToHGlobalAnsi("abcd");
            IntPtr b = Marshal.StringToHGlobalAnsi("abce");
            try
            {
                // The first three bytes match, so the test expects 2. A differing fourth byte or
                // unequal lengths must give another value.
                Assert.Equal(2u, ImportDllClass.CompareStringInBytesEx(a, 3, b, 3));
                Assert.NotEqual(2u, ImportDllClass.CompareStringInBytesEx(a, 4, b, 4));
                Assert.NotEqual(2u, ImportDllClass.CompareStringInBytesEx(a, 3, b, 4));
            }
            finally
            {
                Marshal.FreeHGlobal(a);
                Marshal.FreeHGlobal(b);
            }
        }
    }
}
