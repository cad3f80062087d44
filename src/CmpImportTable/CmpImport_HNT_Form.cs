/*
 * Shows the import descriptors of two files side by side, one block at a time, and marks each DLL
 * name and each thunk entry value as equal or not equal; the same comparison can also be written
 * to a text file. CoreInitialize and the export handler read the same unmanaged structures through
 * GlobalResourceClass.g_CmpImportTable with Marshal.PtrToStructure. They walk from each table
 * header to its standard and special descriptors, then to the name record and the thunk array.
 * Three fields decide which blocks are drawn: g_nCurrentPage is the first block index, g_nPageSize
 * is how many drawn blocks fill a page, and g_nShow says whether identical blocks are skipped.
 * CoreInitialize only adds panels and never removes them, so every handler that redraws clears
 * panel_CmpHNT before calling it again.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using BiShe.GlobalResource;
using BiShe.Common;
using BiShe.ImportDll;
using BiShe.GotoPage;

namespace BiShe.CmpImportTable
{
    /// <summary>
    /// 比较导入函数序号/名字的地址表内容
    /// (逐项比较方式)
    /// </summary>
    public partial class CmpImport_HNT_Form : Form
    {
        #region 变量及初始化

        private int g_nVersion = CommonClass.bIsProfessional;       //	判断版本，专业版则不显示部分内容
        /// <summary>
        /// Both the on-screen view and the text export read this flag, so a saved file lists only
        /// the blocks the current mode would draw.
        /// </summary>
        private int g_nShow = CommonClass.bIsShowAll;               //  0 = 只显示不同, 1 = 比较全部信息
        /// <summary>
        /// Counts drawn blocks, not blocks the loop passed over. The page-size menu items set it to
        /// 1, 2, 3 or 5, and it starts at 1.
        /// </summary>
        private int g_nPageSize = 1;                                //  每页显示几块
        /// <summary>
        /// Despite the name, this holds a block index, not a page number. CoreInitialize starts its
        /// loop here, NextPage moves it to g_nNextPage, PrePage steps it back by g_nPageSize, and
        /// Goto sets it to the entered number minus one.
        /// </summary>
        private int g_nCurrentPage = 0;                             //  当前页  
        /// <summary>
        /// Set by CoreInitialize to the larger of the two descriptor counts. It stays 0 until that
        /// first run, and NextPage and Goto use it as their upper bound.
        /// </summary>
        private int g_nMaxCount = 0;                                //  最多有几片
        /// <summary>
        /// Reset to the full block count on every draw and lowered to the first block not reached
        /// once a page fills. If it still equals g_nMaxCount after a draw, NextPage has no further
        /// block to move to.
        /// </summary>
        private int g_nNextPage = 0;                                //  下一页的第一块

        //  每页显示几块
        string[] strPageTitle = { "1块/页", "2块/页", "3块/页", "5块/页" };
        //  导出文本模板
        string strFormat = "{0, -10}{1, -15}{2, -15}{3, -10}\r\n";
        //  列表头内容
        string[] strHeader = { "序号", "原始文件", "目标文件", "比较结果" };
        /// <summary>
        /// English counterparts of strHeader. The text export writes these, while the on-screen
        /// header labels use strHeader.
        /// </summary>
        string[] strHeaderPro = { "Order", "SourceFile", "DestFile", "Result" };

        /// <summary>
        /// 构造函数
        /// </summary>
        public CmpImport_HNT_Form()
        {
            // The designer controls are built first, so the menu, status strip and panel exist
            // before the lines below restyle them. CoreInitialize runs last, so the form opens
            // showing block 0 with one block per page.
            this.InitializeComponent();

            //  设置菜单栏背景色
            this.menuStrip1.BackColor = CommonClass.MenuBackgroundColor;

            //  设置窗体大小
            this.Width = 638;
            this.Height = 422;

            //  设置状态栏
            this.statusStrip1.BackColor = Color.DarkGray;
            // The status label shows a shared title from CommonClass in place of the designer's
            // text.
            this.toolStripStatus_lbText.Text = CommonClass.g_ExternTitle;

            this.Icon = CommonClass.g_Icon_ChildIcon;

            //  加载核心数据
            this.CoreInitialize();
        }

        #endregion

        #region 加载核心信息

        /// <summary>
        /// 加载核心数据
        /// </summary>
        public void CoreInitialize()
        {
            // Vertical baseline inside each block panel. The title sits at 30, the header row at
            // 50 and the rule line at 65, and content rows start at 90 and are spaced 22 pixels
            // apart.
            int   nPosition = 90;
            // Top of the next block panel inside panel_CmpHNT. It starts at 20 and grows by each
            // panel's height plus a 20-pixel gap.
            int   nPanelPosition = 20;
            // Any failure while reading the unmanaged data or building controls ends the draw with
            // a message box. Panels added before the failure stay on screen.
            try
            {
                //  取结构体
                CMP_IMPORT_TABLE cmpImportTable = GlobalResourceClass.g_CmpImportTable;

                //  比较的导入表
                SPECIAL_IMPORT_TABLE importTab1;
                // g_CmpImportTable holds the two table addresses. Each is read as a
                // SPECIAL_IMPORT_TABLE header, whose descriptor count and extern-info pointer
                // drive everything below.
                importTab1 = (SPECIAL_IMPORT_TABLE)Marshal.PtrToStructure(cmpImportTable.pSpecialImportTable1,
                    typeof(SPECIAL_IMPORT_TABLE));

                SPECIAL_IMPORT_TABLE importTab2;
                importTab2 = (SPECIAL_IMPORT_TABLE)Marshal.PtrToStructure(cmpImportTable.pSpecialImportTable2,
                    typeof(SPECIAL_IMPORT_TABLE));

                //	计算偏移
                int offset1 = Marshal.SizeOf(importTab1) - IntPtr.Size;
                // The standard descriptor array is read from the header's address plus the
                // header's marshaled size minus one pointer width. With a 24-byte header and
                // 8-byte pointers, reading starts 16 bytes in.
                int offset2 = Marshal.SizeOf(importTab2) - IntPtr.Size;

                EXTERN_INFO_OF_IAT externInfoIAT1;
                // These extern-info records are read only so that their marshaled sizes can set
                // offset3 and offset4 below.
                externInfoIAT1 = (EXTERN_INFO_OF_IAT)Marshal.PtrToStructure(importTab1.pExternInfoOfIAT, typeof(EXTERN_INFO_OF_IAT));

                EXTERN_INFO_OF_IAT externInfoIAT2;
                externInfoIAT2 = (EXTERN_INFO_OF_IAT)Marshal.PtrToStructure(importTab2.pExternInfoOfIAT, typeof(EXTERN_INFO_OF_IAT));

                /*-----------------------------------------------------------------------------------------------*/
                
                int offset3 = Marshal.SizeOf(externInfoIAT1) - IntPtr.Size;
                // The special descriptors start the same way after the extern-info record: its
                // marshaled size minus one pointer width past pExternInfoOfIAT.
                int offset4 = Marshal.SizeOf(externInfoIAT2) - IntPtr.Size;

                //  计算原始文件和目标文件的区域
                uint clNum = importTab1.dwDescriptorCount;
                // Blocks run up to the larger count, so a block present in only one file still
                // gets a panel. With counts 5 and 7, blocks 6 and 7 show "-" on the source side.
                if (clNum < importTab2.dwDescriptorCount)
                {
                    clNum = importTab2.dwDescriptorCount;
                }

                //  计算偏移
                IntPtr pStartOfImportDescriptor1 = cmpImportTable.pSpecialImportTable1 + offset1;
                IntPtr pStartOfImportDescriptor2 = cmpImportTable.pSpecialImportTable2 + offset2;
                IntPtr pStartOfSpecialImportDescriptor1 = importTab1.pExternInfoOfIAT + offset3;
                // These four start addresses are fixed for the whole draw. Each block below is
                // reached by adding its own index times a record size.
                IntPtr pStartOfSpecialImportDescriptor2 = importTab2.pExternInfoOfIAT + offset4;

                /*-----------------------------------------------------------------------------------------------*/

                //  页数
                int clPageSize = 0;
                // g_nMaxCount uses the combined count, so Goto accepts any block number from 1 up
                // to this value.
                g_nMaxCount = (int)clNum;
                g_nNextPage = (int)clNum;

                //  创建本页面的异常列表
                for (int i = g_nCurrentPage; i < clNum; i++)
                {
                    // Blocks skipped by the difference filter are not counted, so a page fills up
                    // with later blocks until g_nPageSize blocks have been drawn. The next page
                    // starts at the first block not reached.
                    if ((clPageSize >= g_nPageSize))
                    {
                        g_nNextPage = i;
                        break;
                    }

                    //  计算偏移
                    int nOffset1 = i * 20;
                    // Each special descriptor record takes Marshal.SizeOf(SPECIAL_IMPORT_DESCRIPTOR)
                    // bytes, so block 3 starts at three times that size.
                    int nOffset2 = i * Marshal.SizeOf(typeof(SPECIAL_IMPORT_DESCRIPTOR));

                    //  文件
                    string strImport1 = "-";
                    // "-" stays when a file has no descriptor at this index. The name comparison
                    // below then compares it against the other file's name.
                    string strImport2 = "-";

                    int thunkDataNum1   = 0;            //  文件1
                    // These stay 0 when a file lacks the block or its original-first-thunk pointer
                    // is null, so that side adds no entry rows.
                    int thunkDataNum2   = 0;            //  文件2

                    int cIAT            = 0;            //  最大函数个数
                    // Fixed byte distance from the start of a special thunk record to its first
                    // entry. offset_1 and offset_2 are built from it.
                    int nWhich          = 8;

                    SPECIAL_THUNK_DATA sThunk1, sThunk2;

                    IntPtr offset_1     = IntPtr.Zero;
                    // IntPtr.Zero here tells the entry loop below to print "-" for that file
                    // instead of reading memory.
                    IntPtr offset_2     = IntPtr.Zero;

                    //  创建Panel容器
                    Panel ChildPanel = new Panel();

                    /*-----------------------------------------------------------------------------------------------*/

                    if (i < importTab1.dwDescriptorCount)
                    {
                        //  取导入表
                        IMAGE_IMPORT_DESCRIPTOR iid1;

                        //  取标准导入表中的一条记录
                        IntPtr ptr1 = IntPtr.Add(pStartOfImportDescriptor1, nOffset1);
                        iid1 = (IMAGE_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(ptr1, typeof(IMAGE_IMPORT_DESCRIPTOR));

                        SPECIAL_IMPORT_DESCRIPTOR specialIID1;

                        //  取特殊描述表数据中的一条记录
                        IntPtr ptr2 = IntPtr.Add(pStartOfSpecialImportDescriptor1, nOffset2);
                        // Each file's record i is read from that file's own special descriptor
                        // array. The DLL name and the thunk array are reached only through this
                        // record.
                        specialIID1 = (SPECIAL_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(ptr2, typeof(SPECIAL_IMPORT_DESCRIPTOR));

                        SPECIAL_DLL_NAME sDllName1;
                        // The name record the descriptor points to gives, in dwNameSize, how many
                        // name bytes are copied next.
                        sDllName1 = (SPECIAL_DLL_NAME)Marshal.PtrToStructure(specialIID1.pSpecialDllName, typeof(SPECIAL_DLL_NAME));

                        //	计算源字符串移动值
                        int offset11 = Marshal.SizeOf(sDllName1) - IntPtr.Size;
                        // The name bytes start just after the record's fixed part, at its
                        // marshaled size minus one pointer width. Exactly dwNameSize bytes are
                        // copied and decoded with Encoding.Default, so no terminator is searched
                        // for.
                        IntPtr pDllName1 = IntPtr.Add(specialIID1.pSpecialDllName, offset11);

                        //  取字符串
                        byte[] bDllName1 = new byte[sDllName1.dwNameSize];
                        Marshal.Copy(pDllName1, bDllName1, 0, (int)sDllName1.dwNameSize);

                        //  DLL名
                        strImport1 = System.Text.Encoding.Default.GetString(bDllName1); 

                        // A null original-first-thunk pointer leaves the count at 0 and offset_1
                        // at IntPtr.Zero. The block still shows its name, but this file adds no
                        // entry rows.
                        if (specialIID1.pSpecialOriginalFirstThunk != IntPtr.Zero)
                        {
                            sThunk1 = (SPECIAL_THUNK_DATA)Marshal.PtrToStructure(

                                specialIID1.pSpecialOriginalFirstThunk, typeof(SPECIAL_THUNK_DATA));

                            // nWhich
                            offset_1 = IntPtr.Add(specialIID1.pSpecialOriginalFirstThunk, nWhich);

                            //  导入的函数个数
                            thunkDataNum1 = (int)sThunk1.dwThunkDataCount;

                        }
                    }

                    // Same steps as above for the second file, using its own arrays, counts and
                    // pointers.
                    if (i < importTab2.dwDescriptorCount)
                    {
                        //  取导入表
                        IMAGE_IMPORT_DESCRIPTOR iid2;

                        //	从指定的内存块中取出结构体
                        IntPtr ptr1 = IntPtr.Add(pStartOfImportDescriptor2, nOffset1);
                        iid2 = (IMAGE_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(ptr1, typeof(IMAGE_IMPORT_DESCRIPTOR));

                        SPECIAL_IMPORT_DESCRIPTOR specialIID2;
                        IntPtr ptr2 = IntPtr.Add(pStartOfSpecialImportDescriptor2, nOffset2);
                        specialIID2 = (SPECIAL_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(ptr2, typeof(SPECIAL_IMPORT_DESCRIPTOR));

                        SPECIAL_DLL_NAME sDllName2;
                        // As for the first file, the name length comes from this record and not
                        // from a terminator in memory.
                        sDllName2 = (SPECIAL_DLL_NAME)Marshal.PtrToStructure(specialIID2.pSpecialDllName, typeof(SPECIAL_DLL_NAME));

                        //	计算源字符串移动值
                        int offset12 = Marshal.SizeOf(sDllName2) - IntPtr.Size;
                        IntPtr pDllName2 = IntPtr.Add(specialIID2.pSpecialDllName, offset12);

                        //  取字符串
                        byte[] bDllName2 = new byte[sDllName2.dwNameSize];
                        Marshal.Copy(pDllName2, bDllName2, 0, (int)sDllName2.dwNameSize);

                        //  DLL名
                        strImport2 = System.Text.Encoding.Default.GetString(bDllName2);

                        if (specialIID2.pSpecialOriginalFirstThunk != IntPtr.Zero)
                        {
                            sThunk2 = (SPECIAL_THUNK_DATA)Marshal.PtrToStructure(
                                specialIID2.pSpecialOriginalFirstThunk, typeof(SPECIAL_THUNK_DATA));

                            // nWhich
                            offset_2 = IntPtr.Add(specialIID2.pSpecialOriginalFirstThunk, nWhich);

                            //  导入的函数个数
                            thunkDataNum2 = (int)sThunk2.dwThunkDataCount;

                        }
                    }

                    /*-----------------------------------------------------------------------------------------------*/

                    cIAT = thunkDataNum1;
                    // Rows run up to the larger entry count. With 3 entries in one file and 5 in
                    // the other, rows 4 and 5 show "-" for the shorter side.
                    if (thunkDataNum1 < thunkDataNum2)
                    {
                        cIAT = thunkDataNum2;
                    }

                    /*-----------------------------------------------------------------------------------------------*/

                    //  只显示不同
                    if (strImport1.Equals(strImport2))
                    {
                        // Only blocks whose names match are byte-compared, and each entry is taken
                        // as 4 bytes, so 3 entries compare 12 bytes. A file without a thunk array
                        // passes IntPtr.Zero with length 0, because its pointer and count are set
                        // together above.
                        uint nCmpRet = ImportDllClass.CompareStringInBytesEx(offset_1, (uint)(thunkDataNum1 * 4), offset_2, (uint)(thunkDataNum2 * 4));
                        // Skipping needs both a return value of 2 and g_nShow equal to 0. In
                        // show-all mode every block in range is drawn, whatever the comparison
                        // says.
                        if ((2u == nCmpRet) && (0 == g_nShow))
                        {
                            //  当前块不显示
                            continue;
                        }
                    }

                    /*-----------------------------------------------------------------------------------------------*/

                    int     clNumLine = 0;

                    string  strOrder;

                    Label   lbSection;      //  区块序号
                    Label   lbHeadOrder;    //  Order
                    Label   lbHeadHotFixup, lbHeadFixup;    //  Dest/LinkAddress
                    Label   lbHeadResult;   //  Result

                    Label   lbLine;

                    Label   lbMember;

                    TextBox tbStrImport1;   //  DLL1名
                    TextBox tbStrImport2;   //  DLL2名

                    //  创建比较图片
                    PictureBox pbCmp = new PictureBox();

                    //  请求序号
                    lbSection = new Label();
                    // Block numbers are shown 1-based against the combined count, so index 2 of 7
                    // blocks reads "[ 3/7 ]".
                    strOrder = String.Format("区块序号  [ {0}/{1} ]", i + 1, clNum);
                    lbSection.Text = strOrder;
                    lbSection.AutoSize = true;
                    lbSection.Location = new Point(20, nPosition - 60);
                    ChildPanel.Controls.Add(lbSection);

                    //  请求序号
                    lbHeadOrder = new Label();
                    // The four header labels and every row below share the x positions 20, 200,
                    // 325 and 450, which form the order, source, destination and result columns.
                    lbHeadOrder.Text = strHeader[0];
                    lbHeadOrder.AutoSize = true;
                    lbHeadOrder.Location = new Point(20, nPosition - 40);
                    ChildPanel.Controls.Add(lbHeadOrder);

                    //  DLL1
                    lbHeadHotFixup = new Label();
                    lbHeadHotFixup.Text = strHeader[1];
                    lbHeadHotFixup.AutoSize = true;
                    lbHeadHotFixup.Location = new Point(200, nPosition - 40);
                    ChildPanel.Controls.Add(lbHeadHotFixup);

                    //  DLL2
                    lbHeadFixup = new Label();
                    lbHeadFixup.Text = strHeader[2];
                    lbHeadFixup.AutoSize = true;
                    lbHeadFixup.Location = new Point(325, nPosition - 40);
                    ChildPanel.Controls.Add(lbHeadFixup);

                    //  比较结果
                    lbHeadResult = new Label();
                    lbHeadResult.Text = strHeader[3];
                    lbHeadResult.AutoSize = true;
                    lbHeadResult.Location = new Point(450, nPosition - 40);
                    ChildPanel.Controls.Add(lbHeadResult);

                    lbLine = new Label();
                    lbLine.Text = "================================================================================";
                    lbLine.AutoSize = true;
                    lbLine.Location = new Point(20, nPosition - 25);
                    ChildPanel.Controls.Add(lbLine);

                    //  Dll名
                    lbMember = new Label();
                    lbMember.Text = "区块名：";
                    lbMember.AutoSize = true;
                    // clNumLine is still 0 here, so the name row sits on the baseline. Each later
                    // row is placed 22 pixels lower.
                    lbMember.Location = new Point(20, nPosition + 22 * clNumLine);
                    ChildPanel.Controls.Add(lbMember);

                    //  Dll名
                    tbStrImport1 = new TextBox();
                    // Text boxes take their read-only setting from CommonClass.bIsReadOnly rather
                    // than setting it themselves.
                    tbStrImport1.ReadOnly = CommonClass.bIsReadOnly;
                    tbStrImport1.Text = strImport1;
                    tbStrImport1.Location = new Point(200, nPosition + 22 * clNumLine);
                    ChildPanel.Controls.Add(tbStrImport1);

                    //  Dll名
                    tbStrImport2 = new TextBox();
                    tbStrImport2.ReadOnly = CommonClass.bIsReadOnly;
                    tbStrImport2.Text = strImport2;
                    tbStrImport2.Location = new Point(325, nPosition + 22 * clNumLine);
                    ChildPanel.Controls.Add(tbStrImport2);

                    //  比较结果
                    pbCmp.Width = 35;
                    pbCmp.Height = 24;
                    pbCmp.Location = new Point(450, nPosition + 22 * clNumLine);
                    // Result icons are stretched to 35 by 24 pixels in the fourth column.
                    pbCmp.SizeMode = PictureBoxSizeMode.StretchImage;

                    // The name row's icon reflects only the name comparison, not the byte
                    // comparison of the entries.
                    Bitmap bmpImage = CommonClass.g_Bitmap_Picture_NotEqual;
                    if (strImport1.Equals(strImport2))
                    {
                        //  比较相等
                        bmpImage = CommonClass.g_Bitmap_Picture_Equal;
                    }
                    pbCmp.Image = bmpImage;
                    ChildPanel.Controls.Add(pbCmp);

                    // Two rows are used before the entries: the name row and the dashed separator.
                    // The first entry row therefore sits at 90 + 2 * 22 = 134.
                    clNumLine++;

                    lbMember = new Label();
                    lbMember.Text = "- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ";

                    lbMember.AutoSize = true;
                    lbMember.Location = new Point(20, nPosition + 22 * clNumLine);
                    ChildPanel.Controls.Add(lbMember);

                    clNumLine++;

                    /*-----------------------------------------------------------------------------------------------*/

                    //  通过成员（IAT）
                    for (int j = 0; j < cIAT; j++)
                    {
                        //  First Thunk
                        string strThunk1 = "-";
                        string strThunk2 = "-";

                        // Entry j is read j * 4 bytes past the position nWhich bytes into the
                        // thunk record, so row 3 (j = 2) reads 8 bytes past that position.
                        if ((j < thunkDataNum1) && (IntPtr.Zero != offset_1))
                        {
                            IMAGE_THUNK_DATA sIAT1;

                            //	从指定的内存块中取出结构体
                            IntPtr ptr = IntPtr.Add(offset_1, j * 4);
                            sIAT1 = (IMAGE_THUNK_DATA)Marshal.PtrToStructure(ptr, typeof(IMAGE_THUNK_DATA));

                            //  函数地址
                            strThunk1 = String.Format("0x{0:X8}", sIAT1.AddressOfData);
                        }

                        if ((j < thunkDataNum2) && (IntPtr.Zero != offset_2))
                        {
                            IMAGE_THUNK_DATA sIAT2;

                            //	从指定的内存块中取出结构体
                            IntPtr ptr = IntPtr.Add(offset_2, j * 4);
                            sIAT2 = (IMAGE_THUNK_DATA)Marshal.PtrToStructure(ptr, typeof(IMAGE_THUNK_DATA));

                            //  函数地址
                            strThunk2 = String.Format("0x{0:X8}", sIAT2.AddressOfData);
                        }

                        //  创建比较图片
                        PictureBox pbCmpThunk = new PictureBox();

                        Bitmap bmpImageThunk = CommonClass.g_Bitmap_Picture_NotEqual;
                        // Rows compare the formatted text, for example "0x0040A1B0" against
                        // "0x0040A1B0". A row present in only one file compares "-" with an
                        // address and is always marked not equal.
                        if (strThunk1.Equals(strThunk2))
                        {
                            //  比较相等
                            bmpImageThunk = CommonClass.g_Bitmap_Picture_Equal;
                        }

                        //  请求序号
                        lbMember = new Label();
                        // Entry numbers are 1-based against the larger count, such as "4/5".
                        lbMember.Text = String.Format("{0}/{1}", j + 1, cIAT);
                        lbMember.AutoSize = true;
                        lbMember.Location = new Point(20, nPosition + 22 * clNumLine);
                        ChildPanel.Controls.Add(lbMember);

                        //  函数地址
                        tbStrImport1 = new TextBox();
                        tbStrImport1.ReadOnly = CommonClass.bIsReadOnly;
                        tbStrImport1.Text = strThunk1;
                        tbStrImport1.Location = new Point(200, nPosition + 22 * clNumLine);
                        ChildPanel.Controls.Add(tbStrImport1);

                        //  函数地址
                        tbStrImport2 = new TextBox();
                        tbStrImport2.ReadOnly = CommonClass.bIsReadOnly;
                        tbStrImport2.Text = strThunk2;
                        tbStrImport2.Location = new Point(325, nPosition + 22 * clNumLine);
                        ChildPanel.Controls.Add(tbStrImport2);

                        //  比较结果
                        pbCmpThunk.Width = 35;
                        pbCmpThunk.Height = 24;
                        pbCmpThunk.Location = new Point(450, nPosition + 22 * clNumLine);
                        pbCmpThunk.SizeMode = PictureBoxSizeMode.StretchImage;
                        pbCmpThunk.Image = bmpImageThunk;
                        ChildPanel.Controls.Add(pbCmpThunk);

                        clNumLine++;
                    }

                    /*-----------------------------------------------------------------------------------------------*/

                    //  将新创建的Panel放入容器中
                    ChildPanel.BackColor = CommonClass.UniformBackgroundPanelColor;
                    ChildPanel.Width = 510;
                    // The height covers the baseline, every row and one spare row. A block with 3
                    // entries ends with clNumLine 5 and gets a height of 90 + 6 * 22 = 222.
                    ChildPanel.Height = nPosition + (clNumLine + 1) * 22;
                    // Panels stack top to bottom at x = 50. If the first panel starts at 20 and is
                    // 222 pixels tall, the next one starts at 262.
                    ChildPanel.Location = new Point(50, nPanelPosition);

                    //  准备下一个New Panel的坐标点
                    nPanelPosition = nPanelPosition + 20 + ChildPanel.Height;

                    //  往主窗体中添加容器
                    AddPanelToMainForm(ChildPanel);

                    clPageSize++;
                }

                //  用于页脚定位
                Panel endPanel = new Panel();

                // An empty 22-pixel panel under the last block pushes the scrollable area of
                // panel_CmpHNT past that block's bottom edge.
                endPanel.Width = 510;
                endPanel.Height = 22;
                endPanel.Location = new Point(50, nPanelPosition);
                nPanelPosition += 20;

                AddPanelToMainForm(endPanel);
            }
            catch (System.Exception ex)
            {
                // The owner argument is null, so the message box is not tied to this form.
                MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "在显示导入表导入函数名字的地址信息时发生错误", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 向窗体中新添加Panel
        /// </summary>
        /// <param name="ChildPanel"></param>
        private void AddPanelToMainForm(Panel ChildPanel)
        {
            try
            {
                // Controls must be added on the thread that created panel_CmpHNT. From any other
                // thread the call is marshaled there with Invoke, and the re-entered call then
                // takes the direct branch.
                if (!panel_CmpHNT.InvokeRequired)
                {
                    panel_CmpHNT.Controls.Add(ChildPanel);
                }
                else
                {
                    AddPanelToMainFormDelegate d = AddPanelToMainForm;
                    // Invoke waits until the owning thread has added the panel, so the panel is in
                    // place when this call returns.
                    panel_CmpHNT.Invoke(d, new object[] { ChildPanel });
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(null, "错误信息: \r\n" + error.Message, "向窗体中添加控件时发生错误",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The signature matches AddPanelToMainForm so that the method can be handed to Invoke.
        /// </summary>
        delegate void AddPanelToMainFormDelegate(Panel ChildPanel);
        #endregion

        #region 菜单

        /// <summary>
        /// 将异常数据输出到文本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Output_Click(object sender, EventArgs e)
        {
            string filePath;                                //  文件路径
            // The initial "null" text is cleared once a file is chosen, so it never reaches the
            // file.
            StringBuilder strBuild = new StringBuilder("null");    //  文件内容

            DialogResult result;
            SaveFileDialog fsd = new SaveFileDialog();

            //  设置文件类型 
            fsd.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";

            //  对文件对话框进行初始化
            result = fsd.ShowDialog();
            // Cancelling the dialog returns without reading any data or writing a file.
            if (System.Windows.Forms.DialogResult.OK == result)
            {
                filePath = fsd.FileName;

                //  清空爆内存
                strBuild.Clear();

                try
                {
                    /*---------------------------------------------------------------------------------*/

                    //  取结构体
                    CMP_IMPORT_TABLE cmpImportTable = GlobalResourceClass.g_CmpImportTable;

                    //  比较的导入表
                    SPECIAL_IMPORT_TABLE importTab1;
                    // The export walks the same structures in the same order as CoreInitialize:
                    // header, descriptors, name record, thunk array.
                    importTab1 = (SPECIAL_IMPORT_TABLE)Marshal.PtrToStructure(cmpImportTable.pSpecialImportTable1,
                        typeof(SPECIAL_IMPORT_TABLE));

                    SPECIAL_IMPORT_TABLE importTab2;
                    importTab2 = (SPECIAL_IMPORT_TABLE)Marshal.PtrToStructure(cmpImportTable.pSpecialImportTable2,
                        typeof(SPECIAL_IMPORT_TABLE));

                    //	计算偏移
                    int offset1 = Marshal.SizeOf(importTab1) - IntPtr.Size;
                    int offset2 = Marshal.SizeOf(importTab2) - IntPtr.Size;

                    EXTERN_INFO_OF_IAT externInfoIAT1;
                    externInfoIAT1 = (EXTERN_INFO_OF_IAT)Marshal.PtrToStructure(importTab1.pExternInfoOfIAT, typeof(EXTERN_INFO_OF_IAT));

                    EXTERN_INFO_OF_IAT externInfoIAT2;
                    externInfoIAT2 = (EXTERN_INFO_OF_IAT)Marshal.PtrToStructure(importTab2.pExternInfoOfIAT, typeof(EXTERN_INFO_OF_IAT));

                    /*-----------------------------------------------------------------------------------------------*/

                    int offset3 = Marshal.SizeOf(externInfoIAT1) - IntPtr.Size;
                    int offset4 = Marshal.SizeOf(externInfoIAT2) - IntPtr.Size;

                    //  计算原始文件和目标文件的区域
                    uint clNum = importTab1.dwDescriptorCount;
                    // Blocks again run up to the larger descriptor count, so a block found in only
                    // one file still produces a section.
                    if (clNum < importTab2.dwDescriptorCount)
                    {
                        clNum = importTab2.dwDescriptorCount;
                    }

                    //  计算偏移
                    IntPtr pStartOfImportDescriptor1 = cmpImportTable.pSpecialImportTable1 + offset1;
                    IntPtr pStartOfImportDescriptor2 = cmpImportTable.pSpecialImportTable2 + offset2;
                    IntPtr pStartOfSpecialImportDescriptor1 = importTab1.pExternInfoOfIAT + offset3;
                    IntPtr pStartOfSpecialImportDescriptor2 = importTab2.pExternInfoOfIAT + offset4;

                    /*-----------------------------------------------------------------------------------------------*/

                    //  创建本页面的异常列表
                    for (int i = 0; i < clNum; i++)
                    {
                        //  计算偏移
                        int nOffset1 = i * 20;
                        // Unlike the drawing loop, this one starts at block 0 and ignores the page
                        // size and current page. The file covers every block the filter keeps.
                        int nOffset2 = i * Marshal.SizeOf(typeof(SPECIAL_IMPORT_DESCRIPTOR));

                        //  文件
                        string strImport1 = "-";
                        string strImport2 = "-";

                        int thunkDataNum1   = 0;            //  文件1
                        int thunkDataNum2   = 0;            //  文件2

                        int cIAT            = 0;            //  最大函数个数
                        int nWhich          = 8;

                        SPECIAL_THUNK_DATA sThunk1, sThunk2;

                        IntPtr offset_1     = IntPtr.Zero;
                        IntPtr offset_2     = IntPtr.Zero;

                        /*-----------------------------------------------------------------------------------------------*/

                        if (i < importTab1.dwDescriptorCount)
                        {
                            //  取导入表
                            IMAGE_IMPORT_DESCRIPTOR iid1;

                            //  取标准导入表中的一条记录
                            IntPtr ptr1 = IntPtr.Add(pStartOfImportDescriptor1, nOffset1);
                            iid1 = (IMAGE_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(ptr1, typeof(IMAGE_IMPORT_DESCRIPTOR));

                            SPECIAL_IMPORT_DESCRIPTOR specialIID1;

                            //  取特殊描述表数据中的一条记录
                            IntPtr ptr2 = IntPtr.Add(pStartOfSpecialImportDescriptor1, nOffset2);
                            specialIID1 = (SPECIAL_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(ptr2, typeof(SPECIAL_IMPORT_DESCRIPTOR));

                            SPECIAL_DLL_NAME sDllName1;
                            sDllName1 = (SPECIAL_DLL_NAME)Marshal.PtrToStructure(specialIID1.pSpecialDllName, typeof(SPECIAL_DLL_NAME));

                            //	计算源字符串移动值
                            int offset11 = Marshal.SizeOf(sDllName1) - IntPtr.Size;
                            IntPtr pDllName1 = IntPtr.Add(specialIID1.pSpecialDllName, offset11);

                            //  取字符串
                            byte[] bDllName1 = new byte[sDllName1.dwNameSize];
                            Marshal.Copy(pDllName1, bDllName1, 0, (int)sDllName1.dwNameSize);

                            //  DLL名
                            strImport1 = Encoding.Default.GetString(bDllName1);

                            if (specialIID1.pSpecialOriginalFirstThunk != IntPtr.Zero)
                            {
                                sThunk1 = (SPECIAL_THUNK_DATA)Marshal.PtrToStructure(
                                    specialIID1.pSpecialOriginalFirstThunk, typeof(SPECIAL_THUNK_DATA));

                                // nWhich
                                offset_1 = IntPtr.Add(specialIID1.pSpecialOriginalFirstThunk, nWhich);

                                //  导入的函数个数
                                thunkDataNum1 = (int)sThunk1.dwThunkDataCount;

                            }
                        }

                        if (i < importTab2.dwDescriptorCount)
                        {
                            //  取导入表
                            IMAGE_IMPORT_DESCRIPTOR iid2;

                            //	从指定的内存块中取出结构体
                            IntPtr ptr1 = IntPtr.Add(pStartOfImportDescriptor2, nOffset1);
                            iid2 = (IMAGE_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(ptr1, typeof(IMAGE_IMPORT_DESCRIPTOR));

                            SPECIAL_IMPORT_DESCRIPTOR specialIID2;
                            IntPtr ptr2 = IntPtr.Add(pStartOfSpecialImportDescriptor2, nOffset2);
                            specialIID2 = (SPECIAL_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(ptr2, typeof(SPECIAL_IMPORT_DESCRIPTOR));

                            SPECIAL_DLL_NAME sDllName2;
                            sDllName2 = (SPECIAL_DLL_NAME)Marshal.PtrToStructure(specialIID2.pSpecialDllName, typeof(SPECIAL_DLL_NAME));

                            //	计算源字符串移动值
                            int offset12 = Marshal.SizeOf(sDllName2) - IntPtr.Size;
                            IntPtr pDllName2 = IntPtr.Add(specialIID2.pSpecialDllName, offset12);

                            //  取字符串
                            byte[] bDllName2 = new byte[sDllName2.dwNameSize];
                            Marshal.Copy(pDllName2, bDllName2, 0, (int)sDllName2.dwNameSize);

                            //  DLL名
                            strImport2 = Encoding.Default.GetString(bDllName2);

                            if (specialIID2.pSpecialOriginalFirstThunk != IntPtr.Zero)
                            {
                                sThunk2 = (SPECIAL_THUNK_DATA)Marshal.PtrToStructure(
                                    specialIID2.pSpecialOriginalFirstThunk, typeof(SPECIAL_THUNK_DATA));

                                // nWhich
                                offset_2 = IntPtr.Add(specialIID2.pSpecialOriginalFirstThunk, nWhich);

                                //  导入的函数个数
                                thunkDataNum2 = (int)sThunk2.dwThunkDataCount;

                            }
                        }

                        /*-----------------------------------------------------------------------------------------------*/

                        cIAT = thunkDataNum1;
                        // Entry rows run up to the larger of the two counts, as on screen.
                        if (thunkDataNum1 < thunkDataNum2)
                        {
                            cIAT = thunkDataNum2;
                        }

                        /*-----------------------------------------------------------------------------------------------*/

                        //  只显示不同
                        if (strImport1.Equals(strImport2))
                        {
                            // Same filter as the on-screen view: when g_nShow is 0, blocks with
                            // equal names whose compare call returns 2 are left out.
                            uint nCmpRet = ImportDllClass.CompareStringInBytesEx(offset_1, (uint)(thunkDataNum1 * 4), offset_2, (uint)(thunkDataNum2 * 4));
                            if ((2u == nCmpRet) && (0 == g_nShow))
                            {
                                //  当前块不显示
                                continue;
                            }
                        }

                        /*------------------------------------ 写文本 ------------------------------------------*/

                        //  请求序号
                        string strIndex = String.Format("区块序号  [ {0}/{1} ]", i + 1, clNum);
                        // strFormat pads four left-aligned columns to 10, 15, 15 and 10
                        // characters. Alignment never truncates, so the longer block title pushes
                        // the empty columns to the right instead of being cut.
                        string strOrder = String.Format(strFormat, strIndex, "", "", "");
                        strBuild.Append(strOrder);

                        strOrder = String.Format(strFormat, strHeaderPro[0], strHeaderPro[1], strHeaderPro[2],
                            strHeaderPro[3]);
                        strBuild.Append(strOrder);

                        string strLine = "====================================================\r\n";
                        strBuild.Append(strLine);

                        string strDllStatus = "Section: ";

                        // As on screen, the block's EQUAL or NOT EQUAL verdict comes from the
                        // names alone.
                        string strResult = "NOT EQUAL";
                        if (strImport1.Equals(strImport2))
                        {
                            //  比较相等
                            strResult = "EQUAL";
                        }

                        // "Section: " is 9 characters padded to 10, followed by the two names
                        // padded to 15 characters each and then the verdict.
                        string strDllOrder = String.Format(strFormat, strDllStatus, strImport1, strImport2, strResult);
                        strBuild.Append(strDllOrder);

                        string strLine1 = "- - - - - - - - - - - - - - - - - - - - - - - - - \r\n";
                        strBuild.Append(strLine1);

                        /*-----------------------------------------------------------------------------------------------*/

                        //  通过成员（IAT）
                        for (int j = 0; j < cIAT; j++)
                        {
                            //  序号
                            string strThunk = String.Format("{0}/{1}", j + 1, cIAT);

                            //  First Thunk
                            string strFlag1 = "-";
                            // "-" stays for a file that has no entry at this row or no thunk array
                            // at all.
                            string strFlag2 = "-";
                            // Entries are read exactly as in CoreInitialize: in 4-byte steps
                            // starting nWhich bytes into each thunk record.
                            if ((j < thunkDataNum1) && (IntPtr.Zero != offset_1))
                            {
                                IMAGE_THUNK_DATA sIAT1;

                                //	从指定的内存块中取出结构体
                                IntPtr ptr = IntPtr.Add(offset_1, j * 4);
                                sIAT1 = (IMAGE_THUNK_DATA)Marshal.PtrToStructure(ptr, typeof(IMAGE_THUNK_DATA));

                                //  函数地址
                                strFlag1 = String.Format("0x{0:X8}", sIAT1.AddressOfData);
                            }

                            if ((j < thunkDataNum2) && (IntPtr.Zero != offset_2))
                            {
                                IMAGE_THUNK_DATA sIAT2;

                                //	从指定的内存块中取出结构体
                                IntPtr ptr = IntPtr.Add(offset_2, j * 4);
                                sIAT2 = (IMAGE_THUNK_DATA)Marshal.PtrToStructure(ptr, typeof(IMAGE_THUNK_DATA));

                                //  函数地址
                                strFlag2 = String.Format("0x{0:X8}", sIAT2.AddressOfData);
                            }

                            string strItem = "NOT EQUAL";
                            // The verdict compares the formatted strings, so "-" against an
                            // address is always NOT EQUAL.
                            if (strFlag1.Equals(strFlag2))
                            {
                                //  比较相等
                                strItem = "EQUAL";
                            }

                            string strThunkOrder = String.Format(strFormat, strThunk, strFlag1, strFlag2, strItem);
                            strBuild.Append(strThunkOrder);
                        }

                        // Two blank lines separate consecutive blocks in the file.
                        strBuild.Append("\r\n\r\n");
                    }
                }
                catch (System.Exception error)
                {
                    MessageBox.Show(null, "错误信息: \r\n" + error.Message, "在保存导入函数序号/函数名的地址信息时发生错误",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // The file is written even after a caught error, holding whatever was appended
                // before the error. A file that cannot be written is reported the same way.
                try
                {
                    // WriteAllText replaces any existing file at the chosen path.
                    File.WriteAllText(filePath, strBuild.ToString());
                }
                catch (System.Exception error)
                {
                    MessageBox.Show(null, "错误信息: \r\n" + error.Message, "在保存导入函数序号/函数名的地址信息时发生错误",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 显示全部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_ShowAll_Click(object sender, EventArgs e)
        {
            // Returns early when show-all mode is already on, so the panel is not cleared and
            // rebuilt for nothing.
            if (1 == g_nShow)
            {
                return;
            }

            // The current start block is kept, so the redraw begins at the same block under the
            // new mode.
            CommonClass.ClearControls(panel_CmpHNT);

            g_nShow = 1;
            this.CoreInitialize();
            
        }

        /// <summary>
        /// 只看不同
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_ShowDifference_Click(object sender, EventArgs e)
        {
            // Same pattern as ShowAll, for the only-differences mode.
            if (g_nShow == 0)
            {
                return;
            }

            CommonClass.ClearControls(panel_CmpHNT);

            g_nShow = 0;
            this.CoreInitialize();
        }

        /// <summary>
        /// 1片/页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Page1_Click(object sender, EventArgs e)
        {
            // Each page-size item does nothing when the size is unchanged. Otherwise it clears the
            // panel, retitles the menu and redraws from the same start block.
            if (1 == g_nPageSize)
            {
                return;
            }

            CommonClass.ClearControls(panel_CmpHNT);

            // strPageTitle indexes 0 to 3 correspond to sizes 1, 2, 3 and 5.
            ToolStripMenuItem_PageOption.Text = strPageTitle[0];

            g_nPageSize = 1;
            this.CoreInitialize();
        }

        /// <summary>
        /// 2片/页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Page2_Click(object sender, EventArgs e)
        {
            // Picking the current size again does nothing.
            if (2 == g_nPageSize)
            {
                return;
            }

            CommonClass.ClearControls(panel_CmpHNT);

            ToolStripMenuItem_PageOption.Text = strPageTitle[1];

            g_nPageSize = 2;
            this.CoreInitialize();
        }

        /// <summary>
        /// 3片/页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Page3_Click(object sender, EventArgs e)
        {
            // Picking the current size again does nothing.
            if (3 == g_nPageSize)
            {
                return;
            }

            CommonClass.ClearControls(panel_CmpHNT);

            ToolStripMenuItem_PageOption.Text = strPageTitle[2];

            g_nPageSize = 3;
            this.CoreInitialize();
        }

        /// <summary>
        /// 5片/页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Page5_Click(object sender, EventArgs e)
        {
            // Picking the current size again does nothing.
            if (5 == g_nPageSize)
            {
                return;
            }

            CommonClass.ClearControls(panel_CmpHNT);

            ToolStripMenuItem_PageOption.Text = strPageTitle[3];

            g_nPageSize = 5;
            this.CoreInitialize();
        }

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_NextPage_Click(object sender, EventArgs e)
        {
            // Clearing comes first on every click, because both outcomes below end in a full
            // redraw.
            CommonClass.ClearControls(panel_CmpHNT);

            // The page moves forward only when a block follows the last one this page reached.
            // Otherwise the same page is redrawn.
            if (g_nNextPage < g_nMaxCount)
            {
                g_nCurrentPage = g_nNextPage;
            }

            this.CoreInitialize();
        }

        /// <summary>
        /// 上一项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_PrePage_Click(object sender, EventArgs e)
        {
            CommonClass.ClearControls(panel_CmpHNT);

            // Steps back by the page size in blocks, so block 4 with 3 per page moves to block 1.
            // Clamping at 0 means block 2 with 5 per page lands on block 0.
            g_nCurrentPage -= g_nPageSize;
            if (g_nCurrentPage < 0)
            {
                g_nCurrentPage = 0;
            }

            this.CoreInitialize();
        }

        /// <summary>
        /// 跳转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Goto_Click(object sender, EventArgs e)
        {
            int nPage = -1;

            try
            {
                //  创建跳转页面窗体
                Point gotoPageLocation = this.DesktopLocation;
                // The dialog is placed using this form's desktop location and size.
                GotoPageForm gotoForm = new GotoPageForm(gotoPageLocation, this.Width, this.Height);
                DialogResult result = gotoForm.ShowDialog();

                // The value is read after the dialog closes and before it is disposed. The
                // DialogResult is not checked, so an empty value is the only cancel signal.
                string strValue = gotoForm.GetValue();
                gotoForm.Dispose();

                if (string.IsNullOrEmpty(strValue))
                {
                    //  用户取消
                    return;
                }

                // The entered number is 1-based and counts blocks, not pages, so entering 3 starts
                // drawing at block index 2. Any non-numeric entry makes int.Parse throw, and the
                // catch below reports it.
                nPage = int.Parse(strValue) - 1;
                if ((nPage < 0) || (nPage >= g_nMaxCount))
                {
                    // Accepted values run from 1 to g_nMaxCount. Anything outside that range
                    // leaves the current page on screen untouched.
                    MessageBox.Show(null, "跳转页码不合法，请输入正确的页码！", "提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The old page is still shown at this point, because the panel is cleared only
                // after a valid number has passed the check.
                g_nCurrentPage = nPage;

                //  清除使当前页重新渲染
                CommonClass.ClearControls(panel_CmpHNT);
                this.CoreInitialize();
            }
            catch (System.Exception error)
            {
                MessageBox.Show(null, "错误信息：" + error.Message, "获取跳转目标页时发生错误",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
