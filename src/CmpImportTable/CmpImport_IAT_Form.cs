/*
 * Shows the import address tables of two compared files side by side, one panel per imported
 * module, and can write the whole comparison to a text file. CoreInitialize reads both tables
 * through unmanaged pointers held in GlobalResourceClass.g_CmpImportTable, so that global must be
 * filled before the form is built. For each module it lays out the module names from both files,
 * then one row per IAT entry with an equal/not-equal picture. The paging fields and g_nShow are
 * shared state: every menu handler changes them, clears panel_CmpIAT, then calls CoreInitialize
 * again. ToolStripMenuItem_Output_Click walks the same structures with the same offsets, so a
 * layout change must be made in both places.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Windows.Forms;
using BiShe.Common;
using BiShe.GotoPage;
using BiShe.GlobalResource;
using BiShe.ImportDll;

namespace BiShe.CmpImportTable
{
    /// <summary>
    /// 用于比较导入函数地址表(IAT)的窗口
    /// </summary>
    public class CmpImport_IAT_Form : Form
    {
        /// <summary>
        /// Designer-created controls: InitializeComponent creates them and wires their Click
        /// handlers, and the constructor sets some colors and texts afterwards.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Menu;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Exit;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Option1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Output;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Option2;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowAll;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowDifference;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_NextPage;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_PageOption;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Page1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Page2;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Page3;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Page5;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_PrePage;
        private System.Windows.Forms.Panel panel_CmpIAT;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Goto;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus_lbText;

        /// <summary>
        /// 用于安全地向窗体添加控件的代理
        /// </summary>
        /// <param name="ChildPanel"></param>
        private delegate void AddPanelToMainFormDelegate(Panel ChildPanel);

        /// <summary>
        /// 比较程序的版本号: 记录该程序是免费版还是专业版
        /// </summary>
        private int g_nVersion = CommonClass.bIsProfessional;

        /// <summary>
        /// 记录具体的显示模式
        /// </summary>
        private int g_nShow = CommonClass.bIsShowAll;

        // 记录了一页中的显示的大小: 比如一页显示1个区块，还是两个容易或者其它更多的区块
        private int g_nPageSize = 1;

        // 记录目前的页码
        private int g_nCurrentPage = 0;
        /// <summary>
        /// Number of modules in the larger of the two tables, set on every CoreInitialize. The
        /// next-page and goto handlers use it as the upper bound for the start module.
        /// </summary>
        private int g_nMaxCount = 0;

        // 下一页的第一个模块
        private int g_nNextPage = 0;

        // 不同的版本中不同的页面大小显示
        private string[] strPageTitle = new string[] { "1块/页", "2块/页", "3块/页", "5块/页" };

        // 将文件输出为文本时使用的对齐方式
        private string strFormat = "{0, -10}{1, -15}{2, -15}{3, -10}\r\n";

        // 记录区块名信息的列的标题
        private string[] strHeader = new string[4] { "序号", "原始文件", "目标文件", "比较结果" };
        /// <summary>
        /// English column headers used only in the text export, while strHeader labels the
        /// on-screen panels.
        /// </summary>
        private string[] strHeaderPro = new string[4] { "Order", "SourceFile", "DestFile", "Result" };

        // 添加这个，无危害
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CmpImport_IAT_Form()
        {
            // Must run first, because CoreInitialize adds panels to panel_CmpIAT, which only
            // exists after InitializeComponent.
            InitializeComponent();

            // These settings override the designer values for the menu color, form size, status
            // text and icon.
            menuStrip1.BackColor = CommonClass.MenuBackgroundColor;
            this.Width = 638;
            this.Height = 422;
            statusStrip1.BackColor = Color.DarkGray;
            toolStripStatus_lbText.Text = CommonClass.g_ExternTitle;
            this.Icon = CommonClass.g_Icon_ChildIcon;

            // Builds the first page with the field defaults: start at module 0, one module per
            // page, and the display mode taken from CommonClass.bIsShowAll.
            CoreInitialize();
        }

        /// <summary>
        /// 对生成的界面进行初始化: 必须调用，否则窗体不会显示任何内容
        /// </summary>
        public void CoreInitialize()
        {
            // nIndex is the row number inside the current module panel; each row sits 22 pixels
            // below the previous one.
            int nIndex = 0;
            // nStartY leaves room above row 0 for the header labels drawn at nStartY-60, -40 and
            // -25.
            int nStartX = 0;
            int nStartY = 90;
            // posy is the vertical position of the next module panel inside panel_CmpIAT. It grows
            // by each panel's height plus a 20-pixel gap.
            int posy = 20;

            // Any exception while reading memory or building controls shows a message box. Panels
            // already added before the failure stay on screen.
            try
            {
                // 获取数据
                CMP_IMPORT_TABLE CmpData = GlobalResourceClass.g_CmpImportTable;
                // Copies the two table headers out of unmanaged memory; the pointers in the global
                // comparison data must be valid.
                SPECIAL_IMPORT_TABLE SpecialImport1 = (SPECIAL_IMPORT_TABLE)Marshal.PtrToStructure(CmpData.pSpecialImportTable1, typeof(SPECIAL_IMPORT_TABLE));
                SPECIAL_IMPORT_TABLE SpecialImport2 = (SPECIAL_IMPORT_TABLE)Marshal.PtrToStructure(CmpData.pSpecialImportTable2, typeof(SPECIAL_IMPORT_TABLE));
                EXTERN_INFO_OF_IAT ExternInfo1 = (EXTERN_INFO_OF_IAT)Marshal.PtrToStructure(SpecialImport1.pExternInfoOfIAT, typeof(EXTERN_INFO_OF_IAT));
                EXTERN_INFO_OF_IAT ExternInfo2 = (EXTERN_INFO_OF_IAT)Marshal.PtrToStructure(SpecialImport2.pExternInfoOfIAT, typeof(EXTERN_INFO_OF_IAT));

                // 用于偏移记录的成员
                int nSpecialImportTableOffset = Marshal.SizeOf(SpecialImport1) - IntPtr.Size;
                // The special descriptor array uses the same rule: the extra IAT info address
                // plus its marshaled size minus IntPtr.Size.
                int nExternInfoOfIATOffset = Marshal.SizeOf(ExternInfo1) - IntPtr.Size;

                // 用于标识循环的次数
                int nCount = (int)SpecialImport1.dwDescriptorCount;
                // The loop runs over the larger count so that extra modules in either file still
                // get a panel. For an index past the smaller table, that side shows "-".
                if (nCount < (int)SpecialImport2.dwDescriptorCount)
                {
                    nCount = (int)SpecialImport2.dwDescriptorCount;
                }

                // 取得真实的大小
                IntPtr pStartOfImportDescriptor1 = GlobalResourceClass.g_CmpImportTable.pSpecialImportTable1 + nSpecialImportTableOffset;
                // Both import-descriptor arrays start right after their table header. The header's
                // marshaled size minus IntPtr.Size is used as the offset.
                IntPtr pStartOfImportDescriptor2 = GlobalResourceClass.g_CmpImportTable.pSpecialImportTable2 + nSpecialImportTableOffset;
                IntPtr pStartOfSpecialImportDescriptor1 = SpecialImport1.pExternInfoOfIAT + nExternInfoOfIATOffset;
                // The special descriptor arrays start inside the extra IAT info block, using the
                // offset computed above.
                IntPtr pStartOfSpecialImportDescriptor2 = SpecialImport2.pExternInfoOfIAT + nExternInfoOfIATOffset;

                nIndex = 0;
                // Stored for NextPage and Goto, which use it to bound the start module.
                g_nMaxCount = nCount;
                // The default is the total count, so a page whose loop runs to the end leaves no
                // next start below g_nMaxCount. NextPage then rebuilds the same page.
                g_nNextPage = nCount;

                // Counts only the panels actually drawn, so skipped modules do not use up page
                // slots.
                int nTmpCounter = 0; // 对显示的数目进行计数
                // g_nCurrentPage holds the index of the first module shown, not a page number. The
                // loop keeps going until g_nPageSize modules have been drawn. Modules skipped in
                // differences-only mode do not count, so one page can reach well past
                // g_nCurrentPage + g_nPageSize; g_nNextPage keeps the first module not reached.
                for (int i = g_nCurrentPage; i < nCount; ++i)
                {
                    // 有一页中多于Size情况时，终止显示
                    if (nTmpCounter >= g_nPageSize)
                    {
                        // Remembers the first module not shown, which NextPage uses as the next
                        // start.
                        g_nNextPage = i;
                        break;
                    }

                    // 偏移地址
                    int nOffSetToImportDescriptor = i * 20;
                    // Each special descriptor entry is Marshal.SizeOf(SPECIAL_IMPORT_DESCRIPTOR) bytes
                    // apart.
                    // The two tables are indexed by the same i and must stay in step.
                    int nOffSetToSpecialImportDescriptor = i * Marshal.SizeOf(typeof(SPECIAL_IMPORT_DESCRIPTOR));

                    // 存储DLL的名字信息
                    string strName1 = "-";
                    // "-" is the placeholder when one file has no module at this index, so
                    // differing counts show as not equal.
                    string strName2 = "-";

                    // 存储一个表中的DLL索引的数量
                    int nCountOFAPI1 = 0;
                    int nCountOFAPI2 = 0;

                    int nMaxNumber = 0;
                    // Offset from the start of the special thunk block to its first IAT entry.
                    int nCountForDetail = 8;

                    // These stay IntPtr.Zero when a side has no module or no thunk block. The row
                    // loop then shows "-" for that side.
                    IntPtr IntPtr_IAT1 = IntPtr.Zero;
                    IntPtr IntPtr_IAT2 = IntPtr.Zero;

                    // 分别读取两个表中的数据
                    if (i < SpecialImport1.dwDescriptorCount)
                    {
                        // Reads the i-th descriptor of the first file, 20 bytes per entry as in
                        // the PE import descriptor, together with its special descriptor at the
                        // same index.
                        IMAGE_IMPORT_DESCRIPTOR ImportDescriptor1 = (IMAGE_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(IntPtr.Add(pStartOfImportDescriptor1, nOffSetToImportDescriptor), typeof(IMAGE_IMPORT_DESCRIPTOR));
                        SPECIAL_IMPORT_DESCRIPTOR SpecialImportDescriptor1 = (SPECIAL_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(IntPtr.Add(pStartOfSpecialImportDescriptor1, nOffSetToSpecialImportDescriptor), typeof(SPECIAL_IMPORT_DESCRIPTOR));

                        // The DLL name is stored as a SPECIAL_DLL_NAME header followed by
                        // dwNameSize bytes. The bytes are decoded with the system default ANSI
                        // code page. A size of 0 gives an empty string.
                        SPECIAL_DLL_NAME SpecialDllName1 = (SPECIAL_DLL_NAME)Marshal.PtrToStructure(SpecialImportDescriptor1.pSpecialDllName, typeof(SPECIAL_DLL_NAME));
                        int nSizeSpecialDllName1 = Marshal.SizeOf(SpecialDllName1) - IntPtr.Size;
                        IntPtr szDest1 = IntPtr.Add(SpecialImportDescriptor1.pSpecialDllName, nSizeSpecialDllName1);
                        byte[] bytesDllName1 = new byte[SpecialDllName1.dwNameSize];
                        Marshal.Copy(szDest1, bytesDllName1, 0, (int)SpecialDllName1.dwNameSize);
                        strName1 = System.Text.Encoding.Default.GetString(bytesDllName1);

                        // A zero thunk pointer means this module has no IAT data on this side. Its
                        // entry count stays 0 and only the name row is drawn for it.
                        if (SpecialImportDescriptor1.pSpecialFirstThunk != IntPtr.Zero)
                        {
                            SPECIAL_THUNK_DATA SpecialThunkData1 = (SPECIAL_THUNK_DATA)Marshal.PtrToStructure(SpecialImportDescriptor1.pSpecialFirstThunk, typeof(SPECIAL_THUNK_DATA));
                            // IAT entries begin nCountForDetail bytes after the thunk block;
                            // dwThunkDataCount gives how many 4-byte entries follow.
                            IntPtr_IAT1 = IntPtr.Add(SpecialImportDescriptor1.pSpecialFirstThunk, nCountForDetail);
                            nCountOFAPI1 = (int)SpecialThunkData1.dwThunkDataCount;
                        }
                    }

                    if (i < SpecialImport2.dwDescriptorCount)
                    {
                        // The same reading steps as for the first file, applied to the second
                        // table with the same index i.
                        IMAGE_IMPORT_DESCRIPTOR ImportDescriptor2 = (IMAGE_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(IntPtr.Add(pStartOfImportDescriptor2, nOffSetToImportDescriptor), typeof(IMAGE_IMPORT_DESCRIPTOR));
                        SPECIAL_IMPORT_DESCRIPTOR SpecialImportDescriptor2 = (SPECIAL_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(IntPtr.Add(pStartOfSpecialImportDescriptor2, nOffSetToSpecialImportDescriptor), typeof(SPECIAL_IMPORT_DESCRIPTOR));

                        SPECIAL_DLL_NAME SpecialDllName2 = (SPECIAL_DLL_NAME)Marshal.PtrToStructure(SpecialImportDescriptor2.pSpecialDllName, typeof(SPECIAL_DLL_NAME));
                        int nSizeSpecialDllName2 = Marshal.SizeOf(SpecialDllName2) - IntPtr.Size;
                        IntPtr szDest2 = IntPtr.Add(SpecialImportDescriptor2.pSpecialDllName, nSizeSpecialDllName2);
                        byte[] bytesDllName2 = new byte[SpecialDllName2.dwNameSize];
                        Marshal.Copy(szDest2, bytesDllName2, 0, (int)SpecialDllName2.dwNameSize);
                        strName2 = System.Text.Encoding.Default.GetString(bytesDllName2);

                        if (SpecialImportDescriptor2.pSpecialFirstThunk != IntPtr.Zero)
                        {
                            SPECIAL_THUNK_DATA SpecialThunkData2 = (SPECIAL_THUNK_DATA)Marshal.PtrToStructure(SpecialImportDescriptor2.pSpecialFirstThunk, typeof(SPECIAL_THUNK_DATA));
                            IntPtr_IAT2 = IntPtr.Add(SpecialImportDescriptor2.pSpecialFirstThunk, nCountForDetail);
                            nCountOFAPI2 = (int)SpecialThunkData2.dwThunkDataCount;
                        }
                    }

                    // 取得最大的一个
                    nMaxNumber = nCountOFAPI1;
                    // Rows cover the longer of the two lists. For example, 3 entries against 5
                    // gives 5 rows, and rows 4 and 5 show "-" on the first side.
                    if (nCountOFAPI1 < nCountOFAPI2)
                    {
                        nMaxNumber = nCountOFAPI2;
                    }

                    // 对这第i组的DLL名称进行比较
                    if (String.Equals(strName1, strName2))
                    {
                        // The byte comparison runs only when the names match, so modules with
                        // different names are always shown. Lengths are the entry counts times 4
                        // bytes.
                        uint nRet = ImportDllClass.CompareStringInBytesEx(IntPtr_IAT1, (uint)(nCountOFAPI1 * 4), IntPtr_IAT2, (uint)(nCountOFAPI2 * 4));
                        // A result of 2 in differences-only mode (g_nShow == 0) skips the module
                        // without drawing it and without counting it toward the page size.
                        if (2u == nRet && this.g_nShow == 0)
                        {
                            continue;
                        }
                    }

                    // 创建显示区域
                    Panel childpanel = new Panel();

                    // 创建标题
                    nIndex = 0;
                    // Header block: the module index, the four column titles and a separator line,
                    // placed above row 0 using nStartY minus fixed offsets.
                    Label lbIntro = new Label();
                    // The index is one-based. For example, i = 0 with 7 modules reads "[ 1/7 ]".
                    string sIntro = string.Format("区块序号  [ {0}/{1} ]", (i + 1), nCount);
                    lbIntro.Text = sIntro;
                    lbIntro.AutoSize = true;
                    lbIntro.Location = new Point(nStartX + 20, nStartY - 60);
                    childpanel.Controls.Add(lbIntro);
                    Label lbTitle1 = new Label();
                    lbTitle1.Text = strHeader[0];
                    lbTitle1.AutoSize = true;
                    lbTitle1.Location = new Point(nStartX + 20, nStartY - 40);
                    childpanel.Controls.Add(lbTitle1);
                    Label lbTitle2 = new Label();
                    lbTitle2.Text = strHeader[1];
                    lbTitle2.AutoSize = true;
                    lbTitle2.Location = new Point(nStartX + 200, nStartY - 40);
                    childpanel.Controls.Add(lbTitle2);
                    Label lbTitle3 = new Label();
                    lbTitle3.Text = strHeader[2];
                    lbTitle3.AutoSize = true;
                    lbTitle3.Location = new Point(nStartX + 325, nStartY - 40);
                    childpanel.Controls.Add(lbTitle3);
                    Label lbTitle4 = new Label();
                    lbTitle4.Text = strHeader[3];
                    lbTitle4.AutoSize = true;
                    lbTitle4.Location = new Point(nStartX + 450, nStartY - 40);
                    childpanel.Controls.Add(lbTitle4);
                    Label lbSplit1 = new Label();
                    lbSplit1.Text = "================================================================================";
                    lbSplit1.AutoSize = true;
                    lbSplit1.Location = new Point(nStartX + 20, nStartY - 25);
                    childpanel.Controls.Add(lbSplit1);

                    // 区块名信息
                    Label lbSectionName = new Label();
                    lbSectionName.Text = "区块名：";
                    lbSectionName.AutoSize = true;
                    // Row 0 holds the module names from both files. The x positions 20, 200, 325
                    // and 450 line up with the column titles above.
                    lbSectionName.Location = new Point(nStartX + 20, nStartY + 22 * nIndex);
                    childpanel.Controls.Add(lbSectionName);
                    TextBox tbSectionName1 = new TextBox();
                    tbSectionName1.ReadOnly = CommonClass.bIsReadOnly;
                    tbSectionName1.Text = strName1;
                    tbSectionName1.Location = new Point(nStartX + 200, nStartY + 22 * nIndex);
                    childpanel.Controls.Add(tbSectionName1);
                    TextBox tbSectionName2 = new TextBox();
                    tbSectionName2.ReadOnly = CommonClass.bIsReadOnly;
                    tbSectionName2.Text = strName2;
                    tbSectionName2.Location = new Point(nStartX + 325, nStartY + 22 * nIndex);
                    childpanel.Controls.Add(tbSectionName2);
                    PictureBox picTotalResult = new PictureBox();
                    picTotalResult.Width = 35;
                    picTotalResult.Height = 24;
                    picTotalResult.Location = new Point(nStartX + 450, nStartY + 22 * nIndex);
                    picTotalResult.SizeMode = PictureBoxSizeMode.StretchImage;
                    Bitmap bitmap_Result = CommonClass.g_Bitmap_Picture_NotEqual;
                    // The module-level picture compares only the names, not the IAT contents.
                    if (String.Equals(strName1, strName2))
                    {
                        bitmap_Result = CommonClass.g_Bitmap_Picture_Equal;
                    }
                    picTotalResult.Image = bitmap_Result;
                    childpanel.Controls.Add(picTotalResult);
                    // The name row and the dashed separator each take one row index, so the IAT
                    // rows start at nIndex 2.
                    nIndex++;

                    Label lbSplit2 = new Label();
                    lbSplit2.Text = "- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ";
                    lbSplit2.AutoSize = true;
                    lbSplit2.Location = new Point(nStartX + 20, nStartY + 22 * nIndex);
                    childpanel.Controls.Add(lbSplit2);

                    nIndex++;
                    // One row per IAT entry up to the longer list, showing the entry's one-based
                    // position over the row count, such as "2/5".
                    for (int j = 0; j < nMaxNumber; ++j)
                    {
                        Label lbRowCount = new Label();
                        lbRowCount.Text = string.Format("{0}/{1}", (j + 1), nMaxNumber);
                        lbRowCount.AutoSize = true;
                        lbRowCount.Location = new Point(nStartX + 20, nStartY + 22 * nIndex);
                        childpanel.Controls.Add(lbRowCount);

                        string strEIP1 = "-";
                        if (j < nCountOFAPI1 && IntPtr_IAT1 != IntPtr.Zero)
                        {
                            // Reads the j-th entry at IAT + j*4 and formats AddressOfData as 8
                            // uppercase hex digits, such as "0x0040A1B2".
                            IMAGE_THUNK_DATA ThunkData1 = (IMAGE_THUNK_DATA)Marshal.PtrToStructure(IntPtr.Add(IntPtr_IAT1, j * 4), typeof(IMAGE_THUNK_DATA));
                            strEIP1 = string.Format("0x{0:X8}", ThunkData1.AddressOfData);
                        }

                        string strEIP2 = "-";
                        if (j < nCountOFAPI2 && IntPtr_IAT2 != IntPtr.Zero)
                        {
                            IMAGE_THUNK_DATA ThunkData2 = (IMAGE_THUNK_DATA)Marshal.PtrToStructure(IntPtr.Add(IntPtr_IAT2, j * 4), typeof(IMAGE_THUNK_DATA));
                            strEIP2 = string.Format("0x{0:X8}", ThunkData2.AddressOfData);
                        }

                        Bitmap bitmap_RowResult = CommonClass.g_Bitmap_Picture_NotEqual;
                        // Compares the formatted strings, so an entry against "-" is not equal,
                        // and "-" against "-" counts as equal.
                        if (String.Equals(strEIP1, strEIP2))
                        {
                            bitmap_RowResult = CommonClass.g_Bitmap_Picture_Equal;
                        }

                        TextBox tb1 = new TextBox();
                        tb1.ReadOnly = CommonClass.bIsReadOnly;
                        tb1.Text = strEIP1;
                        tb1.Location = new Point(nStartX + 200, nStartY + 22 * nIndex);
                        childpanel.Controls.Add(tb1);
                        TextBox tb2 = new TextBox();
                        tb2.ReadOnly = CommonClass.bIsReadOnly;
                        tb2.Text = strEIP2;
                        tb2.Location = new Point(nStartX + 325, nStartY + 22 * nIndex);
                        childpanel.Controls.Add(tb2);

                        PictureBox pictureBox = new PictureBox();
                        pictureBox.Width = 35;
                        pictureBox.Height = 24;
                        pictureBox.Location = new Point(nStartX + 450, nStartY + 22 * nIndex);
                        pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
                        pictureBox.Image = bitmap_RowResult;
                        childpanel.Controls.Add(pictureBox);

                        nIndex++;
                    }
                    
                    childpanel.BackColor = CommonClass.UniformBackgroundPanelColor;
                    childpanel.Width = 510;
                    // Height covers the header offset plus one more row than was used. For
                    // example, a module with 2 entries ends with nIndex 4, which gives 90 + 5*22 =
                    // 200 pixels.
                    childpanel.Height = nStartY + (nIndex + 1) * 22;
                    childpanel.Location = new Point(nStartX + 50, posy);
                    // Moves the next panel below this one with a 20-pixel gap. Because posy starts
                    // at 20 on each call, the panel must be cleared before a rebuild.
                    posy += 20 + childpanel.Height;
                    // The panel is added through the helper, which runs the add on panel_CmpIAT's
                    // UI thread.
                    AddPanelToMainForm(childpanel);

                    // Only drawn panels reach this line, which is why nTmpCounter differs from the
                    // number of modules visited.
                    nTmpCounter++;
                }
                
                // An empty 22-pixel panel is added below the last module panel; it is added even
                // when no module panel was drawn.
                Panel splitpanel = new Panel();
                splitpanel.Width = 510;
                splitpanel.Height = 22;
                splitpanel.Location = new Point(nStartX + 50, posy);
                posy += 20;
                AddPanelToMainForm(splitpanel);
            }
            catch (Exception ex)
            {
                // Reports the failure and stops building this page.
                MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "在显示导入表导入函数地址信息时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        
        /// <summary>
        /// 输出文件到文本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Output_Click(object sender, EventArgs e)
        {
            // Lets the user pick the target file; *.txt is offered first.
            var fileDialog = new System.Windows.Forms.SaveFileDialog
            {
                Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*"
            };
            DialogResult result;
            result = fileDialog.ShowDialog();
            // Cancelling the dialog returns without reading any data or writing a file.
            if (DialogResult.OK != result)
            {
                return;
            }
            string strFileName = fileDialog.FileName;

            // Collects the whole report in memory; nothing is written until every module has been
            // processed.
            StringBuilder sb = new StringBuilder("null");
            sb.Clear();
            try
            {
                // 获取数据
                CMP_IMPORT_TABLE CmpData = GlobalResourceClass.g_CmpImportTable;
                // The same unmanaged reads as CoreInitialize. The offsets and strides here must
                // match those used there.
                SPECIAL_IMPORT_TABLE SpecialImport1 = (SPECIAL_IMPORT_TABLE)Marshal.PtrToStructure(CmpData.pSpecialImportTable1, typeof(SPECIAL_IMPORT_TABLE));
                SPECIAL_IMPORT_TABLE SpecialImport2 = (SPECIAL_IMPORT_TABLE)Marshal.PtrToStructure(CmpData.pSpecialImportTable2, typeof(SPECIAL_IMPORT_TABLE));
                EXTERN_INFO_OF_IAT ExternInfo1 = (EXTERN_INFO_OF_IAT)Marshal.PtrToStructure(SpecialImport1.pExternInfoOfIAT, typeof(EXTERN_INFO_OF_IAT));
                EXTERN_INFO_OF_IAT ExternInfo2 = (EXTERN_INFO_OF_IAT)Marshal.PtrToStructure(SpecialImport2.pExternInfoOfIAT, typeof(EXTERN_INFO_OF_IAT));

                // 用于偏移记录的成员
                int nSpecialImportTableOffset = Marshal.SizeOf(SpecialImport1) - IntPtr.Size;
                int nExternInfoOfIATOffset = Marshal.SizeOf(ExternInfo1) - IntPtr.Size;

                // 用于标识循环的次数
                int nCount = (int)SpecialImport1.dwDescriptorCount;
                if (nCount < (int)SpecialImport2.dwDescriptorCount)
                {
                    nCount = (int)SpecialImport2.dwDescriptorCount;
                }

                // 取得真实的大小
                IntPtr pStartOfImportDescriptor1 = GlobalResourceClass.g_CmpImportTable.pSpecialImportTable1 + nSpecialImportTableOffset;
                IntPtr pStartOfImportDescriptor2 = GlobalResourceClass.g_CmpImportTable.pSpecialImportTable2 + nSpecialImportTableOffset;
                IntPtr pStartOfSpecialImportDescriptor1 = SpecialImport1.pExternInfoOfIAT + nExternInfoOfIATOffset;
                IntPtr pStartOfSpecialImportDescriptor2 = SpecialImport2.pExternInfoOfIAT + nExternInfoOfIATOffset;
                
                // Unlike the display, the export covers every module from index 0, whatever the
                // current page and page size.
                for (int i = 0; i < nCount; i++)
                {
                    // 偏移地址
                    int nOffSetToImportDescriptor = i * 20;
                    int nOffSetToSpecialImportDescriptor = i * Marshal.SizeOf(typeof(SPECIAL_IMPORT_DESCRIPTOR));

                    // 存储DLL的名字信息
                    string strName1 = "-";
                    string strName2 = "-";

                    // 存储一个表中的DLL索引的数量
                    int nCountOFAPI1 = 0;
                    int nCountOFAPI2 = 0;

                    int nMaxNumber = 0;
                    int nCountForDetail = 8;
                    
                    IntPtr IntPtr_IAT1 = IntPtr.Zero;
                    IntPtr IntPtr_IAT2 = IntPtr.Zero;
                    
                    // 分别读取两个表中的数据
                    if (i < SpecialImport1.dwDescriptorCount)
                    {
                        IMAGE_IMPORT_DESCRIPTOR ImportDescriptor1 = (IMAGE_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(IntPtr.Add(pStartOfImportDescriptor1, nOffSetToImportDescriptor), typeof(IMAGE_IMPORT_DESCRIPTOR));
                        SPECIAL_IMPORT_DESCRIPTOR SpecialImportDescriptor1 = (SPECIAL_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(IntPtr.Add(pStartOfSpecialImportDescriptor1, nOffSetToSpecialImportDescriptor), typeof(SPECIAL_IMPORT_DESCRIPTOR));
                        
                        SPECIAL_DLL_NAME SpecialDllName1 = (SPECIAL_DLL_NAME)Marshal.PtrToStructure(SpecialImportDescriptor1.pSpecialDllName, typeof(SPECIAL_DLL_NAME));
                        int nSizeSpecialDllName1 = Marshal.SizeOf(SpecialDllName1) - IntPtr.Size;
                        IntPtr szDest1 = IntPtr.Add(SpecialImportDescriptor1.pSpecialDllName, nSizeSpecialDllName1);
                        byte[] bytesDllName1 = new byte[SpecialDllName1.dwNameSize];
                        Marshal.Copy(szDest1, bytesDllName1, 0, (int)SpecialDllName1.dwNameSize);
                        strName1 = System.Text.Encoding.Default.GetString(bytesDllName1);
                        
                        if (SpecialImportDescriptor1.pSpecialFirstThunk != IntPtr.Zero)
                        {
                            SPECIAL_THUNK_DATA SpecialThunkData1 = (SPECIAL_THUNK_DATA)Marshal.PtrToStructure(SpecialImportDescriptor1.pSpecialFirstThunk, typeof(SPECIAL_THUNK_DATA));
                            IntPtr_IAT1 = IntPtr.Add(SpecialImportDescriptor1.pSpecialFirstThunk, nCountForDetail);
                            nCountOFAPI1 = (int)SpecialThunkData1.dwThunkDataCount;
                        }
                    }

                    if (i < SpecialImport2.dwDescriptorCount)
                    {
                        IMAGE_IMPORT_DESCRIPTOR ImportDescriptor2 = (IMAGE_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(IntPtr.Add(pStartOfImportDescriptor2, nOffSetToImportDescriptor), typeof(IMAGE_IMPORT_DESCRIPTOR));
                        SPECIAL_IMPORT_DESCRIPTOR SpecialImportDescriptor2 = (SPECIAL_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(IntPtr.Add(pStartOfSpecialImportDescriptor2, nOffSetToSpecialImportDescriptor), typeof(SPECIAL_IMPORT_DESCRIPTOR));

                        SPECIAL_DLL_NAME SpecialDllName2 = (SPECIAL_DLL_NAME)Marshal.PtrToStructure(SpecialImportDescriptor2.pSpecialDllName, typeof(SPECIAL_DLL_NAME));
                        int nSizeSpecialDllName2 = Marshal.SizeOf(SpecialDllName2) - IntPtr.Size;
                        IntPtr szDest2 = IntPtr.Add(SpecialImportDescriptor2.pSpecialDllName, nSizeSpecialDllName2);
                        byte[] bytesDllName2 = new byte[SpecialDllName2.dwNameSize];
                        Marshal.Copy(szDest2, bytesDllName2, 0, (int)SpecialDllName2.dwNameSize);
                        strName2 = System.Text.Encoding.Default.GetString(bytesDllName2);

                        if (SpecialImportDescriptor2.pSpecialFirstThunk != IntPtr.Zero)
                        {
                            SPECIAL_THUNK_DATA SpecialThunkData2 = (SPECIAL_THUNK_DATA)Marshal.PtrToStructure(SpecialImportDescriptor2.pSpecialFirstThunk, typeof(SPECIAL_THUNK_DATA));
                            IntPtr_IAT2 = IntPtr.Add(SpecialImportDescriptor2.pSpecialFirstThunk, nCountForDetail);
                            nCountOFAPI2 = (int)SpecialThunkData2.dwThunkDataCount;
                        }
                    }

                    // 取得最大的一个
                    nMaxNumber = nCountOFAPI1;
                    if (nCountOFAPI1 < nCountOFAPI2)
                    {
                        nMaxNumber = nCountOFAPI2;
                    }

                    // 对这第i组的DLL名称进行比较
                    if (String.Equals(strName1, strName2))
                    {
                        // The same skip rule as on screen, so the file follows the current display
                        // mode: in differences-only mode, modules with result 2 are left out.
                        uint nRet = ImportDllClass.CompareStringInBytesEx(IntPtr_IAT1, (uint)(nCountOFAPI1 * 4), IntPtr_IAT2, (uint)(nCountOFAPI2 * 4));
                        if (2u == nRet && this.g_nShow == 0)
                        {
                            continue;
                        }
                    }

                    string strIntro = string.Format("区块序号  [ {0}/{1} ]", (i + 1), nCount);
                    // strFormat pads four left-aligned columns to widths 10, 15, 15 and 10. Longer
                    // values are not cut off, so they push the later columns to the right.
                    string strIntro2 = string.Format(this.strFormat, strIntro, "", "", "");
                    sb.Append(strIntro2);
                    string strOrder = string.Format(this.strFormat, strHeaderPro[0], strHeaderPro[1], strHeaderPro[2], strHeaderPro[3]);
                    sb.Append(strOrder);
                    string strOrder2 = "====================================================\r\n";
                    sb.Append(strOrder2);
                    string strOrder3 = "Section: ";
                    string strResult = "NOT EQUAL";
                    // As on screen, the module result compares only the names.
                    if (String.Equals(strName1, strName2))
                    {
                        strResult = "EQUAL";
                    }
                    string strSectionName = string.Format(this.strFormat, strOrder3, strName1, strName2, strResult);
                    sb.Append(strSectionName);
                    string strSplit1 = "- - - - - - - - - - - - - - - - - - - - - - - - - \r\n";
                    sb.Append(strSplit1);

                    for (int j = 0; j < nMaxNumber; ++j)
                    {
                        // 对应的序号
                        string strID = string.Format("{0}/{1}", (j + 1), nMaxNumber);

                        string strEIP1 = "-";
                        // Entries are read at the same 4-byte stride as on screen; a missing side
                        // prints "-".
                        if (j < nCountOFAPI1 && IntPtr_IAT1 != IntPtr.Zero)
                        {
                            IMAGE_THUNK_DATA ThunkData1 = (IMAGE_THUNK_DATA)Marshal.PtrToStructure(IntPtr.Add(IntPtr_IAT1, j * 4), typeof(IMAGE_THUNK_DATA));
                            strEIP1 = string.Format("0x{0:X8}", ThunkData1.AddressOfData);
                        }

                        string strEIP2 = "-";
                        if (j < nCountOFAPI2 && IntPtr_IAT2 != IntPtr.Zero)
                        {
                            IMAGE_THUNK_DATA ThunkData2 = (IMAGE_THUNK_DATA)Marshal.PtrToStructure(IntPtr.Add(IntPtr_IAT2, j * 4), typeof(IMAGE_THUNK_DATA));
                            strEIP2 = string.Format("0x{0:X8}", ThunkData2.AddressOfData);
                        }
                        // The row result compares the formatted strings, so "-" against a value is
                        // NOT EQUAL.
                        string strRowResult = "NOT EQUAL";
                        if (String.Equals(strEIP1, strEIP2))
                        {
                            strRowResult = "EQUAL";
                        }
                        string strEachFunction = string.Format(this.strFormat, strID, strEIP1, strEIP2, strRowResult);
                        sb.Append(strEachFunction);
                    }
                    // A blank line separates one module's block from the next.
                    sb.Append("\r\n\r\n");
                }
                // WriteAllText replaces any existing file. A failure earlier in the loop leaves
                // the target untouched, because nothing has been written yet.
                File.WriteAllText(strFileName, sb.ToString());
            }
            catch (Exception ex)
            {
                // Any read or write error ends the export with a message box.
                MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "在保存导入表的导入函数地址信息时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// 安全地向窗体添加控件
        /// </summary>
        /// <param name="ChildPanel"></param>
        private void AddPanelToMainForm(Panel ChildPanel)
        {
            try
            {
                // On the UI thread the panel is added directly.
                if (!panel_CmpIAT.InvokeRequired)
                {
                    panel_CmpIAT.Controls.Add(ChildPanel);
                }
                else
                {
                    // From another thread the method re-invokes itself through Invoke, which
                    // blocks until the UI thread has added the panel.
                    AddPanelToMainFormDelegate ac = new AddPanelToMainFormDelegate(AddPanelToMainForm);
                    panel_CmpIAT.Invoke(ac, new object[] { ChildPanel });
                }
            }
            catch (Exception ex)
            {
                // A failure to add a panel is reported, and CoreInitialize then goes on to the
                // next module.
                MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "向窗体中添加控件时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// 经由菜单项退出这个窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {
            // Closing the form runs Dispose, which releases the designer components.
            this.Close();
        }

        /// <summary>
        /// 显示全部信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_ShowAll_Click(object sender, EventArgs e)
        {
            // Returns when already in show-all mode, so the panel is not rebuilt for nothing.
            if (1 == g_nShow)
            {
                return;
            }

            // CoreInitialize only adds panels, so old ones must be removed first or they would
            // pile up.
            CommonClass.ClearControls(panel_CmpIAT);
            // The start module is kept, so the new mode begins from the same module.
            g_nShow = 1;
            CoreInitialize();
        }

        /// <summary>
        /// 只显示不同的部位
        /// </summary>
        private void ToolStripMenuItem_ShowDifference_Click(object sender, EventArgs e)
        {
            // Already in differences-only mode, so there is nothing to rebuild.
            if (g_nShow == 0)
            {
                return;
            }

            CommonClass.ClearControls(panel_CmpIAT);
            // 0 selects differences-only mode, which both CoreInitialize and the export check.
            g_nShow = 0;
            CoreInitialize();
        }
        
        /// <summary>
        /// 菜单项 - 1个模块/页
        /// </summary>
        private void ToolStripMenuItem_Page1_Click(object sender, EventArgs e)
        {
            // Each page-size handler returns early when that size is already active.
            if (1 == this.g_nPageSize)
            {
                return;
            }

            CommonClass.ClearControls(panel_CmpIAT);
            // The menu caption shows the chosen size, taken from strPageTitle.
            this.ToolStripMenuItem_PageOption.Text = this.strPageTitle[0];
            // The start module is not reset, so the resized page begins at the same module.
            this.g_nPageSize = 1;
            this.CoreInitialize();
        }

        /// <summary>
        /// 菜单项 - 2个模块/页
        /// </summary>
        private void ToolStripMenuItem_Page2_Click(object sender, EventArgs e)
        {
            if (2 == this.g_nPageSize)
            {
                return;
            }

            CommonClass.ClearControls(panel_CmpIAT);
            this.ToolStripMenuItem_PageOption.Text = this.strPageTitle[1];
            // Clearing the panel must come before this rebuild, for the same reason as in the
            // show-mode handlers.
            g_nPageSize = 2;
            this.CoreInitialize();
        }

        /// <summary>
        /// 菜单项 - 3个模块/页
        /// </summary>
        private void ToolStripMenuItem_Page3_Click(object sender, EventArgs e)
        {
            if (3 == this.g_nPageSize)
            {
                return;
            }

            CommonClass.ClearControls(panel_CmpIAT);
            this.ToolStripMenuItem_PageOption.Text = this.strPageTitle[2];
            // With 3 per page, the loop stops once it has drawn 3 panels.
            g_nPageSize = 3;
            this.CoreInitialize();
        }

        /// <summary>
        /// 菜单项 - 5个模块/页
        /// </summary>
        private void ToolStripMenuItem_Page5_Click(object sender, EventArgs e)
        {
            if (5 == this.g_nPageSize)
            {
                return;
            }
            
            CommonClass.ClearControls(panel_CmpIAT);
            this.ToolStripMenuItem_PageOption.Text = this.strPageTitle[3];
            // The next CoreInitialize draws up to 5 panels, starting from the current start
            // module.
            this.g_nPageSize = 5;
            this.CoreInitialize();
        }

        // 菜单 - 下一页
        private void ToolStripMenuItem_NextPage_Click(object sender, EventArgs e)
        {
            // The panel is cleared even when the start does not move, so the same page is drawn
            // again.
            CommonClass.ClearControls(panel_CmpIAT);
            // The start only moves forward if a module follows the last one this page reached.
            // Otherwise the same page is rebuilt.
            if (this.g_nNextPage < this.g_nMaxCount)
            {
                // Jumps to the first module the last page did not reach, not to start plus page
                // size.
                this.g_nCurrentPage = this.g_nNextPage;
            }
            // Rebuilding also sets a new g_nNextPage for the following NextPage click.
            this.CoreInitialize();
        }

        // 菜单 - 上一页
        private void ToolStripMenuItem_PrePage_Click(object sender, EventArgs e)
        {
            CommonClass.ClearControls(panel_CmpIAT);
            // Steps back by the page size counted in modules. In differences-only mode this may
            // not land on the previous page's start; for example, start 4 with size 3 gives 1.
            this.g_nCurrentPage -= this.g_nPageSize;
            if (this.g_nCurrentPage < 0)
            {
                // Clamps to the first module so the start never goes below 0.
                this.g_nCurrentPage = 0;
            }
            // Rebuilds the page from the new start module.
            this.CoreInitialize();
        }

        /// <summary>
        /// 菜单 - 跳转到
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Goto_Click(object sender, EventArgs e)
        {
            // Holds the zero-based module index the user asks for.
            int nResult = -1;
            try
            {
                Point point = this.DesktopLocation;
                // The dialog is given this form's position and size so it can place itself
                // relative to the form.
                GotoPageForm gotoPageForm = new GotoPageForm(point, this.Width, this.Height);
                // The dialog is modal, so its value is read only after it closes.
                gotoPageForm.ShowDialog();
                // The value is read before Dispose, since it comes from the dialog object.
                string strResult = gotoPageForm.GetValue();
                gotoPageForm.Dispose();

                // An empty or null value means nothing was entered, and the page is left as it is.
                if (String.IsNullOrEmpty(strResult))
                {
                    return;
                }
                // Converts the one-based number to a module index. Non-numeric input makes
                // int.Parse throw, which the catch below reports.
                nResult = int.Parse(strResult) - 1;
                // Checks the range against the module count. For example, with 7 modules, input 8
                // gives index 7, which is rejected.
                if (nResult < 0 || nResult >= this.g_nMaxCount)
                {
                    MessageBox.Show(null, "跳转页码不合法，请输入正确的页码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                
                // The chosen module becomes the start of the page.
                this.g_nCurrentPage = nResult;
                CommonClass.ClearControls(panel_CmpIAT);
                this.CoreInitialize();
            }
            catch (Exception ex)
            {
                // Reports parse errors and any other failure during the jump.
                MessageBox.Show(null, "错误信息：" + ex.Message, "获取跳转目标页时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        // VS自动添加的内容
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container when it exists, then lets the base Form
            // dispose its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // VS生成界面自动生成的，只能在这里调整界面
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ToolStripMenuItem_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Option1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Output = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Option2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ShowAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ShowDifference = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Goto = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_NextPage = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_PageOption = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Page1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Page2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Page3 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Page5 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_PrePage = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_CmpIAT = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatus_lbText = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Silver;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Menu,
            this.ToolStripMenuItem_Option1,
            this.ToolStripMenuItem_Option2,
            this.ToolStripMenuItem_Goto,
            this.ToolStripMenuItem_NextPage,
            this.ToolStripMenuItem_PageOption,
            this.ToolStripMenuItem_PrePage});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(621, 25);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ToolStripMenuItem_Menu
            // 
            this.ToolStripMenuItem_Menu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Exit});
            this.ToolStripMenuItem_Menu.Name = "ToolStripMenuItem_Menu";
            this.ToolStripMenuItem_Menu.Size = new System.Drawing.Size(44, 21);
            this.ToolStripMenuItem_Menu.Text = "菜单";
            // 
            // ToolStripMenuItem_Exit
            // 
            this.ToolStripMenuItem_Exit.Name = "ToolStripMenuItem_Exit";
            this.ToolStripMenuItem_Exit.Size = new System.Drawing.Size(100, 22);
            this.ToolStripMenuItem_Exit.Text = "退出";
            this.ToolStripMenuItem_Exit.Click += new System.EventHandler(this.ToolStripMenuItem_Exit_Click);
            // 
            // ToolStripMenuItem_Option1
            // 
            this.ToolStripMenuItem_Option1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Output});
            this.ToolStripMenuItem_Option1.Name = "ToolStripMenuItem_Option1";
            this.ToolStripMenuItem_Option1.Size = new System.Drawing.Size(51, 21);
            this.ToolStripMenuItem_Option1.Text = "选项1";
            // 
            // ToolStripMenuItem_Output
            // 
            this.ToolStripMenuItem_Output.Name = "ToolStripMenuItem_Output";
            this.ToolStripMenuItem_Output.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_Output.Text = "输出到文本";
            this.ToolStripMenuItem_Output.Click += new System.EventHandler(this.ToolStripMenuItem_Output_Click);
            // 
            // ToolStripMenuItem_Option2
            // 
            this.ToolStripMenuItem_Option2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_ShowAll,
            this.ToolStripMenuItem_ShowDifference});
            this.ToolStripMenuItem_Option2.Name = "ToolStripMenuItem_Option2";
            this.ToolStripMenuItem_Option2.Size = new System.Drawing.Size(51, 21);
            this.ToolStripMenuItem_Option2.Text = "选项2";
            // 
            // ToolStripMenuItem_ShowAll
            // 
            this.ToolStripMenuItem_ShowAll.Name = "ToolStripMenuItem_ShowAll";
            this.ToolStripMenuItem_ShowAll.Size = new System.Drawing.Size(160, 22);
            this.ToolStripMenuItem_ShowAll.Text = "显示全部信息";
            this.ToolStripMenuItem_ShowAll.Click += new System.EventHandler(this.ToolStripMenuItem_ShowAll_Click);
            // 
            // ToolStripMenuItem_ShowDifference
            // 
            this.ToolStripMenuItem_ShowDifference.Name = "ToolStripMenuItem_ShowDifference";
            this.ToolStripMenuItem_ShowDifference.Size = new System.Drawing.Size(160, 22);
            this.ToolStripMenuItem_ShowDifference.Text = "只显示不同信息";
            this.ToolStripMenuItem_ShowDifference.Click += new System.EventHandler(this.ToolStripMenuItem_ShowDifference_Click);
            // 
            // ToolStripMenuItem_Goto
            // 
            this.ToolStripMenuItem_Goto.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ToolStripMenuItem_Goto.Name = "ToolStripMenuItem_Goto";
            this.ToolStripMenuItem_Goto.Size = new System.Drawing.Size(56, 21);
            this.ToolStripMenuItem_Goto.Text = "跳转到";
            this.ToolStripMenuItem_Goto.Click += new System.EventHandler(this.ToolStripMenuItem_Goto_Click);
            // 
            // ToolStripMenuItem_NextPage
            // 
            this.ToolStripMenuItem_NextPage.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ToolStripMenuItem_NextPage.Name = "ToolStripMenuItem_NextPage";
            this.ToolStripMenuItem_NextPage.Size = new System.Drawing.Size(56, 21);
            this.ToolStripMenuItem_NextPage.Text = "下一页";
            this.ToolStripMenuItem_NextPage.Click += new System.EventHandler(this.ToolStripMenuItem_NextPage_Click);
            // 
            // ToolStripMenuItem_PageOption
            // 
            this.ToolStripMenuItem_PageOption.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ToolStripMenuItem_PageOption.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Page1,
            this.ToolStripMenuItem_Page2,
            this.ToolStripMenuItem_Page3,
            this.ToolStripMenuItem_Page5});
            this.ToolStripMenuItem_PageOption.Name = "ToolStripMenuItem_PageOption";
            this.ToolStripMenuItem_PageOption.Size = new System.Drawing.Size(56, 21);
            this.ToolStripMenuItem_PageOption.Text = "1块/页";
            // 
            // ToolStripMenuItem_Page1
            // 
            this.ToolStripMenuItem_Page1.Name = "ToolStripMenuItem_Page1";
            this.ToolStripMenuItem_Page1.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_Page1.Text = "1个模块/页";
            this.ToolStripMenuItem_Page1.Click += new System.EventHandler(this.ToolStripMenuItem_Page1_Click);
            // 
            // ToolStripMenuItem_Page2
            // 
            this.ToolStripMenuItem_Page2.Name = "ToolStripMenuItem_Page2";
            this.ToolStripMenuItem_Page2.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_Page2.Text = "2个模块/页";
            this.ToolStripMenuItem_Page2.Click += new System.EventHandler(this.ToolStripMenuItem_Page2_Click);
            // 
            // ToolStripMenuItem_Page3
            // 
            this.ToolStripMenuItem_Page3.Name = "ToolStripMenuItem_Page3";
            this.ToolStripMenuItem_Page3.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_Page3.Text = "3个模块/页";
            this.ToolStripMenuItem_Page3.Click += new System.EventHandler(this.ToolStripMenuItem_Page3_Click);
            // 
            // ToolStripMenuItem_Page5
            // 
            this.ToolStripMenuItem_Page5.Name = "ToolStripMenuItem_Page5";
            this.ToolStripMenuItem_Page5.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_Page5.Text = "5个模块/页";
            this.ToolStripMenuItem_Page5.Click += new System.EventHandler(this.ToolStripMenuItem_Page5_Click);
            // 
            // ToolStripMenuItem_PrePage
            // 
            this.ToolStripMenuItem_PrePage.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ToolStripMenuItem_PrePage.Name = "ToolStripMenuItem_PrePage";
            this.ToolStripMenuItem_PrePage.Size = new System.Drawing.Size(56, 21);
            this.ToolStripMenuItem_PrePage.Text = "上一页";
            this.ToolStripMenuItem_PrePage.Click += new System.EventHandler(this.ToolStripMenuItem_PrePage_Click);
            // 
            // panel_CmpIAT
            // 
            this.panel_CmpIAT.AutoScroll = true;
            this.panel_CmpIAT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_CmpIAT.Location = new System.Drawing.Point(0, 25);
            this.panel_CmpIAT.Name = "panel_CmpIAT";
            this.panel_CmpIAT.Size = new System.Drawing.Size(621, 329);
            this.panel_CmpIAT.TabIndex = 3;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatus_lbText});
            this.statusStrip1.Location = new System.Drawing.Point(0, 332);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(621, 22);
            this.statusStrip1.TabIndex = 30;
            this.statusStrip1.Text = "状态栏";
            // 
            // toolStripStatus_lbText
            // 
            this.toolStripStatus_lbText.Name = "toolStripStatus_lbText";
            this.toolStripStatus_lbText.Size = new System.Drawing.Size(68, 17);
            this.toolStripStatus_lbText.Text = "比较的文件";
            // 
            // CmpImport_IAT_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(621, 354);
            this.Controls.Add(this.panel_CmpIAT);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "CmpImport_IAT_Form";
            this.Text = "比较导入函数地址表(IAT)";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
