/*
 * Compares the export directory of two files, read from GlobalResourceClass.g_CmpExportTable, side
 * by side in a window, and can also save that comparison as plain text. CoreInitialize turns the
 * eleven directory fields and the module name of each side into strings, marks each row equal or
 * not equal, and builds one Panel of labels, text boxes and pictures, which AddPanelToMainForm
 * puts into panel_CmpExprot on the UI thread. The two per-form flags g_nVersion and g_nShow choose
 * English or Chinese property labels and whether equal rows are hidden. The menu handlers that
 * change a flag clear the panel and rebuild it, and other menu items open further forms from the
 * CmpExportTable namespace.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using BiShe.Common;

using BiShe.GlobalResource;

namespace BiShe
{
    public partial class CmpExportTableForm : Form
    {
        /// <summary>
        /// Builds the designer controls, applies the shared colours, size, status text and icon,
        /// and then fills the panel with the comparison.
        /// </summary>
        public CmpExportTableForm()
        {
            // Must run first, because every line below touches controls that it creates.
            InitializeComponent();

            // The colours, status text and icon come from static members of CommonClass, so every
            // window that reads them shares one look.
            menuStrip1.BackColor = CommonClass.MenuBackgroundColor;
            // - - - - - - - - - - - - - - - - - - - - - - - - - - - -

            panel_CmpExprot.Width = 510;

            // The client area is set to 621 by 361 by the designer, and these values replace that
            // at run time with a larger outer size for the whole form.
            this.Width = 638;
            this.Height = 422;

            statusStrip1.BackColor = Color.DarkGray;
            // The status bar shows CommonClass.g_ExternTitle in place of the designer's
            // placeholder text.
            toolStripStatus_lbText.Text = CommonClass.g_ExternTitle;
            this.Icon = CommonClass.g_Icon_ChildIcon;


            // Runs last, after the flags g_nVersion and g_nShow have been set by their field
            // initializers, so the first view follows the values held in CommonClass.
            CoreInitialize();
            // - - - - - - - - - - - - - - - - - - - - - - - - - - - -

        }

        #region 控件委托

        /// <summary>
        /// Has the same signature as AddPanelToMainForm, so Control.Invoke can call that method
        /// again on the thread that owns the panel.
        /// </summary>
        delegate void AddPanelToMainFormDelegate(Panel myPanel);

        /// <summary>
        /// Adds one built panel to panel_CmpExprot. Off the UI thread it sends itself through
        /// Invoke, and the nested call then finds InvokeRequired false and adds the panel directly.
        /// </summary>
        private void AddPanelToMainForm(Panel myPanel)
        {
            // Any exception, including one raised through Invoke, is shown in an error box and not
            // rethrown, so the caller goes on to its next panel.
            try
            {
                // If the form is already closed and its panel disposed, the new panel is dropped
                // without an error.
                if (panel_CmpExprot.IsDisposed)
                {
                    return;
                }

                if (!panel_CmpExprot.InvokeRequired)
                {
                    panel_CmpExprot.Controls.Add(myPanel);
                }
                else
                {
                    // Re-entering through the delegate keeps the Controls.Add on the owning
                    // thread, where Windows Forms requires it.
                    AddPanelToMainFormDelegate d = AddPanelToMainForm;
                    panel_CmpExprot.Invoke(d, new object[] { myPanel });
                }

            }
            catch (Exception ex)
            {
                // A null owner is passed, so the box is not parented to this form.
                MessageBox.Show(null, "错误信息: \r\n" + ex.Message,
                                    "向窗体中添加控件时发生错误",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
            }
        }



        #endregion


        /// <summary>
        /// 1 selects the English property and module-name labels in CoreInitialize. Each form
        /// copies the shared CommonClass value once, so toggling it here does not change other
        /// windows.
        /// </summary>
        private int g_nVersion = CommonClass.bIsProfessional;
        /// <summary>
        /// 1 shows every row and 0 hides rows whose two sides match. The rule is used both by
        /// CoreInitialize and by the text export.
        /// </summary>
        private int g_nShow = CommonClass.bIsShowAll;


        // - - - - - - - - - - - - - - - 导出表信息 - - - - - - - - - - - - - - -

        const int TotalLines = 11;

        // 首行的名称
        string strHeaderName    = "导出DLL模块的名称";
        /// <summary>
        /// Used for the module-name row when g_nVersion is 1, and always used in the text export.
        /// </summary>
        string strHeaderNamePro = "Dll module's name";

        // 输出格式
        string strFormat = "{0, -30}{1, -15}{2, -15}{3, -10}\r\n";

        // 存储的是首行的名称
        string[] strHeader = { "属性", "原始文件", "目标文件", "比较结果" };
        /// <summary>
        /// Column titles used only by the text export. The on-screen columns always use the Chinese
        /// strHeader, whatever g_nVersion holds.
        /// </summary>
        string[] strHeaderPro = { "Property", "SourceFile", "DestFile", "Result" };

        // 存储的是导出表的11个属性
        string[] strProperty = new string[]{
            "[标志]",
            "[时间戳]",
            "[主版本]",
            "[次版本]",
            "[导出表的文件名的地址RVA]",
            "[导出函数的起始序号]",
            "[所有导出函数的个数]",
            "[以名字导出的函数个数]",
            "[导出函数地址表的RVA]",
            "[函数名称地址表的RVA]",
            "[函数序号地址表的RVA]",
        };

        /// <summary>
        /// The order matches strProperty and the index order in which CoreInitialize and the export
        /// fill SourceString and DestinString, from 0 through 10. Both arrays must hold exactly
        /// TotalLines entries, or the row loops index past their end.
        /// </summary>
        string[] strPropertyPro = new string[]{
            "[Characteristics]",
            "[TimeDateStamp]",
            "[MajorVersion]",
            "[MinorVersion]",
            "[Name]", 
            "[Base]",
            "[NumberOfFunctions]",
            "[NumberOfNames]",
            "[AddressOfFunctions]",
            "[AddressOfNames]",
            "[AddressOfNameOrdinals]",
        };

        // - - - - - - - - - - 最重要的函数([Version1])- - - - - - - - - - 
        private void CoreInitialize()
        {
            //======== 导出表信息 ========
            int baseHeight = 20;

            // Counts only the rows actually drawn. It sets each row's Y position and the panel
            // height, so hidden equal rows leave no gaps. It is a local, so it starts at zero on
            // every rebuild.
            int nlblCount = 0;

            // Stays "-" when a side's branch below is not taken. So two missing names compare
            // equal, while one missing name compares unequal.
            string strDllModuleName1 = "-";
            string strDllModuleName2 = "-";


            // An exception from the marshalling or formatting below stops the whole build and
            // shows a single error box. Controls added before the failure stay where they are.
            try
            {
                {
                    {   /* 主体代码(1个Panel) */

                        // - - - - - - - - -  组织导出表数据  - - - - - - - -
                        CMP_EXPORT_TABLE cmpExportTable = GlobalResourceClass.g_CmpExportTable;
                        // The source side is shown in the left value column and the destination
                        // side in the right one.
                        SPECIAL_EXPORT_DIRECTORY special1 = cmpExportTable.SpecialExportDirectory1;
                        SPECIAL_EXPORT_DIRECTORY special2 = cmpExportTable.SpecialExportDirectory2;
                        
                        IMAGE_EXPORT_DIRECTORY export1 = special1.ExportDirectory;
                        IMAGE_EXPORT_DIRECTORY export2 = special2.ExportDirectory;

                        // One formatted string per property row, indexed exactly like strProperty.
                        // Rows are compared by these strings, not by the raw numbers.
                        string[] SourceString = new string[TotalLines];
                        string[] DestinString = new string[TotalLines];
                        // - - - - - 解析Export - - - - - 

                        if (5 == special1.IsEmpty)
                        {
                            // Taken only when the source side's IsEmpty equals 5. 32-bit fields
                            // use eight hex digits and the two version fields four, so for example
                            // Base 1 becomes "0x00000001" and MajorVersion 0 becomes "0x0000".
                            SourceString[0] = String.Format(@"0x{0:X8}", export1.Characteristics);
                            SourceString[1] = String.Format(@"0x{0:X8}", export1.TimeDateStamp);
                            SourceString[2] = String.Format(@"0x{0:X4}", export1.MajorVersion);
                            SourceString[3] = String.Format(@"0x{0:X4}", export1.MinorVersion);
                            SourceString[4] = String.Format(@"0x{0:X8}", export1.Name);
                            SourceString[5] = String.Format(@"0x{0:X8}", export1.Base);
                            SourceString[6] = String.Format(@"0x{0:X8}", export1.NumberOfFunctions);
                            SourceString[7] = String.Format(@"0x{0:X8}", export1.NumberOfNames);
                            SourceString[8] = String.Format(@"0x{0:X8}", export1.AddressOfFunctions);
                            SourceString[9] = String.Format(@"0x{0:X8}", export1.AddressOfNames);
                            SourceString[10] = String.Format(@"0x{0:X8}", export1.AddressOfNameOrdinals);

                            //                  分开获取Pointer->Struct    Pointer->Pointer
                            EXPORT_DLL_NAME exportDllName1 = (EXPORT_DLL_NAME)(Marshal.PtrToStructure(special1.pExportDllName, typeof(EXPORT_DLL_NAME)));
                            // The structure at pExportDllName supplies dwNameSize, and the name
                            // bytes are read starting sizeof(uint), that is 4 bytes, past that
                            // pointer.
                            IntPtr ptrName1 = special1.pExportDllName + sizeof(uint);

                            // If dwNameSize is 0, the array is empty and the name decodes to an
                            // empty string, not "-".
                            byte[] sourceDllName = new byte[exportDllName1.dwNameSize];
                            Marshal.Copy(ptrName1, sourceDllName, 0, (int)exportDllName1.dwNameSize);
                            // The bytes are decoded with Encoding.Default, and any trailing zero
                            // bytes counted in dwNameSize stay in the string and take part in the
                            // comparison.
                            strDllModuleName1 = Encoding.Default.GetString(sourceDllName);
                        }
                        else
                        {
                            // Every source row becomes "-". If the destination is also filled with
                            // "-", each row then compares equal.
                            SourceString[0] = "-";
                            SourceString[1] = "-";
                            SourceString[2] = "-";
                            SourceString[3] = "-";
                            SourceString[4] = "-";
                            SourceString[5] = "-";
                            SourceString[6] = "-";
                            SourceString[7] = "-";
                            SourceString[8] = "-";
                            SourceString[9] = "-";
                            SourceString[10] = "-";
                        }


                        // Same steps as the source side, applied to the destination directory and
                        // module name.
                        if (5 == special2.IsEmpty)
                        {
                            DestinString[0] = String.Format(@"0x{0:X8}", export2.Characteristics);
                            DestinString[1] = String.Format(@"0x{0:X8}", export2.TimeDateStamp);
                            DestinString[2] = String.Format(@"0x{0:X4}", export2.MajorVersion);
                            DestinString[3] = String.Format(@"0x{0:X4}", export2.MinorVersion);
                            DestinString[4] = String.Format(@"0x{0:X8}", export2.Name);
                            DestinString[5] = String.Format(@"0x{0:X8}", export2.Base);
                            DestinString[6] = String.Format(@"0x{0:X8}", export2.NumberOfFunctions);
                            DestinString[7] = String.Format(@"0x{0:X8}", export2.NumberOfNames);
                            DestinString[8] = String.Format(@"0x{0:X8}", export2.AddressOfFunctions);
                            DestinString[9] = String.Format(@"0x{0:X8}", export2.AddressOfNames);
                            DestinString[10] = String.Format(@"0x{0:X8}", export2.AddressOfNameOrdinals);


                            //                  分开获取Pointer->Struct    Pointer->Pointer
                            EXPORT_DLL_NAME exportDllName2 = (EXPORT_DLL_NAME)(Marshal.PtrToStructure(special2.pExportDllName, typeof(EXPORT_DLL_NAME)));
                            IntPtr ptrName2 = special2.pExportDllName + sizeof(uint);

                            byte[] destinDllName = new byte[exportDllName2.dwNameSize];
                            Marshal.Copy(ptrName2, destinDllName, 0, (int)exportDllName2.dwNameSize);
                            strDllModuleName2 = Encoding.Default.GetString(destinDllName);


                        }
                        else
                        {
                            // Like the source fallback. A missing side against a present one
                            // always gives "-" against a "0x..." value, which is reported as not
                            // equal.
                            DestinString[0] = "-";
                            DestinString[1] = "-";
                            DestinString[2] = "-";
                            DestinString[3] = "-";
                            DestinString[4] = "-";
                            DestinString[5] = "-";
                            DestinString[6] = "-";
                            DestinString[7] = "-";
                            DestinString[8] = "-";
                            DestinString[9] = "-";
                            DestinString[10] = "-";
                        }


                        // - - - - - - - - - - - - - - - - - - - - - - - - - - - - 

                        /* 将每一个组作为一个Panel */

                        #region [Panel]导出表信息
                        {
                            /* Panel4 */
                            Panel p = new Panel();
                            // The whole export section is one fixed-width panel, and its height is
                            // computed only after the rows are counted.
                            p.BackColor = CommonClass.UniformBackgroundPanelColor;

                            // - - - - - - - - - - - - - - - - - - - - - - - - - - - - 

                            p.Width = 510;

                            // - - - - - - - - - - - - - - - - - - - - - - - - - - - - 

                            /* ===  首行  === */

                            // 导出DLL模块的名称

                            string strDll = strHeaderName;
                            // Only the caption of the module-name row follows g_nVersion here. The
                            // column titles below do not.
                            if (1 == g_nVersion) strDll = strHeaderNamePro;
                            Label lbl4_1 = new Label();
                            lbl4_1.Text = strDll;
                            lbl4_1.AutoSize = true;
                            // Every row uses the same four X positions, 20, 200, 325 and 450, for
                            // the caption, the source value, the destination value and the result
                            // picture.
                            lbl4_1.Location = new Point(20, 40);
                            p.Controls.Add(lbl4_1);

                            TextBox text4_1 = new TextBox();
                            // CommonClass.bIsReadOnly decides whether the user can edit the shown
                            // values. Edits never feed back into the comparison.
                            text4_1.ReadOnly = CommonClass.bIsReadOnly;
                            text4_1.Text = strDllModuleName1;

                            text4_1.Location = new Point(200, 40);
                            p.Controls.Add(text4_1);

                            TextBox text4_2 = new TextBox();
                            text4_2.ReadOnly = CommonClass.bIsReadOnly;
                            text4_2.Text = strDllModuleName2;

                            text4_2.Location = new Point(325, 40);
                            p.Controls.Add(text4_2);

                            PictureBox picbox4 = new PictureBox();
                            picbox4.Width = 35;
                            picbox4.Height = 24;
                            picbox4.Location = new Point(450, 40);
                            picbox4.SizeMode = PictureBoxSizeMode.StretchImage;
                            {
                                Bitmap bm = CommonClass.g_Bitmap_Picture_NotEqual;
                                // This is an ordinal string comparison of the decoded names, so a
                                // difference in case or in trailing bytes shows the not-equal
                                // picture.
                                if (strDllModuleName1.Equals(strDllModuleName2))
                                {
                                    bm = CommonClass.g_Bitmap_Picture_Equal;
                                }

                                picbox4.Image = bm;
                            }
                            p.Controls.Add(picbox4);

                            // - - - - - - - - - - - - - - - - - - - - - - - - - -

                            /* === 第二行 === */
                            Label l5_1 = new Label();
                            // A fixed-length text divider between the module-name row and the
                            // column titles.
                            l5_1.Text = "================================================================================";
                            l5_1.AutoSize = true;
                            l5_1.Location = new Point(20, 65);
                            p.Controls.Add(l5_1);

                            /***************************** /首行 ********************************/

                            // 属性
                            Label lbl_1 = new Label();
                            // These column titles come from strHeader regardless of g_nVersion.
                            lbl_1.Text = strHeader[0];
                            lbl_1.AutoSize = true;
                            lbl_1.Location = new Point(20, 80);
                            p.Controls.Add(lbl_1);

                            // 原始文件
                            Label lbl_2 = new Label();
                            lbl_2.Text = strHeader[1];
                            lbl_2.AutoSize = true;
                            lbl_2.Location = new Point(200, 80);
                            p.Controls.Add(lbl_2);

                            // 目标文件
                            Label lbl_3 = new Label();
                            lbl_3.Text = strHeader[2];
                            lbl_3.AutoSize = true;
                            lbl_3.Location = new Point(325, 80);
                            p.Controls.Add(lbl_3);

                            // 比较结果
                            Label lbl_4 = new Label();
                            lbl_4.Text = strHeader[3];
                            lbl_4.AutoSize = true;
                            lbl_4.Location = new Point(450, 80);
                            p.Controls.Add(lbl_4);

                            int index;

                            // Walks all TotalLines properties, and each row that is kept adds a
                            // caption, two text boxes and a result picture at the next free slot.
                            for (index = 0;
                                 index < TotalLines;
                                 ++index)
                            {
                                Bitmap bm = CommonClass.g_Bitmap_Picture_NotEqual;
                                // Compares the formatted hex strings, which match exactly when the
                                // underlying values are equal.
                                if (SourceString[index] == DestinString[index])
                                {
                                    // When only differences are shown, the row is skipped before
                                    // nlblCount advances, so the next drawn row moves up into this
                                    // slot.
                                    if (0 == g_nShow)
                                        continue;

                                    bm = CommonClass.g_Bitmap_Picture_Equal;
                                }


                                Label lbl2 = new Label();
                                if (1 == g_nVersion) lbl2.Text = strPropertyPro[index];
                                else lbl2.Text = strProperty[index];

                                lbl2.AutoSize = true;
                                // Rows start at Y 110 and are 22 pixels apart. For example, the
                                // third drawn row, with nlblCount 2, sits at 110 + 44 = 154.
                                lbl2.Location = new Point(20, 110 + ((nlblCount) * 22));
                                p.Controls.Add(lbl2);

                                TextBox text2_1 = new TextBox();
                                text2_1.ReadOnly = CommonClass.bIsReadOnly;
                                text2_1.Text = SourceString[index];

                                text2_1.Location = new Point(200, 110 + ((nlblCount) * 22));
                                p.Controls.Add(text2_1);

                                TextBox text2_2 = new TextBox();
                                text2_2.ReadOnly = CommonClass.bIsReadOnly;
                                text2_2.Text = DestinString[index];

                                text2_2.Location = new Point(325, 110 + ((nlblCount) * 22));
                                p.Controls.Add(text2_2);


                                PictureBox picbox2 = new PictureBox();
                                picbox2.Width = 35;
                                picbox2.Height = 24;
                                picbox2.Location = new Point(450, 110 + ((nlblCount) * 22));
                                picbox2.SizeMode = PictureBoxSizeMode.StretchImage;
                                picbox2.Image = bm;
                                p.Controls.Add(picbox2);


                                // Advanced only for drawn rows. After the loop it equals the
                                // number of visible property rows, from 0 up to 11.
                                ++nlblCount;
                            }


                            // Leaves one spare 22-pixel slot below the last row. With 3 differing
                            // rows shown, the height is 110 + 4 * 22 = 198, and with none it is
                            // 132.
                            p.Height = 110 + ((nlblCount + 1) * 22);
                            // baseHeight starts at 20, so this panel sits at (50, 20). With a
                            // height of 198, baseHeight then becomes 20 + 198 + 20 = 238.
                            p.Location = new Point(50, baseHeight);
                            baseHeight += p.Height + 20;

                            // Goes through the helper, so the panel is added on the UI thread or
                            // skipped if the container has been disposed.
                            AddPanelToMainForm(p);

                            // - - - - - - - - - - - - - - - - - - - - - - - - - - - - 
                            // Panel20为每个Panel加一个间距
                            Panel p20 = new Panel();
                            // An empty spacer placed at the running baseHeight below the content
                            // panel. This gives the auto-scrolling container some space after the
                            // last row.
                            p20.Width = 510;
                            p20.Height = 22;
                            p20.Location = new Point(50, baseHeight);
                            baseHeight += 20;

                            AddPanelToMainForm(p20);

                        }
                        #endregion


                    }   /* 主体代码 */
                }

                // - - - - - - - - - - - - - - - - - - - - - - - - - - - -
            }
            catch (Exception ex)
            {
                // Reports the failure and leaves the panel with whatever had been added before it.
                MessageBox.Show(null, "错误信息: \r\n" + ex.Message,
                                    "在显示导出表信息时发生错误",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
            }

        }


        // - - - - - - - - - - - - - - - - Version1:End - - - - - - - - - - - - - - - - 


        #region 事件响应: 输出到文本

        private void ToolStripMenuItem_Output_Click(object sender, EventArgs e)
        {

            //savefiledialog获得文件名称
            String FileName;

            // The builder is emptied right after the file is chosen, so its starting text never
            // reaches the file.
            StringBuilder stringBuilder = new StringBuilder("null");

            //打开(弹出操作)
            DialogResult result;
            // Nothing is read or written until a file name is confirmed.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // Offers .txt first and all files second, and the chosen name is used as given.
            saveFileDialog.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
            //如果点击了取消按钮，则什么也不做，退出本次打开文件操作
            result = saveFileDialog.ShowDialog();

            // Cancelling or closing the dialog returns before any data is touched.
            if (DialogResult.OK != result)
            {
                return;
            }

            // An existing file with this name is replaced by File.WriteAllText below.
            FileName = saveFileDialog.FileName;

            stringBuilder.Clear();

            // - - - - - - - - - - - - - - - - - - - - - - - - - - - - 


            // 组织1个导出表(1个Panel)
            try
            {

                {


                    {   /* 主体代码(1个Panel) */

                        // - - - - - - - - -  组织导出表数据  - - - - - - - -
                        CMP_EXPORT_TABLE cmpExportTable = GlobalResourceClass.g_CmpExportTable;
                        // Reads the same shared comparison data as CoreInitialize and formats it
                        // the same way, so the file and the screen show the same values.
                        SPECIAL_EXPORT_DIRECTORY special1 = cmpExportTable.SpecialExportDirectory1;
                        SPECIAL_EXPORT_DIRECTORY special2 = cmpExportTable.SpecialExportDirectory2;

                        IMAGE_EXPORT_DIRECTORY export1 = special1.ExportDirectory;
                        IMAGE_EXPORT_DIRECTORY export2 = special2.ExportDirectory;

                        // - - - - - - - - - - - - - - - - - - - - - - - - - - - - 

                        /* 将每一个组作为一个Panel */

                        #region [Panel]导出表信息


                        // - - - - - - - - - - - - - - - - - - - - - - - - - - - - 


                        
                        // --------------------------
                        string strDllModuleName1 = "-";
                        // Stays "-" for a side whose branch is not taken, which gives the same
                        // equal or not-equal outcome as on screen.
                        string strDllModuleName2 = "-";

                        // Built again here and not shared with CoreInitialize, so the saved text
                        // reflects the data at the moment of saving.
                        string[] SourceString = new string[TotalLines];
                        string[] DestinString = new string[TotalLines];
                        // - - - - - 解析Export - - - - - 

                        if (5 == special1.IsEmpty)
                        {
                            // Same IsEmpty test and the same hex widths as the screen view: eight
                            // digits for 32-bit fields and four for the version fields.
                            SourceString[0] = String.Format(@"0x{0:X8}", export1.Characteristics);
                            SourceString[1] = String.Format(@"0x{0:X8}", export1.TimeDateStamp);
                            SourceString[2] = String.Format(@"0x{0:X4}", export1.MajorVersion);
                            SourceString[3] = String.Format(@"0x{0:X4}", export1.MinorVersion);
                            SourceString[4] = String.Format(@"0x{0:X8}", export1.Name);
                            SourceString[5] = String.Format(@"0x{0:X8}", export1.Base);
                            SourceString[6] = String.Format(@"0x{0:X8}", export1.NumberOfFunctions);
                            SourceString[7] = String.Format(@"0x{0:X8}", export1.NumberOfNames);
                            SourceString[8] = String.Format(@"0x{0:X8}", export1.AddressOfFunctions);
                            SourceString[9] = String.Format(@"0x{0:X8}", export1.AddressOfNames);
                            SourceString[10] = String.Format(@"0x{0:X8}", export1.AddressOfNameOrdinals);

                            //                  分开获取Pointer->Struct    Pointer->Pointer
                            EXPORT_DLL_NAME exportDllName1 = (EXPORT_DLL_NAME)(Marshal.PtrToStructure(special1.pExportDllName, typeof(EXPORT_DLL_NAME)));
                            // Same layout as on screen: the length comes from the structure at
                            // pExportDllName, and the name bytes start 4 bytes after it.
                            IntPtr ptrName1 = special1.pExportDllName + sizeof(uint);

                            byte[] sourceDllName = new byte[exportDllName1.dwNameSize];
                            Marshal.Copy(ptrName1, sourceDllName, 0, (int)exportDllName1.dwNameSize);
                            strDllModuleName1 = Encoding.Default.GetString(sourceDllName);
                        }
                        else
                        {
                            // Missing source data is written as "-" in every row.
                            SourceString[0] = "-";
                            SourceString[1] = "-";
                            SourceString[2] = "-";
                            SourceString[3] = "-";
                            SourceString[4] = "-";
                            SourceString[5] = "-";
                            SourceString[6] = "-";
                            SourceString[7] = "-";
                            SourceString[8] = "-";
                            SourceString[9] = "-";
                            SourceString[10] = "-";
                        }


                        // Destination side, handled exactly like the source side above.
                        if (5 == special2.IsEmpty)
                        {
                            DestinString[0] = String.Format(@"0x{0:X8}", export2.Characteristics);
                            DestinString[1] = String.Format(@"0x{0:X8}", export2.TimeDateStamp);
                            DestinString[2] = String.Format(@"0x{0:X4}", export2.MajorVersion);
                            DestinString[3] = String.Format(@"0x{0:X4}", export2.MinorVersion);
                            DestinString[4] = String.Format(@"0x{0:X8}", export2.Name);
                            DestinString[5] = String.Format(@"0x{0:X8}", export2.Base);
                            DestinString[6] = String.Format(@"0x{0:X8}", export2.NumberOfFunctions);
                            DestinString[7] = String.Format(@"0x{0:X8}", export2.NumberOfNames);
                            DestinString[8] = String.Format(@"0x{0:X8}", export2.AddressOfFunctions);
                            DestinString[9] = String.Format(@"0x{0:X8}", export2.AddressOfNames);
                            DestinString[10] = String.Format(@"0x{0:X8}", export2.AddressOfNameOrdinals);

                            //                  分开获取Pointer->Struct    Pointer->Pointer
                            EXPORT_DLL_NAME exportDllName2 = (EXPORT_DLL_NAME)(Marshal.PtrToStructure(special2.pExportDllName, typeof(EXPORT_DLL_NAME)));
                            IntPtr ptrName2 = special2.pExportDllName + sizeof(uint);

                            byte[] destinDllName = new byte[exportDllName2.dwNameSize];
                            Marshal.Copy(ptrName2, destinDllName, 0, (int)exportDllName2.dwNameSize);
                            strDllModuleName2 = Encoding.Default.GetString(destinDllName);


                        }
                        else
                        {
                            DestinString[0] = "-";
                            DestinString[1] = "-";
                            DestinString[2] = "-";
                            DestinString[3] = "-";
                            DestinString[4] = "-";
                            DestinString[5] = "-";
                            DestinString[6] = "-";
                            DestinString[7] = "-";
                            DestinString[8] = "-";
                            DestinString[9] = "-";
                            DestinString[10] = "-";
                        }

                        // The file always uses the English captions, whatever g_nVersion holds,
                        // and the module-name line is written even when only differences are
                        // shown.
                        string three = strHeaderNamePro;
                        // The result column is plain text here, "EQUAL" or "NOT EQUAL", in place
                        // of the on-screen pictures.
                        string four = @"NOT EQUAL";
                        if (strDllModuleName1.Equals(strDllModuleName2))
                        {
                            four = @"EQUAL";
                        }

                        // strFormat left-aligns the four columns in widths of 30, 15, 15 and 10.
                        // Longer values are not cut off, so they push the following columns to the
                        // right.
                        string append = String.Format(strFormat, three, strDllModuleName1, strDllModuleName2, four);
                        stringBuilder.Append(append);


                        // The divider strings end in \r\n themselves, because they are appended
                        // without strFormat.
                        three = "======================================================================\r\n";
                        stringBuilder.Append(three);

                        /***************************** /首行 ********************************/

                        three = String.Format(strFormat, strHeaderPro[0], strHeaderPro[1],
                                                         strHeaderPro[2], strHeaderPro[3]);
                        // The column titles come from strHeaderPro, followed by a dashed separator
                        // line.
                        stringBuilder.Append(three);
                        three = "- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - \r\n";
                        stringBuilder.Append(three);


                        // ---------------------------

                        for (int index = 0; index < TotalLines; ++index)
                        {
                            // Uses strPropertyPro at the same index as the value arrays, so each
                            // caption stays with its value.
                            string first = strPropertyPro[index];
                            string second = SourceString[index];
                            string third = DestinString[index];
                            string forth = @"NOT EQUAL";
                            // The same string equality as on screen decides the result text.
                            if (SourceString[index] == DestinString[index])
                            {
                                forth = @"EQUAL";
                            }

                            // The line is formatted before the filter, but it is only appended
                            // when the filter lets it through.
                            string need = String.Format(strFormat, first, second, third, forth);
                            // Same rule as the screen view: every row when g_nShow is 1, otherwise
                            // only the rows whose two sides differ.
                            if (1 == g_nShow || !second.Equals(third))
                                stringBuilder.Append(need);
                        }
                        #endregion

                        // Writes the whole text in one call, creating the file or replacing its
                        // contents. Nothing is written if an exception occurs earlier.
                        File.WriteAllText(FileName, stringBuilder.ToString());
                    }   /* 主体代码 */

                }

                // - - - - - - - - - - - - - - - - - - - - - - - - - - - -



            }
            catch (Exception ex)
            {
                // A failure while building or writing is shown in an error box, and a file that
                // was never written stays untouched.
                MessageBox.Show(null, "错误信息: \r\n" + ex.Message,
                                    "在保存导出表信息时发生错误",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
            }

        }

        #endregion


        #region 事件响应: ToolTripMenuItem_退出

        /// <summary>
        /// Closes only this comparison window.
        /// </summary>
        private void ToolStripMenuItem_CmpExportExit_Click(object sender, EventArgs e)
        {
            // Forms opened from this one with Show have no owner set, so they stay open after it
            // closes.
            this.Close();
        }

        #endregion

        #region 事件响应: ToolTripMenuItem_比较导出表_FAT

        private void ToolStripMenuItem_CmpExportFAT_Click(object sender, EventArgs e)
        {
            // Each click creates and shows a new non-modal window, so several can be open at once.
            CmpExportTable.CmpExport_FAT_Form cmpExportTableForm = new CmpExportTable.CmpExport_FAT_Form();
            cmpExportTableForm.Show();
        }
        #endregion

        #region 事件响应: ToolTripMenuItem_比较导出表_FNT

        /// <summary>
        /// Opens a new independent window on each click, just like the handler above.
        /// </summary>
        private void ToolStripMenuItem_CmpExportFNT_Click(object sender, EventArgs e)
        {
            CmpExportTable.CmpExport_FNT_Form cmpExportTableForm = new CmpExportTable.CmpExport_FNT_Form();
            cmpExportTableForm.Show();
        }

        #endregion

        #region 事件响应: ToolTripMenuItem_比较导出表_序号名字表
        /// <summary>
        /// The menu item for ordinals and names is wired to this handler. It opens a new window on
        /// each click.
        /// </summary>
        private void ToolStripMenuItem_CmpExportOrderName_Click(object sender, EventArgs e)
        {
            CmpExportTable.CmpExport_OrdinalName_Form cmpExportTableForm = new CmpExportTable.CmpExport_OrdinalName_Form();
            cmpExportTableForm.Show();
        }

        #endregion

        #region 事件响应: ToolTripMenuItem_比较导出函数体部分字节
        /// <summary>
        /// Opens a new independent window on each click.
        /// </summary>
        private void ToolStripMenuItem_CmpExport_PartialCode_Click(object sender, EventArgs e)
        {
            CmpExportTable.CmpExport_FunctionPartialCode_Form cmpExportTablePartialCodeForm = new CmpExportTable.CmpExport_FunctionPartialCode_Form();
            cmpExportTablePartialCodeForm.Show();
        }


        #endregion


        #region 事件响应: 显示专业版

        /// <summary>
        /// Switches the captions to the English set. The early return skips a needless rebuild when
        /// the form already shows that set.
        /// </summary>
        private void ToolStripMenuItem_ShowProfessional_Click(object sender, EventArgs e)
        {
            if (1 == g_nVersion)
                return;

            // CoreInitialize only adds controls, so the old panels must be cleared first, or the
            // new ones would pile up in the container.
            CommonClass.ClearControls(panel_CmpExprot);

            // The flag is set before the rebuild, because CoreInitialize reads it to choose the
            // captions.
            g_nVersion = 1;

            // Rebuilds from the shared comparison data, with baseHeight and nlblCount starting
            // again from their initial values.
            CoreInitialize();
        }
        #endregion

        #region 事件响应: 显示普通版

        /// <summary>
        /// Goes back to the Chinese captions with the same steps: clear the panel, set the flag,
        /// then rebuild.
        /// </summary>
        private void ToolStripMenuItem_ShowNormal_Click(object sender, EventArgs e)
        {
            // Returns early when the form is already showing the Chinese captions.
            if (g_nVersion == 0)
                return;

            CommonClass.ClearControls(panel_CmpExprot);

            g_nVersion = 0;

            CoreInitialize();
        }
        #endregion


        #region 事件响应: 显示全部信息
        /// <summary>
        /// Shows equal rows again. The flag is also read by the text export, so a later save
        /// includes every row.
        /// </summary>
        private void ToolStripMenuItem_ShowAll_Click(object sender, EventArgs e)
        {
            if (1 == g_nShow)
                return;

            CommonClass.ClearControls(panel_CmpExprot);

            g_nShow = 1;

            CoreInitialize();
        }

        #endregion
        #region 事件响应: 只显示不同信息
        /// <summary>
        /// Hides rows whose two sides match, both on screen and in any text saved afterwards. The
        /// module-name row stays visible.
        /// </summary>
        private void ToolStripMenuItem_ShowDifference_Click(object sender, EventArgs e)
        {
            if (g_nShow == 0)
                return;

            CommonClass.ClearControls(panel_CmpExprot);

            g_nShow = 0;

            CoreInitialize();
        }

        #endregion


        #region 事件响应: 查看原始文件的导出表
        /// <summary>
        /// Opens a single-file view for the source side.
        /// </summary>
        private void ToolStripMenuItem_SourceExport_Click(object sender, EventArgs e)
        {
            // The constructor argument 1u goes with the source menu item, and 2u below goes with
            // the destination item.
            CmpExportTable.ShowExportTableBriefInfoForm cmpExportTableForm = new CmpExportTable.ShowExportTableBriefInfoForm(1u);
            cmpExportTableForm.Show();

        }

        #endregion

        #region 事件响应: 查看目标文件的导出表
        /// <summary>
        /// Opens the same single-file view for the destination side.
        /// </summary>
        private void ToolStripMenuItem_DestinationExport_Click(object sender, EventArgs e)
        {
            // Only the argument differs from the source handler, and each click opens a new
            // window.
            CmpExportTable.ShowExportTableBriefInfoForm cmpExportTableForm = new CmpExportTable.ShowExportTableBriefInfoForm(2u);
            cmpExportTableForm.Show();
        }

        #endregion

    }
}
