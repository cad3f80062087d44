/*
 * Exercises the import table comparison form and the forms it opens: the per-file brief lists and
 * the hint/name, IAT and HNT comparisons with their paging. The constructor loads the PairA–PairB
 * import comparison into GlobalResourceClass before each test, and OpenFromImportForm builds the
 * import form on it, clicks one menu handler and returns the form that click left open. Paging is
 * checked through the private g_nCurrentPage field, a zero-based page index, while Goto takes the
 * one-based number typed into the page dialog.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BiShe.CmpImportTable;
using BiShe.Common;
using BiShe.GlobalResource;
using BiShe.ImportDll;
using Xunit;

namespace BiShe.Tests
{
    /// <summary>
    /// PairA imports KERNEL32 (with GetCurrentThreadId), msvcrt and USER32; PairB imports
    /// KERNEL32 (with GetCurrentProcessId), the same msvcrt functions and SHELL32.
    /// </summary>
    public class ImportTests
    {
        /// <summary>
        /// Runs before every test, so each starts from the PairA–PairB comparison;
        /// FileWithoutImportsGivesEmptyTables replaces it with its own.
        /// </summary>
        public ImportTests()
        {
            FormHelper.ResetSettings();
            TestFiles.Open(TestFiles.PairA, TestFiles.PairB);
            GlobalResourceClass.g_CmpImportTable = FormHelper.Get<CMP_IMPORT_TABLE>(ImportDllClass.GetCmpImageImportTableEx);
        }

        /// <summary>
        /// The import form is disposed on return, yet the form opened by the handler stays in
        /// Application.OpenForms; Last takes the newest, and the caller must close it.
        /// </summary>
        private static T OpenFromImportForm<T>(string handler) where T : Form
        {
            using (CmpImportTableForm form = new CmpImportTableForm())
            {
                FormHelper.Click(form, handler);
            }
            return Application.OpenForms.OfType<T>().Last();
        }

        [Fact]
        public void ImportTableFormShowsModulesSideBySide()
        {
            Assert.Equal(1u, GlobalResourceClass.g_CmpImportTable.IsEqual);
            // PairB's three modules: KERNEL32, msvcrt and SHELL32.
            Assert.Equal(3u, GlobalResourceClass.g_CmpImportTable.dwImportDescriptorCount2);

            using (CmpImportTableForm form = new CmpImportTableForm())
            {
                List<string> texts = FormHelper.Texts(form);
                Assert.Contains("KERNEL32.dll", texts);
                Assert.Contains("USER32.dll", texts);
                Assert.Contains("SHELL32.dll", texts);

                FormHelper.Click(form, "ToolStripMenuItem_ShowDifference_Click");
                // KERNEL32 sits in the same row in both files, so its name row is hidden; USER32
                // faces SHELL32 and stays.
                string text = FormHelper.OutputText(form);
                Assert.Contains("USER32.dll", text);
                Assert.DoesNotContain("KERNEL32.dll", text);
            }
        }

        [Fact]
        public void BriefInfoListsModulesAndFunctionsOfEachFile()
        {
            ShowImportTableBriefInfo_Form source = OpenFromImportForm<ShowImportTableBriefInfo_Form>("ToolStripMenuItem_SourceImport_Click");
            ListView modules = FormHelper.Field<ListView>(source, "lvModule");
            // The module name sits in the second column, SubItems[1].
            Assert.Equal(new[] { "KERNEL32.dll", "msvcrt.dll", "USER32.dll" }, modules.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

            // The handler reads the selected item, so the selection must be set before it is
            // called; index 2 is USER32.
            modules.Items[2].Selected = true;
            FormHelper.Click(source, "lvModule_Click");
            ListView detail = FormHelper.Field<ListView>(source, "lvDetail");
            // USER32 brings one function, MessageBoxA, read from the third column.
            Assert.Equal("MessageBoxA", detail.Items.Cast<ListViewItem>().Single().SubItems[2].Text);
            source.Close();

            ShowImportTableBriefInfo_Form target = OpenFromImportForm<ShowImportTableBriefInfo_Form>("ToolStripMenuItem_DestinationImport_Click");
            Assert.Equal("SHELL32.dll", FormHelper.Field<ListView>(target, "lvModule").Items[2].SubItems[1].Text);
            target.Close();
        }

        [Fact]
        public void HintNameFormComparesFunctionNamesPageByPage()
        {
            CmpImport_HintName_Form form = OpenFromImportForm<CmpImport_HintName_Form>("ToolStripMenuItem_CmpImportHintName_Click");
            List<string> texts = FormHelper.Texts(form);
            Assert.Contains("KERNEL32.dll", texts);
            Assert.Contains(texts, t => t.Contains("GetCurrentThreadId"));
            Assert.Contains(texts, t => t.Contains("GetCurrentProcessId"));

            FormHelper.Click(form, "ToolStripMenuItem_NextPage_Click");
            // Each page holds one module here, so page index 1 is msvcrt.
            Assert.Equal(1, FormHelper.Field<int>(form, "g_nCurrentPage"));
            Assert.Contains("msvcrt.dll", FormHelper.Texts(form));
            // MessageBoxA belongs to USER32 on another page, so the output holds every module, not
            // just the page in view.
            Assert.Contains("MessageBoxA", FormHelper.OutputText(form));

            FormHelper.Click(form, "ToolStripMenuItem_NextPage_Click");
            FormHelper.Click(form, "ToolStripMenuItem_NextPage_Click");
            // Three modules give pages 0 to 2; the second click at the last page leaves the index
            // at 2.
            Assert.Equal(2, FormHelper.Field<int>(form, "g_nCurrentPage"));
            Assert.Contains("USER32.dll", FormHelper.Texts(form));

            // KERNEL32 has the same count and first name in both files; a later name differs.
            FormHelper.Click(form, "ToolStripMenuItem_PrePage_Click");
            FormHelper.Click(form, "ToolStripMenuItem_PrePage_Click");
            // Two clicks back put the view on page 0 before the mode changes.
            FormHelper.Click(form, "ToolStripMenuItem_ShowDifference_Click");
            Assert.Contains("KERNEL32.dll", FormHelper.Texts(form));

            // KERNEL32 and USER32 fill the only page of differences; next page shows them again
            FormHelper.Click(form, "ToolStripMenuItem_Page2_Click");
            FormHelper.Click(form, "ToolStripMenuItem_NextPage_Click");
            Assert.Contains("KERNEL32.dll", FormHelper.Texts(form));
            form.Close();
        }

        [Fact]
        public void IatFormComparesAddressTablesAndRefusesAnOutOfRangeGoto()
        {
            CmpImport_IAT_Form form = OpenFromImportForm<CmpImport_IAT_Form>("ToolStripMenuItem_CmpImportIAT_Click");
            Assert.Contains("KERNEL32.dll", FormHelper.Texts(form));
            // The first page, KERNEL32, shows no differing address entries.
            Assert.Equal(0, FormHelper.Pictures(form, CommonClass.g_Bitmap_Picture_NotEqual));

            List<string> boxes = FormHelper.Dialogs(() => FormHelper.Click(form, "ToolStripMenuItem_Goto_Click"), "99");
            Assert.Equal(new[] { "提示: 跳转页码不合法，请输入正确的页码！" }, boxes);
            // 99 is past the three pages, so a message box refuses it and the page index stays 0.
            Assert.Equal(0, FormHelper.Field<int>(form, "g_nCurrentPage"));

            Assert.Empty(FormHelper.Dialogs(() => FormHelper.Click(form, "ToolStripMenuItem_Goto_Click"), "3"));
            // The typed 3 is one-based and becomes index 2, the SHELL32 page.
            Assert.Equal(2, FormHelper.Field<int>(form, "g_nCurrentPage"));
            Assert.Contains("SHELL32.dll", FormHelper.Texts(form));
            Assert.True(FormHelper.Pictures(form, CommonClass.g_Bitmap_Picture_NotEqual) > 0);
            // USER32 is not on this page, yet the saved output holds it.
            Assert.Contains("USER32.dll", FormHelper.OutputText(form));

            // in differences-only mode the first page already reaches the last module; the
            // blocks of the pages left behind are released
            TextBox shown = FormHelper.All(form).OfType<TextBox>().First();
            // Goto 1 returns to index 0 before the mode change.
            FormHelper.Dialogs(() => FormHelper.Click(form, "ToolStripMenuItem_Goto_Click"), "1");
            FormHelper.Click(form, "ToolStripMenuItem_ShowDifference_Click");
            FormHelper.Click(form, "ToolStripMenuItem_NextPage_Click");
            Assert.Equal(0, FormHelper.Field<int>(form, "g_nCurrentPage"));
            Assert.True(shown.IsDisposed);
            form.Close();
        }

        [Fact]
        public void HntFormComparesNameTablesAndHidesEqualModules()
        {
            CmpImport_HNT_Form form = OpenFromImportForm<CmpImport_HNT_Form>("ToolStripMenuItem_CmpImportHNT_Click");
            Assert.Contains("KERNEL32.dll", FormHelper.Texts(form));

            FormHelper.Click(form, "ToolStripMenuItem_ShowDifference_Click");
            FormHelper.Click(form, "ToolStripMenuItem_Page5_Click");
            List<string> texts = FormHelper.Texts(form);
            // msvcrt's names match in both files, so differences-only mode drops it.
            Assert.DoesNotContain("msvcrt.dll", texts);
            Assert.Contains("USER32.dll", texts);
            string text = FormHelper.OutputText(form);
            // SHELL32 appears only in PairB, so the output lists it.
            Assert.Contains("SHELL32.dll", text);
            Assert.DoesNotContain("msvcrt.dll", text);

            // the only page of differences already reaches the last module, so next page stays;
            // the page it replaces is released
            TextBox shown = FormHelper.All(form).OfType<TextBox>().First();
            FormHelper.Click(form, "ToolStripMenuItem_Page2_Click");
            FormHelper.Click(form, "ToolStripMenuItem_NextPage_Click");
            Assert.Equal(0, FormHelper.Field<int>(form, "g_nCurrentPage"));
            Assert.True(shown.IsDisposed);
            form.Close();
        }

        [Fact]
        public void FileWithoutImportsGivesEmptyTables()
        {
            TestFiles.Open(TestFiles.PairA, TestFiles.NotPe);
            CMP_IMPORT_TABLE table = FormHelper.Get<CMP_IMPORT_TABLE>(ImportDllClass.GetCmpImageImportTableEx);
            // NotPe has no import table, so the second side is flagged empty.
            Assert.Equal(1u, table.IsEmpty2);
            // Stored only after the check, replacing the constructor's comparison for the brief
            // list below.
            GlobalResourceClass.g_CmpImportTable = table;

            ShowImportTableBriefInfo_Form target = OpenFromImportForm<ShowImportTableBriefInfo_Form>("ToolStripMenuItem_DestinationImport_Click");
            Assert.Empty(FormHelper.Field<ListView>(target, "lvModule").Items);
            target.Close();
        }
    }
}
