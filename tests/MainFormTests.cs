/*
 * Drives the main comparison window through its own controls and private handlers: the path boxes
 * and compare button, the per-part compare buttons, recompare, the report, the settings dialog,
 * file drops and the status clock. Each test gets a fresh, shown window from the constructor, and
 * Dispose closes every open form, including those the buttons open, so none carries into the next
 * test. Compare fills both path boxes and clicks btnCompare inside FormHelper.Dialogs, which
 * answers any dialog and hands back the message box texts for the test to assert on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using BiShe.CmpImportTable;
using BiShe.Common;
using BiShe.ConfigFolder;
using Xunit;

namespace BiShe.Tests
{
    /// <summary>
    /// The jobs of the main window, through its own controls and handlers.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        private readonly WindowsPECompareTool main;

        public MainFormTests()
        {
            // Static settings changed by ConfigChangesWhatTheNextFormShows are put back before
            // each test.
            FormHelper.ResetSettings();
            main = new WindowsPECompareTool();
            main.Show();
        }

        public void Dispose()
        {
            // Copied to a list first because closing a form removes it from Application.OpenForms
            // while it is being walked.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                f.Close();
            }
        }

        private T Control<T>(string name) where T : Control
        {
            // Searches nested containers too; Single fails the test if the name is absent or found
            // twice.
            return (T)main.Controls.Find(name, true).Single();
        }

        private ToolStripMenuItem MenuItem(string name)
        {
            // Menu items are not in the Controls tree, so they are read from the form's field.
            return FormHelper.Field<ToolStripMenuItem>(main, name);
        }

        /// <summary>
        /// Types the two paths into the path boxes and clicks 开始比较.
        /// </summary>
        private List<string> Compare(string file1, string file2)
        {
            Control<TextBox>("tbFileFullPathName1").Text = file1;
            Control<TextBox>("tbFileFullPathName2").Text = file2;
            return FormHelper.Dialogs(() => Control<Button>("btnCompare").PerformClick());
        }

        private static string Md5Of(string path)
        {
            using (MD5 md5 = MD5.Create())
            {
                // Uppercase hex with the dashes removed; callers compare ignoring case.
                return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(path))).Replace("-", "");
            }
        }

        [Fact]
        public void CompareFillsNamesSizesMd5AndIcons()
        {
            Assert.Empty(Compare(TestFiles.PairA, TestFiles.Plain));

            Assert.Equal("PairA.dll", Control<TextBox>("tbFileName1").Text);
            Assert.Equal("Plain.exe", Control<TextBox>("tbFileName2").Text);
            // The size box shows the byte length followed by " Bytes".
            Assert.Equal(new FileInfo(TestFiles.Plain).Length + " Bytes", Control<TextBox>("tbFileSize2").Text);
            Assert.Equal(Md5Of(TestFiles.PairA), Control<TextBox>("tbFileMD5Value1").Text, true);
            // PairA carries a 32-pixel icon; Plain.exe has none and gets the shared placeholder
            // bitmap set by ResetSettings.
            Assert.Equal(32, Control<PictureBox>("pbIcon1").Image.Width);
            Assert.Same(CommonClass.g_Bitmap_Picture_NoPicture, Control<PictureBox>("pbIcon2").Image);
            // The shared title string holds the source file name in quotes.
            Assert.Contains("\"PairA.dll\"", CommonClass.g_ExternTitle);
        }

        [Fact]
        public void EmptyPathNonPeAndPe64FilesGetTheirWarnings()
        {
            Assert.Equal(new[] { "错误: 目标文件不能为空" }, Compare(TestFiles.PairA, ""));

            // a file that cannot be opened fails the initialization itself
            Assert.Equal(new[] { "在初始化时发生错误: 错误信息: \r\nCore initialize failed in function : CoreInitialize()" }, Compare(TestFiles.PairA, TestFiles.PairA + ".missing"));

            Assert.Equal(new[] { "警告: " + TestFiles.NotPe + "\r\n\r\n不是合法的可执行文件！" }, Compare(TestFiles.NotPe, TestFiles.PairA));
            // A rejected source leaves the name box empty.
            Assert.Equal("", Control<TextBox>("tbFileName1").Text);

            List<string> boxes = Compare(TestFiles.PairA, TestFiles.Pe64);
            Assert.Equal(new[] { "警告: " + TestFiles.Pe64 + "\r\n\r\n不是32位的可执行文件！\r\n本程序只能分析32位的应用程序！！" }, boxes);

            // a compare button refuses the pair as well
            Assert.Single(FormHelper.Dialogs(() => Control<Button>("btnCmpDosHeader").PerformClick()));
            Assert.Empty(Application.OpenForms.OfType<CmpDosHeaderForm>());
        }

        [Fact]
        public void RecompareReadsTheChangedFileAgain()
        {
            // A patched copy of PairB, so the second file's MD5 starts out different from PairB's.
            string copy = TestFiles.Patched(TestFiles.PairB, 0x12, 0x7F);
            Compare(TestFiles.PairA, copy);
            string before = Control<TextBox>("tbFileMD5Value2").Text;

            // The copy gets PairB's bytes back at the same path, so only a fresh read of the file
            // can change the shown MD5.
            File.WriteAllBytes(copy, File.ReadAllBytes(TestFiles.PairB));
            Assert.Empty(FormHelper.Dialogs(() => MenuItem("ToolStripMenuItem_Recompare").PerformClick()));

            Assert.NotEqual(before, Control<TextBox>("tbFileMD5Value2").Text);
            Assert.Equal(Md5Of(TestFiles.PairB), Control<TextBox>("tbFileMD5Value2").Text, true);
        }

        [Fact]
        public void EachCompareButtonOpensItsFormOnThePair()
        {
            Compare(TestFiles.PairA, TestFiles.PairB);
            var buttons = new Dictionary<string, Type>
            {
                { "btnCmpDosHeader", typeof(CmpDosHeaderForm) },
                { "btnCmpDosStub", typeof(CmpDosStubForm) },
                { "btnCmpNTHeader", typeof(CmpNtHeaderForm) },
                { "btnCmpSectionTable", typeof(CmpSectionTableForm) },
                { "btnCmpImportTable", typeof(CmpImportTableForm) },
                { "btnCmpExportTable", typeof(CmpExportTableForm) },
                { "btnCmpResourceTable", typeof(CmpResourceTableForm) },
                { "btnCmpRelocTable", typeof(CmpRelocationTableForm) },
            };
            // Each button opens one form; the newest in Application.OpenForms is taken as the one
            // just opened.
            foreach (var button in buttons)
            {
                Assert.Empty(FormHelper.Dialogs(() => Control<Button>(button.Key).PerformClick()));
                Form form = Application.OpenForms.Cast<Form>().Last();
                Assert.IsType(button.Value, form);
                // The first status item names the target file in quotes.
                Assert.Contains("\"PairB.dll\"", FormHelper.Field<StatusStrip>(form, "statusStrip1").Items[0].Text);
            }

            Assert.Contains("SHELL32.dll", FormHelper.Texts(Application.OpenForms.OfType<CmpImportTableForm>().Single()));
            // PairB's export table carries its own module name.
            Assert.Contains("PairB.dll", FormHelper.Texts(Application.OpenForms.OfType<CmpExportTableForm>().Single()));

            // a file dropped on the target path box is what the next compare button opens
            DataObject drop = new DataObject(DataFormats.FileDrop, new[] { TestFiles.Plain });
            // The drop handler is called directly with a FileDrop holding Plain.exe, as a drag
            // onto the target box would.
            FormHelper.Call(main, "tbFileFullPathName2_DragDrop", null, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
            Assert.Empty(FormHelper.Dialogs(() => Control<Button>("btnCmpDosHeader").PerformClick()));
            Assert.Contains("\"Plain.exe\"", FormHelper.Field<StatusStrip>(Application.OpenForms.Cast<Form>().Last(), "statusStrip1").Items[0].Text);
        }

        [Fact]
        public void GenerateReportWritesEachPartsResult()
        {
            Compare(TestFiles.PairA, TestFiles.PairB);
            string report = Path.Combine(Path.GetTempPath(), "pecompare-report-" + Guid.NewGuid().ToString("N") + ".txt");

            // The save dialog is answered with a new temporary path for the report.
            Assert.Empty(FormHelper.Dialogs(() => MenuItem("ToolStripMenuItem_GenerateReport").PerformClick(), report));

            string text = File.ReadAllText(report);
            File.Delete(report);
            Assert.Contains("原始文件：" + TestFiles.PairA, text);
            Assert.Contains(Md5Of(TestFiles.PairB), text, StringComparison.OrdinalIgnoreCase);
            // One line per part: the DOS header and resources match here, the exports differ.
            Assert.Contains("DOS 头：相同", text);
            Assert.Contains("导出表：不同", text);
            Assert.Contains("资源表：相同", text);
        }

        [Fact]
        public void ConfigChangesWhatTheNextFormShows()
        {
            Compare(TestFiles.PairA, TestFiles.PairB);
            MenuItem("ToolStripMenuItem_Config").PerformClick();
            ConfigForm config = Application.OpenForms.OfType<ConfigForm>().Single();
            // Professional wording with differences only; OK writes both choices to CommonClass.
            FormHelper.Field<RadioButton>(config, "rbProfessional").Checked = true;
            FormHelper.Field<RadioButton>(config, "rbShowDifference").Checked = true;
            FormHelper.Field<Button>(config, "btnOK").PerformClick();
            Assert.Equal(1, CommonClass.bIsProfessional);
            Assert.Equal(0, CommonClass.bIsShowAll);

            Control<Button>("btnCmpSectionTable").PerformClick();
            CmpSectionTableForm form = Application.OpenForms.OfType<CmpSectionTableForm>().Single();
            List<string> texts = FormHelper.Texts(form);
            Assert.Contains("[VirtualSize]", texts);
            // [Name] gone while [VirtualSize] stays: the pair's section names match and some
            // virtual size does not.
            Assert.DoesNotContain("[Name]", texts);
        }

        [Fact]
        public void StatusBarClockShowsTheTime()
        {
            // The tick handler is called directly instead of waiting for the timer.
            FormHelper.Click(main, "timer1_Tick");
            Assert.StartsWith("当前时间：" + DateTime.Now.ToString("yyyy-MM-dd"), main.MainMenuStrip.Parent.Controls.Find("statusStrip1", true).Cast<StatusStrip>().Single().Items[0].Text);
        }
    }
}
