/*
 * Shows the export directory of one of the two compared files, with header fields in text boxes
 * and one list row per exported function. The constructor stores the switch, labels the status bar
 * with the matching file name and applies the read-only setting. It then calls CoreInitialize,
 * which must run after g_nSwitch is set because it picks SpecialExportDirectory1 or
 * SpecialExportDirectory2 by that value. CoreInitialize reads the function address, name ordinal,
 * name string and name address tables from unmanaged memory through Marshal and joins them per
 * function. Two menu items swap the eight label texts between strHeader and strHeaderPro.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using BiShe.GlobalResource;
using BiShe.Common;

namespace BiShe.CmpExportTable
{
    public partial class ShowExportTableBriefInfoForm : Form
    {
        /// <summary>
        /// Copied once from CommonClass when the form is built, so later changes to those
        /// CommonClass values do not reach this form.
        /// </summary>
        private int g_nVersion = CommonClass.bIsProfessional;
        private int g_nShow = CommonClass.bIsShowAll;
        /// <summary>
        /// Picks the compared file: 0x01 means the first file and any other value the second, both
        /// in the constructor and in CoreInitialize. The constructor overwrites this default before
        /// CoreInitialize runs.
        /// </summary>
        private UInt32 g_nSwitch = 0x01;

        /// <summary>
        /// Label texts for the normal view. Entry k goes to the same label as strHeaderPro[k], so
        /// both arrays must keep the same order of eight entries.
        /// </summary>
        private String[] strHeader = new String[]
        {
            "导出模块名：",
            "导出函数的总数：",
            "有名字函数的个数：",
            "导出模块名的RVA：",
            "基数：",
            "导出函数的地址：",
            "有名字函数名的地址：",
            "有名字函数序号的地址：",
        };

        /// <summary>
        /// Field-name texts for the professional view, in strHeader's order: module name, function
        /// count, name count, name RVA, base, then the three table addresses.
        /// </summary>
        private string[] strHeaderPro = new string[]
        {
            "DllName:",
            "NumberOfFunctions:",
            "NumberOfNames:",
            "AddressOfDllName:",
            "Base:",
            "AddressOfFunctions:",
            "AddressOfNames:",
            "AddressOfNameOrdinals:",
        };

        public ShowExportTableBriefInfoForm( UInt32 dwSwitch )
        {
            InitializeComponent();

            //控件初始化
            this.menuStrip1.BackColor = CommonClass.MenuBackgroundColor;
            statusStrip1.BackColor = System.Drawing.Color.DarkGray;
            
            this.Icon = CommonClass.g_Icon_ChildIcon;
            lvExport.View = View.Details;

            // Must be stored before CoreInitialize is called below, because that method reads
            // g_nSwitch to choose the export directory.
            g_nSwitch = dwSwitch;
            // Caps the window at its designed size. It can still be shrunk, with AutoScroll on,
            // but it cannot be enlarged.
            this.MaximumSize = new Size(this.Width, this.Height);
            // Appends to the designer's status text, so the label shows that prefix, then the file
            // name, then the original-or-target marker.
            if( 0x01 == dwSwitch )
            {
                this.toolStripStatus_lbText.Text += GlobalResourceClass.g_OpenedFile.szFileName1 + "(原始文件)";
            }
            else
            {
                this.toolStripStatus_lbText.Text += GlobalResourceClass.g_OpenedFile.szFileName2 + "(目标文件)";
            }

            // All eight header text boxes follow the single CommonClass.bIsReadOnly setting.
            tbDllName.ReadOnly = CommonClass.bIsReadOnly;
            tbNumOfFunc.ReadOnly = CommonClass.bIsReadOnly;
            tbNumOfNames.ReadOnly = CommonClass.bIsReadOnly;
            tbNameAddress.ReadOnly = CommonClass.bIsReadOnly;
            tbBase.ReadOnly = CommonClass.bIsReadOnly;
            tbAddrOfFunc.ReadOnly = CommonClass.bIsReadOnly;
            tbAddrOfNames.ReadOnly = CommonClass.bIsReadOnly;
            tbAddrOfNameOrdinal.ReadOnly = CommonClass.bIsReadOnly;

            //调用核心初始化功能
            this.CoreInitialize();
        }

        /// <summary>
        /// Fills the form from GlobalResourceClass.g_CmpExportTable. Nothing clears lvExport first,
        /// so each call appends five more columns and another full set of rows.
        /// </summary>
        public void CoreInitialize()
        {
            // Being a struct, this is a copy of the global record, but the IntPtr fields inside it
            // still hold the same unmanaged table addresses.
            CMP_EXPORT_TABLE cmpExportTable = GlobalResourceClass.g_CmpExportTable;

            SPECIAL_EXPORT_DIRECTORY SpecialExportDirectory;
            if( 0x00000001 == this.g_nSwitch )
            {
                SpecialExportDirectory = cmpExportTable.SpecialExportDirectory1;
            }
            else
            {
                SpecialExportDirectory = cmpExportTable.SpecialExportDirectory2;
            }
            // An IsEmpty of 0 returns here before any column or row is added, and the text boxes
            // stay blank.
            if( SpecialExportDirectory.IsEmpty == 0 )
            {
                return;
            }

            IMAGE_EXPORT_DIRECTORY ExportDirectory = SpecialExportDirectory.ExportDirectory;
            // Only an IsEmpty of 5 fills the header text boxes and module name. Any other nonzero
            // value skips them but still builds the list below.
            if( 5 == SpecialExportDirectory.IsEmpty )
            {
                this.tbNumOfFunc.Text = String.Format( "0x{0:X8}", ExportDirectory.NumberOfFunctions );
                this.tbNumOfNames.Text = String.Format( "0x{0:X8}", ExportDirectory.NumberOfNames );
                this.tbNameAddress.Text = String.Format( "0x{0:X8}", ExportDirectory.Name );
                this.tbBase.Text = String.Format( "0x{0:X8}", ExportDirectory.Base );
                this.tbAddrOfFunc.Text = String.Format( "0x{0:X8}", ExportDirectory.AddressOfFunctions );
                this.tbAddrOfNames.Text = String.Format( "0x{0:X8}", ExportDirectory.AddressOfNames );
                this.tbAddrOfNameOrdinal.Text = String.Format( "0x{0:X8}", ExportDirectory.AddressOfNameOrdinals );

                // The name bytes start 4 bytes past pExportDllName. Exactly dwNameSize of them are
                // copied and decoded with Encoding.Default, so a size of 0 gives an empty name.
                EXPORT_DLL_NAME ExportDllName = ( EXPORT_DLL_NAME )Marshal.PtrToStructure( SpecialExportDirectory.pExportDllName, typeof(EXPORT_DLL_NAME ) );
                IntPtr pSrc = SpecialExportDirectory.pExportDllName + 4;
                byte[] szDllName = new byte[ ExportDllName.dwNameSize ];
                Marshal.Copy( pSrc, szDllName, 0, ( int )ExportDllName.dwNameSize );
                string strDllName = Encoding.Default.GetString( szDllName );
                tbDllName.Text = strDllName;
            }

            // Five columns, in the order each row adds its sub-items: index, ordinal, function
            // RVA, name RVA, function name.
            ColumnHeader column1 = new ColumnHeader();
            column1.Text = "序号";
            column1.Width = 80;
            column1.TextAlign = HorizontalAlignment.Left;
            lvExport.Columns.Add( column1 );

            ColumnHeader column2 = new ColumnHeader();
            column2.Text = "Ordinal";
            column2.Width = 60;
            column2.TextAlign = HorizontalAlignment.Left;
            lvExport.Columns.Add( column2 );

            ColumnHeader column3 = new ColumnHeader();
            column3.Text = "函数地址(RVA)";
            column3.Width = 90;
            column3.TextAlign = HorizontalAlignment.Left;
            lvExport.Columns.Add( column3 );

            ColumnHeader column4 = new ColumnHeader();
            column4.Text = "名字地址(RVA)";
            column4.Width = 90;
            column4.TextAlign = HorizontalAlignment.Left;
            lvExport.Columns.Add( column4 );

            ColumnHeader column5 = new ColumnHeader();
            column5.Text = "函数名字";
            column5.Width = 300;
            column5.TextAlign = HorizontalAlignment.Left;
            lvExport.Columns.Add( column5 );

            IntPtr pNameStringTableStart, pNameOrdinalTableStart, pFuncAddrTableStart, pNameAddrTableStart;
            pNameStringTableStart = IntPtr.Zero;
            pNameOrdinalTableStart = IntPtr.Zero;
            pFuncAddrTableStart = IntPtr.Zero;
            pNameAddrTableStart = IntPtr.Zero;

            Int32 dwNameCount, dwFuncAddrCount, dwNameAddrCount;
            dwNameCount = 0;
            dwFuncAddrCount = 0;
            dwNameAddrCount = 0;
            // Added to each stored name ordinal for display. For example, Base 1 and a stored
            // value of 2 show as 0x0003.
            Int32 nBase = ( Int32 )SpecialExportDirectory.ExportDirectory.Base;
            
            // Each table starts with a count. The first entry lies at the struct size minus
            // IntPtr.Size bytes past the table pointer, and that offset is worked out separately
            // for each table type.
            EXPORT_FUNCTION_NAME_STRING_TABLE NameArray = ( EXPORT_FUNCTION_NAME_STRING_TABLE )Marshal.PtrToStructure( SpecialExportDirectory.pNameStringTable, typeof( EXPORT_FUNCTION_NAME_STRING_TABLE ) );
            dwNameCount = ( Int32 )NameArray.dwExportFunctionNameCount;
            Int32 nNameCountFieldLen = Marshal.SizeOf( NameArray ) - IntPtr.Size;
            pNameStringTableStart = SpecialExportDirectory.pNameStringTable + nNameCountFieldLen;

            // Only this table's start is taken. Its own count is never read, and the search below
            // uses dwNameCount as its length.
            EXPORT_FUNCTION_NAME_ORDINAL_TABLE OrdNameArray = ( EXPORT_FUNCTION_NAME_ORDINAL_TABLE )Marshal.PtrToStructure( SpecialExportDirectory.pNameOrdinalTable, typeof( EXPORT_FUNCTION_NAME_ORDINAL_TABLE ) );
            Int32 nOrdinalFieldLen = Marshal.SizeOf( OrdNameArray ) - IntPtr.Size;
            pNameOrdinalTableStart = SpecialExportDirectory.pNameOrdinalTable + nOrdinalFieldLen;

            EXPORT_FUNCTION_ADDRESS_TABLE FunctionArray = ( EXPORT_FUNCTION_ADDRESS_TABLE )Marshal.PtrToStructure( SpecialExportDirectory.pFunctionAddressTable, typeof( EXPORT_FUNCTION_ADDRESS_TABLE ) );
            // This count alone sets how many list rows are built.
            dwFuncAddrCount = ( Int32 )FunctionArray.dwFunctionAddressCount;
            Int32 nFuncFieldLen = Marshal.SizeOf( FunctionArray ) - IntPtr.Size;
            pFuncAddrTableStart = SpecialExportDirectory.pFunctionAddressTable + nFuncFieldLen;

            EXPORT_FUNCTION_NAME_ADDRESS_TABLE NameAddrArray = ( EXPORT_FUNCTION_NAME_ADDRESS_TABLE )Marshal.PtrToStructure( SpecialExportDirectory.pNameAddressTable, typeof( EXPORT_FUNCTION_NAME_ADDRESS_TABLE ) );
            dwNameAddrCount = ( Int32 )NameAddrArray.dwNameAddressCount;
            Int32 nNameAddrFieldLen = Marshal.SizeOf( NameAddrArray ) - IntPtr.Size;
            pNameAddrTableStart = SpecialExportDirectory.pNameAddressTable + nNameAddrFieldLen;

            this.lvExport.FullRowSelect = true; //要选择就是一行
            this.lvExport.GridLines = true; //显示表格线

            // One row per entry in the function address table. Function i has a name when entry
            // j of the name ordinal table holds i; its name, ordinal and name address are all
            // read at that j. A function without a name shows "-" in those columns.
            for( int i = 0; i < dwFuncAddrCount; i++ )
            {
                // Each column starts as "-" and is replaced only when its lookup succeeds.
                string FunctionName = "-", Ordinal = "-", szFuncAddr = "-", szNameAddr = "-";
                int j = 0;
                // Linear search for the first name entry whose stored ordinal equals i. If none
                // matches, j ends at dwNameCount and the name checks below fail. For every
                // function the whole ordinal table may be scanned.
                while( j < dwNameCount && ( UInt16 )Marshal.ReadInt16( pNameOrdinalTableStart + 2 * j ) != i )
                {
                    j++;
                }
                // Names and ordinals are read only when such a j was found, and only if the name
                // table start is nonzero.
                if( IntPtr.Zero != pNameStringTableStart && j < dwNameCount )
                {
                    // Name entries are 202 bytes apart, so j = 3 is read 606 bytes after the name
                    // table start.
                    EXPORT_FUNCTION_NAME funcName = ( EXPORT_FUNCTION_NAME )Marshal.PtrToStructure( System.IntPtr.Add( pNameStringTableStart, j * 202 ), typeof( EXPORT_FUNCTION_NAME ) );
                    FunctionName = funcName.chName;

                    Int32 nOrdinal = Marshal.ReadInt16( pNameOrdinalTableStart + 2 * j );
                    // Stored index plus Base, shown as four hex digits.
                    Ordinal = String.Format( "0x{0:X4}", nOrdinal + nBase );
                }
                if( IntPtr.Zero != pFuncAddrTableStart && i < dwFuncAddrCount ) //函数地址
                {
                    // Address entries are 4 bytes each, so row i = 5 reads at offset 20.
                    Int32 nFuncAddr = Marshal.ReadInt32( pFuncAddrTableStart + 4 * i );
                    szFuncAddr = String.Format( "0x{0:X8}", nFuncAddr );
                }
                // The name address table has its own count, and its entry j belongs to the same
                // name as entry j of the name table.
                if( IntPtr.Zero != pNameAddrTableStart && j < dwNameAddrCount ) //名字地址
                {
                    Int32 nNameAddr = Marshal.ReadInt32( pNameAddrTableStart + 4 * j );
                    szNameAddr = String.Format( "0x{0:X8}", nNameAddr );
                }

                //设置列表框
                ListViewItem item = new ListViewItem();
                // Position out of the total: for example, the third of 10 functions shows "3/10".
                string ItemIndex = String.Format( "{0}/{1}", ( i + 1 ), dwFuncAddrCount ); //item的索引
                item.Text = ItemIndex;
                item.SubItems.Add( Ordinal );
                item.SubItems.Add( szFuncAddr );
                item.SubItems.Add( szNameAddr );
                item.SubItems.Add( FunctionName );
                lvExport.Items.Add( item );
            }

            return;
        }

        /// <summary>
        /// Closes only this form.
        /// </summary>
        private void ToolStripMenuItem_Exit_Click( object sender, EventArgs e )
        {
            //退出当前窗口
            this.Close();
        }

        /// <summary>
        /// Switches the eight header labels to field names. Values and list rows stay unchanged.
        /// </summary>
        private void ToolStripMenuItem_ShowProfessional_Click( object sender, EventArgs e )
        {
            this.lbDllName.Text = this.strHeaderPro[0];
            this.lbNumOfFunc.Text = this.strHeaderPro[1];
            this.lbNumOfNames.Text = this.strHeaderPro[2];
            this.lbNameAddress.Text = this.strHeaderPro[3];
            this.lbBase.Text = this.strHeaderPro[4];
            this.lbAddrOfFunc.Text = this.strHeaderPro[5];
            this.lbAddrOfNames.Text = this.strHeaderPro[6];
            this.lbAddrOfNameOrdinal.Text = this.strHeaderPro[7];
        }

        /// <summary>
        /// Restores the strHeader texts, index for index with the professional handler.
        /// </summary>
        private void ToolStripMenuItem_ShowNormal_Click( object sender, EventArgs e )
        {
            this.lbDllName.Text = this.strHeader[0];
            this.lbNumOfFunc.Text = this.strHeader[1];
            this.lbNumOfNames.Text = this.strHeader[2];
            this.lbNameAddress.Text = this.strHeader[3];
            this.lbBase.Text = this.strHeader[4];
            this.lbAddrOfFunc.Text = this.strHeader[5];
            this.lbAddrOfNames.Text = this.strHeader[6];
            this.lbAddrOfNameOrdinal.Text = this.strHeader[7];
        }

        private void ToolStripMenuItem_Output_Click( object sender, EventArgs e )
        {

        }
    }
}
