/*
 * Shows the import table of one of two compared files in two linked lists: the upper list names
 * each imported module, and the lower list shows the functions of whichever module row is clicked.
 * The constructor picks file one or two by its switch. CoreInitialize then reads the shared
 * comparison tables from global resources through Marshal.PtrToStructure, finds that file's
 * descriptor array and fills the module list. The chosen descriptor base is kept in a field so the
 * click handler can index the same array by row number and pass the function entries to
 * ShowModuleDetail, which rebuilds the detail list on each click.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;//使用Encoding需要引入此命名空间
using System.Windows.Forms;

using BiShe.GlobalResource;
using BiShe.Common;

namespace BiShe.CmpImportTable
{
    public partial class ShowImportTableBriefInfo_Form : Form
    {
        /// <summary>
        /// Selects which file is shown: 1 means the first (original) file, and any other value
        /// means the second (target) file.
        /// </summary>
        uint g_nSwitch = 1;
        /// <summary>
        /// Start of the chosen file's descriptor array. CoreInitialize sets it and lvModule_Click
        /// reads it, so the module list must be built before any click is handled.
        /// </summary>
        IntPtr g_pSpecialImportDescBase = IntPtr.Zero;//特殊导入描述表入口地址

        public ShowImportTableBriefInfo_Form(uint dwSwitch)
        {
            InitializeComponent();
            this.statusStrip1.BackColor = System.Drawing.Color.DarkGray;
            this.Icon = BiShe.Common.CommonClass.g_Icon_ChildIcon;
            this.lvModule.View = View.Details;
            this.lvDetail.View = View.Details;
            g_nSwitch = dwSwitch;
            // Caps the window at its initial designer size, so it can shrink but not grow.
            this.MaximumSize = new System.Drawing.Size(this.Width,this.Height);
            if (1 == dwSwitch)
            {
                toolStripStatus_lbText.Text += GlobalResourceClass.g_OpenedFile.szFileName1 + "(原始文件)";
            }
            else
            {
                toolStripStatus_lbText.Text += GlobalResourceClass.g_OpenedFile.szFileName2 + "(目标文件)";
            }

            // Runs last, after g_nSwitch and the status text are set, because it reads g_nSwitch
            // to pick the file.
            this.CoreInitialize();
        }


        #region 自定义函数
        /// <summary>
        /// 初始化
        /// </summary>
        public void CoreInitialize()
        {
            
            ///转换表对象
            CMP_IMPORT_TABLE ImportTable= GlobalResourceClass.g_CmpImportTable;

            // Copies the header of each file's special import table out of unmanaged memory; the
            // pointers come from the global comparison result.
            SPECIAL_IMPORT_TABLE SpecImptTable1 = (SPECIAL_IMPORT_TABLE)Marshal.PtrToStructure(ImportTable.pSpecialImportTable1, typeof(SPECIAL_IMPORT_TABLE));
            SPECIAL_IMPORT_TABLE SpecImptTable2 = (SPECIAL_IMPORT_TABLE)Marshal.PtrToStructure(ImportTable.pSpecialImportTable2, typeof(SPECIAL_IMPORT_TABLE));

            // Each table header points to a separate IAT information block whose trailing array
            // holds the import descriptors.
            EXTERN_INFO_OF_IAT ExternIAT1 = (EXTERN_INFO_OF_IAT)Marshal.PtrToStructure(SpecImptTable1.pExternInfoOfIAT, typeof(EXTERN_INFO_OF_IAT));
            EXTERN_INFO_OF_IAT ExternIAT2 = (EXTERN_INFO_OF_IAT)Marshal.PtrToStructure(SpecImptTable2.pExternInfoOfIAT, typeof(EXTERN_INFO_OF_IAT));

            // The last pointer member of each structure sits where the trailing array begins, so
            // the array starts at the structure size minus IntPtr.Size.
            int offset1 = Marshal.SizeOf(SpecImptTable1) - IntPtr.Size;
            int offset2 = Marshal.SizeOf(ExternIAT1) - IntPtr.Size;

            // The descriptor count comes from the table header, not from the IAT block; it bounds
            // the loop in AddModuleInfo.
            int descCount1 = (int)SpecImptTable1.dwDescriptorCount;
            int descCount2 = (int)SpecImptTable2.dwDescriptorCount;

            IntPtr ImptTbl1 = ImportTable.pSpecialImportTable1 + offset1;
            IntPtr ImptTbl2 = ImportTable.pSpecialImportTable2 + offset1;

            // Descriptors begin at the IAT block's trailing array. For example, if that block
            // marshals to 16 bytes on x64, the array starts at pExternInfoOfIAT + 8.
            IntPtr SpecImptDescBase1 = SpecImptTable1.pExternInfoOfIAT + offset2;
            IntPtr SpecImptDescBase2 = SpecImptTable2.pExternInfoOfIAT + offset2;

            // Only the selected file's base is stored and listed.
            if (1 == this.g_nSwitch)
            {
                this.g_pSpecialImportDescBase = SpecImptDescBase1;
                AddModuleInfo(SpecImptDescBase1, descCount1);
            }
            else
            {
                this.g_pSpecialImportDescBase = SpecImptDescBase2;
                AddModuleInfo(SpecImptDescBase2, descCount2);
            }





        }
        /// <summary>
        /// 显示导入表的模块信息
        /// </summary>
        public void AddModuleInfo(IntPtr SpecImptDescBase, int DescCnt)
        {
            // Columns are appended without clearing lvModule, so the list is built once, from
            // CoreInitialize.
            ColumnHeader lvCol_OrdinalNum = new ColumnHeader();
            lvCol_OrdinalNum.Text = "序号";
            lvCol_OrdinalNum.Width = 50;
            lvCol_OrdinalNum.TextAlign = HorizontalAlignment.Left;//设置文本对齐
            this.lvModule.Columns.Add(lvCol_OrdinalNum);

           

            ColumnHeader lvCol_ModuleName = new ColumnHeader();
            lvCol_ModuleName.Text = "导入模块名";
            lvCol_ModuleName.Width = 470;
            lvCol_ModuleName.TextAlign = HorizontalAlignment.Left;//设置文本对齐
            this.lvModule.Columns.Add(lvCol_ModuleName);

            this.lvModule.FullRowSelect = true;
            this.lvModule.GridLines = true;
            // Descriptor i sits at the base plus i times the marshaled descriptor size, so row i
            // maps back to descriptor i in lvModule_Click.
            for (int i = 0; i < DescCnt; i++)
            {
                String DllName = "-";

                //定义临时变量以获得模块的名称
                SPECIAL_IMPORT_DESCRIPTOR ImportDesc = (SPECIAL_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(SpecImptDescBase + i * Marshal.SizeOf(typeof(SPECIAL_IMPORT_DESCRIPTOR)), typeof(SPECIAL_IMPORT_DESCRIPTOR));
                // The name block holds a size field followed by the raw name bytes in its trailing
                // array, which is found with the same size-minus-pointer rule.
                SPECIAL_DLL_NAME SpecialDllName = (SPECIAL_DLL_NAME)Marshal.PtrToStructure(ImportDesc.pSpecialDllName, typeof(SPECIAL_DLL_NAME));
                int offset3 = Marshal.SizeOf(SpecialDllName) - IntPtr.Size;
                IntPtr SpecDllNameBase = ImportDesc.pSpecialDllName + offset3;
                // Exactly dwNameSize bytes are copied and then decoded with the system's default
                // code page (Encoding.Default).
                Byte[] TmpNameArr = new Byte[SpecialDllName.dwNameSize];
                Marshal.Copy(SpecDllNameBase, TmpNameArr, 0, (int)SpecialDllName.dwNameSize);

                ///得到模块名
                DllName = Encoding.Default.GetString(TmpNameArr);//好用的转换

                // The row label shows position and total; for example, the third of five modules
                // reads 3/5.
                string lvtxt_OrdinalNum = string.Format("{0}/{1}",(i+1),DescCnt);
                ListViewItem lvi = new ListViewItem();
                lvi.Text = lvtxt_OrdinalNum;
                lvi.SubItems.Add(DllName);
                
                this.lvModule.Items.Add(lvi);
            }
        }
        #endregion

        private void lvModule_Click(object sender, EventArgs e)
        {
            // Index of the first selected row. It equals the descriptor index because rows were
            // added in descriptor order.
            int ModuleSelectIndex = this.lvModule.SelectedIndices[0];//获得列表控件的选择项
            //给予指定的模块特殊导入表描述的索引，然后查找其IMPORT_BY_NAME结构来显示详细信息
            IntPtr pHintNameBase;
            int HintNameCount = 0;
            // Row index times the descriptor stride gives the descriptor address, matching
            // how AddModuleInfo filled the list.
            IntPtr ptmp = IntPtr.Add(this.g_pSpecialImportDescBase,ModuleSelectIndex * Marshal.SizeOf(typeof(SPECIAL_IMPORT_DESCRIPTOR)));
            SPECIAL_IMPORT_DESCRIPTOR SpecialDllImportDesc = (SPECIAL_IMPORT_DESCRIPTOR)Marshal.PtrToStructure(ptmp, typeof(SPECIAL_IMPORT_DESCRIPTOR));
            SPECIAL_IMPORT_BY_NAME pSpImt_byName;

            // Function entries are read starting 8 bytes past the start of the import-by-name
            // block, whatever IntPtr.Size is.
            int offset = 8;//此处直接写8吧
            // A module with no import-by-name block gets a zero base and a zero count, which
            // ShowModuleDetail treats as an empty list.
            if (SpecialDllImportDesc.pSpecialImportByName != IntPtr.Zero)
            {
                pSpImt_byName = (SPECIAL_IMPORT_BY_NAME)Marshal.PtrToStructure(SpecialDllImportDesc.pSpecialImportByName, typeof(SPECIAL_IMPORT_BY_NAME));
                pHintNameBase = SpecialDllImportDesc.pSpecialImportByName + offset;
                HintNameCount = (int)pSpImt_byName.dwNameCount;
            }
            else
            {
                pHintNameBase = IntPtr.Zero;
                HintNameCount = 0;
            }

            ShowModuleDetail(pHintNameBase, HintNameCount);
        }

        #region 显示模块的详细信息
        /// <summary>
        /// 显示模块的详细信息
        /// </summary>
        public void ShowModuleDetail(IntPtr pHintNameBase, int HintNameCount)
        {
            // Clear removes both items and columns, so the columns are added again on every click
            // and the previous module's rows disappear.
            lvDetail.Clear();
            //再次初始化
            ColumnHeader lvCol_OrdinalNum = new ColumnHeader();
            lvCol_OrdinalNum.Text = "序号";
            lvCol_OrdinalNum.Width = 50;
            lvCol_OrdinalNum.TextAlign = HorizontalAlignment.Left;//设置文本对齐
            this.lvDetail.Columns.Add(lvCol_OrdinalNum);

            ColumnHeader lvCol_OrdOrHint = new ColumnHeader();
            lvCol_OrdOrHint.Text = "Ordinal/Hint";
            lvCol_OrdOrHint.Width = 100;
            lvCol_OrdOrHint.TextAlign = HorizontalAlignment.Left;//设置文本对齐
            this.lvDetail.Columns.Add(lvCol_OrdOrHint);

            ColumnHeader lvCol_ModuleName = new ColumnHeader();
            lvCol_ModuleName.Text = "函数名";
            lvCol_ModuleName.Width = 370;
            lvCol_ModuleName.TextAlign = HorizontalAlignment.Left;//设置文本对齐
            this.lvDetail.Columns.Add(lvCol_ModuleName);

            this.lvDetail.FullRowSelect = true;
            this.lvDetail.GridLines = true;

            // Returns after the columns are added, so a module without named functions shows
            // headed but empty columns.
            if ((pHintNameBase == IntPtr.Zero)||(HintNameCount == 0))
            {
                return;
            }

            ///x64和x32环境下，导入函数表是一样的

            for (int i = 0; i < HintNameCount; i++)
            {
                // Entries are a fixed 202 bytes apart; for example, the third entry (i = 2) is
                // read at base + 404.
                int offset = i * 202;
                HINT_AND_NAME HintAndName = (HINT_AND_NAME)Marshal.PtrToStructure(IntPtr.Add(pHintNameBase,offset), typeof(HINT_AND_NAME));
                // The hint is shown as four hex digits; for example, 26 becomes 0x001A.
                string FunOrdOrHint = String.Format("0x{0:X4}", HintAndName.wHint);
                string FunName = HintAndName.chName;

                string lvtxt_OrdinalNum = string.Format("{0}/{1}",(i+1),HintNameCount);
                ListViewItem lvi = new ListViewItem();
                lvi.Text = lvtxt_OrdinalNum;
                lvi.SubItems.Add(FunOrdOrHint);
                lvi.SubItems.Add(FunName);

                this.lvDetail.Items.Add(lvi);
            }


        }

        #endregion



    }
}
