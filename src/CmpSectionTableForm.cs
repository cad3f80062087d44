/*
 * Shows the section headers of two files side by side, one panel per section index, and builds a
 * text dump of the same comparison. Headers are marshalled from the native tables behind
 * GlobalResourceClass.g_CmpSectionTable by ReadSectionHeaders, then turned into ten display
 * strings per section by GetValueStrings. CoreInitialize and BuildOutputText each re-read both
 * tables and walk the larger header count, so a section present in only one file is shown against
 * "-" values. Rebuild clears the panel and redraws; the two menu handlers open a separate view,
 * passing 1u or 2u.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;
using BiShe.Common;
using BiShe.GlobalResource;
using BiShe.CmpPEHeader;

namespace BiShe
{
    public partial class CmpSectionTableForm : CmpFormBase
    {
        // 全局变量，格式
        private string strFormat = "{0, -25}{1, -15}{2, -15}{3, -10}\r\n";

        // 属性
        private string[] strProperty = new string[] {
            "[区块名]",
            "[内存中的大小]",
            "[相对虚拟地址(RVA)]",
            "[文件中的大小]",
            "[文件偏移地址(FOA)]",
            "[重定位的文件偏移]",
            "[行号表的文件偏移]",
            "[重定位项数]",
            "[行号表项数]",
            "[区块属性]"
        };

        // 属性（专业版）
        private string[] strPropertyPro = new string[] {
            "[Name]",
            "[VirtualSize]",
            "[VirtualAddress]",
            "[SizeOfRawData]",
            "[PointerToRawData]",
            "[PointerToRelocations]",
            "[PointerToLinenumbers]",
            "[NumberOfRelocations]",
            "[NumberOfLinenumbers]",
            "[Characteristics]"
        };

        // 每个区块的值总数
        private const int TotalLines = 10;

        // 构造方法
        public CmpSectionTableForm()
        {
            // 初始化窗体
            InitializeComponent();
            // The base form receives the menu and status controls before CoreInitialize draws
            // anything.
            InitializeChildForm(this.menuStrip1, this.statusStrip1, this.toolStripStatus_lbText);
            strOutputErrorTitle = "在保存区块表信息时发生错误";

            // 核心初始化
            CoreInitialize();
        }

        /// <summary>
        /// 读出一个文件的全部区块头（IMAGE_SECTION_HEADER 数组在 SPECIAL_SECTION_TABLE 的 8 字节之后）
        /// </summary>
        private static List<IMAGE_SECTION_HEADER> ReadSectionHeaders(IntPtr pSpecialSectionTable)
        {
            List<IMAGE_SECTION_HEADER> list = new List<IMAGE_SECTION_HEADER>();
            // A null table yields an empty list, which GetValueStrings then shows as "-" for every
            // section index.
            if (IntPtr.Zero == pSpecialSectionTable)
            {
                return list;
            }
            SPECIAL_SECTION_TABLE table = (SPECIAL_SECTION_TABLE)Marshal.PtrToStructure(pSpecialSectionTable, typeof(SPECIAL_SECTION_TABLE));
            for (int i = 0; i < table.dwSectionCount; i++)
            {
                // Each header is 40 bytes and follows the two uint fields at the start of the
                // table. Section 2 is therefore read at base + 8 + 80 = base + 88.
                list.Add((IMAGE_SECTION_HEADER)Marshal.PtrToStructure(pSpecialSectionTable + sizeof(uint) * 2 + i * 40, typeof(IMAGE_SECTION_HEADER)));
            }
            return list;
        }

        /// <summary>
        /// 一个区块头的各行的值；没有这个区块时每行为 "-"
        /// </summary>
        private static string[] GetValueStrings(List<IMAGE_SECTION_HEADER> headers, int index)
        {
            string[] values = new string[TotalLines];
            // When this file has fewer sections than the other, the missing index becomes a full
            // column of "-" so both columns keep TotalLines rows.
            if (index >= headers.Count)
            {
                for (int i = 0; i < TotalLines; i++)
                {
                    values[i] = "-";
                }
                return values;
            }
            IMAGE_SECTION_HEADER h = headers[index];
            // The 8-byte name is decoded with the system default code page and cut at the first
            // NUL, so "text" padded with zeros shows as "text".
            values[0] = Encoding.Default.GetString(h.Name).Split('\0')[0];
            values[1] = string.Format("0x{0:X8}", h.VirtualSize);
            values[2] = string.Format("0x{0:X8}", h.VirtualAddress);
            values[3] = string.Format("0x{0:X8}", h.SizeOfRawData);
            values[4] = string.Format("0x{0:X8}", h.PointerToRawData);
            values[5] = string.Format("0x{0:X8}", h.PointerToRelocations);
            values[6] = string.Format("0x{0:X8}", h.PointerToLinenumbers);
            // Relocation and line-number counts are 16-bit fields, so they use four hex digits
            // while the other fields use eight.
            values[7] = string.Format("0x{0:X4}", h.NumberOfRelocations);
            values[8] = string.Format("0x{0:X4}", h.NumberOfLinenumbers);
            values[9] = string.Format("0x{0:X8}", h.Characteristics);
            return values;
        }

        /// <summary>
        /// 核心初始化函数
        /// </summary>
        private void CoreInitialize()
        {
            int v_topY = 20;
            CMP_SECTION_TABLE _CmpSectionTable = GlobalResourceClass.g_CmpSectionTable;

            try
            {
                List<IMAGE_SECTION_HEADER> headers1 = ReadSectionHeaders(_CmpSectionTable.pSpecialSectionTable1);
                List<IMAGE_SECTION_HEADER> headers2 = ReadSectionHeaders(_CmpSectionTable.pSpecialSectionTable2);
                // Sections are paired by position, not by name. With 4 and 6 sections, indexes 5
                // and 6 compare real headers against "-".
                int nCount = Math.Max(headers1.Count, headers2.Count);

                for (int iSection = 0; iSection < nCount; iSection++)
                {
                    string[] ValueString1 = GetValueStrings(headers1, iSection);
                    string[] ValueString2 = GetValueStrings(headers2, iSection);

                    string strIntro = string.Format("区块序号  [ {0}/{1} ]", iSection + 1, nCount);
                    // The row titles follow g_nVersion: 1 selects the professional names and any
                    // other value selects the normal ones. Both arrays have TotalLines entries,
                    // matching the value arrays.
                    v_topY = AddBlockPanel(panel_CmpSectionTable, strIntro, (1 == this.g_nVersion) ? this.strPropertyPro : this.strProperty,
                                           ValueString1, ValueString2, v_topY);
                }

                // 底部空白面板
                AddBottomPanel(panel_CmpSectionTable, v_topY);
            }
            catch (Exception ex)
            {
                // 构造一个错误信息
                string strError = "错误信息: \r\n" + ex.Message;

                // 弹出一个错误提示
                MessageBox.Show(null, strError, "在显示区块表信息时发生错误",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 查看原始文件的区块表
        /// </summary>
        void ToolStripMenuItem_SourceSection_Click(object sender, EventArgs e)
        {
            // The view opens non-modally, so several such windows can stay open alongside this
            // form.
            ShowSectionBriefInfoForm showSectionForm = new ShowSectionBriefInfoForm(1u);
            showSectionForm.Show();
        }

        /// <summary>
        /// 查看目标文件的区块表
        /// </summary>
        void ToolStripMenuItem_DestinationSection_Click(object sender, EventArgs e)
        {
            ShowSectionBriefInfoForm showSectionForm = new ShowSectionBriefInfoForm(2u);
            showSectionForm.Show();
        }

        /// <summary>
        /// 清除显示的内容并重新进行核心初始化
        /// </summary>
        protected override void Rebuild()
        {
            CommonClass.ClearControls(panel_CmpSectionTable);
            CoreInitialize();
        }

        /// <summary>
        /// 组成输出到文本的内容
        /// </summary>
        protected override string BuildOutputText()
        {
            // The tables are read again here rather than reusing what CoreInitialize drew, so the
            // text reflects the current native data.
            CMP_SECTION_TABLE _CmpSectionTable = GlobalResourceClass.g_CmpSectionTable;
            List<IMAGE_SECTION_HEADER> headers1 = ReadSectionHeaders(_CmpSectionTable.pSpecialSectionTable1);
            List<IMAGE_SECTION_HEADER> headers2 = ReadSectionHeaders(_CmpSectionTable.pSpecialSectionTable2);
            int nCount = Math.Max(headers1.Count, headers2.Count);
            StringBuilder sbOutput = new StringBuilder();

            for (int iSection = 0; iSection < nCount; iSection++)
            {
                string[] ValueString1 = GetValueStrings(headers1, iSection);
                string[] ValueString2 = GetValueStrings(headers2, iSection);

                // The text output always uses the professional titles, whatever g_nVersion is set
                // to for the display.
                AppendBlockText(sbOutput, this.strFormat, string.Format("区块序号  [ {0}/{1} ]", iSection + 1, nCount),
                                this.strPropertyPro, ValueString1, ValueString2);
            }
            return sbOutput.ToString();
        }
    }
}
