/*
 * Base form for comparing, row by row, one table in the export directories of two files. A
 * subclass overrides GetValueStrings to turn one file's table into row strings, and usually does
 * so with the TableCount, TableStart and ReadAddressRows helpers. GetRows pads the two files' rows
 * to the same count and adds a title to each. CoreInitialize and BuildOutputText both go through
 * GetRows, so the screen and the text output show the same rows. The block title comes from
 * this.Text, so a subclass sets Text before it calls CoreInitialize.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BiShe.Common;
using BiShe.GlobalResource;

namespace BiShe.CmpExportTable
{
    /// <summary>
    /// 逐行比较两个文件导出表中的一张表；子类给出这张表每一行的值
    /// </summary>
    public partial class CmpExport_BaseForm : CmpFormBase
    {
        // 全局变量，格式
        private string strFormat = "{0, -10}{1, -25}{2, -25}{3, -10}\r\n";

        /// <summary>
        /// The constructor does not call CoreInitialize itself. Each subclass calls it once Text
        /// and GetValueStrings are ready.
        /// </summary>
        public CmpExport_BaseForm()
        {
            // 初始化窗体
            InitializeComponent();
            InitializeChildForm(this.menuStrip1, this.statusStrip1, this.toolStripStatus_lbText);
            strHeader = new string[] { "序号", "原始文件", "目标文件", "比较结果" };
            strHeaderPro = new string[] { "Order", "SourceFile", "DestFile", "Result" };
        }

        /// <summary>
        /// 一个文件这张表各行的值；没有导出表时没有行
        /// </summary>
        protected virtual string[] GetValueStrings(SPECIAL_EXPORT_DIRECTORY special)
        {
            // The default gives no rows, so a form that does not override this shows an empty
            // block.
            return new string[0];
        }

        /// <summary>
        /// 读出表中各项：跳过表头的 8 字节（计数和大小）
        /// </summary>
        protected static IntPtr TableStart(IntPtr pTable)
        {
            // The entries start 8 bytes into the table, right after its two 4-byte header fields.
            return pTable + sizeof(uint) * 2;
        }

        /// <summary>
        /// 表中的项数（表头的第一个 4 字节）
        /// </summary>
        protected static int TableCount(IntPtr pTable)
        {
            return Marshal.ReadInt32(pTable);
        }

        /// <summary>
        /// 一张 4 字节地址（RVA）表的各行
        /// </summary>
        protected static string[] ReadAddressRows(IntPtr pTable)
        {
            string[] values = new string[TableCount(pTable)];
            for (int i = 0; i < values.Length; i++)
            {
                // Entry i is read at offset 8 + 4·i, so entry 2 is read at byte 16.
                values[i] = string.Format("0x{0:X8}", Marshal.ReadInt32(TableStart(pTable) + 4 * i));
            }
            return values;
        }

        /// <summary>
        /// 取得两个文件的各行：较短的一方以 "-" 补齐；以及各行的标题
        /// </summary>
        private void GetRows(out string[] strTitles, out string[] ValueString1, out string[] ValueString2)
        {
            CMP_EXPORT_TABLE cmpExportTable = GlobalResourceClass.g_CmpExportTable;
            // A file's table is only read when its IsEmpty field equals 5; any other value gives
            // that file no rows.
            string[] rows1 = (5 == cmpExportTable.SpecialExportDirectory1.IsEmpty) ? GetValueStrings(cmpExportTable.SpecialExportDirectory1) : new string[0];
            string[] rows2 = (5 == cmpExportTable.SpecialExportDirectory2.IsEmpty) ? GetValueStrings(cmpExportTable.SpecialExportDirectory2) : new string[0];
            // The row count is the larger of the two. For example, 3 and 5 rows give 5, and rows 3
            // and 4 of the first file become "-".
            int nCount = Math.Max(rows1.Length, rows2.Length);

            strTitles = new string[nCount];
            ValueString1 = new string[nCount];
            ValueString2 = new string[nCount];
            for (int i = 0; i < nCount; i++)
            {
                // Titles are zero-based ("[0]") when g_nVersion is 1, and one-based out of the
                // total ("1/5") otherwise.
                strTitles[i] = (1 == this.g_nVersion) ? string.Format("[{0}]", i) : string.Format("{0}/{1}", i + 1, nCount);
                ValueString1[i] = (i < rows1.Length) ? rows1[i] : "-";
                ValueString2[i] = (i < rows2.Length) ? rows2[i] : "-";
            }
        }

        /// <summary>
        /// 核心初始化函数
        /// </summary>
        protected void CoreInitialize()
        {
            try
            {
                string[] strTitles, ValueString1, ValueString2;
                GetRows(out strTitles, out ValueString1, out ValueString2);
                // The y position returned from the block is passed on, so the blank bottom panel
                // goes below it.
                int v_topY = AddBlockPanel(panel_CmpExport, this.Text, strTitles, ValueString1, ValueString2, 20);

                // 底部空白面板
                AddBottomPanel(panel_CmpExport, v_topY);
            }
            catch (Exception ex)
            {
                // 构造一个错误信息
                string strError = "错误信息: \r\n" + ex.Message;

                // 弹出一个错误提示
                MessageBox.Show(null, strError, "在显示导出表信息时发生错误",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 清除显示的内容并重新进行核心初始化
        /// </summary>
        protected override void Rebuild()
        {
            CommonClass.ClearControls(panel_CmpExport);
            CoreInitialize();
        }

        /// <summary>
        /// 组成输出到文本的内容
        /// </summary>
        protected override string BuildOutputText()
        {
            StringBuilder sbOutput = new StringBuilder();
            string[] strTitles, ValueString1, ValueString2;
            GetRows(out strTitles, out ValueString1, out ValueString2);
            AppendBlockText(sbOutput, this.strFormat, this.Text, strTitles, ValueString1, ValueString2);
            return sbOutput.ToString();
        }
    }
}
