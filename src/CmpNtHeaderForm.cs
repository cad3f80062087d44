/*
 * Shows the result of comparing the NT headers of two files. The constructor styles the window,
 * then CoreInitialize reads the shared comparison result from GlobalResourceClass. It shows both
 * signature values and sets an equal or not-equal picture for the signature, file header, optional
 * header and data directory. Each of the three buttons fetches a detailed comparison, stores it in
 * a GlobalResourceClass field and opens a detail form. The menu switches the row labels between
 * the Chinese and English sets by changing g_nVersion and running CoreInitialize again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using BiShe.Common;

using BiShe.GlobalResource;
using BiShe.ImportDll;

namespace BiShe
{
    public partial class CmpNtHeaderForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The starting mode comes from the shared CommonClass setting. 0 selects the labels in
        /// strProperty and any other value selects strPropertyPro; the menu handlers change it for
        /// this window only.
        /// </summary>
        int g_nVersion = CommonClass.bIsProfessional;    //记录窗口显示形式
        int g_nShow = CommonClass.bIsShowAll;    //表示是否全部显示


        const int TotalLines = 7;                 //CMP_NT_HEADER结构总共7行显示
        String strFormat = "{0, -30}{1, -30}{2, -30}{3, -10}\r\n";              //定义格式
        String[] strHeader = { "属性", "原始文件", "目标文件", "比较结果" };  //定义该结构的表头
        String[] strProperty = { "[标志]", "[文件头]", "[可选头]", "[数据目录]", "比较文件头",
                "比较可选头", "比较数据目录"};           //保存普通结构


        /// <summary>
        /// Entries line up index for index with strProperty, and CoreInitialize reads only the
        /// first four of each array to label the four rows.
        /// </summary>
        String[] strPropertyPro = { "[Signature]", "[FileHeader]",           //保存专业结构
                                    "[OptionalHeader]", "[DataDirectory]",
                                    "CompareFileHeader", "CompareOptionalHeader",
                                "CompareDataDirectory"};


        public CmpNtHeaderForm()
        {
            // Must run first, because every control styled below is created here.
            InitializeComponent();

            //修饰菜单栏颜色
            this.menuStrip1.BackColor = CommonClass.MenuBackgroundColor;

            //设置窗口大小
            this.Width = 628;
            // These outer dimensions replace the size the designer gave the form.
            this.Height = 422;

            //设置状态栏
            this.statusStrip1.BackColor = System.Drawing.Color.DarkGray;
            this.toolStripStatus_lbText.Text = CommonClass.g_ExternTitle;

            //设置图标
            this.Icon = CommonClass.g_Icon_ChildIcon;

            //设置按钮背景
            this.btnNT_CmpFileHeader.BackColor = CommonClass.ButtonBackgroundColor;
            this.btnNT_CmpOptionalHeader.BackColor = CommonClass.ButtonBackgroundColor;
            this.btnNT_CmpDataDir.BackColor = CommonClass.ButtonBackgroundColor;


            //设置textbox是否可以编辑
            this.tbNT_signature1.ReadOnly = CommonClass.bIsReadOnly;
            this.tbNT_signature2.ReadOnly = CommonClass.bIsReadOnly;

            //设置panel
            this.panel_CmpNtHeader.Width = 510;
            this.panel_CmpNtHeader.Height = 295;
            // The top edge clears the menu bar by 20 pixels; with a 25-pixel menu the panel starts
            // at y = 45.
            this.panel_CmpNtHeader.Location = new System.Drawing.Point(50, 20 + this.menuStrip1.Height);
            this.panel_CmpNtHeader.BackColor = CommonClass.UniformBackgroundPanelColor; 
            // The designer docks the panel with Fill; switching to None stops it stretching over
            // the client area, so the fixed size and location above hold.
            this.panel_CmpNtHeader.Dock = System.Windows.Forms.DockStyle.None;


            // Runs after all styling, and again on every mode switch from the menu.
            CoreInitialize();
        }


        //内部方法
        void CoreInitialize()
        {

            //判断当前是那个版本
            if (g_nVersion == 0)
            {
                this.lbSignature.Text = strProperty[0];
                this.lbFileHeader.Text = strProperty[1];
                this.lbOptionalHeader.Text = strProperty[2];
                this.lbDataDirectory.Text = strProperty[3];
            }
            else
            {
                this.lbSignature.Text = strPropertyPro[0];
                this.lbFileHeader.Text = strPropertyPro[1];
                this.lbOptionalHeader.Text = strPropertyPro[2];
                this.lbDataDirectory.Text = strPropertyPro[3];
            }

            // GlobalResourceClass.g_CmpNtHeader must already hold the comparison before this form
            // is built, since nothing here fills it.
            CMP_NT_HEADER cmpNtHeader = GlobalResourceClass.g_CmpNtHeader;
            uint dwSignature1 = cmpNtHeader.dwSignature1;
            uint dwSignature2 = cmpNtHeader.dwSignature2;


            //在Label上显示相应的值
            this.tbNT_signature1.Text = String.Format("0x{0:X8}", dwSignature1);
            // X8 pads to eight uppercase hex digits, so a signature of 255 shows as 0x000000FF.
            this.tbNT_signature2.Text = String.Format("0x{0:X8}", dwSignature2);

            //比较标志的值，不相等显示不匹配图片
            Bitmap bitmap = CommonClass.g_Bitmap_Picture_NotEqual;
            // The picture defaults to not-equal and changes only on an exact match; the same
            // pattern repeats for each row below.
            if (dwSignature1 == dwSignature2)
            {
                bitmap = CommonClass.g_Bitmap_Picture_Equal;
            }
            this.pbNT_signature.Image = bitmap;


            //对结构中部比较文件头结构体
            CMP_FILE_HEADER cmpFileHeader =
                (CMP_FILE_HEADER)Marshal.PtrToStructure(cmpNtHeader.pCmpFileHeader,
                typeof(CMP_FILE_HEADER));

            // The file header and optional header results are read through pointers stored inside
            // the NT header struct and copied into managed structs by Marshal.PtrToStructure.
            bitmap = CommonClass.g_Bitmap_Picture_NotEqual;
            // An IsEqual value of 0 means the two parts match; any other value shows the
            // not-equal picture.
            if (0u == cmpFileHeader.IsEqual)
            {
                bitmap = CommonClass.g_Bitmap_Picture_Equal;
            }
            this.pbNT_FileHeader.Image = bitmap;

            //对结构中部比较可选头
            CMP_OPTIONAL_HEADER cmpOptionHeader =
                (CMP_OPTIONAL_HEADER)Marshal.PtrToStructure(cmpNtHeader.pCmpOptionalHeader,
                typeof(CMP_OPTIONAL_HEADER));

            bitmap = CommonClass.g_Bitmap_Picture_NotEqual;
            if (0u == cmpOptionHeader.IsEqual)
            {
                bitmap = CommonClass.g_Bitmap_Picture_Equal;
            }
            this.pbNT_OptionalHeader.Image = bitmap;

            //比较数据目录
            CMP_DATA_DIRECTORY cmpDataDir =
                (CMP_DATA_DIRECTORY)Marshal.PtrToStructure(ImportDllClass.GetCmpImageDataDirectoryEx(),
                typeof(CMP_DATA_DIRECTORY));

            // Unlike the two headers, the data directory result is fetched again from
            // ImportDllClass, not taken from the NT header struct.
            bitmap = CommonClass.g_Bitmap_Picture_NotEqual;
            if (0u == cmpDataDir.IsEqual)
            {
                bitmap = CommonClass.g_Bitmap_Picture_Equal;
            }
            this.pbNT_CmpDataDir.Image = bitmap;
        }


        //比较文件头信息
        private void btnNT_CmpFileHeader_Click(object sender, EventArgs e)
        {
            // The global is assigned before the detail form is constructed, so it holds this fresh
            // result by the time that form exists.
            GlobalResourceClass.g_CmpFileHeader =
                (CMP_FILE_HEADER)Marshal.PtrToStructure(ImportDllClass.GetCmpImageFileHeaderEx(),
                typeof(CMP_FILE_HEADER));

            // Show is modeless, so each click opens another window and this form stays usable.
            CmpFileHeaderForm secondForm = new CmpFileHeaderForm();
            secondForm.Show();
        }

        //比较可选头
        private void btnNT_CmpOptionalHeader_Click(object sender, EventArgs e)
        {
            GlobalResourceClass.g_CmpOptionalHeader =
                (CMP_OPTIONAL_HEADER)Marshal.PtrToStructure(ImportDllClass.GetCmpImageOptionalHeaderEx(),
                typeof(CMP_OPTIONAL_HEADER));

            CmpOptionalHeaderForm secondForm = new CmpOptionalHeaderForm();
            secondForm.Show();
        }

        //比较数据目录
        private void btnNT_CmpDataDir_Click(object sender, EventArgs e)
        { 
            // Same order as the other buttons: store the fresh comparison first, then open the
            // form.
            GlobalResourceClass.g_CmpDataDirectory =
                (CMP_DATA_DIRECTORY)Marshal.PtrToStructure(ImportDllClass.GetCmpImageDataDirectoryEx(),
                typeof(CMP_DATA_DIRECTORY));

            CmpDataDirectoryForm secondForm = new CmpDataDirectoryForm();
            secondForm.Show();
        }

        //退出
        private void ToolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {
            // Closes only this window, not the application.
            this.Close();
        }

        //显示专业版
        private void ToolStripMenuItem_ShowProfessional_Click(object sender, EventArgs e)
        {
            // Returns early when already in professional mode; otherwise the full rebuild also
            // re-reads every comparison result, not just the labels.
            if (1 == this.g_nVersion)
                return;

            this.g_nVersion = 1;
            CoreInitialize();
        }

        //显示普通版
        private void ToolStripMenuItem_ShowNormal_Click(object sender, EventArgs e)
        {
            if (0 == this.g_nVersion)
                return;

            this.g_nVersion = 0;
            CoreInitialize();
        }

    }
}
