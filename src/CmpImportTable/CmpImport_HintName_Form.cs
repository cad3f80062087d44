/*
 * Shows and exports a side-by-side comparison of two files' import data, module by module, by
 * reading native memory through the pointers held in the global g_CmpImportTable. CoreInitialize
 * walks block indexes from g_nCurrentPage. For each block it reads both files' module names and
 * their arrays of 202-byte HINT_AND_NAME records, then builds one panel with text boxes and
 * equal/not-equal icons, stopping once g_nPageSize panels are built. The menu handlers change the
 * shared fields g_nShow, g_nPageSize and g_nCurrentPage, clear panel_CmpHintName and call
 * CoreInitialize again; CoreInitialize only adds controls, so the clear must come first. The
 * output handler repeats the same reading for every block and writes fixed-width text to a file
 * the user picks.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using BiShe.Common;
using BiShe.GotoPage;
using static BiShe.GlobalResource.GlobalResourceClass;
using static BiShe.ImportDll.ImportDllClass;
using static BiShe.Common.CommonClass;

namespace BiShe.CmpImportTable
{
    /// <summary>
    /// 借助导入表，比较各个导入函数的序号/函数名是否相同
    /// </summary>
    public class CmpImport_HintName_Form : Form
    {
        // 设置窗体的页面数目和页面标题
        int     g_nVersion = bIsProfessional;      //  表示专业版或者口袋版
        /// <summary>
        /// Set to 1 by the show-all handler and 0 by the differences-only handler. CoreInitialize
        /// and the output handler skip a fully matching block only while this is 0.
        /// </summary>
        int     g_nShow = bIsShowAll;              // 表示显示全部信息还是显示有不同的信息
        /// <summary>
        /// Number of block panels built per page; only the page-size handlers set it, to 1, 2, 3 or
        /// 5.
        /// </summary>
        int     g_nPageSize = 1;                        // 表示页面分片信息 
        /// <summary>
        /// Starts at 0. The next, previous and goto handlers change it, while the page-size and
        /// show-mode handlers keep it, so those rebuilds start from the same block.
        /// </summary>
        int     g_nCurrentPage = 0;                     // 表示当前处于第几个页面（下标表示）
        /// <summary>
        /// Rewritten on each CoreInitialize run with the larger of the two files' descriptor
        /// counts; the goto handler uses it as the upper bound.
        /// </summary>
        int     g_nMaxCount = 0;                        // 表示有几个导入表区块信息
        /// <summary>
        /// Equals g_nMaxCount when the last build reached the end, which the next-page handler
        /// reads as having no further page.
        /// </summary>
        int     g_nNextPage = 0;                        // 表示下一页的第一个区块（下标表示）

        /// <summary>
        /// Menu captions for the page-size menu, indexed 0 to 3 by the handlers for page sizes 1,
        /// 2, 3 and 5.
        /// </summary>
        string[]    strPageTitle = new string[] { "1块/页", "2块/页", "3块/页",
                                                  "5块/页"};

        /// <summary>
        /// Four left-aligned columns of 10, 30, 30 and 10 characters, each line ending with CRLF. A
        /// longer value is not cut, so it pushes the later columns right on that line.
        /// </summary>
        string  strFormat = "{0, -10}" + "{1, -30}" + "{2, -30}" + "{3, -10}" + "\r\n";


        /// <summary>
        /// Chinese column headings drawn on each block panel; the text export uses strHeaderPro
        /// instead.
        /// </summary>
        string[]  strHeader = new string[] { "序号", "原始文件", "目标文件", "比较结果" };
        string[]  strHeaderPro = new string[] { "Order", "SourceFile", "DestFile", "Result" };

        /// <summary>
        /// Matches AddPanelToMainForm so that method can pass itself to Control.Invoke when called
        /// off the panel's thread.
        /// </summary>
        private delegate void AddPanelToMainFormDelegate(System.Windows.Forms.Panel ChildPanel);


        /// <summary>
        /// 构造函数
        /// </summary>
        public CmpImport_HintName_Form()
        {
            // 为构建窗体控件
            InitializeComponent();

            // 自由定制窗体式样
            menuStrip1.BackColor = MenuBackgroundColor;

            // Set after InitializeComponent, so this outer size replaces the client size the
            // designer gave.
            this.Width = 628 + 10;
            this.Height = 378 + 44;

            statusStrip1.BackColor = System.Drawing.Color.DarkGray;
            // Replaces the designer's status text with the shared title from the global resources.
            toolStripStatus_lbText.Text = g_ExternTitle;
            Icon = g_Icon_ChildIcon;

            // 初始化窗口
            CoreInitialize();
        }

        /// <summary>
        /// Builds the panels for one page. It reads the headers of both import tables, then visits
        /// block indexes from g_nCurrentPage upward. Blocks filtered out by the differences-only
        /// check are skipped and do not count toward g_nPageSize. It records g_nMaxCount and
        /// g_nNextPage for the paging handlers and appends a blank panel last. Any exception stops
        /// the build with a message box, and panels already added stay on screen.
        /// </summary>
        public void CoreInitialize()
        {
            // nPanelNo counts panels actually built on this page. nYPos is the y of the first data
            // row inside each block panel, with header rows drawn above it. nDy is the y where the
            // next panel goes in the container.
            int nPanelNo = 0;
            int nYPos = 90;
            int nDy = 20;

            try
            {
                // Holds the two native pointers, one to each file's SPECIAL_IMPORT_TABLE.
                CMP_IMPORT_TABLE  cmp_ImportTable = g_CmpImportTable;

                // Copies each file's table header into a managed struct. Later reads use its
                // dwDescriptorCount and pExternInfoOfIAT.
                SPECIAL_IMPORT_TABLE s1 = (SPECIAL_IMPORT_TABLE)Marshal.PtrToStructure(cmp_ImportTable.pSpecialImportTable1, typeof(SPECIAL_IMPORT_TABLE));
                SPECIAL_IMPORT_TABLE s2 = (SPECIAL_IMPORT_TABLE)Marshal.PtrToStructure(cmp_ImportTable.pSpecialImportTable2, typeof(SPECIAL_IMPORT_TABLE));
                EXTERN_INFO_OF_IAT n1 = (EXTERN_INFO_OF_IAT)Marshal.PtrToStructure(s1.pExternInfoOfIAT, typeof(EXTERN_INFO_OF_IAT));
                EXTERN_INFO_OF_IAT n2 = (EXTERN_INFO_OF_IAT)Marshal.PtrToStructure(s2.pExternInfoOfIAT, typeof(EXTERN_INFO_OF_IAT));

                // The IMAGE_IMPORT_DESCRIPTOR array begins where the last pointer member of the
                // marshaled SPECIAL_IMPORT_TABLE sits. So the table header size minus IntPtr.Size
                // is the start offset of descriptor 0.
                int nSizeOfTable = Marshal.SizeOf(s1) - IntPtr.Size;
                // In the same way, the per-module SPECIAL_IMPORT_DESCRIPTOR records begin where
                // the last pointer member of EXTERN_INFO_OF_IAT sits.
                int nSizeOfInfo = Marshal.SizeOf(n1) - IntPtr.Size;
                // The loop runs to the larger count so a module present in only one file still
                // gets a block. For example, counts 7 and 5 give 7 blocks, and blocks 6 and 7 show
                // "-" for the second file.
                int nCount = (int)s1.dwDescriptorCount;
                if (nCount < s2.dwDescriptorCount)
                {
                    nCount = (int)s2.dwDescriptorCount;
                }

                // Descriptor 0 of each file and info record 0 of each file; the loop adds k times
                // the matching stride to these four bases.
                IntPtr pCurrent_ImportTable_1 = cmp_ImportTable.pSpecialImportTable1 + nSizeOfTable;
                IntPtr pCurrent_ImportTable_2 = cmp_ImportTable.pSpecialImportTable2 + nSizeOfTable;
                IntPtr pCurrent_Info_1 = s1.pExternInfoOfIAT + nSizeOfInfo;
                IntPtr pCurrent_Info_2 = s2.pExternInfoOfIAT + nSizeOfInfo;

                nPanelNo = 0;

                // 开始遍历！！！
                g_nMaxCount = nCount;
                // Default meaning no later page, kept when the loop runs to the end without
                // filling the page.
                g_nNextPage = nCount;

                // g_nCurrentPage is a block index, not a page number. Next page moves it to the
                // first block this page did not reach, and the goto dialog sets it directly to a
                // block.
                for (int k = g_nCurrentPage; k < nCount; k++)
                {
                    // 判断是否达到所要的页面数目
                    if ((nPanelNo >= g_nPageSize))
                    {
                        g_nNextPage = k;
                        break;
                    }

                    // Descriptors are 20 bytes apart, the size of the PE import descriptor with
                    // five 32-bit fields; block 3 starts 60 bytes past descriptor 0.
                    int nOffset = k * 20;              // 表示 IMAGE_IMPORT_DESCRIPTOR 的偏移
                    // SPECIAL_IMPORT_DESCRIPTOR records are Marshal.SizeOf of that struct apart. This
                    // stride must match the native layout, or every later block is read from the
                    // wrong place.
                    int nOffset1 = k * Marshal.SizeOf(typeof(SPECIAL_IMPORT_DESCRIPTOR));             // 考虑到 SPECIAL_IMPORT_DESCRIPTOR 结构中包含了四个指针，所以这里不是20

                    // "-" stays when a file has no block k. Against a real module name it compares
                    // as not equal, so such a block is always drawn.
                    string strText1 = "-";
                    string strText2 = "-";

                    int nImportNameCount = 0;
                    int nImportNameCount_2nd = 0;
                    int nMaxOfImportNameCount = 0;


                    // 偏移位置
                    int nOffInNameArray = 8;


                    // 注意，一次循环处理两个文件的同一个 导入表。而不时 处理一个文件的一个导入表

                    // 处理第一个文件的第k块导入表 - - - - - - - - - - - - - - - - - - - - - - - -
                    IntPtr pFirstNameArray = IntPtr.Zero;
                    // Both stay zero when a file has no block k or no name list, and the row loop
                    // checks them before reading records.
                    IntPtr pSecondNameArray = IntPtr.Zero;

                    // 处理第一个导入表　＝＝＝＝＝＝＝＝＝＝＝＝
                    if (k < s1.dwDescriptorCount)
                    {
                        IMAGE_IMPORT_DESCRIPTOR ImageImportDesc = (IMAGE_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(IntPtr.Add(pCurrent_ImportTable_1, nOffset), typeof(IMAGE_IMPORT_DESCRIPTOR));
                        // Reads the k-th per-module record of the first file, using the
                        // struct-sized stride nOffset1 rather than 20.
                        SPECIAL_IMPORT_DESCRIPTOR SpecImportDesc = (SPECIAL_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(IntPtr.Add(pCurrent_Info_1, nOffset1), typeof(SPECIAL_IMPORT_DESCRIPTOR));

                        // Follows the record's pointer to its name header; the name bytes follow
                        // that header at nOffset2.
                        SPECIAL_DLL_NAME SpecDllName = (SPECIAL_DLL_NAME)Marshal.PtrToStructure(SpecImportDesc.pSpecialDllName, typeof(SPECIAL_DLL_NAME));
                        int nOffset2 = Marshal.SizeOf(SpecDllName) - IntPtr.Size;     // 这里之所以 - IntPtr.Size 是因为 SPECIAL_DLL_NAME 结构中的指针成员 pDllName 是指向一个字符数组，Marshal.PtrToStructure不能复制字符数组，所以需要skip这个成员
                        IntPtr p = IntPtr.Add(SpecImportDesc.pSpecialDllName, nOffset2);
                        // dwNameSize gives the byte count to copy. The bytes are decoded with the
                        // platform's default encoding and then compared as strings with the second
                        // file's name.
                        byte[] nByteOfName = new byte[SpecDllName.dwNameSize];

                        Marshal.Copy(p, nByteOfName, 0, (int)SpecDllName.dwNameSize);
                        strText1 = Encoding.Default.GetString(nByteOfName);


                        // 处理第一个导入表的序号和函数名　＝＝＝＝＝＝＝
                        {
                            // A zero pointer leaves nImportNameCount at 0, so this side adds no
                            // rows and the block shows only its module-name row for it.
                            if (SpecImportDesc.pSpecialImportByName != IntPtr.Zero)
                            {
                                SPECIAL_IMPORT_BY_NAME SpecImportByName = (SPECIAL_IMPORT_BY_NAME)Marshal.PtrToStructure(SpecImportDesc.pSpecialImportByName, typeof(SPECIAL_IMPORT_BY_NAME));

                                pFirstNameArray = IntPtr.Add(SpecImportDesc.pSpecialImportByName, nOffInNameArray);

                                nImportNameCount = (int)SpecImportByName.dwNameCount;
                            }
                        }

                    }

                    // 处理第二个文件的第k块导入表 - - - - - - - - - - - - - - - - - - - - - - - -

                    // 处理第二个导入表　＝＝＝＝＝＝＝＝＝＝＝＝
                    if (k < s2.dwDescriptorCount)
                    {
                        // Repeats the first file's steps with the second file's table and info
                        // bases, using the same nOffset and nOffset1 strides.
                        IMAGE_IMPORT_DESCRIPTOR ImageImportDesc = (IMAGE_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(IntPtr.Add(pCurrent_ImportTable_2, nOffset), typeof(IMAGE_IMPORT_DESCRIPTOR));

                        SPECIAL_IMPORT_DESCRIPTOR SpecImportDesc = (SPECIAL_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(IntPtr.Add(pCurrent_Info_2, nOffset1), typeof(SPECIAL_IMPORT_DESCRIPTOR));

                        SPECIAL_DLL_NAME SpecDllName = (SPECIAL_DLL_NAME)Marshal.PtrToStructure(SpecImportDesc.pSpecialDllName, typeof(SPECIAL_DLL_NAME));
                        int nOffset2 = Marshal.SizeOf(SpecDllName) - IntPtr.Size;     // 这里之所以 - IntPtr.Size 是因为 SPECIAL_DLL_NAME 结构中的指针成员 pDllName 是指向一个字符数组，Marshal.PtrToStructure不能复制字符数组，所以需要skip这个成员
                        IntPtr p = IntPtr.Add(SpecImportDesc.pSpecialDllName, nOffset2);
                        byte[] nByteOfName = new byte[SpecDllName.dwNameSize];

                        Marshal.Copy(p, nByteOfName, 0, (int)SpecDllName.dwNameSize);
                        strText2 = Encoding.Default.GetString(nByteOfName);


                        // 处理第二个导入表的序号和函数名　＝＝＝＝＝＝＝
                        {
                            if (SpecImportDesc.pSpecialImportByName != IntPtr.Zero)
                            {
                                SPECIAL_IMPORT_BY_NAME SpecImportByName = (SPECIAL_IMPORT_BY_NAME)Marshal.PtrToStructure(SpecImportDesc.pSpecialImportByName, typeof(SPECIAL_IMPORT_BY_NAME));

                                pSecondNameArray = IntPtr.Add(SpecImportDesc.pSpecialImportByName, nOffInNameArray);

                                nImportNameCount_2nd = (int)SpecImportByName.dwNameCount;
                            }
                        }
                    }


                    // Rows run to the longer list. For example, with 5 and 3 records, rows 4 and 5
                    // show "-" on the second side and get not-equal icons.
                    nMaxOfImportNameCount = nImportNameCount;
                    if (nImportNameCount < nImportNameCount_2nd)
                    {
                        nMaxOfImportNameCount = nImportNameCount_2nd;
                    }


                    // 如果显示全部，或者模块名字不匹配，或者序号/函数名数组不匹配
                    if (strText1.Equals(strText2))
                    {
                        // Each HINT_AND_NAME record takes 202 bytes, so the lengths are the count times
                        // 202 and the whole arrays are compared. A return value of 2 is taken to
                        // mean that both arrays match.
                        uint nReturnNumber = CompareStringInBytesEx(pFirstNameArray, (uint)nImportNameCount * 202, pSecondNameArray, (uint)nImportNameCount_2nd * 202);
                        // Only differences-only mode (0) together with a full match skips the
                        // block. In show-all mode, matching blocks are drawn too.
                        if ((2 == nReturnNumber) && (0 == g_nShow))
                        {
                            continue;       // 如果显示不同，又模块和数组完全相等  ==> 那么就无需显示了，注意这里用的是 continue, 而不是 break
                        }
                    }

                    //  -- 这里显示导入函数的序号和函数名的信息 --

                    // 显示头部
                    Panel p1 = new Panel();

                    // 先从容器底部开始 显示
                    int k1 = 0;


                    // The header rows sit above nYPos at y 30, 50 and 65 (90 minus 60, 40 and 25).
                    // The columns are at x 20 for labels, 200 for the first file, 325 for the
                    // second and 450 for the result icon.
                    Label label5 = new Label();
                    // Shown 1-based: block index 0 of 7 reads "[ 1/7 ]".
                    string strText = String.Format("区块序号  [ {0}/{1} ]", k + 1, nCount);
                    label5.Text = strText;
                    label5.AutoSize = true;
                    label5.Location = new Point(20, nYPos - 20 - 40);
                    p1.Controls.Add(label5);

                    Label label11 = new Label();
                    label11.Text = strHeader[0];
                    label11.AutoSize = true;
                    label11.Location = new Point(20, nYPos - 40);
                    p1.Controls.Add(label11);

                    Label label12 = new Label();
                    label12.Text = strHeader[1];
                    label12.AutoSize = true;
                    label12.Location = new Point(200, nYPos - 40);
                    p1.Controls.Add(label12);

                    Label label13 = new Label();
                    label13.Text = strHeader[2];
                    label13.AutoSize = true;
                    label13.Location = new Point(325, nYPos - 40);
                    p1.Controls.Add(label13);

                    Label label14 = new Label();
                    label14.Text = strHeader[3];
                    label14.AutoSize = true;
                    label14.Location = new Point(450, nYPos - 40);
                    p1.Controls.Add(label14);


                    Label label15 = new Label();
                    label15.Text = "================================================================================";
                    label15.AutoSize = true;
                    label15.Location = new Point(20, nYPos - 25);
                    p1.Controls.Add(label15);


                    Label label21 = new Label();
                    label21.Text = "区块名：";
                    label21.AutoSize = true;
                    // Data rows are placed at nYPos plus 22 pixels per row already used, counted
                    // by k1.
                    label21.Location = new Point(20, nYPos + 22 * k1);
                    p1.Controls.Add(label21);

                    // 第一个文件区块名
                    TextBox textBox1 = new TextBox();
                    // The read-only setting comes from the shared global bIsReadOnly, as for every
                    // text box on these panels.
                    textBox1.ReadOnly = bIsReadOnly;
                    textBox1.Text = strText1;
                    textBox1.Location = new Point(200, nYPos + 22 * k1);
                    p1.Controls.Add(textBox1);

                    // 第二个文件区块名
                    TextBox textBox2 = new TextBox();
                    textBox2.ReadOnly = bIsReadOnly;
                    textBox2.Text = strText2;
                    textBox2.Location = new Point(325, nYPos + 22 * k1);
                    p1.Controls.Add(textBox2);


                    PictureBox pTemp1 = new System.Windows.Forms.PictureBox();
                    pTemp1.Width = 35;
                    pTemp1.Height = 24;

                    pTemp1.Location = new Point(450, nYPos + 22 * k1);
                    pTemp1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;

                    // The icon follows an ordinal, case-sensitive string comparison of the two
                    // decoded module names.
                    Bitmap pBitmap1 = g_Bitmap_Picture_NotEqual;
                    if (strText1.Equals(strText2))
                    {
                        pBitmap1 = g_Bitmap_Picture_Equal;
                    }
                    pTemp1.Image = pBitmap1;

                    p1.Controls.Add(pTemp1);

                    // The module-name row and the dashed line below it take rows 0 and 1, so
                    // function rows start at k1 = 2.
                    k1++;

                    Label label323 = new Label();
                    label323.Text = "- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ";
                    label323.AutoSize = true;
                    label323.Location = new Point(20, nYPos + 22 * k1);
                    p1.Controls.Add(label323);
                    k1++;


                    // 分开处理 - - - - - - - - - - - - - - - - - - - - - - - -

                    // 分别定义元素
                    //         Hint      Name
                    string strElement1_1 = "-";
                    string strElement2_1 = "-";
                    string strElement1_2 = "-";
                    string strElement2_2 = "-";

                    // 比较元素
                    Bitmap pBitmap11;
                    Bitmap pBitmap22;

                    // Each function adds three rows: its Hint pair, its Name pair and a dashed
                    // separator.
                    for (int j = 0; j < nMaxOfImportNameCount; j++)
                    {
                        // Reset on every row so a side past its own count shows "-" and does not
                        // repeat the previous row's values.
                        strElement1_1 = "-";
                        strElement2_1 = "-";
                        strElement1_2 = "-";
                        strElement2_2 = "-";

                        // 处理第一个导入函数序号/名字数组
                        if ((j < nImportNameCount) && (pFirstNameArray != IntPtr.Zero))     // 重要：　 这里使用 j < nImportNameCount
                        {
                            // Records are 202 bytes apart, so row j = 2 starts 404 bytes past the
                            // array start.
                            HINT_AND_NAME hintAndName1 = (HINT_AND_NAME)Marshal.PtrToStructure(IntPtr.Add(pFirstNameArray, j * (202)), typeof(HINT_AND_NAME));

                            // The hint is formatted as four hex digits, for example 26 becomes
                            // "0x001A". The two sides are compared as these strings, so "-" never
                            // matches a real hint.
                            strElement1_1 = String.Format("0x{0:X4}", hintAndName1.wHint);
                            strElement1_2 = hintAndName1.chName;
                        }

                        // 处理第二个导入函数序号/名字数组
                        if ((j < nImportNameCount_2nd) && (pSecondNameArray != IntPtr.Zero))
                        {
                            HINT_AND_NAME hintAndName2 = (HINT_AND_NAME)Marshal.PtrToStructure(IntPtr.Add(pSecondNameArray, j * (202)), typeof(HINT_AND_NAME));

                            strElement2_1 = String.Format("0x{0:X4}", hintAndName2.wHint);
                            strElement2_2 = hintAndName2.chName;
                        }

                        // Not equal by default; each icon switches only if the matching strings
                        // compare equal.
                        pBitmap11 = g_Bitmap_Picture_NotEqual;      // 序号
                        pBitmap22 = g_Bitmap_Picture_NotEqual;      // 函数名

                        if (strElement1_1.Equals(strElement2_1))
                        {
                            pBitmap11 = g_Bitmap_Picture_Equal;
                        }

                        if (strElement1_2.Equals(strElement2_2))
                        {
                            pBitmap22 = g_Bitmap_Picture_Equal;
                        }

                        // 显示序号/函数名
                        {
                            Label label2 = new Label();
                            // Row counter out of the longer list, for example "4/5".
                            label2.Text = string.Format("{0}/{1}", j + 1, nMaxOfImportNameCount);
                            label2.AutoSize = true;
                            label2.Location = new Point(20, nYPos + 22 * k1);
                            p1.Controls.Add(label2);

                            Label label22 = new Label();
                            label22.Text = "Hint:";
                            label22.AutoSize = true;
                            // The caption is drawn 3 pixels lower than the text boxes on the same
                            // row.
                            label22.Location = new Point(155, nYPos + 22 * k1 + 3);
                            p1.Controls.Add(label22);

                            TextBox textBox22 = new TextBox();
                            textBox22.ReadOnly = bIsReadOnly;
                            textBox22.Text = strElement1_1;
                            textBox22.Location = new Point(200, nYPos + 22 * k1);
                            p1.Controls.Add(textBox22);

                            TextBox textBox23 = new TextBox();
                            textBox23.ReadOnly = bIsReadOnly;
                            textBox23.Text = strElement2_1;
                            textBox23.Location = new Point(325, nYPos + 22 * k1);
                            p1.Controls.Add(textBox23);

                            // 通过不同的比较方式，设定图片资源
                            PictureBox p23 = new System.Windows.Forms.PictureBox();
                            p23.Width = 35;
                            p23.Height = 24;
                            p23.Location = new Point(450, nYPos + 22 * k1);
                            p23.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                            p23.Image = pBitmap11;
                            p1.Controls.Add(p23);

                            k1++;


                            Label label32 = new Label();
                            label32.Text = "Name:";
                            label32.AutoSize = true;
                            label32.Location = new Point(155, nYPos + 22 * k1 + 3);
                            p1.Controls.Add(label32);

                            TextBox textBox32 = new TextBox();
                            textBox32.ReadOnly = bIsReadOnly;
                            textBox32.Text = strElement1_2;
                            textBox32.Location = new Point(200, nYPos + 22 * k1);
                            p1.Controls.Add(textBox32);

                            TextBox textBox33 = new TextBox();
                            textBox33.ReadOnly = bIsReadOnly;
                            textBox33.Text = strElement2_2;
                            textBox33.Location = new Point(325, nYPos + 22 * k1);
                            p1.Controls.Add(textBox33);

                            PictureBox p33 = new System.Windows.Forms.PictureBox();
                            p33.Width = 35;
                            p33.Height = 24;
                            p33.Location = new Point(450, nYPos + 22 * k1);
                            p33.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                            p33.Image = pBitmap22;
                            p1.Controls.Add(p33);

                            k1++;

                            Label label324 = new Label();
                            label324.Text = "- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ";
                            label324.AutoSize = true;
                            label324.Location = new Point(20, nYPos + 22 * k1);
                            p1.Controls.Add(label324);

                            k1++;
                        }
                    }

                    p1.BackColor = UniformBackgroundPanelColor;
                    p1.Width = 510;
                    // The height covers nYPos plus one more row than used. For example, two
                    // functions give k1 = 2 + 2 × 3 = 8, so the height is 90 + 9 × 22 = 288.
                    p1.Height = nYPos + (k1 + 1) * 22;

                    // Panels stack down the container with a 20-pixel gap: a first panel at y 20
                    // with height 288 moves nDy to 328.
                    p1.Location = new Point(50, nDy);

                    nDy = nDy + 20 + p1.Height;

                    // Added through the thread check so a build started off the UI thread still
                    // lands on the panel's thread.
                    AddPanelToMainForm(p1);
                    nPanelNo++;
                }

                // 显示底部空白面板
                Panel p2 = new Panel();
                {
                    // A 22-pixel empty panel after the last block, placed at the running nDy
                    // inside the scrollable container.
                    p2.Width = 510;
                    p2.Height = 22;
                    p2.Location = new Point(50, nDy);
                    nDy = nDy + 20;
                    AddPanelToMainForm(p2);
                }
            }
            catch (Exception e)
            {
                // An exception from any read or control step ends the whole page build here, and
                // no later blocks are drawn.
                MessageBox.Show(null, "错误信息: " + "\r\n" + e.Message, "在显示导入函数的序号和名字信息时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds one block panel to panel_CmpHintName. Off the panel's thread it calls itself again
        /// through Control.Invoke, which waits until the add has run on that thread.
        /// </summary>
        private void AddPanelToMainForm(System.Windows.Forms.Panel ChildPanel)
        {
            try
            {
                if (false == panel_CmpHintName.InvokeRequired)
                {
                    panel_CmpHintName.Controls.Add(ChildPanel);
                }
                else
                {
                    AddPanelToMainFormDelegate de = new AddPanelToMainFormDelegate(AddPanelToMainForm);

                    this.panel_CmpHintName.Invoke(de, new object[] { ChildPanel });
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(null, "错误信息: " + "\r\n" + e.Message, "向窗体中添加控件时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // 输出到文本文件
        private void ToolStripMenuItem_Output_Click(object sender, EventArgs e)
        {
            string strFileName;

            // The "null" placeholder is cleared before any text is appended, so it never reaches
            // the file.
            StringBuilder buffer = new StringBuilder("null");

            DialogResult dr;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
            dr = saveFileDialog1.ShowDialog();

            // 显示并等待用户选择
            if (DialogResult.OK != dr)
            {
                // A cancelled dialog ends here and writes nothing.
                return;
            }

            strFileName = saveFileDialog1.FileName;
            buffer.Clear();

            try
            {
                // Repeats the reading steps of CoreInitialize, but for every block from 0, with no
                // paging. The differences-only filter still applies through g_nShow.
                CMP_IMPORT_TABLE cmp_ImportTable = g_CmpImportTable;

                SPECIAL_IMPORT_TABLE s1 = (SPECIAL_IMPORT_TABLE)Marshal.PtrToStructure(cmp_ImportTable.pSpecialImportTable1, typeof(SPECIAL_IMPORT_TABLE));
                SPECIAL_IMPORT_TABLE s2 = (SPECIAL_IMPORT_TABLE)Marshal.PtrToStructure(cmp_ImportTable.pSpecialImportTable2, typeof(SPECIAL_IMPORT_TABLE));
                EXTERN_INFO_OF_IAT n1 = (EXTERN_INFO_OF_IAT)Marshal.PtrToStructure(s1.pExternInfoOfIAT, typeof(EXTERN_INFO_OF_IAT));
                EXTERN_INFO_OF_IAT n2 = (EXTERN_INFO_OF_IAT)Marshal.PtrToStructure(s2.pExternInfoOfIAT, typeof(EXTERN_INFO_OF_IAT));

                // Same start offsets as in CoreInitialize: header size minus one pointer for the
                // descriptor array and the info records.
                int nSizeOfTable = Marshal.SizeOf(s1) - IntPtr.Size;
                int nSizeOfInfo = Marshal.SizeOf(n1) - IntPtr.Size;
                int nCount = (int)s1.dwDescriptorCount;
                if (nCount < s2.dwDescriptorCount)
                {
                    nCount = (int)s2.dwDescriptorCount;
                }

                IntPtr pCurrent_ImportTable_1 = cmp_ImportTable.pSpecialImportTable1 + nSizeOfTable;
                IntPtr pCurrent_ImportTable_2 = cmp_ImportTable.pSpecialImportTable2 + nSizeOfTable;
                IntPtr pCurrent_Info_1 = s1.pExternInfoOfIAT + nSizeOfInfo;
                IntPtr pCurrent_Info_2 = s2.pExternInfoOfIAT + nSizeOfInfo;


                // 开始遍历！！！
                for (int k = 0; k < nCount; k++)
                {
                    int nOffset = k * 20;              // 表示 IMAGE_IMPORT_DESCRIPTOR 的偏移
                    int nOffset1 = k * Marshal.SizeOf(typeof(SPECIAL_IMPORT_DESCRIPTOR));             // 考虑到 SPECIAL_IMPORT_DESCRIPTOR 结构中包含了四个指针，所以这里不是20

                    string strText1 = "-";
                    string strText2 = "-";

                    int nImportNameCount = 0;
                    int nImportNameCount_2nd = 0;
                    int nMaxOfImportNameCount = 0;


                    // 偏移位置
                    int nOffInNameArray = 8;


                    // 注意，一次循环处理两个文件的同一个 导入表
                    IntPtr pFirstNameArray = IntPtr.Zero;
                    IntPtr pSecondNameArray = IntPtr.Zero;

                    // First file's module name and name list, read as in the display path; a
                    // missing block leaves "-" and a zero pointer.
                    if (k < s1.dwDescriptorCount)
                    {
                        IMAGE_IMPORT_DESCRIPTOR ImageImportDesc = (IMAGE_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(IntPtr.Add(pCurrent_ImportTable_1, nOffset), typeof(IMAGE_IMPORT_DESCRIPTOR));
                        SPECIAL_IMPORT_DESCRIPTOR SpecImportDesc = (SPECIAL_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(IntPtr.Add(pCurrent_Info_1, nOffset1), typeof(SPECIAL_IMPORT_DESCRIPTOR));

                        SPECIAL_DLL_NAME SpecDllName = (SPECIAL_DLL_NAME)Marshal.PtrToStructure(SpecImportDesc.pSpecialDllName, typeof(SPECIAL_DLL_NAME));
                        int nOffset2 = Marshal.SizeOf(SpecDllName) - IntPtr.Size;     // 这里之所以 - IntPtr.Size 是因为 SPECIAL_DLL_NAME 结构中的指针成员 pDllName 是指向一个字符数组，Marshal.PtrToStructure不能复制字符数组，所以需要skip这个成员
                        IntPtr p = IntPtr.Add(SpecImportDesc.pSpecialDllName, nOffset2);

                        byte[] nByteOfName = new byte[SpecDllName.dwNameSize];

                        Marshal.Copy(p, nByteOfName, 0, (int)SpecDllName.dwNameSize);
                        strText1 = Encoding.Default.GetString(nByteOfName);


                        // 处理第一个文件　＝＝＝＝＝
                        if (SpecImportDesc.pSpecialImportByName != IntPtr.Zero)
                        {
                            SPECIAL_IMPORT_BY_NAME SpecImportByName = (SPECIAL_IMPORT_BY_NAME)Marshal.PtrToStructure(SpecImportDesc.pSpecialImportByName, typeof(SPECIAL_IMPORT_BY_NAME));

                            pFirstNameArray = IntPtr.Add(SpecImportDesc.pSpecialImportByName, nOffInNameArray);

                            nImportNameCount = (int)SpecImportByName.dwNameCount;
                        }
                    }


                    // 分别处理 ImageImportDescriptor 以及
                    if (k < s2.dwDescriptorCount)
                    {
                        // Second file's module name and name list, using the same strides as the
                        // first file.
                        IMAGE_IMPORT_DESCRIPTOR ImageImportDesc = (IMAGE_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(IntPtr.Add(pCurrent_ImportTable_2, nOffset), typeof(IMAGE_IMPORT_DESCRIPTOR));

                        SPECIAL_IMPORT_DESCRIPTOR SpecImportDesc = (SPECIAL_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(IntPtr.Add(pCurrent_Info_2, nOffset1), typeof(SPECIAL_IMPORT_DESCRIPTOR));

                        SPECIAL_DLL_NAME SpecDllName = (SPECIAL_DLL_NAME)Marshal.PtrToStructure(SpecImportDesc.pSpecialDllName, typeof(SPECIAL_DLL_NAME));
                        int nOffset2 = Marshal.SizeOf(SpecDllName) - IntPtr.Size;     // 这里之所以 - IntPtr.Size 是因为 SPECIAL_DLL_NAME 结构中的指针成员 pDllName 是指向一个字符数组，Marshal.PtrToStructure不能复制字符数组，所以需要skip这个成员
                        IntPtr p = IntPtr.Add(SpecImportDesc.pSpecialDllName, nOffset2);
                        byte[] nByteOfName = new byte[SpecDllName.dwNameSize];

                        Marshal.Copy(p, nByteOfName, 0, (int)SpecDllName.dwNameSize);
                        strText2 = Encoding.Default.GetString(nByteOfName);


                        // 处理第二个文件　＝＝＝＝＝
                        {
                            if (SpecImportDesc.pSpecialImportByName != IntPtr.Zero)
                            {
                                SPECIAL_IMPORT_BY_NAME SpecImportByName = (SPECIAL_IMPORT_BY_NAME)Marshal.PtrToStructure(SpecImportDesc.pSpecialImportByName, typeof(SPECIAL_IMPORT_BY_NAME));

                                pSecondNameArray = IntPtr.Add(SpecImportDesc.pSpecialImportByName, nOffInNameArray);

                                nImportNameCount_2nd = (int)SpecImportByName.dwNameCount;
                            }
                        }
                    }


                    // The larger of the two record counts sets how many function rows this block
                    // writes.
                    nMaxOfImportNameCount = nImportNameCount;
                    if (nImportNameCount < nImportNameCount_2nd)
                    {
                        nMaxOfImportNameCount = nImportNameCount_2nd;
                    }


                    // 如果显示全部，或者模块名字不匹配，或者序号/函数名数组不匹配
                    if (strText1.Equals(strText2))
                    {
                        // Same test as the display path, so the file and the screen leave out the
                        // same matching blocks.
                        uint nReturnNumber = CompareStringInBytesEx(pFirstNameArray, (uint)nImportNameCount * 202, pSecondNameArray, (uint)nImportNameCount_2nd * 202);
                        if ((2 == nReturnNumber) && (0 == g_nShow))
                        {
                            continue;       // 如果显示不同，又模块和数组完全相等  ==> 那么就无需显示了，注意这里用的是 continue, 而不是 break
                        }
                    }

                    //  -- 这里显示导入函数的序号和函数名的信息 --

                    // 显示头部
                    {
                        string strText;

                        // 第零行
                        {
                            // Block counter line, 1-based like the panel caption, with the other
                            // three columns empty.
                            strText = String.Format("区块序号  [ {0}/{1} ]", k + 1, nCount);
                            string strLine0 = String.Format(strFormat, strText, "", "", "");
                            buffer.Append(strLine0);
                        }


                        // 第一行
                        {
                            // English column headings for the file.
                            string strLine1 = String.Format(strFormat, strHeaderPro[0], strHeaderPro[1], strHeaderPro[2], strHeaderPro[3]);
                            buffer.Append(strLine1);
                        }


                        // 第二行
                        {
                            string strLine2 = "================================================================================\r\n";
                            buffer.Append(strLine2);
                        }

                        // 第三行
                        {
                            string strText21 = "Section:";
                            string strText22 = "NOT EQUAL";
                            if (strText1.Equals(strText2))
                            {
                                strText22 = "EQUAL";
                            }

                            // Module-name row: "Section:" caption, both names, then EQUAL or NOT
                            // EQUAL from an ordinal string comparison.
                            string strLine3 = String.Format(strFormat, strText21, strText1, strText2, strText22);
                            buffer.Append(strLine3);
                        }

                        // 第四行
                        {
                            string strLine4 = "- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - \r\n";
                            buffer.Append(strLine4);
                        }
                    }

                    // 分开处理
                    // 分别定义元素
                    //         Hint      Name
                    string strElement1_1 = "-";
                    string strElement2_1 = "-";
                    string strElement1_2 = "-";
                    string strElement2_2 = "-";

                    // 比较元素
                    string strLineEqual11;
                    string strLineEqual22;

                    for (int j = 0; j < nMaxOfImportNameCount; j++)
                    {
                        strElement1_1 = "-";
                        strElement2_1 = "-";
                        strElement1_2 = "-";
                        strElement2_2 = "-";

                        // 处理第一个导入函数序号/名字数组
                        if ((j < nImportNameCount) && (pFirstNameArray != IntPtr.Zero))         // 重要：使用 j < nImportNameCount
                        {
                            // Same 202-byte stride and bounds checks as the display path; a side
                            // past its count keeps "-".
                            HINT_AND_NAME hintAndName1 = (HINT_AND_NAME)Marshal.PtrToStructure(IntPtr.Add(pFirstNameArray, j * (202)), typeof(HINT_AND_NAME));

                            strElement1_1 = String.Format("0x{0:X4}", hintAndName1.wHint);
                            strElement1_2 = hintAndName1.chName;
                        }

                        // 处理第二个导入函数序号/名字数组
                        if ((j < nImportNameCount_2nd) && (pSecondNameArray != IntPtr.Zero))     // 重要：使用 j < nImportNameCount_2nd
                        {
                            HINT_AND_NAME hintAndName2 = (HINT_AND_NAME)Marshal.PtrToStructure(IntPtr.Add(pSecondNameArray, j * (202)), typeof(HINT_AND_NAME));

                            strElement2_1 = String.Format("0x{0:X4}", hintAndName2.wHint);
                            strElement2_2 = hintAndName2.chName;
                        }

                        // Text form of the two icons: each starts as NOT EQUAL and switches only
                        // on a string match.
                        strLineEqual11 = "NOT EQUAL";       // 序号
                        strLineEqual22 = "NOT EQUAL";       // 函数名

                        if (strElement1_1.Equals(strElement2_1))
                        {
                            strLineEqual11 = "EQUAL";
                        }

                        if (strElement1_2.Equals(strElement2_2))
                        {
                            strLineEqual22 = "EQUAL";
                        }

                        // 输出序号/函数名
                        {
                            // 序号 / 第一行
                            string strLine1 = string.Format("{0}/{1}", j + 1, nMaxOfImportNameCount);
                            // Hint line: counter such as "2/5", both formatted hints and their
                            // result. The next line leaves the first column blank and holds the
                            // names.
                            string strLine2 = string.Format(strFormat, strLine1, strElement1_1, strElement2_1, strLineEqual11);
                            buffer.Append(strLine2);

                            // 函数名 / 第二行
                            strLine2 = string.Format(strFormat, "", strElement1_2, strElement2_2, strLineEqual22);
                            buffer.Append(strLine2);

                            string strLine3 = "- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - \r\n";
                            buffer.Append(strLine3);
                        }
                    }

                    // 在一个区块结尾添加空行
                    buffer.Append("\r\n\r\n");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(null, "错误信息: " + "\r\n" + ex.Message, "在保存导入函数序号/函数名的地址信息时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The file is written after the catch, so text appended before an error is still
            // saved. A file that cannot be written is reported the same way.
            try
            {
                // Runs even after a reading error, writing whatever was appended.
                // File.WriteAllText replaces an existing file and writes UTF-8.
                File.WriteAllText(strFileName, buffer.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(null, "错误信息: " + "\r\n" + ex.Message, "在保存导入函数序号/函数名的地址信息时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Closes only this form.
        /// </summary>
        private void ToolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Does nothing if already in show-all mode. Otherwise it clears the container and rebuilds
        /// from the same g_nCurrentPage with filtering off.
        /// </summary>
        private void ToolStripMenuItem_ShowAll_Click(object sender, EventArgs e)
        {
            if (1 == g_nShow)
            {
                return;
            }
            else
            {
                // 先清除TAB页
                CommonClass.ClearControls(panel_CmpHintName);

                g_nShow = 1;
                CoreInitialize();
            }

            return;
        }

        /// <summary>
        /// Does nothing if already in differences-only mode. Otherwise it clears and rebuilds from
        /// the same start block with matching blocks filtered out.
        /// </summary>
        private void ToolStripMenuItem_ShowDifference_Click(object sender, EventArgs e)
        {
            if (0 == g_nShow)
            {
                return;
            }
            else
            {
                // 先清除TAB页
                CommonClass.ClearControls(panel_CmpHintName);

                g_nShow = 0;
                CoreInitialize();
            }

            return;
        }

        /// <summary>
        /// Each page-size handler follows this pattern: no action if unchanged, otherwise clear,
        /// update the menu caption, set g_nPageSize and rebuild from the current start block.
        /// </summary>
        private void ToolStripMenuItem_Page1_Click(object sender, EventArgs e)
        {
            if (1 == g_nPageSize)
            {
                return;
            }
            else
            {
                // 先清除TAB页
                CommonClass.ClearControls(panel_CmpHintName);

                // Caption index 0 pairs with page size 1; the later handlers use 1, 2 and 3 for
                // sizes 2, 3 and 5.
                this.ToolStripMenuItem_PageOption.Text = strPageTitle[0];
                g_nPageSize = 1;

                CoreInitialize();
            }

            return;
        }

        private void ToolStripMenuItem_Page2_Click(object sender, EventArgs e)
        {
            if (2 == g_nPageSize)
            {
                return;
            }
            else
            {
                // 先清除TAB页
                CommonClass.ClearControls(panel_CmpHintName);

                this.ToolStripMenuItem_PageOption.Text = strPageTitle[1];
                g_nPageSize = 2;

                CoreInitialize();
            }

            return;
        }
        /// <summary>
        /// Page size 3 with caption index 2.
        /// </summary>
        private void ToolStripMenuItem_Page3_Click(object sender, EventArgs e)
        {
            if (3 == g_nPageSize)
            {
                return;
            }
            else
            {
                // 先清除TAB页
                CommonClass.ClearControls(panel_CmpHintName);

                this.ToolStripMenuItem_PageOption.Text = strPageTitle[2];
                g_nPageSize = 3;

                CoreInitialize();
            }

            return;
        }

        /// <summary>
        /// Page size 5 with caption index 3.
        /// </summary>
        private void ToolStripMenuItem_Page5_Click(object sender, EventArgs e)
        {
            if (5 == g_nPageSize)
            {
                return;
            }
            else
            {
                // 先清除TAB页
                CommonClass.ClearControls(panel_CmpHintName);

                this.ToolStripMenuItem_PageOption.Text = strPageTitle[3];
                g_nPageSize = 5;

                CoreInitialize();
            }

            return;
        }

        /// <summary>
        /// Clears and rebuilds on every click. On the last page the start does not move, so the
        /// same page is drawn again.
        /// </summary>
        private void ToolStripMenuItem_NextPage_Click(object sender, EventArgs e)
        {
            // 先清除TAB页
            CommonClass.ClearControls(panel_CmpHintName);

            // The start moves forward only while another page follows, so the last page stays.
            if (g_nNextPage < g_nMaxCount)
            {
                g_nCurrentPage = g_nNextPage;
            }

            CoreInitialize();
        }

        private void ToolStripMenuItem_PrePage_Click(object sender, EventArgs e)
        {
            // 先清除TAB页
            CommonClass.ClearControls(panel_CmpHintName);

            // Steps back by one page size in block indexes: page size 3 from block 7 gives 4, and
            // from block 2 gives -1, clamped to 0.
            g_nCurrentPage = g_nCurrentPage - g_nPageSize;
            if (g_nCurrentPage < 0)
            {
                g_nCurrentPage = 0;
            }

            CoreInitialize();
        }

        /// <summary>
        /// Asks for a 1-based block number in a dialog placed from this form's desktop location and
        /// size, then rebuilds starting at that block.
        /// </summary>
        private void ToolStripMenuItem_Goto_Click(object sender, EventArgs e)
        {
            int nDesPage = -1;      // 获取的目标页
            try
            {
                // 获取当前窗体的左上角点作为跳转窗体的左上角点
                Point ptDesktopLocation = this.DesktopLocation;

                // 获取目标页
                GotoPageForm wndDlg = new GotoPageForm(ptDesktopLocation, this.Width, this.Height);
                DialogResult dr1 = wndDlg.ShowDialog();
                // Only the typed text is used; null or empty text ends the handler with no change.
                string strNumber = wndDlg.GetValue();
                wndDlg.Dispose();

                if (string.IsNullOrEmpty(strNumber))
                {
                    return;
                }

                // 输入1的时候索引是 0，所以要在跳转目标页面的时候 -1
                nDesPage = int.Parse(strNumber) - 1;

                // Valid indexes are 0 to g_nMaxCount - 1. With 7 blocks, input 1 gives 0 and input
                // 8 gives 7, which is rejected. Non-numeric text makes int.Parse throw, and the
                // catch below reports it.
                if ((nDesPage < 0) || (nDesPage >= g_nMaxCount))
                {
                    MessageBox.Show(null, "跳转页码不合法，请输入正确的页码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The start is set to the exact block, not rounded to a multiple of the page size,
                // so later previous and next steps count from it.
                g_nCurrentPage = nDesPage;

                // 跳转到目标页
                CommonClass.ClearControls(panel_CmpHintName);
                CoreInitialize();
            }
            catch (Exception ex)
            {
                MessageBox.Show(null, "错误信息：" + ex.Message, "获取跳转目标页时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container, if any, before the base Form cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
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
            this.panel_CmpHintName = new System.Windows.Forms.Panel();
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
            this.menuStrip1.Size = new System.Drawing.Size(614, 25);
            this.menuStrip1.TabIndex = 4;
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
            // panel_CmpHintName
            // 
            this.panel_CmpHintName.AutoScroll = true;
            this.panel_CmpHintName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_CmpHintName.Location = new System.Drawing.Point(0, 25);
            this.panel_CmpHintName.Name = "panel_CmpHintName";
            this.panel_CmpHintName.Size = new System.Drawing.Size(614, 338);
            this.panel_CmpHintName.TabIndex = 5;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatus_lbText});
            this.statusStrip1.Location = new System.Drawing.Point(0, 341);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(614, 22);
            this.statusStrip1.TabIndex = 30;
            this.statusStrip1.Text = "状态栏";
            // 
            // toolStripStatus_lbText
            // 
            this.toolStripStatus_lbText.Name = "toolStripStatus_lbText";
            this.toolStripStatus_lbText.Size = new System.Drawing.Size(68, 17);
            this.toolStripStatus_lbText.Text = "比较的文件";
            // 
            // CmpImport_HintName_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(614, 363);
            this.Controls.Add(this.panel_CmpHintName);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "CmpImport_HintName_Form";
            this.Text = "比较导入函数序号和函数名(Hint/Name)";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Designer-created menu, panel and status controls, assigned in InitializeComponent before
        /// the constructor customizes them.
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
        /// <summary>
        /// Docked, auto-scrolling container for the block panels. The handlers clear it before each
        /// CoreInitialize call because that method only adds.
        /// </summary>
        private System.Windows.Forms.Panel panel_CmpHintName;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Goto;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus_lbText;

    }
}
