/*
 * Shows the seven fields of two IMAGE_FILE_HEADER structures from
 * GlobalResourceClass.g_CmpFileHeader side by side, and marks each row as equal or different.
 * CoreInitialize formats each field as hex text, builds a panel of labels, text boxes and picture
 * boxes, and hands it to AddPanelToMainForm, which places it in panel_CmpFileHeader. The menu
 * handlers change g_nVersion or g_nShow, clear panel_CmpFileHeader, and call CoreInitialize again
 * to rebuild the view. The output handler writes the same comparison to a text file in fixed-width
 * columns, and it also follows g_nShow.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using BiShe.Common;
using BiShe.GlobalResource;
using BiShe.ImportDll;

namespace BiShe
{
    public partial class CmpFileHeaderForm : Form
    {
        // 窗体配置信息
        private int g_nVersion = CommonClass.bIsProfessional;
        /// <summary>
        /// 0 means rows whose two formatted values match are skipped, both on screen and in the
        /// text file; 1 shows every row.
        /// </summary>
        private int g_nShow = CommonClass.bIsShowAll;

        /// <summary>
        /// Lets AddPanelToMainForm marshal a call to itself onto the thread that owns
        /// panel_CmpFileHeader.
        /// </summary>
        private delegate void AddPanelToMainFormDelegate(Panel myPanel);
        
        /// <summary>
        /// Left-aligned columns of 30, 15, 15 and 10 characters, used only for the text file; for
        /// example "[Machine]" is padded with spaces to 30 characters.
        /// </summary>
        private string strFormat = "{0, -30}{1, -15}{2, -15}{3, -10}\r\n";
        /// <summary>
        /// The on-screen column titles always come from strHeader, whatever g_nVersion is;
        /// strHeaderPro is used only for the file header.
        /// </summary>
        private string[] strHeader = new string[]{ "属性", "原始文件", "目标文件", "比较结果"};
        private string[] strHeaderPro = new string[]{ "Property", "SourceFile", "DestFile", "Result"};

        /// <summary>
        /// Index i lines up strProperty, strPropertyPro and both formatted arrays, so all of them
        /// must have exactly TotalLines entries in the same field order.
        /// </summary>
        private const int TotalLines = 7; 
        /// <summary>
        /// Order matches the FileHeader*Str indices 0 to 6 filled in CoreInitialize and the output
        /// handler.
        /// </summary>
        private string[] strProperty = new string[]{ 
            "[运行平台]",
            "[PE中节的数量]", 
            "[文件创建时间和日期]", 
            "[指向符号表(用于调试)]", 
            "[符号表中的符号数量]", 
            "[可选头的长度]", 
            "[文件属性]"
        };

        /// <summary>
        /// English names, shown when g_nVersion is 1 and always written to the text file.
        /// </summary>
        private string[] strPropertyPro = new string[] {
            "[Machine]",
            "[NumberOfSections]",
            "[TimeDateStamp]",
            "[PointerToSymbolTable]",
            "[NumberOfSymbols]",
            "[SizeOfOptionalHeader]",
            "[Characteristics]"
        };

        public CmpFileHeaderForm()
        {
            // Must run first, because the lines below set properties on controls that are created
            // here.
            InitializeComponent();
            // 设置菜单背景
            menuStrip1.BackColor = CommonClass.MenuBackgroundColor;
            // 设置窗体尺寸
            this.Width = 628;
            // These sizes replace the ClientSize set by the designer.
            this.Height = 422;
            // 设置状态栏
            statusStrip1.BackColor = Color.DarkGray;
            // The status bar text comes from a shared value rather than the designer default.
            toolStripStatus_lbText.Text = CommonClass.g_ExternTitle;
            // 设置窗体图标 
            this.Icon = CommonClass.g_Icon_ChildIcon;

            // 调用显示函数
            CoreInitialize();
        }

        // 这个函数的主要功能是向主窗体（窗口A）中添加新的控件
        // 输入参数：
        //     myPanel 表示将要添加到本窗体中的控件
        private void AddPanelToMainForm(Panel myPanel)
        {
            // A failure is reported in a message box and swallowed, so the caller carries on
            // without the panel.
            try
            {
                // On the owning thread the panel is added directly; otherwise Invoke runs this
                // same method on that thread, where InvokeRequired is false and the first branch
                // is taken.
                if (!this.panel_CmpFileHeader.InvokeRequired)
                {
                    panel_CmpFileHeader.Controls.Add(myPanel);
                }
                else
                {
                    AddPanelToMainFormDelegate MyDelegate = new AddPanelToMainFormDelegate(AddPanelToMainForm);
                    panel_CmpFileHeader.Invoke(MyDelegate, new object[] { myPanel });
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(null, "错误信息: \r\n" + exp.Message, "向窗体中添加控件时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            return;
        }

        // 这个函数的主要功能是初始化
        // 输入参数：
        //     无
        private void CoreInitialize()
        {
            int i = 0;
            int nRealIndex = 0;
            
            // 记录添加控件的首行位置（距离窗口顶部的距离）
            int nRow = 20;

            // 获取整个的全局资源
            CMP_FILE_HEADER cmp_file_header = GlobalResourceClass.g_CmpFileHeader;
            // 取出需要显示的数据对象
            IMAGE_FILE_HEADER myHeader1 = cmp_file_header.FileHeader1;
            IMAGE_FILE_HEADER myHeader2 = cmp_file_header.FileHeader2;
            
            // If anything throws before AddPanelToMainForm, no panel is added and only the error
            // box is shown.
            try
            {
                // 处理文件头 结构体对象
                Panel panel_FileHeader = new Panel();
                string[] FileHeader1Str = new string[TotalLines];
                string[] FileHeader2Str = new string[TotalLines];

                // X4 pads 16-bit fields to four hex digits and X8 pads 32-bit fields to eight; for
                // example 332 becomes "0x014C".
                FileHeader1Str[0] = String.Format("0x{0:X4}", myHeader1.Machine);
                FileHeader1Str[1] = String.Format("0x{0:X4}", myHeader1.NumberOfSections);
                FileHeader1Str[2] = String.Format("0x{0:X8}", myHeader1.TimeDateStamp);
                FileHeader1Str[3] = String.Format("0x{0:X8}", myHeader1.PointerToSymbolTable);
                FileHeader1Str[4] = String.Format("0x{0:X8}", myHeader1.NumberOfSymbols);
                FileHeader1Str[5] = String.Format("0x{0:X4}", myHeader1.SizeOfOptionalHeader);
                FileHeader1Str[6] = String.Format("0x{0:X4}", myHeader1.Characteristics);
                // The capacity of 200 is also passed to the helper as the buffer size.
                StringBuilder str = new StringBuilder(200);
                ImportDllClass.GetStandardTimeFromHexTimeEx(str, 200, myHeader1.TimeDateStamp);
                // The readable time is appended after six spaces, so it becomes part of the text
                // compared at the equality check.
                FileHeader1Str[2] += "      " + str.ToString();

                FileHeader2Str[0] = String.Format("0x{0:X4}", myHeader2.Machine);
                FileHeader2Str[1] = String.Format("0x{0:X4}", myHeader2.NumberOfSections);
                FileHeader2Str[2] = String.Format("0x{0:X8}", myHeader2.TimeDateStamp);
                FileHeader2Str[3] = String.Format("0x{0:X8}", myHeader2.PointerToSymbolTable);
                FileHeader2Str[4] = String.Format("0x{0:X8}", myHeader2.NumberOfSymbols);
                FileHeader2Str[5] = String.Format("0x{0:X4}", myHeader2.SizeOfOptionalHeader);
                FileHeader2Str[6] = String.Format("0x{0:X4}", myHeader2.Characteristics);
                // Empties the builder so the second file's time does not follow the first file's.
                str.Clear();
                ImportDllClass.GetStandardTimeFromHexTimeEx(str, 200, myHeader2.TimeDateStamp);
                FileHeader2Str[2] += "      " + str.ToString();

                // 创建控件
                Label lbHeader1 = new Label();
                lbHeader1.Text = strHeader[0];
                lbHeader1.AutoSize = true;
                // The header x positions 20, 200, 325 and 450 match the column positions used for
                // each row below.
                lbHeader1.Location = new Point(20, 30);
                panel_FileHeader.Controls.Add(lbHeader1);

                Label lbHeader2 = new Label();
                lbHeader2.Text = strHeader[1];
                lbHeader2.AutoSize = true;
                lbHeader2.Location = new Point(200, 30);
                panel_FileHeader.Controls.Add(lbHeader2);

                Label lbHeader3 = new Label();
                lbHeader3.Text = strHeader[2];
                lbHeader3.AutoSize = true;
                lbHeader3.Location = new Point(325, 30);
                panel_FileHeader.Controls.Add(lbHeader3);

                Label lbHeader4 = new Label();
                lbHeader4.Text = strHeader[3];
                lbHeader4.AutoSize = true;
                lbHeader4.Location = new Point(450, 30);
                panel_FileHeader.Controls.Add(lbHeader4);

                Label lbLine = new Label();

                lbLine.Text = "================================================================================";
                lbLine.AutoSize = true;
                lbLine.Location = new Point(20, 45);
                panel_FileHeader.Controls.Add(lbLine);

                // Counts only the rows actually shown, so skipped rows leave no gaps; the row top
                // is 65 + nRealIndex * 22, for example 109 for the third shown row.
                nRealIndex = 0;
                for (i = 0; i < TotalLines; ++i)
                {
                    // 是否比较相同项
                    Bitmap img = CommonClass.g_Bitmap_Picture_NotEqual;
                    // Equality is decided on the formatted strings, not on the raw field values.
                    if (FileHeader1Str[i] == FileHeader2Str[i])
                    {
                        if (g_nShow == 0) // 只显示不同项
                        {
                            continue;
                        }
                        img = CommonClass.g_Bitmap_Picture_Equal;
                    }

                    // 属性
                    string strResult = strProperty[i];

                    // Only a value of 1 switches to English names; any other value keeps the
                    // Chinese names.
                    if (1 == g_nVersion)
                    {
                        strResult = strPropertyPro[i];
                    }

                    Label lbProperty = new Label();
                    lbProperty.Text = strResult;
                    lbProperty.AutoSize = true;
                    lbProperty.Location = new Point(20, 65 + nRealIndex * 22);
                    panel_FileHeader.Controls.Add(lbProperty);
                    // 原始文件
                    TextBox txtFileHeader1 = new TextBox();
                    // Whether the value boxes can be edited comes from a shared setting.
                    txtFileHeader1.ReadOnly = CommonClass.bIsReadOnly;
                    txtFileHeader1.Text = FileHeader1Str[i];
                    txtFileHeader1.Location = new Point(200, 65 + nRealIndex * 22);
                    panel_FileHeader.Controls.Add(txtFileHeader1);

                    // 目标文件
                    TextBox txtFileHeader2 = new TextBox();
                    txtFileHeader2.ReadOnly = CommonClass.bIsReadOnly;
                    txtFileHeader2.Text = FileHeader2Str[i];
                    txtFileHeader2.Location = new Point(325, 65 + nRealIndex * 22);
                    panel_FileHeader.Controls.Add(txtFileHeader2);

                    // 比较结果
                    PictureBox pic_Result = new PictureBox();
                    pic_Result.Width = 35;
                    pic_Result.Height = 24;
                    pic_Result.Location = new Point(450, 65 + nRealIndex * 22);
                    pic_Result.SizeMode = PictureBoxSizeMode.StretchImage;
                    pic_Result.Image = img;
                    panel_FileHeader.Controls.Add(pic_Result);
                    ++nRealIndex;
                }

                panel_FileHeader.BackColor = CommonClass.UniformBackgroundPanelColor;
                panel_FileHeader.Width = 510;
                // Reserves one row beyond the rows shown: 7 rows give 65 + 8 * 22 = 241, and 0
                // rows (all equal with differences only) give 87.
                panel_FileHeader.Height = 65 + (nRealIndex + 1) * 22;
                panel_FileHeader.Location = new Point(50, nRow);
                // nRow holds the next free vertical position inside panel_CmpFileHeader.
                nRow += 20 + panel_FileHeader.Height;
                // 添加控件到窗体内
                AddPanelToMainForm(panel_FileHeader);

                // 添加底部的空白像素
                Panel panel_None = new Panel();
                // An empty 22-pixel panel below the content adds blank space at the bottom.
                panel_None.Width = 510;
                panel_None.Height = 22;
                panel_None.Location = new Point(50, nRow);
                nRow += 20;
                AddPanelToMainForm(panel_None);
            }
            catch (Exception exp)
            {
                MessageBox.Show(null, "错误信息: \r\n" + exp.Message, "在显示文件头信息时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            return;
        }

        // 输出到文件
        private void ToolStripMenuItem_Output_Click(object sender, EventArgs e)
        {
            // Rebuilds the strings on its own, without the readable time, and always uses the
            // English names whatever g_nVersion is.
            int i;

            // 获取整个的全局资源
            CMP_FILE_HEADER cmp_file_header = GlobalResourceClass.g_CmpFileHeader;
            // 取出需要显示的数据对象
            IMAGE_FILE_HEADER myHeader1 = cmp_file_header.FileHeader1;
            IMAGE_FILE_HEADER myHeader2 = cmp_file_header.FileHeader2;

            string strSaveFile;
            // The initial "null" text is cleared before anything is appended, so it never reaches
            // the file.
            StringBuilder strMsgOut = new StringBuilder("null");
            DialogResult result;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";

            result = dlg.ShowDialog();

            // Cancelling the dialog returns without writing anything.
            if (DialogResult.OK != result)
            {
                return;
            }
            
            strSaveFile = dlg.FileName;
            strMsgOut.Clear();
            try
            {
                // 处理文件头
                string[] FileHeader1Str = new string[TotalLines];
                string[] FileHeader2Str = new string[TotalLines];

                FileHeader1Str[0] = String.Format("0x{0:X4}", myHeader1.Machine);
                FileHeader1Str[1] = String.Format("0x{0:X4}", myHeader1.NumberOfSections);
                FileHeader1Str[2] = String.Format("0x{0:X8}", myHeader1.TimeDateStamp);
                FileHeader1Str[3] = String.Format("0x{0:X8}", myHeader1.PointerToSymbolTable);
                FileHeader1Str[4] = String.Format("0x{0:X8}", myHeader1.NumberOfSymbols);
                FileHeader1Str[5] = String.Format("0x{0:X4}", myHeader1.SizeOfOptionalHeader);
                FileHeader1Str[6] = String.Format("0x{0:X4}", myHeader1.Characteristics);

                FileHeader2Str[0] = String.Format("0x{0:X4}", myHeader2.Machine);
                FileHeader2Str[1] = String.Format("0x{0:X4}", myHeader2.NumberOfSections);
                FileHeader2Str[2] = String.Format("0x{0:X8}", myHeader2.TimeDateStamp);
                FileHeader2Str[3] = String.Format("0x{0:X8}", myHeader2.PointerToSymbolTable);
                FileHeader2Str[4] = String.Format("0x{0:X8}", myHeader2.NumberOfSymbols);
                FileHeader2Str[5] = String.Format("0x{0:X4}", myHeader2.SizeOfOptionalHeader);
                FileHeader2Str[6] = String.Format("0x{0:X4}", myHeader2.Characteristics);
                // 添加抬头
                string header = String.Format(strFormat, strHeaderPro[0], strHeaderPro[1], strHeaderPro[2], strHeaderPro[3]);
                    
                strMsgOut.Append(header);
                
                // 添加分割线
                string strLines = "======================================================================\r\n";
                strMsgOut.Append(strLines);
                
                // 添加文件头
                for (i = 0; i < TotalLines; ++i)
                {
                    // 是否比较相同项
                    string isEqual = "NOT EQUAL";
                    // Applies the same g_nShow filter as the on-screen view.
                    if (FileHeader1Str[i] == FileHeader2Str[i])
                    {
                        if (g_nShow == 0) // 只显示不同项
                        {
                            continue;
                        }
                        isEqual = "EQUAL";
                    }

                    // 属性
                    string strResult = strPropertyPro[i];
                    string str = String.Format(strFormat, strResult, FileHeader1Str[i], FileHeader2Str[i], isEqual);
                    strMsgOut.Append(str);
                }

                // Replaces the whole contents of any existing file at that path.
                File.WriteAllText(strSaveFile, strMsgOut.ToString());
            }
            catch(Exception exp)
            {
                MessageBox.Show(null, "错误信息: \r\n" + exp.Message, "在保存文件头信息时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        // 切换为专业版
        private void ToolStripMenuItem_ShowProfessional_Click(object sender, EventArgs e)
        {
            // Choosing the mode that is already active does nothing, so the view is not rebuilt.
            if(1 == g_nVersion)
            {
                return; // do nothing
            }
            // The old controls must be cleared first, or the rebuilt panel would be added
            // alongside the previous one.
            CommonClass.ClearControls(this.panel_CmpFileHeader);
            // Set before CoreInitialize, because CoreInitialize reads g_nVersion.
            g_nVersion = 1;
            CoreInitialize();
        }

        // 切换为普通版
        private void ToolStripMenuItem_ShowNormal_Click(object sender, EventArgs e)
        {
            if(0 == g_nVersion)
            {
                return; // do nothing
            }
            // Same sequence as the professional view: clear, set the mode, rebuild.
            CommonClass.ClearControls(this.panel_CmpFileHeader); 
            g_nVersion = 0;
            CoreInitialize();
        }

        // 显示全部信息
        private void ToolStripMenuItem_ShowAll_Click(object sender, EventArgs e)
        {
            // Does nothing if all rows are already shown.
            if(1 == g_nShow)
            {
                return; // do nothing
            }
            CommonClass.ClearControls(this.panel_CmpFileHeader);    
            // Must be set before the rebuild so the equal rows are no longer skipped.
            g_nShow = 1;
            CoreInitialize();
        }

        // 只显示不同信息
        private void ToolStripMenuItem_ShowDifference_Click(object sender, EventArgs e)
        {
            if(0 == g_nShow)
            {
                return; // do nothing
            }
            // Same sequence as ShowAll, with g_nShow set to 0 so equal rows are skipped.
            CommonClass.ClearControls(this.panel_CmpFileHeader);   
            g_nShow = 0;
            CoreInitialize();
        }

        // 退出菜单
        private void ToolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {
            // Closes only this form.
            this.Close();
        }
    }
}
