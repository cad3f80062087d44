/*
 * xUnit tests that drive the export-table forms with sample DLLs. Each test opens a file pair and
 * stores the native export comparison in GlobalResourceClass.g_CmpExportTable. It then builds
 * CmpExportTableForm and calls its menu handlers by name to open the detail forms. Assertions read
 * control texts, count Equal and NotEqual pictures, and check the brief-info ListView columns,
 * including a file with no exports.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BiShe.CmpExportTable;
using BiShe.Common;
using BiShe.GlobalResource;
using BiShe.ImportDll;
using Xunit;

namespace BiShe.Tests
{
    /// <summary>
    /// PairA exports Add/Hello/Sub, PairB Add/Hello/Mul; Plain.exe exports nothing.
    /// </summary>
    public class ExportTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every test. The
        /// settings in CommonClass are static and outlive a single test.
        /// </summary>
        public ExportTests()
        {
            FormHelper.ResetSettings();
        }

        private static void OpenExports(string file1, string file2)
        {
            TestFiles.Open(file1, file2);
            // Must follow Open, because the comparison is taken from the files just opened. Every
            // form built afterwards reads this global.
            GlobalResourceClass.g_CmpExportTable = FormHelper.Get<CMP_EXPORT_TABLE>(ImportDllClass.GetCmpImageExportTableEx);
        }

        private static T OpenFromExportForm<T>(string handler) where T : Form
        {
            using (CmpExportTableForm form = new CmpExportTableForm())
            {
                FormHelper.Click(form, handler);
            }
            // The handler opens a detail form that stays in Application.OpenForms after the parent
            // is disposed. Last picks the newest form of that type, and each caller closes it.
            return Application.OpenForms.OfType<T>().Last();
        }

        [Fact]
        public void ExportTableFormComparesDirectoriesAndNames()
        {
            OpenExports(TestFiles.PairA, TestFiles.PairB);
            Assert.Equal(1u, GlobalResourceClass.g_CmpExportTable.IsEqual);
            Assert.Equal(3u, GlobalResourceClass.g_CmpExportTable.SpecialExportDirectory2.ExportDirectory.NumberOfNames);

            using (CmpExportTableForm form = new CmpExportTableForm())
            {
                List<string> texts = FormHelper.Texts(form);
                Assert.Contains("PairA.dll", texts);
                Assert.Contains("PairB.dll", texts);
                Assert.Contains("0x00000003", texts);
            }
        }

        [Fact]
        public void OrdinalNameFormMarksTheDifferentName()
        {
            OpenExports(TestFiles.PairA, TestFiles.PairB);
            CmpExport_OrdinalName_Form form = OpenFromExportForm<CmpExport_OrdinalName_Form>("ToolStripMenuItem_CmpExportOrderName_Click");
            List<string> texts = FormHelper.Texts(form);
            Assert.Contains("0x0001 Add", texts);
            Assert.Contains("0x0003 Sub", texts);
            Assert.Contains("0x0003 Mul", texts);
            // Add and Hello match and Sub stands against Mul, so two rows get the Equal picture
            // and one gets the NotEqual picture.
            Assert.Equal(2, FormHelper.Pictures(form, CommonClass.g_Bitmap_Picture_Equal));
            Assert.Equal(1, FormHelper.Pictures(form, CommonClass.g_Bitmap_Picture_NotEqual));

            // After switching to show-only-differences, the output holds the Mul row but no Add
            // row.
            FormHelper.Click(form, "ToolStripMenuItem_ShowDifference_Click");
            string text = FormHelper.OutputText(form);
            Assert.Contains("0x0003 Mul", text);
            Assert.DoesNotContain("Add", text);
            form.Close();
        }

        [Fact]
        public void AddressTablesAndPartialCodeAreComparedRowByRow()
        {
            OpenExports(TestFiles.PairA, TestFiles.PairB);

            CmpExport_FAT_Form fat = OpenFromExportForm<CmpExport_FAT_Form>("ToolStripMenuItem_CmpExportFAT_Click");
            // Six texts with the 0x000 prefix, halved, give three rows, one for each exported
            // function.
            Assert.Equal(3, FormHelper.Texts(fat).Count(t => t.StartsWith("0x000")) / 2);
            fat.Close();

            CmpExport_FNT_Form fnt = OpenFromExportForm<CmpExport_FNT_Form>("ToolStripMenuItem_CmpExportFNT_Click");
            Assert.Equal(6, FormHelper.Texts(fnt).Count(t => t.StartsWith("0x000")));
            fnt.Close();

            // Sub and Mul differ, and the first 20 bytes of each function run into the next one
            CmpExport_FunctionPartialCode_Form code = OpenFromExportForm<CmpExport_FunctionPartialCode_Form>("ToolStripMenuItem_CmpExport_PartialCode_Click");
            List<string> texts = FormHelper.Texts(code);
            // A 20-byte dump written as two hex digits per byte with single spaces between them is
            // 20*2 + 19 = 59 = 20*3 - 1 characters. Six such texts mean three functions in each
            // file.
            Assert.Equal(6, texts.Count(t => t.Length == 20 * 3 - 1));
            Assert.True(FormHelper.Pictures(code, CommonClass.g_Bitmap_Picture_NotEqual) >= 1);
            code.Close();
        }

        [Fact]
        public void BriefInfoListsNamesOrdinalsAndAddresses()
        {
            OpenExports(TestFiles.PairA, TestFiles.PairB);
            ShowExportTableBriefInfoForm target = OpenFromExportForm<ShowExportTableBriefInfoForm>("ToolStripMenuItem_DestinationExport_Click");
            Assert.Equal("PairB.dll", FormHelper.Field<TextBox>(target, "tbDllName").Text);
            ListView list = FormHelper.Field<ListView>(target, "lvExport");
            // SubItems[4] holds the names, listed for PairB as Add, Hello, Mul.
            Assert.Equal(new[] { "Add", "Hello", "Mul" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text));
            Assert.StartsWith("0x0000", list.Items[0].SubItems[2].Text);
            target.Close();

            // one row per function address, with the name whose ordinal points at it
            OpenExports(TestFiles.Ordinals, TestFiles.PairA);
            ShowExportTableBriefInfoForm source = OpenFromExportForm<ShowExportTableBriefInfoForm>("ToolStripMenuItem_SourceExport_Click");
            list = FormHelper.Field<ListView>(source, "lvExport");
            // For Ordinals the rows follow ordinals 1 to 3, not name order. Each ordinal is paired
            // with the name that points at its address.
            Assert.Equal(new[] { "0x0001 Sub", "0x0002 Hello", "0x0003 Add" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + " " + i.SubItems[4].Text));
            source.Close();
        }

        [Fact]
        public void FileWithoutExportsShowsAsEmpty()
        {
            OpenExports(TestFiles.Plain, TestFiles.PairB);
            Assert.Equal(0u, GlobalResourceClass.g_CmpExportTable.SpecialExportDirectory1.IsEmpty);

            using (CmpExportTableForm form = new CmpExportTableForm())
            {
                // The file without exports shows "-" in its column, while PairB's name still
                // appears.
                Assert.Contains("-", FormHelper.Texts(form));
                Assert.Contains("PairB.dll", FormHelper.Texts(form));
            }

            ShowExportTableBriefInfoForm source = OpenFromExportForm<ShowExportTableBriefInfoForm>("ToolStripMenuItem_SourceExport_Click");
            Assert.Equal("", FormHelper.Field<TextBox>(source, "tbDllName").Text);
            Assert.Empty(FormHelper.Field<ListView>(source, "lvExport").Items);
            source.Close();

            CmpExport_OrdinalName_Form names = OpenFromExportForm<CmpExport_OrdinalName_Form>("ToolStripMenuItem_CmpExportOrderName_Click");
            Assert.Contains("0x0003 Mul", FormHelper.Texts(names));
            // With the first side empty, each of PairB's three names gets the NotEqual picture.
            Assert.Equal(3, FormHelper.Pictures(names, CommonClass.g_Bitmap_Picture_NotEqual));
            names.Close();
        }
    }
}
