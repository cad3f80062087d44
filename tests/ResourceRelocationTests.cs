/*
 * Checks the resource and relocation comparison forms and the native icon export. Tests open a
 * pair, copy the comparison into GlobalResourceClass with FormHelper.Get and build the form on it,
 * then read named text boxes, page through relocation blocks with the private handlers and save
 * the text output through the save dialog. The icon test calls the native export directly and
 * checks the written files.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BiShe.Common;
using BiShe.GlobalResource;
using BiShe.ImportDll;
using Xunit;

namespace BiShe.Tests
{
    /// <summary>
    /// PairA and PairB carry the same icon and a .reloc section; Plain.exe has neither.
    /// </summary>
    public class ResourceRelocationTests
    {
        public ResourceRelocationTests()
        {
            // Show-all, plain wording before each test.
            FormHelper.ResetSettings();
        }

        [Fact]
        public void ResourceFormShowsTheFirstIconThenTheWholeTable()
        {
            TestFiles.Open(TestFiles.PairA, TestFiles.Plain);
            GlobalResourceClass.g_CmpResourceTable = FormHelper.Get<CMP_RESOURCE_TABLE>(ImportDllClass.GetCmpImageResourceTableEx);
            Assert.Equal(1u, GlobalResourceClass.g_CmpResourceTable.IsEqual);
            // PairA's root resource directory holds two ID entries.
            Assert.Equal(2, GlobalResourceClass.g_CmpResourceTable.ResourceDirectory1.NumberOfIdEntries);

            using (CmpResourceTableForm form = new CmpResourceTableForm())
            {
                // the icon image is a 32x32 bitmap: its BITMAPINFOHEADER starts with 40 and 32
                Assert.StartsWith("28 00 00 00 20 00 00 00", FormHelper.Field<TextBox>(form, "tbCmpResource_Data1").Text);
                // Plain.exe has no icon, so its side shows the no-icon text and a size of 0 Bytes.
                Assert.Equal("没有图标资源！", FormHelper.Field<TextBox>(form, "tbCmpResource_Data2").Text);
                Assert.Equal("0 Bytes", FormHelper.Field<TextBox>(form, "tbIconResourceSize2").Text);

                FormHelper.Click(form, "ToolStripMenuItem_GetAllRes_Click");
                // the whole table starts with the root IMAGE_RESOURCE_DIRECTORY
                string table = FormHelper.Field<TextBox>(form, "tbCmpResource_Data1").Text;
                // The 16-byte root directory: bytes 14 and 15 hold NumberOfIdEntries, 02 00 read
                // little-endian as the 2 asserted above; a double space splits each row after
                // eight bytes.
                Assert.StartsWith("00 00 00 00 00 00 00 00  00 00 00 00 00 00 02 00", table);
                Assert.NotEqual("0 Bytes", FormHelper.Field<TextBox>(form, "tbIconResourceSize1").Text);
                // Saving the source writes the same text the box shows; saving the destination
                // writes its no-icon text.
                Assert.Equal(table, FormHelper.OutputText(form, "ToolStripMenuItem_SaveSource_Click"));
                Assert.Equal("没有图标资源！", FormHelper.OutputText(form, "ToolStripMenuItem_SaveDestination_Click"));
            }
        }

        [Fact]
        public void SavedIconsDecodeAndAFileWithoutIconsSavesNone()
        {
            TestFiles.Open(TestFiles.PairB, TestFiles.Plain);
            string folder = Path.Combine(Path.GetTempPath(), "pecompare-icons-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);

            // The second argument picks which opened file to save from: 1 is PairB, which writes
            // one icon named after it and returns 1.
            Assert.Equal(1u, ImportDllClass.SaveResourceIconAllEx(folder, 1));
            string[] files = Directory.GetFiles(folder, "*.ico");
            Assert.Equal(new[] { "PairB.dll_1.ico" }, files.Select(Path.GetFileName));
            using (Icon icon = new Icon(files[0]))
            {
                Assert.Equal(32, icon.Width);
            }

            // File 2, Plain.exe, has no icons, so 0 comes back.
            Assert.Equal(0u, ImportDllClass.SaveResourceIconAllEx(folder, 2));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void RelocationFormPagesThroughBlocksAndRefusesAnOutOfRangeGoto()
        {
            TestFiles.Open(TestFiles.PairA, TestFiles.PairB);
            GlobalResourceClass.g_CmpRelocationTable = FormHelper.Get<CMP_RELOCATION_TABLE>(ImportDllClass.GetCmpImageRelocationTableEx);
            Assert.Equal(0u, GlobalResourceClass.g_CmpRelocationTable.IsEmpty1);

            using (CmpRelocationTableForm form = new CmpRelocationTableForm())
            {
                List<string> texts = FormHelper.Texts(form);
                Assert.Contains(".text", texts);
                // Entries show the relocation type first; type 3 is HIGHLOW in the PE format,
                // followed by its address in hex.
                Assert.Contains(texts, t => t.StartsWith("3  0x"));

                int blocks = FormHelper.Field<int>(form, "g_nMaxCount");
                Assert.True(blocks >= 2);
                FormHelper.Click(form, "ToolStripMenuItem_NextPage_Click");
                Assert.Equal(1, FormHelper.Field<int>(form, "g_nCurrentPage"));
                // The page index is zero-based but the label counts from 1: index 1 shows block 2
                // of the total.
                Assert.Contains(string.Format("重定位块序号  [ 2/{0} ]", blocks), FormHelper.Texts(form));

                // One past the block count is refused, and the page stays at index 1.
                List<string> boxes = FormHelper.Dialogs(() => FormHelper.Click(form, "ToolStripMenuItem_Goto_Click"), (blocks + 1).ToString());
                Assert.Equal(new[] { "提示: 跳转页码不合法，请输入正确的页码！" }, boxes);
                Assert.Equal(1, FormHelper.Field<int>(form, "g_nCurrentPage"));
            }
        }

        [Fact]
        public void FileWithoutRelocationsShowsAsEmpty()
        {
            TestFiles.Open(TestFiles.PairA, TestFiles.Plain);
            GlobalResourceClass.g_CmpRelocationTable = FormHelper.Get<CMP_RELOCATION_TABLE>(ImportDllClass.GetCmpImageRelocationTableEx);
            // Plain.exe has no relocations, so the second side is empty and the pair counts as
            // different.
            Assert.Equal(1u, GlobalResourceClass.g_CmpRelocationTable.IsEmpty2);
            Assert.Equal(1u, GlobalResourceClass.g_CmpRelocationTable.IsEqual);

            using (CmpRelocationTableForm form = new CmpRelocationTableForm())
            {
                // With one side empty no row matches, so no equal picture is shown.
                Assert.Equal(0, FormHelper.Pictures(form, CommonClass.g_Bitmap_Picture_Equal));
                Assert.Contains("-", FormHelper.Texts(form));

                FormHelper.Click(form, "ToolStripMenuItem_ShowProfesstional_Click");
                string text = FormHelper.OutputText(form);
                Assert.Contains("[VirtualAddress]", text);
                // Professional wording adds field names such as [VirtualAddress] to the saved
                // text.
                Assert.Contains("NOT EQUAL", text);
            }
        }
    }
}
