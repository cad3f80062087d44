/*
 * Shows two optional headers side by side, taken from GlobalResourceClass.g_CmpOptionalHeader,
 * with one row per field holding both hex values and an equal or not-equal picture. CoreInitialize
 * builds all of this on a new panel and places it inside panel_CmpOptHeader. The menu handlers
 * change g_nVersion (which label names to use) or g_nShow (whether equal rows are shown), clear
 * the host panel and call CoreInitialize again. The export handler runs the same comparison into a
 * text file. Both paths compare the strings produced by FormatOptionalHeader, not the raw fields.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BiShe.Common;
using BiShe.GlobalResource;

namespace BiShe
{
    public class CmpOptionalHeaderForm : Form
    {
        /// <summary>
        /// Sizes the value array and both row loops, so it must equal the entry count of
        /// strProperty and strPropertyPro (30 each) and the slots FormatOptionalHeader fills (0 to
        /// 29).
        /// </summary>
        private const int TotalLines = 30;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem ToolStripMenuItem_Menu;
        private ToolStripMenuItem ToolStripMenuItem_Exit;
        private ToolStripMenuItem ToolStripMenuItem_Option1;
        private ToolStripMenuItem ToolStripMenuItem_ShowProfessional;
        private ToolStripMenuItem ToolStripMenuItem_ShowNormal;
        private ToolStripMenuItem ToolStripMenuItem_Output;
        private ToolStripMenuItem ToolStripMenuItem_Option2;
        private ToolStripMenuItem ToolStripMenuItem_ShowAll;
        private ToolStripMenuItem ToolStripMenuItem_ShowDifference;
        private Panel panel_CmpOptHeader;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatus_lbText;

        /// <summary>
        /// A value of 1 makes the on-screen rows use strPropertyPro; any other value uses
        /// strProperty. The text export ignores this field.
        /// </summary>
        private int g_nVersion = CommonClass.bIsProfessional;
        /// <summary>
        /// A value of 0 drops rows whose two values match, in both the panel and the export; any
        /// other value shows every row.
        /// </summary>
        private int g_nShow = CommonClass.bIsShowAll;
        /// <summary>
        /// Left-aligns the four export columns in widths 30, 15, 15 and 10, so "[Magic]" is padded
        /// with spaces to 30 characters before the source value starts.
        /// </summary>
        private string strFormat = "{0, -30}{1, -15}{2, -15}{3, -10}\r\n";
        /// <summary>
        /// Column titles for the panel. CoreInitialize uses these whatever g_nVersion is, while the
        /// export always uses strHeaderPro.
        /// </summary>
        private string[] strHeader = new string[] { "属性", "原始文件", "目标文件", "比较结果" };
        private string[] strHeaderPro = new string[] { "Property", "SourceFile", "DestFile", "Result" };
        /// <summary>
        /// Index i here names the value in slot i of FormatOptionalHeader's result, so reordering
        /// one array without the other mislabels rows.
        /// </summary>
        private string[] strProperty = new string[]
        {
            "[魔术字]", "[链接器主版本号]", "[链接器次版本号]", "[所有含代码的节的总大小]",
            "[已初始化数据的节的总大小]", "[未初始化数据的节的总大小]", "[程序执行入口RVA]", "[代码节的起始RVA]",
            "[数据节的起始RVA]", "[程序的建议装载地址]", "[节在内存中的对齐粒度]", "[节在文件中的对齐粒度]",
            "[操作系统的主版本号]", "[操作系统的次版本号]", "[该PE的主版本号]", "[该PE的次版本号]",
            "[所需子系统的主版本号]", "[所需子系统的次版本号]", "[未用]", "[整个PE镜像在内存中的尺寸]",
            "[所有头+节表的大小]", "[校验和]", "[文件的子系统]", "[DLL文件的特性]",
            "[初始化时栈的大小]", "[初始化时实际提交的栈大小]", "[初始化时保留的堆大小]", "[初始化时实际提交的堆大小]",
            "[与调试有关]", "[数据目录结构的项目数量]"
        };
        private string[] strPropertyPro = new string[]
        {
            "[Magic]", "[MajorLinkerVersion]", "[MinorLinkerVersion]", "[SizeOfCode]",
            "[SizeOfInitializedData]", "[SizeOfUninitializedData]", "[AddressOfEntryPoint]", "[BaseOfCode]",
            "[BaseOfData]", "[ImageBase]", "[SectionAlignment]", "[FileAlignment]",
            "[MajorOperatingSystemVersion]", "[MinorOperatingSystemVersion]", "[MajorImageVersion]", "[MinorImageVersion]",
            "[MajorSubsystemVersion]", "[MinorSubsystemVersion]", "[Win32VersionValue]", "[SizeOfImage]",
            "[SizeOfHeaders]", "[CheckSum]", "[Subsystem]", "[DllCharacteristics]",
            "[SizeOfStackReserve]", "[SizeOfStackCommit]", "[SizeOfHeapReserve]", "[SizeOfHeapCommit]",
            "[LoaderFlags]", "[NumberOfRvaAndSizes]"
        };

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Lets AddPanelToMainForm re-enter itself on the thread that owns panel_CmpOptHeader.
        /// </summary>
        private delegate void AddPanelToMainFormDelegate(Panel myPanel);

        public CmpOptionalHeaderForm()
        {
            // Must come first, because the lines below and CoreInitialize use controls that
            // InitializeComponent creates.
            InitializeComponent();
            menuStrip1.BackColor = CommonClass.MenuBackgroundColor;
            // Overrides the ClientSize set in InitializeComponent.
            this.Width = 638;
            this.Height = 422;
            statusStrip1.BackColor = Color.DarkGray;
            toolStripStatus_lbText.Text = CommonClass.g_ExternTitle;
            Icon = CommonClass.g_Icon_ChildIcon;
            CoreInitialize();
        }

        /// <summary>
        /// Off the UI thread, Invoke blocks until the UI thread reruns this method, and there
        /// InvokeRequired is false, so the add happens exactly once. A failure only shows a message
        /// box and is not rethrown.
        /// </summary>
        private void AddPanelToMainForm(Panel myPanel)
        {
            try
            {
                if (!panel_CmpOptHeader.InvokeRequired)
                {
                    panel_CmpOptHeader.Controls.Add(myPanel);
                }
                else
                {
                    AddPanelToMainFormDelegate addDelegate = new AddPanelToMainFormDelegate(AddPanelToMainForm);
                    panel_CmpOptHeader.Invoke(addDelegate, new object[] { myPanel });
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "向窗体中添加控件时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Turns each field into zero-padded uppercase hex with a fixed width per slot, for example
        /// SizeOfCode 0x1200 becomes "0x00001200". Both headers go through the same slot formats,
        /// so equal strings mean equal values.
        /// </summary>
        private string[] FormatOptionalHeader(IMAGE_OPTIONAL_HEADER header)
        {
            string[] values = new string[TotalLines];
            values[0] = string.Format("0x{0:X4}", header.Magic);
            values[1] = string.Format("0x{0:X2}", header.MajorLinkerVersion);
            values[2] = string.Format("0x{0:X2}", header.MinorLinkerVersion);
            values[3] = string.Format("0x{0:X8}", header.SizeOfCode);
            values[4] = string.Format("0x{0:X8}", header.SizeOfInitializedData);
            values[5] = string.Format("0x{0:X8}", header.SizeOfUninitializedData);
            values[6] = string.Format("0x{0:X8}", header.AddressOfEntryPoint);
            values[7] = string.Format("0x{0:X8}", header.BaseOfCode);
            values[8] = string.Format("0x{0:X8}", header.BaseOfData);
            values[9] = string.Format("0x{0:X8}", header.ImageBase);
            values[10] = string.Format("0x{0:X8}", header.SectionAlignment);
            values[11] = string.Format("0x{0:X8}", header.FileAlignment);
            values[12] = string.Format("0x{0:X4}", header.MajorOperatingSystemVersion);
            values[13] = string.Format("0x{0:X4}", header.MinorOperatingSystemVersion);
            values[14] = string.Format("0x{0:X4}", header.MajorImageVersion);
            values[15] = string.Format("0x{0:X4}", header.MinorImageVersion);
            values[16] = string.Format("0x{0:X4}", header.MajorSubsystemVersion);
            values[17] = string.Format("0x{0:X4}", header.MinorSubsystemVersion);
            values[18] = string.Format("0x{0:X8}", header.Win32VersionValue);
            values[19] = string.Format("0x{0:X8}", header.SizeOfImage);
            values[20] = string.Format("0x{0:X8}", header.SizeOfHeaders);
            values[21] = string.Format("0x{0:X8}", header.CheckSum);
            values[22] = string.Format("0x{0:X4}", header.Subsystem);
            values[23] = string.Format("0x{0:X4}", header.DllCharacteristics);
            values[24] = string.Format("0x{0:X8}", header.SizeOfStackReserve);
            values[25] = string.Format("0x{0:X8}", header.SizeOfStackCommit);
            values[26] = string.Format("0x{0:X8}", header.SizeOfHeapReserve);
            values[27] = string.Format("0x{0:X8}", header.SizeOfHeapCommit);
            values[28] = string.Format("0x{0:X8}", header.LoaderFlags);
            values[29] = string.Format("0x{0:X8}", header.NumberOfRvaAndSizes);
            return values;
        }

        /// <summary>
        /// Places an auto-sized label with its top-left corner at (x, y) on the given panel.
        /// </summary>
        private void AddHeaderLabel(Panel panel, string text, int x, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(x, y);
            panel.Controls.Add(label);
        }

        /// <summary>
        /// Reads the global comparison on every call and builds a fresh content panel. Header
        /// labels sit at y=30, a rule at y=45, and rows start at y=65 with a 22-pixel pitch. Rows
        /// are placed by shownRows, not by index, so hidden rows leave no gaps. With three
        /// differing fields in difference mode, the rows sit at 65, 87 and 109.
        /// </summary>
        private void CoreInitialize()
        {
            // Vertical cursor inside panel_CmpOptHeader. The content panel goes at 20 and the
            // spacer goes 20 pixels below the content panel.
            int top = 20;
            CMP_OPTIONAL_HEADER cmpHeader = GlobalResourceClass.g_CmpOptionalHeader;
            IMAGE_OPTIONAL_HEADER sourceHeader = cmpHeader.OptionalHeader1;
            IMAGE_OPTIONAL_HEADER destHeader = cmpHeader.OptionalHeader2;
            try
            {
                Panel contentPanel = new Panel();
                string[] sourceValues = FormatOptionalHeader(sourceHeader);
                string[] destValues = FormatOptionalHeader(destHeader);

                AddHeaderLabel(contentPanel, strHeader[0], 20, 30);
                AddHeaderLabel(contentPanel, strHeader[1], 200, 30);
                AddHeaderLabel(contentPanel, strHeader[2], 325, 30);
                AddHeaderLabel(contentPanel, strHeader[3], 450, 30);
                AddHeaderLabel(contentPanel, "================================================================================", 20, 45);

                int shownRows = 0;
                for (int index = 0; index < TotalLines; index++)
                {
                    // A row starts as not-equal and switches to the equal picture only when the
                    // formatted strings match.
                    Bitmap resultPicture = CommonClass.g_Bitmap_Picture_NotEqual;
                    if (sourceValues[index] == destValues[index])
                    {
                        if (g_nShow == 0)
                        {
                            // Skipping before shownRows++ keeps the next visible row in the slot
                            // this one would have used.
                            continue;
                        }
                        resultPicture = CommonClass.g_Bitmap_Picture_Equal;
                    }

                    string propertyName = strProperty[index];
                    if (1 == g_nVersion)
                    {
                        propertyName = strPropertyPro[index];
                    }

                    int rowTop = 65 + 22 * shownRows;

                    Label propertyLabel = new Label();
                    propertyLabel.Text = propertyName;
                    propertyLabel.AutoSize = true;
                    propertyLabel.Location = new Point(20, rowTop);
                    contentPanel.Controls.Add(propertyLabel);

                    TextBox sourceTextBox = new TextBox();
                    // Both value boxes take their editability from the shared
                    // CommonClass.bIsReadOnly flag.
                    sourceTextBox.ReadOnly = CommonClass.bIsReadOnly;
                    sourceTextBox.Text = sourceValues[index];
                    sourceTextBox.Location = new Point(200, rowTop);
                    contentPanel.Controls.Add(sourceTextBox);

                    TextBox destTextBox = new TextBox();
                    destTextBox.ReadOnly = CommonClass.bIsReadOnly;
                    destTextBox.Text = destValues[index];
                    destTextBox.Location = new Point(325, rowTop);
                    contentPanel.Controls.Add(destTextBox);

                    PictureBox resultPictureBox = new PictureBox();
                    resultPictureBox.Width = 35;
                    resultPictureBox.Height = 24;
                    resultPictureBox.Location = new Point(450, rowTop);
                    resultPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
                    resultPictureBox.Image = resultPicture;
                    contentPanel.Controls.Add(resultPictureBox);

                    shownRows++;
                }

                contentPanel.BackColor = CommonClass.UniformBackgroundPanelColor;
                contentPanel.Width = 510;
                // Header area plus one row more than shown. Three rows give 65 + 4 * 22 = 153
                // pixels, and zero rows still give 87.
                contentPanel.Height = 65 + (shownRows + 1) * 22;
                contentPanel.Location = new Point(50, top);
                top += 20 + contentPanel.Height;
                AddPanelToMainForm(contentPanel);

                // Adds an empty 22-pixel panel below the content, so the auto-scrolling host panel
                // can scroll a little past the last row.
                Panel spacerPanel = new Panel();
                spacerPanel.Width = 510;
                spacerPanel.Height = 22;
                spacerPanel.Location = new Point(50, top);
                top += 20;
                AddPanelToMainForm(spacerPanel);
            }
            catch (Exception ex)
            {
                MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "在显示可选头信息时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Asks for a target path first, and cancelling writes nothing. The report always uses the
        /// English headers and names, but it honours g_nShow the same way the panel does.
        /// </summary>
        private void ToolStripMenuItem_Output_Click(object sender, EventArgs e)
        {
            CMP_OPTIONAL_HEADER cmpHeader = GlobalResourceClass.g_CmpOptionalHeader;
            IMAGE_OPTIONAL_HEADER sourceHeader = cmpHeader.OptionalHeader1;
            IMAGE_OPTIONAL_HEADER destHeader = cmpHeader.OptionalHeader2;
            StringBuilder report = new StringBuilder("null");

            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
            DialogResult result = saveDialog.ShowDialog();
            if (DialogResult.OK != result)
            {
                // The dialog is disposed on both the cancel and the OK path.
                saveDialog.Dispose();
                return;
            }

            string fileName = saveDialog.FileName;
            saveDialog.Dispose();
            // Removes the initial "null" text so the file begins with the header row.
            report.Clear();
            try
            {
                string[] sourceValues = FormatOptionalHeader(sourceHeader);
                string[] destValues = FormatOptionalHeader(destHeader);

                report.Append(string.Format(strFormat, strHeaderPro[0], strHeaderPro[1], strHeaderPro[2], strHeaderPro[3]));
                report.Append("======================================================================\r\n");

                for (int index = 0; index < TotalLines; index++)
                {
                    // Same rule as the panel: a row is "EQUAL" only when both formatted strings
                    // match, and in difference mode such rows are skipped.
                    string compareResult = "NOT EQUAL";
                    if (sourceValues[index] == destValues[index])
                    {
                        if (g_nShow == 0)
                        {
                            continue;
                        }
                        compareResult = "EQUAL";
                    }
                    report.Append(string.Format(strFormat, strPropertyPro[index], sourceValues[index], destValues[index], compareResult));
                }

                // Creates the file or replaces an existing one. Any exception from formatting or
                // writing ends up in the message box below.
                File.WriteAllText(fileName, report.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "在保存可选头信息时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Rebuilds only when the mode really changes. CoreInitialize adds a new panel at the same
        /// spot each time, so the host panel goes through CommonClass.ClearControls before
        /// g_nVersion changes.
        /// </summary>
        private void ToolStripMenuItem_ShowProfessional_Click(object sender, EventArgs e)
        {
            if (1 != g_nVersion)
            {
                CommonClass.ClearControls(panel_CmpOptHeader);
                g_nVersion = 1;
                CoreInitialize();
            }
        }

        /// <summary>
        /// Same pattern as the English-names handler, but it selects strProperty by setting
        /// g_nVersion to 0.
        /// </summary>
        private void ToolStripMenuItem_ShowNormal_Click(object sender, EventArgs e)
        {
            if (g_nVersion != 0)
            {
                CommonClass.ClearControls(panel_CmpOptHeader);
                g_nVersion = 0;
                CoreInitialize();
            }
        }

        /// <summary>
        /// Setting g_nShow to 1 brings back the equal rows on the rebuild; nothing happens if they
        /// are already shown.
        /// </summary>
        private void ToolStripMenuItem_ShowAll_Click(object sender, EventArgs e)
        {
            if (1 != g_nShow)
            {
                CommonClass.ClearControls(panel_CmpOptHeader);
                g_nShow = 1;
                CoreInitialize();
            }
        }

        /// <summary>
        /// Setting g_nShow to 0 hides equal rows on the rebuild; when every field matches, only the
        /// header labels remain.
        /// </summary>
        private void ToolStripMenuItem_ShowDifference_Click(object sender, EventArgs e)
        {
            if (g_nShow != 0)
            {
                CommonClass.ClearControls(panel_CmpOptHeader);
                g_nShow = 0;
                CoreInitialize();
            }
        }

        private void ToolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// components stays null because InitializeComponent never assigns it. The dynamically
        /// added panels are released by base.Dispose along with the form's Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three top-level menus: one holding the Exit item, one with the name-language and
        /// text-export items, and one with the show-all and show-differences filters. Each item's
        /// Click is wired to its handler here. panel_CmpOptHeader fills the client area with
        /// AutoScroll on, which is what lets CoreInitialize's panels scroll.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.ToolStripMenuItem_Menu = new ToolStripMenuItem();
            this.ToolStripMenuItem_Exit = new ToolStripMenuItem();
            this.ToolStripMenuItem_Option1 = new ToolStripMenuItem();
            this.ToolStripMenuItem_ShowProfessional = new ToolStripMenuItem();
            this.ToolStripMenuItem_ShowNormal = new ToolStripMenuItem();
            this.ToolStripMenuItem_Output = new ToolStripMenuItem();
            this.ToolStripMenuItem_Option2 = new ToolStripMenuItem();
            this.ToolStripMenuItem_ShowAll = new ToolStripMenuItem();
            this.ToolStripMenuItem_ShowDifference = new ToolStripMenuItem();
            this.panel_CmpOptHeader = new Panel();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatus_lbText = new ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = Color.Silver;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.ToolStripMenuItem_Menu,
                this.ToolStripMenuItem_Option1,
                this.ToolStripMenuItem_Option2});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(605, 25);
            this.menuStrip1.TabIndex = 20;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ToolStripMenuItem_Menu
            // 
            this.ToolStripMenuItem_Menu.DropDownItems.AddRange(new ToolStripItem[] {
                this.ToolStripMenuItem_Exit});
            this.ToolStripMenuItem_Menu.Name = "ToolStripMenuItem_Menu";
            this.ToolStripMenuItem_Menu.Size = new Size(44, 21);
            this.ToolStripMenuItem_Menu.Text = "菜单";
            // 
            // ToolStripMenuItem_Exit
            // 
            this.ToolStripMenuItem_Exit.Name = "ToolStripMenuItem_Exit";
            this.ToolStripMenuItem_Exit.Size = new Size(100, 22);
            this.ToolStripMenuItem_Exit.Text = "退出";
            this.ToolStripMenuItem_Exit.Click += new EventHandler(this.ToolStripMenuItem_Exit_Click);
            // 
            // ToolStripMenuItem_Option1
            // 
            this.ToolStripMenuItem_Option1.DropDownItems.AddRange(new ToolStripItem[] {
                this.ToolStripMenuItem_ShowProfessional,
                this.ToolStripMenuItem_ShowNormal,
                this.ToolStripMenuItem_Output});
            this.ToolStripMenuItem_Option1.Name = "ToolStripMenuItem_Option1";
            this.ToolStripMenuItem_Option1.Size = new Size(51, 21);
            this.ToolStripMenuItem_Option1.Text = "选项1";
            // 
            // ToolStripMenuItem_ShowProfessional
            // 
            this.ToolStripMenuItem_ShowProfessional.Name = "ToolStripMenuItem_ShowProfessional";
            this.ToolStripMenuItem_ShowProfessional.Size = new Size(136, 22);
            this.ToolStripMenuItem_ShowProfessional.Text = "显示专业版";
            this.ToolStripMenuItem_ShowProfessional.Click += new EventHandler(this.ToolStripMenuItem_ShowProfessional_Click);
            // 
            // ToolStripMenuItem_ShowNormal
            // 
            this.ToolStripMenuItem_ShowNormal.Name = "ToolStripMenuItem_ShowNormal";
            this.ToolStripMenuItem_ShowNormal.Size = new Size(136, 22);
            this.ToolStripMenuItem_ShowNormal.Text = "显示普通版";
            this.ToolStripMenuItem_ShowNormal.Click += new EventHandler(this.ToolStripMenuItem_ShowNormal_Click);
            // 
            // ToolStripMenuItem_Output
            // 
            this.ToolStripMenuItem_Output.Name = "ToolStripMenuItem_Output";
            this.ToolStripMenuItem_Output.Size = new Size(136, 22);
            this.ToolStripMenuItem_Output.Text = "输出到文本";
            this.ToolStripMenuItem_Output.Click += new EventHandler(this.ToolStripMenuItem_Output_Click);
            // 
            // ToolStripMenuItem_Option2
            // 
            this.ToolStripMenuItem_Option2.DropDownItems.AddRange(new ToolStripItem[] {
                this.ToolStripMenuItem_ShowAll,
                this.ToolStripMenuItem_ShowDifference});
            this.ToolStripMenuItem_Option2.Name = "ToolStripMenuItem_Option2";
            this.ToolStripMenuItem_Option2.Size = new Size(51, 21);
            this.ToolStripMenuItem_Option2.Text = "选项2";
            // 
            // ToolStripMenuItem_ShowAll
            // 
            this.ToolStripMenuItem_ShowAll.Name = "ToolStripMenuItem_ShowAll";
            this.ToolStripMenuItem_ShowAll.Size = new Size(160, 22);
            this.ToolStripMenuItem_ShowAll.Text = "显示全部信息";
            this.ToolStripMenuItem_ShowAll.Click += new EventHandler(this.ToolStripMenuItem_ShowAll_Click);
            // 
            // ToolStripMenuItem_ShowDifference
            // 
            this.ToolStripMenuItem_ShowDifference.Name = "ToolStripMenuItem_ShowDifference";
            this.ToolStripMenuItem_ShowDifference.Size = new Size(160, 22);
            this.ToolStripMenuItem_ShowDifference.Text = "只显示不同信息";
            this.ToolStripMenuItem_ShowDifference.Click += new EventHandler(this.ToolStripMenuItem_ShowDifference_Click);
            // 
            // panel_CmpOptHeader
            // 
            this.panel_CmpOptHeader.AutoScroll = true;
            this.panel_CmpOptHeader.Dock = DockStyle.Fill;
            this.panel_CmpOptHeader.Location = new Point(0, 25);
            this.panel_CmpOptHeader.Name = "panel_CmpOptHeader";
            this.panel_CmpOptHeader.Size = new Size(605, 339);
            this.panel_CmpOptHeader.TabIndex = 21;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripStatus_lbText});
            this.statusStrip1.Location = new Point(0, 342);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(605, 22);
            this.statusStrip1.TabIndex = 30;
            this.statusStrip1.Text = "状态栏";
            // 
            // toolStripStatus_lbText
            // 
            this.toolStripStatus_lbText.Name = "toolStripStatus_lbText";
            this.toolStripStatus_lbText.Size = new Size(68, 17);
            this.toolStripStatus_lbText.Text = "比较的文件";
            // 
            // CmpOptionalHeaderForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(605, 364);
            this.Controls.Add(this.panel_CmpOptHeader);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "CmpOptionalHeaderForm";
            this.Text = "比较可选头";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
