/*
 * Lists the section headers of one of two compared files in a single details view. The constructor
 * chooses file one or two by its switch, labels the status bar, then calls CoreInitialize.
 * CoreInitialize takes that file's special section table from the global comparison result, reads
 * the section count from it and walks the fixed-size header array that follows, adding one row per
 * section with its name and hex fields. If the chosen table pointer is zero, nothing is added, not
 * even the columns.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using BiShe.GlobalResource;
using BiShe.Common;

namespace BiShe.CmpPEHeader
{
    /// <summary>
    /// 显示【节表】信息
    /// </summary>
    public partial class ShowSectionBriefInfoForm : Form
    {
        /// <summary>
        /// 1 selects the first (original) file; any other value selects the second (target) file.
        /// </summary>
        uint g_nSwitch = 1;
        public ShowSectionBriefInfoForm(uint dwSwitch)
        {
            InitializeComponent();
            this.statusStrip1.BackColor = System.Drawing.Color.DarkGray;
            this.Icon = BiShe.Common.CommonClass.g_Icon_ChildIcon;
            this.lvSection.View = View.Details;
            g_nSwitch = dwSwitch;
            // Caps the window at its designer size, so it can shrink but not grow.
            this.MaximumSize = new System.Drawing.Size(this.Width, this.Height);
            if (1 == dwSwitch)
            {
                toolStripStatus_lbText.Text += GlobalResourceClass.g_OpenedFile.szFileName1 + "(原始文件)";
            }
            else
            {
                toolStripStatus_lbText.Text += GlobalResourceClass.g_OpenedFile.szFileName2 + "(目标文件)";
            }

            // Called after g_nSwitch is set, because CoreInitialize picks the table from that
            // field.
            this.CoreInitialize();

        }



        #region 自定义函数
        /// <summary>
        /// 初始化列表框内容
        /// </summary>
        public void CoreInitialize()
        {
            CMP_SECTION_TABLE SpecSectTbl = GlobalResourceClass.g_CmpSectionTable;
            IntPtr pSpecSectTblBase = IntPtr.Zero;//特殊节表的入口地址
            IntPtr pSectionHeadBase = IntPtr.Zero;//节头数组的入口地址
            int SectionCount = 0;//节的个数
            int offset = 0;//用于用来表示偏移

            // The global section comparison holds one table pointer per file; the switch picks
            // which one to list.
            if (1 == this.g_nSwitch)
            {
                pSpecSectTblBase = SpecSectTbl.pSpecialSectionTable1;
            }
            else
            {
                pSpecSectTblBase = SpecSectTbl.pSpecialSectionTable2;
            }
            // A missing table leaves the list with no columns and no rows.
            if (IntPtr.Zero == pSpecSectTblBase)
            {
                return;
            }
            SPECIAL_SECTION_TABLE SpecialSection = (SPECIAL_SECTION_TABLE)Marshal.PtrToStructure(pSpecSectTblBase, typeof(SPECIAL_SECTION_TABLE));

            // The header array starts 8 bytes (two uint fields) past the table base, and the count
            // is read from dwSectionCount.
            offset = sizeof(uint) * 2;
            SectionCount = (int)SpecialSection.dwSectionCount;
            pSectionHeadBase = pSpecSectTblBase + offset;

            ColumnHeader lvCol_Name = new ColumnHeader();
            lvCol_Name.Text = "名称";
            lvCol_Name.Width = 60;
            lvCol_Name.TextAlign = HorizontalAlignment.Center;//设置文本对齐
            this.lvSection.Columns.Add(lvCol_Name);

            ColumnHeader lvCol_Rva = new ColumnHeader();
            lvCol_Rva.Text = "相对虚拟地址(RVA)";
            lvCol_Rva.Width = 120;
            lvCol_Rva.TextAlign = HorizontalAlignment.Center;//设置文本对齐
            this.lvSection.Columns.Add(lvCol_Rva);

            ColumnHeader lvCol_MSize = new ColumnHeader();
            lvCol_MSize.Text = "内存中的大小";
            lvCol_MSize.Width = 90;
            lvCol_MSize.TextAlign = HorizontalAlignment.Center;//设置文本对齐
            this.lvSection.Columns.Add(lvCol_MSize);

            ColumnHeader lvCol_FOA = new ColumnHeader();
            lvCol_FOA.Text = "文件偏移地址(FOA)";
            lvCol_FOA.Width = 120;
            lvCol_FOA.TextAlign = HorizontalAlignment.Center;//设置文本对齐
            this.lvSection.Columns.Add(lvCol_FOA);

            ColumnHeader lvCol_RSize = new ColumnHeader();
            lvCol_RSize.Text = "文件中的大小";
            lvCol_RSize.Width = 90;
            lvCol_RSize.TextAlign = HorizontalAlignment.Center;//设置文本对齐
            this.lvSection.Columns.Add(lvCol_RSize);

            ColumnHeader lvCol_Character = new ColumnHeader();
            lvCol_Character.Text = "属性";
            lvCol_Character.Width = 80;
            lvCol_Character.TextAlign = HorizontalAlignment.Center;//设置文本对齐
            this.lvSection.Columns.Add(lvCol_Character);

            this.lvSection.FullRowSelect = true;
            this.lvSection.GridLines = true;
            // Columns are added without clearing, so this list is built only once, from the
            // constructor.
            for (int i = 0; i < SectionCount; i++)
            {
                // Each IMAGE_SECTION_HEADER takes 40 bytes in the PE format, so section i is read
                // at base + i * 40; for example, the fourth section is at base + 120.
                int EachOffset = i * 40;
                IMAGE_SECTION_HEADER each_SectionHeader = (IMAGE_SECTION_HEADER)Marshal.PtrToStructure(pSectionHeadBase + EachOffset, typeof(IMAGE_SECTION_HEADER));

                // The name field is zero-padded; splitting at the first zero drops the padding,
                // and a name that fills the field has no zero to split at.
                string lvtxt_SectName = Encoding.Default.GetString(each_SectionHeader.Name).Split('\0')[0];
                // Every numeric field is shown as eight hex digits; for example, an RVA of 4096
                // becomes 0x00001000.
                string lvtxt_Rva = String.Format("0x{0:X8}", each_SectionHeader.VirtualAddress);
                string lvtxt_MSize = String.Format("0x{0:X8}", each_SectionHeader.VirtualSize);
                string lvtxt_Foa = String.Format("0x{0:X8}", each_SectionHeader.PointerToRawData);
                string lvtxt_RSize = String.Format("0x{0:X8}", each_SectionHeader.SizeOfRawData);
                string lvtxt_Character = String.Format("0x{0:X8}", each_SectionHeader.Characteristics);


                ListViewItem lvi = new ListViewItem();
                lvi.Text = lvtxt_SectName;
                lvi.SubItems.Add(lvtxt_Rva);
                lvi.SubItems.Add(lvtxt_MSize);
                lvi.SubItems.Add(lvtxt_Foa);
                lvi.SubItems.Add(lvtxt_RSize);
                lvi.SubItems.Add(lvtxt_Character);

                this.lvSection.Items.Add(lvi);
            }






        }




        #endregion


    }
}
