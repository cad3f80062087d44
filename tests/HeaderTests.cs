/*
 * Drives the DOS header, DOS stub, NT header and section table comparison forms against pairs of
 * test files. Each test opens two files with TestFiles.Open, copies the native comparison result
 * into a GlobalResourceClass field with FormHelper.Get, and only then builds the form on it. The
 * tests count equal and unequal pictures, read label and text box texts, call private menu and
 * button handlers by name and save the form's text output. Forms opened by a button or menu item
 * outlive the parent's using block and are closed by hand.
 */
using System.Linq;
using System.Windows.Forms;
using BiShe.CmpPEHeader;
using BiShe.Common;
using BiShe.GlobalResource;
using BiShe.ImportDll;
using Xunit;

namespace BiShe.Tests
{
    public class HeaderTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so the shared static settings go back to
        /// show-all, plain wording before each one, whatever an earlier test left.
        /// </summary>
        public HeaderTests()
        {
            FormHelper.ResetSettings();
        }

        [Fact]
        public void DosHeaderFormMarksTheChangedField()
        {
            // e_csum at 0x12 changed in the target file
            TestFiles.Open(TestFiles.PairA, TestFiles.Patched(TestFiles.PairA, 0x12, 0x34, 0x12));
            // In these asserts IsEqual reads 1 when the two parts differ and 0 when they match,
            // despite its name.
            GlobalResourceClass.g_CmpDosHeader = FormHelper.Get<CMP_DOS_HEADER>(ImportDllClass.GetCmpImageDosHeaderEx);
            Assert.Equal(1u, GlobalResourceClass.g_CmpDosHeader.IsEqual);

            using (CmpDosHeaderForm form = new CmpDosHeaderForm())
            {
                Assert.Equal(1, FormHelper.Pictures(form, CommonClass.g_Bitmap_Picture_NotEqual));
                // 19 pictures in all, one per IMAGE_DOS_HEADER field: only e_csum differs, so the
                // other 18 match.
                Assert.Equal(18, FormHelper.Pictures(form, CommonClass.g_Bitmap_Picture_Equal));
                // The two patched bytes are read little-endian, so 34 12 shows as 0x1234.
                Assert.Contains("0x1234", FormHelper.Texts(form));

                FormHelper.Click(form, "ToolStripMenuItem_ShowDifference_Click");
                // Differences-only mode drops the equal rows, so no equal picture is left.
                Assert.Equal(0, FormHelper.Pictures(form, CommonClass.g_Bitmap_Picture_Equal));
                string text = FormHelper.OutputText(form);
                Assert.Contains("[e_csum]", text);
                // The saved text follows the current mode: e_magic matches in both files and is
                // left out.
                Assert.DoesNotContain("[e_magic]", text);
            }
        }

        [Fact]
        public void DosStubFormShowsBothStubsAndTheResult()
        {
            TestFiles.Open(TestFiles.PairA, TestFiles.PairB);
            GlobalResourceClass.g_CmpDosStub = FormHelper.Get<CMP_DOS_STUB>(ImportDllClass.GetCmpImageDosStubEx);
            // PairA and PairB carry the same stub, so the flag is 0 here.
            Assert.Equal(0u, GlobalResourceClass.g_CmpDosStub.IsEqual);

            // a byte of the stub's message changed in the target file
            TestFiles.Open(TestFiles.PairA, TestFiles.Patched(TestFiles.PairA, 0x50, 0x21));
            GlobalResourceClass.g_CmpDosStub = FormHelper.Get<CMP_DOS_STUB>(ImportDllClass.GetCmpImageDosStubEx);
            Assert.Equal(1u, GlobalResourceClass.g_CmpDosStub.IsEqual);
            // The stub starts after the 64-byte DOS header at 0x40; a size above 0x10 puts the
            // patched offset 0x50 inside it.
            Assert.True(GlobalResourceClass.g_CmpDosStub.dwDosStubSize1 > 0x10);

            using (CmpDosStubForm form = new CmpDosStubForm())
            {
                Assert.Equal(1, FormHelper.Pictures(form, CommonClass.g_Bitmap_Picture_NotEqual));
                Assert.Equal(1, FormHelper.Pictures(form, CommonClass.g_Bitmap_Picture_Equal));
                // The stub is shown as hex bytes, eight per line, with lines split by CRLF.
                Assert.Contains(FormHelper.Texts(form), t => t.StartsWith("0E 1F BA 0E 00 B4 09 CD \r\n21 B8 01 4C CD 21 54 68"));

                FormHelper.Click(form, "ToolStripMenuItem_ShowProfesstional_Click");
                Assert.Contains("[dwDosStubSize]", FormHelper.Texts(form));

                FormHelper.Click(form, "ToolStripMenuItem_ShowDifference_Click");
                string text = FormHelper.OutputText(form);
                Assert.Contains("NOT EQUAL", text);
                // Only one byte was replaced, so both sizes stay equal and the size row drops out
                // of the differences-only output.
                Assert.DoesNotContain("[dwDosStubSize]", text);
            }
        }

        [Fact]
        public void NtHeaderFormAndItsThreeButtonsShowEqualAndDifferentParts()
        {
            TestFiles.Open(TestFiles.PairA, TestFiles.PairA);
            GlobalResourceClass.g_CmpNtHeader = FormHelper.Get<CMP_NT_HEADER>(ImportDllClass.GetCmpImageNtHeaderEx);
            using (CmpNtHeaderForm form = new CmpNtHeaderForm())
            {
                Assert.Equal(4, FormHelper.Pictures(form, CommonClass.g_Bitmap_Picture_Equal));
            }

            TestFiles.Open(TestFiles.PairA, TestFiles.Plain);
            GlobalResourceClass.g_CmpNtHeader = FormHelper.Get<CMP_NT_HEADER>(ImportDllClass.GetCmpImageNtHeaderEx);
            Assert.Equal(0x4550u, GlobalResourceClass.g_CmpNtHeader.dwSignature2);
            using (CmpNtHeaderForm form = new CmpNtHeaderForm())
            {
                Assert.Equal(1, FormHelper.Pictures(form, CommonClass.g_Bitmap_Picture_Equal));
                Assert.Equal(3, FormHelper.Pictures(form, CommonClass.g_Bitmap_Picture_NotEqual));

                // Each button opens its own form and fills the GlobalResourceClass field asserted
                // below; those forms stay open after the NT form is disposed.
                FormHelper.Click(form, "btnNT_CmpFileHeader_Click");
                FormHelper.Click(form, "btnNT_CmpOptionalHeader_Click");
                FormHelper.Click(form, "btnNT_CmpDataDir_Click");
            }

            CmpFileHeaderForm fileForm = Application.OpenForms.OfType<CmpFileHeaderForm>().Last();
            // Masking and comparing with 0x2102 checks that each of its bits is set in PairA:
            // executable image, 32-bit machine and DLL.
            Assert.Equal(0x2102, GlobalResourceClass.g_CmpFileHeader.FileHeader1.Characteristics & 0x2102);
            // 0x014C is the i386 machine value.
            Assert.Contains("0x014C", FormHelper.Texts(fileForm));
            Assert.True(FormHelper.Pictures(fileForm, CommonClass.g_Bitmap_Picture_NotEqual) >= 2);
            Assert.Contains("[NumberOfSections]", FormHelper.OutputText(fileForm));

            CmpOptionalHeaderForm optionalForm = Application.OpenForms.OfType<CmpOptionalHeaderForm>().Last();
            // 0x10B is the PE32 optional-header magic.
            Assert.Equal(0x10B, GlobalResourceClass.g_CmpOptionalHeader.OptionalHeader2.Magic);
            Assert.Contains("0x010B", FormHelper.Texts(optionalForm));
            Assert.Contains("0x010B", FormHelper.OutputText(optionalForm));

            CmpDataDirectoryForm dataForm = Application.OpenForms.OfType<CmpDataDirectoryForm>().Last();
            Assert.NotEqual(0u, GlobalResourceClass.g_CmpDataDirectory.DataDirectory1.ExportTable.VirtualAddress);
            // PairA has an export table and Plain.exe has none, so the export row differs.
            Assert.Equal(0u, GlobalResourceClass.g_CmpDataDirectory.DataDirectory2.ExportTable.VirtualAddress);
            Assert.True(FormHelper.Pictures(dataForm, CommonClass.g_Bitmap_Picture_NotEqual) >= 2);
            Assert.Contains("NOT EQUAL", FormHelper.OutputText(dataForm));

            fileForm.Close();
            optionalForm.Close();
            dataForm.Close();
        }

        [Fact]
        public void SectionTableFormComparesRowsAndOpensBothBriefLists()
        {
            TestFiles.Open(TestFiles.PairA, TestFiles.Plain);
            GlobalResourceClass.g_CmpSectionTable = FormHelper.Get<CMP_SECTION_TABLE>(ImportDllClass.GetCmpImageSectionTableEx);
            Assert.Equal(1u, GlobalResourceClass.g_CmpSectionTable.IsEqual);

            using (CmpSectionTableForm form = new CmpSectionTableForm())
            {
                var texts = FormHelper.Texts(form);
                Assert.Contains(".text", texts);
                Assert.Contains(".reloc", texts);
                // Section names are held in eight bytes, so .eh_frame shows cut to .eh_fram.
                Assert.Contains(".eh_fram", texts);
                Assert.Contains("-", texts);
                Assert.True(FormHelper.Pictures(form, CommonClass.g_Bitmap_Picture_NotEqual) > 0);

                // Source is clicked before destination, so their lists are the second-last and
                // last brief forms opened.
                FormHelper.Click(form, "ToolStripMenuItem_SourceSection_Click");
                FormHelper.Click(form, "ToolStripMenuItem_DestinationSection_Click");
                string text = FormHelper.OutputText(form);
                Assert.Contains("[VirtualAddress]", text);
            }

            ShowSectionBriefInfoForm[] lists = Application.OpenForms.OfType<ShowSectionBriefInfoForm>().ToArray();
            ListView source = FormHelper.Field<ListView>(lists[lists.Length - 2], "lvSection");
            ListView target = FormHelper.Field<ListView>(lists[lists.Length - 1], "lvSection");
            Assert.Contains(source.Items.Cast<ListViewItem>(), item => item.Text == ".reloc");
            Assert.DoesNotContain(target.Items.Cast<ListViewItem>(), item => item.Text == ".reloc");
            foreach (Form f in lists)
            {
                f.Close();
            }
        }
    }
}
