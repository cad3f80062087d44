/*
 * Compares the import descriptors of two files, drawing one block per module index from the
 * unmanaged tables in GlobalResourceClass.g_CmpImportTable. Both CoreInitialize and
 * BuildOutputText take the larger of the two module counts and call GetValueStrings once per file
 * for each index. For the file with fewer modules, GetValueStrings returns "-" in every row.
 * CoreInitialize passes the pairs to AddBlockPanel; BuildOutputText passes them to
 * AppendBlockText. Rebuild clears the panel and reruns CoreInitialize after a mode change, and the
 * other menu items open separate forms.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using BiShe.Common;
using BiShe.GlobalResource;
using BiShe.CmpImportTable;

namespace BiShe
{
    public partial class CmpImportTableForm : CmpFormBase
    {
        // 全局变量，格式
        private string strFormat = "{0, -25}{1, -20}{2, -20}{3, -10}\r\n";

        // 属性
        private string[] strProperty = new string[] {
            "[导入模块名]",
            "[导入名称表的RVA]",
            "[时间戳]",
            "[转发链]",
            "[模块名的RVA]",
            "[导入地址表的RVA]"
        };

        // 属性（专业版）
        private string[] strPropertyPro = new string[] {
            "[DllName]",
            "[OriginalFirstThunk]",
            "[TimeDateStamp]",
            "[ForwarderChain]",
            "[Name]",
            "[FirstThunk]"
        };

        // 每个模块的值总数
        private const int TotalLines = 6;

        // 构造方法
        public CmpImportTableForm()
        {
            // 初始化窗体
            InitializeComponent();
            // This is called after InitializeComponent so the shared size, colours and status text
            // override the designer's values.
            InitializeChildForm(this.menuStrip1, this.statusStrip1, this.toolStripStatus_lbText);
            strOutputErrorTitle = "在保存导入表信息时发生错误";

            // 核心初始化
            CoreInitialize();
        }

        /// <summary>
        /// 一个文件的导入模块个数
        /// </summary>
        private static int GetDescriptorCount(IntPtr pSpecialImportTable)
        {
            SPECIAL_IMPORT_TABLE table = (SPECIAL_IMPORT_TABLE)Marshal.PtrToStructure(pSpecialImportTable, typeof(SPECIAL_IMPORT_TABLE));
            return (int)table.dwDescriptorCount;
        }

        /// <summary>
        /// 一个文件第 index 个导入模块的各行的值；没有这个模块时每行为 "-"
        /// </summary>
        private static string[] GetValueStrings(IntPtr pSpecialImportTable, int index)
        {
            // There is one entry per property title, so TotalLines must equal the lengths of
            // strProperty and strPropertyPro.
            string[] values = new string[TotalLines];
            SPECIAL_IMPORT_TABLE table = (SPECIAL_IMPORT_TABLE)Marshal.PtrToStructure(pSpecialImportTable, typeof(SPECIAL_IMPORT_TABLE));
            // This happens when the other file imports more modules. For example, with 3 against 5
            // modules, indices 3 and 4 give all "-" for this file, so every row of those blocks
            // differs.
            if (index >= table.dwDescriptorCount)
            {
                for (int i = 0; i < TotalLines; i++)
                {
                    values[i] = "-";
                }
                return values;
            }

            // IMAGE_IMPORT_DESCRIPTOR 数组从最后一个指针成员处开始，SPECIAL_IMPORT_DESCRIPTOR 数组也是
            IntPtr pDescriptor = pSpecialImportTable + Marshal.SizeOf(table) - IntPtr.Size + index * 20;
            IMAGE_IMPORT_DESCRIPTOR descriptor = (IMAGE_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(pDescriptor, typeof(IMAGE_IMPORT_DESCRIPTOR));
            EXTERN_INFO_OF_IAT info = (EXTERN_INFO_OF_IAT)Marshal.PtrToStructure(table.pExternInfoOfIAT, typeof(EXTERN_INFO_OF_IAT));
            // The parallel array after EXTERN_INFO_OF_IAT is located the same way, but its stride
            // is the marshalled size of SPECIAL_IMPORT_DESCRIPTOR. info is read here only for its
            // size.
            IntPtr pSpecial = table.pExternInfoOfIAT + Marshal.SizeOf(info) - IntPtr.Size + index * Marshal.SizeOf(typeof(SPECIAL_IMPORT_DESCRIPTOR));
            SPECIAL_IMPORT_DESCRIPTOR special = (SPECIAL_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(pSpecial, typeof(SPECIAL_IMPORT_DESCRIPTOR));
            SPECIAL_DLL_NAME dllName = (SPECIAL_DLL_NAME)Marshal.PtrToStructure(special.pSpecialDllName, typeof(SPECIAL_DLL_NAME));
            byte[] bytesDllName = new byte[dllName.dwNameSize];
            // dwNameSize bytes of name text are copied from where the header's last pointer-sized
            // member would start.
            Marshal.Copy(special.pSpecialDllName + Marshal.SizeOf(dllName) - IntPtr.Size, bytesDllName, 0, bytesDllName.Length);

            // The name is decoded with Encoding.Default; the other values are 8-digit hex, so a
            // FirstThunk of 0x2040 shows as "0x00002040".
            values[0] = Encoding.Default.GetString(bytesDllName);
            values[1] = string.Format("0x{0:X8}", descriptor.OriginalFirstThunk);
            values[2] = string.Format("0x{0:X8}", descriptor.TimeDateStamp);
            values[3] = string.Format("0x{0:X8}", descriptor.ForwarderChain);
            values[4] = string.Format("0x{0:X8}", descriptor.Name);
            values[5] = string.Format("0x{0:X8}", descriptor.FirstThunk);
            return values;
        }

        /// <summary>
        /// 核心初始化函数
        /// </summary>
        private void CoreInitialize()
        {
            // The first block is placed 20 pixels down in the scrolling panel.
            int v_topY = 20;
            CMP_IMPORT_TABLE _CmpImportTable = GlobalResourceClass.g_CmpImportTable;

            // An exception ends the loop. Blocks already added stay on screen, and no bottom panel
            // is added.
            try
            {
                // The larger count gives every module of either file a block.
                int nCount = Math.Max(GetDescriptorCount(_CmpImportTable.pSpecialImportTable1),
                                      GetDescriptorCount(_CmpImportTable.pSpecialImportTable2));

                for (int i = 0; i < nCount; i++)
                {
                    string[] ValueString1 = GetValueStrings(_CmpImportTable.pSpecialImportTable1, i);
                    string[] ValueString2 = GetValueStrings(_CmpImportTable.pSpecialImportTable2, i);

                    string strIntro = string.Format("模块序号  [ {0}/{1} ]", i + 1, nCount);
                    // The panel titles follow g_nVersion, while the text output always uses the
                    // professional titles.
                    v_topY = AddBlockPanel(panel_CmpImportTable, strIntro, (1 == this.g_nVersion) ? this.strPropertyPro : this.strProperty,
                                           ValueString1, ValueString2, v_topY);
                }

                // 底部空白面板
                AddBottomPanel(panel_CmpImportTable, v_topY);
            }
            catch (Exception ex)
            {
                // 构造一个错误信息
                string strError = "错误信息: \r\n" + ex.Message;

                // 弹出一个错误提示
                MessageBox.Show(null, strError, "在显示导入表信息时发生错误",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 比较导入函数地址表(IAT)
        /// </summary>
        void ToolStripMenuItem_CmpImportIAT_Click(object sender, EventArgs e)
        {
            CmpImport_IAT_Form cmpImportForm = new CmpImport_IAT_Form();
            cmpImportForm.Show();
        }

        /// <summary>
        /// 比较导入序号/函数名的地址(HNT)
        /// </summary>
        void ToolStripMenuItem_CmpImportHNT_Click(object sender, EventArgs e)
        {
            CmpImport_HNT_Form cmpImportForm = new CmpImport_HNT_Form();
            cmpImportForm.Show();
        }

        /// <summary>
        /// 比较导入函数序号和函数名(Hint/Name)
        /// </summary>
        void ToolStripMenuItem_CmpImportHintName_Click(object sender, EventArgs e)
        {
            CmpImport_HintName_Form cmpImportForm = new CmpImport_HintName_Form();
            cmpImportForm.Show();
        }

        /// <summary>
        /// 查看原始文件的导入表
        /// </summary>
        void ToolStripMenuItem_SourceImport_Click(object sender, EventArgs e)
        {
            // The source-file menu item passes 1u; the destination item below passes 2u.
            ShowImportTableBriefInfo_Form showImportForm = new ShowImportTableBriefInfo_Form(1u);
            showImportForm.Show();
        }

        /// <summary>
        /// 查看目标文件的导入表
        /// </summary>
        void ToolStripMenuItem_DestinationImport_Click(object sender, EventArgs e)
        {
            ShowImportTableBriefInfo_Form showImportForm = new ShowImportTableBriefInfo_Form(2u);
            showImportForm.Show();
        }

        /// <summary>
        /// 清除显示的内容并重新进行核心初始化
        /// </summary>
        protected override void Rebuild()
        {
            // Old panels are removed first; otherwise the new blocks would be added on top of
            // them.
            CommonClass.ClearControls(panel_CmpImportTable);
            CoreInitialize();
        }

        /// <summary>
        /// 组成输出到文本的内容
        /// </summary>
        protected override string BuildOutputText()
        {
            CMP_IMPORT_TABLE _CmpImportTable = GlobalResourceClass.g_CmpImportTable;
            // There is no try here, so a read error reaches ToolStripMenuItem_Output_Click and is
            // shown under strOutputErrorTitle.
            int nCount = Math.Max(GetDescriptorCount(_CmpImportTable.pSpecialImportTable1),
                                  GetDescriptorCount(_CmpImportTable.pSpecialImportTable2));
            StringBuilder sbOutput = new StringBuilder();

            for (int i = 0; i < nCount; i++)
            {
                // The titles stay professional whatever g_nVersion is, but AppendBlockText still
                // applies the g_nShow filter.
                AppendBlockText(sbOutput, this.strFormat, string.Format("模块序号  [ {0}/{1} ]", i + 1, nCount), this.strPropertyPro,
                                GetValueStrings(_CmpImportTable.pSpecialImportTable1, i),
                                GetValueStrings(_CmpImportTable.pSpecialImportTable2, i));
            }
            return sbOutput.ToString();
        }
    }
}
