/*
 * Shows the base-relocation blocks of two files side by side, one block per page, and builds a
 * text dump of every block. Data comes from the native tables behind
 * GlobalResourceClass.g_CmpRelocationTable. GetBlockCount and GetBlockStrings marshal one file's
 * table into strings, GetRows pairs the two files' strings for one block index, and CoreInitialize
 * draws the current page. The paging handlers change g_nCurrentPage and then call Rebuild, which
 * clears the panel and redraws. g_nMaxCount is recomputed on each draw and bounds every page
 * change, so CoreInitialize must run before paging or output.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using BiShe.Common;
using BiShe.GlobalResource;
using BiShe.GotoPage;

namespace BiShe
{
    public partial class CmpRelocationTableForm : CmpFormBase
    {
        // 全局变量，格式
        private string strFormat = "{0, -20}{1, -20}{2, -20}{3, -10}\r\n";

        // 当前页（每页一个重定位块，下标表示）
        private int g_nCurrentPage = 0;

        // 两个文件中较多的重定位块数
        private int g_nMaxCount = 0;

        // 重定位块头部的属性
        private string[] strProperty = new string[] {
            "[所在区块]",
            "[块的起始RVA]",
            "[块的大小]",
            "[重定位项数]"
        };

        // 重定位块头部的属性（专业版）
        private string[] strPropertyPro = new string[] {
            "[SectionName]",
            "[VirtualAddress]",
            "[SizeOfBlock]",
            "[Count]"
        };

        // 构造方法
        public CmpRelocationTableForm()
        {
            // 初始化窗体
            InitializeComponent();
            // The base form gets the menu, status strip and label before CoreInitialize runs, so
            // drawing happens with the child-form setup already in place.
            InitializeChildForm(this.menuStrip1, this.statusStrip1, this.toolStripStatus_lbText);
            strOutputErrorTitle = "在保存重定位表信息时发生错误";

            // 核心初始化
            CoreInitialize();
        }

        /// <summary>
        /// 一个文件的重定位块数
        /// </summary>
        private static int GetBlockCount(IntPtr pSpecialRelocTable)
        {
            // The structure is copied out of unmanaged memory on every call, so the count always
            // reflects the current table contents rather than a cached value.
            SPECIAL_RELOCATION_TABLE table = (SPECIAL_RELOCATION_TABLE)Marshal.PtrToStructure(pSpecialRelocTable, typeof(SPECIAL_RELOCATION_TABLE));
            return (int)table.dwSpecialBaseRelocCount;
        }

        /// <summary>
        /// 一个文件第 index 个重定位块：头部的值，然后每一项的类型和偏移；没有这个块时为空
        /// </summary>
        private static string[] GetBlockStrings(IntPtr pSpecialRelocTable, int index)
        {
            SPECIAL_RELOCATION_TABLE table = (SPECIAL_RELOCATION_TABLE)Marshal.PtrToStructure(pSpecialRelocTable, typeof(SPECIAL_RELOCATION_TABLE));
            // Returning an empty array for a missing block lets GetRows treat the shorter file
            // uniformly, padding every row with "-".
            if (index >= table.dwSpecialBaseRelocCount)
            {
                return new string[0];
            }

            // ppSpecialBaseReloc 是 SPECIAL_BASE_RELOCATION 指针的数组
            IntPtr pBlock = Marshal.ReadIntPtr(table.ppSpecialBaseReloc, index * IntPtr.Size);
            // Reads the pointer stored at slot index of the pointer array. With 8-byte pointers,
            // block 3 is read at offset 24.
            SPECIAL_BASE_RELOCATION block = (SPECIAL_BASE_RELOCATION)Marshal.PtrToStructure(pBlock, typeof(SPECIAL_BASE_RELOCATION));
            // Four header values come first, then one string per relocation entry, so the length
            // is 4 + dwCount.
            string[] values = new string[4 + block.dwCount];
            values[0] = block.szSectionName;
            values[1] = string.Format("0x{0:X8}", block.VirtualAddress);
            values[2] = string.Format("0x{0:X8}", block.SizeOfBlock);
            values[3] = string.Format("0x{0:X8}", block.dwCount);
            for (int i = 0; i < block.dwCount; i++)
            {
                // 高 4 位是类型，低 12 位是块内的偏移
                int nTypeOffset = (ushort)Marshal.ReadInt16(block.TypeOffset, 2 * i);
                values[4 + i] = string.Format("{0}  0x{1:X3}", nTypeOffset >> 12, nTypeOffset & 0xFFF);
            }
            return values;
        }

        /// <summary>
        /// 第 index 个重定位块的各行：标题和两个文件的值，较短的一方以 "-" 补齐
        /// </summary>
        private void GetRows(int index, out string[] strTitles, out string[] ValueString1, out string[] ValueString2)
        {
            CMP_RELOCATION_TABLE _CmpRelocTable = GlobalResourceClass.g_CmpRelocationTable;
            string[] rows1 = GetBlockStrings(_CmpRelocTable.pSpecialRelocTable1, index);
            string[] rows2 = GetBlockStrings(_CmpRelocTable.pSpecialRelocTable2, index);
            // The floor of 4 keeps the four header rows even when neither file has this block. If
            // one side has 3 entries (7 strings) and the other has 5 (9 strings), nCount is 9 and
            // rows 7 and 8 of the first side become "-".
            int nCount = Math.Max(Math.Max(rows1.Length, rows2.Length), 4);

            strTitles = new string[nCount];
            ValueString1 = new string[nCount];
            ValueString2 = new string[nCount];
            for (int i = 0; i < nCount; i++)
            {
                if (i < 4)
                {
                    strTitles[i] = (1 == this.g_nVersion) ? this.strPropertyPro[i] : this.strProperty[i];
                }
                else
                {
                    // Entry titles count from the fifth row. The professional view numbers them
                    // from 0, while the normal view numbers them from 1 out of the total. With
                    // nCount 9, row 4 is "[TypeOffset 0]" or "[重定位项 1/5]".
                    strTitles[i] = (1 == this.g_nVersion) ? string.Format("[TypeOffset {0}]", i - 4) : string.Format("[重定位项 {0}/{1}]", i - 3, nCount - 4);
                }
                ValueString1[i] = (i < rows1.Length) ? rows1[i] : "-";
                ValueString2[i] = (i < rows2.Length) ? rows2[i] : "-";
            }
        }

        /// <summary>
        /// 核心初始化函数：显示当前页的重定位块
        /// </summary>
        private void CoreInitialize()
        {
            CMP_RELOCATION_TABLE _CmpRelocTable = GlobalResourceClass.g_CmpRelocationTable;

            try
            {
                // The page count is the larger of the two files' block counts, so blocks that
                // exist in only one file still get a page.
                g_nMaxCount = Math.Max(GetBlockCount(_CmpRelocTable.pSpecialRelocTable1),
                                       GetBlockCount(_CmpRelocTable.pSpecialRelocTable2));
                // AddBlockPanel returns the next free y position, and that value becomes the top
                // of the bottom panel.
                int v_topY = 20;
                // When both files have no blocks, or the current page is past the end, no block is
                // drawn and only the bottom panel is added.
                if (g_nCurrentPage < g_nMaxCount)
                {
                    string[] strTitles, ValueString1, ValueString2;
                    GetRows(g_nCurrentPage, out strTitles, out ValueString1, out ValueString2);
                    string strIntro = string.Format("重定位块序号  [ {0}/{1} ]", g_nCurrentPage + 1, g_nMaxCount);
                    v_topY = AddBlockPanel(panel_CmpReloc, strIntro, strTitles, ValueString1, ValueString2, v_topY);
                }

                // 底部空白面板
                AddBottomPanel(panel_CmpReloc, v_topY);
            }
            catch (Exception ex)
            {
                // 构造一个错误信息
                string strError = "错误信息: \r\n" + ex.Message;

                // 弹出一个错误提示
                MessageBox.Show(null, strError, "在显示重定位表信息时发生错误",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 清除显示的内容并重新进行核心初始化
        /// </summary>
        protected override void Rebuild()
        {
            CommonClass.ClearControls(panel_CmpReloc);
            CoreInitialize();
        }

        /// <summary>
        /// 下一页
        /// </summary>
        void ToolStripMenuItem_NextPage_Click(object sender, EventArgs e)
        {
            // The page is clamped at the last block, but Rebuild runs even when the page does not
            // change, so the view is redrawn anyway.
            if (g_nCurrentPage + 1 < g_nMaxCount)
            {
                g_nCurrentPage++;
            }
            Rebuild();
        }

        /// <summary>
        /// 上一页
        /// </summary>
        void ToolStripMenuItem_PrePage_Click(object sender, EventArgs e)
        {
            // The page stops at 0 and the panel is still redrawn.
            if (g_nCurrentPage > 0)
            {
                g_nCurrentPage--;
            }
            Rebuild();
        }

        /// <summary>
        /// 跳转到
        /// </summary>
        void ToolStripMenuItem_Goto_Click(object sender, EventArgs e)
        {
            try
            {
                GotoPageForm gotoForm = new GotoPageForm(this.DesktopLocation, this.Width, this.Height);
                gotoForm.ShowDialog();
                // The value is read before the dialog is disposed. An empty or null value means no
                // page was chosen.
                string strValue = gotoForm.GetValue();
                gotoForm.Dispose();

                // 用户取消
                if (string.IsNullOrEmpty(strValue))
                {
                    return;
                }

                // 输入1的时候索引是 0
                int nPage = int.Parse(strValue) - 1;
                // A valid page runs from 1 to g_nMaxCount on input, so with 5 blocks an entry of 6
                // is rejected here.
                if ((nPage < 0) || (nPage >= g_nMaxCount))
                {
                    MessageBox.Show(null, "跳转页码不合法，请输入正确的页码！", "提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                g_nCurrentPage = nPage;
                Rebuild();
            }
            catch (Exception ex)
            {
                MessageBox.Show(null, "错误信息：" + ex.Message, "获取跳转目标页时发生错误",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 组成输出到文本的内容：全部重定位块
        /// </summary>
        protected override string BuildOutputText()
        {
            StringBuilder sbOutput = new StringBuilder();
            // The dump covers every block index up to g_nMaxCount, not just the current page,
            // using the same rows that the display builds.
            for (int i = 0; i < g_nMaxCount; i++)
            {
                string[] strTitles, ValueString1, ValueString2;
                GetRows(i, out strTitles, out ValueString1, out ValueString2);
                AppendBlockText(sbOutput, this.strFormat, string.Format("重定位块序号  [ {0}/{1} ]", i + 1, g_nMaxCount),
                                strTitles, ValueString1, ValueString2);
            }
            return sbOutput.ToString();
        }
    }
}
