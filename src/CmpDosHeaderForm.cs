/*
 * Shows two DOS headers from GlobalResourceClass.g_CmpDosHeader side by side and can also write
 * the comparison to a text file. CoreInitialize formats the 19 fields of each header into two
 * parallel string arrays and compares them row by row as strings. It then builds a panel of
 * labels, text boxes and equal/not-equal icons inside panel_CmpDosHdr. Two per-form flags,
 * g_nVersion and g_nShow, are taken from CommonClass when the form is created: g_nVersion chooses
 * Chinese descriptions or field names as row labels, and g_nShow decides whether equal rows are
 * listed. The menu handlers change a flag, clear the host panel and call CoreInitialize again. The
 * output handler repeats the formatting with extra layout text and writes a fixed-width table
 * through strFormat.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.IO;
using BiShe.Common;
using BiShe.GlobalResource;

namespace BiShe
{
    public partial class CmpDosHeaderForm : Form
    {
        // 全局变量:版本，1为专业版，0为普通版
        private int g_nVersion = CommonClass.bIsProfessional;

        // 全局变量：显示，1为显示全部，0为只显示不同
        private int g_nShow = CommonClass.bIsShowAll;

        // 全局变量，格式
        private string strFormat = "{0, -15}{1, -15}{2, -15}{3, -10}\r\n";

        // 全局变量，标题
        private string[] strHeader = 
            new string[]{ "属性", "原始文件", "目标文件", "比较结果" };

        // 专业名称
        private string[] strHeaderPro = 
            new string[]{ "Property", "SourceFile", "DestFile", "Result" };

        // 属性
        private string[] strProperty = new string[] {
            "[可执行文件的标志]",
            "[最后页中的字节数]",
            "[文件中的全部和部分页数]",
            "[重定位表中的指针数]",
            "[以段落为单位的头部尺寸]",
            "[所需的最小附加段]",
            "[所需的最大附加段]",
            "[初始的SS值(相对偏移量)]",
            "[初始的SP值]",
            "[补码校验值]",
            "[初始的IP值]",
            "[初始的CS值]",
            "[重定位表的字节偏移量]",
            "[覆盖号]",
            "[保留字]",
            "[OEM标识符(相对e_oeminfo)]",
            "[OEM信息]",
            "[保留字]",
            "[PE头相对于文件的偏移地址]"
        };

        // 属性（专业版）
        private string[] strPropertyPro = new string[] {
        	"[e_magic]",
        	"[e_cblp]",
        	"[e_cp]",
        	"[e_crlc]",
        	"[e_cparhdr]",
        	"[e_minalloc]",
        	"[e_maxalloc]",
        	"[e_ss]",
        	"[e_sp]",
        	"[e_csum]",
        	"[e_ip]",
        	"[e_cs]",
        	"[e_lfarlc]",
        	"[e_ovno]",
        	"[e_res[4]]",
        	"[e_oemid]",
        	"[e_oeminfo]",
        	"[e_res2[10]]",
        	"[e_lfanew]",
        };

        // 值总数
        private const int TotalLines = 19;

        // 添加面板的委托
        private delegate void AddPanelToMainFormDelegate(Panel myPanel);

        // 构造方法
        public CmpDosHeaderForm()
        {
            // 初始化窗体
            InitializeComponent();

            // 设置属性
            this.menuStrip1.BackColor = CommonClass.MenuBackgroundColor;

            // 设置属性
            this.Width = 638;
            // Width and Height set the outer size after InitializeComponent, so they replace the
            // 588x356 client size the designer assigned. InitializeComponent has to run first
            // because it creates the menu and status strips that this constructor configures.
            this.Height = 422;
            this.Icon = CommonClass.g_Icon_ChildIcon;

            // 设置属性
            this.statusStrip1.BackColor = Color.DarkGray;
            // The status label shows CommonClass.g_ExternTitle instead of the designer's default
            // text. CoreInitialize runs last because it fills panel_CmpDosHdr, which
            // InitializeComponent creates.
            toolStripStatus_lbText.Text = CommonClass.g_ExternTitle;

            // 核心初始化
            CoreInitialize();
        }

        /// <summary>
        /// 为主窗口添加面板（线程安全的调用）
        /// </summary>
        /// <param name="myPanel">要添加的面板</param>
        private void AddPanelToMainForm(Panel myPanel)
        {
            // Adds a generated panel to panel_CmpDosHdr on the thread that owns it. When called
            // from another thread, the method invokes itself through the delegate, and that second
            // pass takes the direct branch. Any failure, including one raised inside the
            // marshalled call, is reported in a message box with no owner, and the panel is not
            // added.
            try
            {
                if (false == this.panel_CmpDosHdr.InvokeRequired)
                {
                    // Controls.Add places the panel at its own Location inside the auto-scrolling
                    // host, so panels added one after another need different Y positions or they
                    // overlap.
                    panel_CmpDosHdr.Controls.Add(myPanel);
                }
                else
                {
                    AddPanelToMainFormDelegate d = new AddPanelToMainFormDelegate(AddPanelToMainForm);
                    // Invoke blocks until the UI thread has run AddPanelToMainForm with the same
                    // panel, which is passed as the only element of the argument array.
                    panel_CmpDosHdr.Invoke(d, new object[] { myPanel });   // 调用方法
                }
            }
            catch (Exception ex)
            {
            	// 构造一个错误信息
            	string strError = "错误信息: \r\n" + ex.Message;
            	
            	// 弹出一个错误提示
            	MessageBox.Show(null, strError, "向窗体中添加控件时发生错误",
            	                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 核心初始化函数
        /// </summary>
        private void CoreInitialize()
        {
            // 变量
            int iter1 = 0;
            // cnt counts only the rows actually placed, so rows hidden in difference-only mode
            // leave no vertical gap. v_topY is the running Y position for panels added to the
            // host.
            int cnt = 0;
            int v_topY = 20;
            // The comparison data is read from the global slot on every call, so a rebuild started
            // from the menu shows whatever DosHeader1 and DosHeader2 hold at that moment.
            CMP_DOS_HEADER _CmpDosHeader = GlobalResourceClass.g_CmpDosHeader;

            try
            {
                // 创建一个面板
                Panel myPanel = new Panel();

                // 创建一些字符串数组
                string[] ValueString1 = new string[TotalLines];
                // Index i in both arrays matches index i in strProperty and strPropertyPro. All of
                // them hold TotalLines (19) entries, so adding a field means extending every one
                // of them in the same order.
                string[] ValueString2 = new string[TotalLines];

                // 一些头部信息
                IMAGE_DOS_HEADER dosHeader1 = _CmpDosHeader.DosHeader1;
                // DosHeader1 fills the source column and DosHeader2 the destination column.
                IMAGE_DOS_HEADER dosHeader2 = _CmpDosHeader.DosHeader2;

                // 变量定义
                StringBuilder sb = new StringBuilder();

                #region 填充部分
                // The four e_res entries are joined into one display string. Each entry is written
                // as four uppercase hex digits plus a space, so values 1, 2, 3 and 0x1F give "0001
                // 0002 0003 001F ", trailing space included.
                for (int i = 0; i < 4; i++)
                {
                    string tmp = string.Format("{0:X4} ", dosHeader1.e_res[i]);
                    // An entry equal to 0x2D is written as "- " instead of its hex form, the same
                    // substitution the scalar fields below use.
                    if (0x2D == dosHeader1.e_res[i])
                    {
                        tmp = "- ";
                    }

                    sb.Append(tmp);
                }
                string strTmp1 = sb.ToString();

                // The builder is reused, so it must be cleared here or the e_res2 text would start
                // with the e_res text.
                sb.Clear();
                // The ten e_res2 entries produce ten 5-character groups, 50 characters in all, in
                // the same format.
                for (int i = 0; i < 10; i++)
                {
                    string tmp = string.Format("{0:X4} ", dosHeader1.e_res2[i]);
                    if (0x2D == dosHeader1.e_res2[i])
                    {
                        tmp = "- ";
                    }

                    sb.Append(tmp);
                }
                string strTmp2 = sb.ToString();

                // 各属性填充
                ValueString1[0] = string.Format("0x{0:X4}", dosHeader1.e_magic);
                // Scalar fields use "0x" plus at least four uppercase hex digits, so 0x90 becomes
                // "0x0090". A field equal to 0x2D becomes "-", so two headers that both hold that
                // value show the same dash and compare equal.
                if (0x2D == dosHeader1.e_magic)
                {
                    ValueString1[0] = "-";
                }

                ValueString1[1] = string.Format("0x{0:X4}", dosHeader1.e_cblp);
                if (0x2D == dosHeader1.e_cblp)
                {
                    ValueString1[1] = "-";
                }

                ValueString1[2] = string.Format("0x{0:X4}", dosHeader1.e_cp);
                if (0x2D == dosHeader1.e_cp)
                {
                    ValueString1[2] = "-";
                }

                ValueString1[3] = string.Format("0x{0:X4}", dosHeader1.e_crlc);
                if (0x2D == dosHeader1.e_crlc)
                {
                    ValueString1[3] = "-";
                }

                ValueString1[4] = string.Format("0x{0:X4}", dosHeader1.e_cparhdr);
                if (0x2D == dosHeader1.e_cparhdr)
                {
                    ValueString1[4] = "-";
                }

                ValueString1[5] = string.Format("0x{0:X4}", dosHeader1.e_minalloc);
                if (0x2D == dosHeader1.e_minalloc)
                {
                    ValueString1[5] = "-";
                }

                ValueString1[6] = string.Format("0x{0:X4}", dosHeader1.e_maxalloc);
                if (0x2D == dosHeader1.e_maxalloc)
                {
                    ValueString1[6] = "-";
                }

                ValueString1[7] = string.Format("0x{0:X4}", dosHeader1.e_ss);
                if (0x2D == dosHeader1.e_ss)
                {
                    ValueString1[7] = "-";
                }

                ValueString1[8] = string.Format("0x{0:X4}", dosHeader1.e_sp);
                if (0x2D == dosHeader1.e_sp)
                {
                    ValueString1[8] = "-";
                }

                ValueString1[9] = string.Format("0x{0:X4}", dosHeader1.e_csum);
                if (0x2D == dosHeader1.e_csum)
                {
                    ValueString1[9] = "-";
                }

                ValueString1[10] = string.Format("0x{0:X4}", dosHeader1.e_ip);
                if (0x2D == dosHeader1.e_ip)
                {
                    ValueString1[10] = "-";
                }

                ValueString1[11] = string.Format("0x{0:X4}", dosHeader1.e_cs);
                if (0x2D == dosHeader1.e_cs)
                {
                    ValueString1[11] = "-";
                }

                ValueString1[12] = string.Format("0x{0:X4}", dosHeader1.e_lfarlc);
                if (0x2D == dosHeader1.e_lfarlc)
                {
                    ValueString1[12] = "-";
                }

                ValueString1[13] = string.Format("0x{0:X4}", dosHeader1.e_ovno);
                if (0x2D == dosHeader1.e_ovno)
                {
                    ValueString1[13] = "-";
                }

                // Row 14 takes the joined e_res string rather than a single value, so its
                // comparison covers all four entries at once.
                ValueString1[14] = strTmp1;

                ValueString1[15] = string.Format("0x{0:X4}", dosHeader1.e_oemid);
                if (0x2D == dosHeader1.e_oemid)
                {
                    ValueString1[15] = "-";
                }

                ValueString1[16] = string.Format("0x{0:X4}", dosHeader1.e_oeminfo);
                if (0x2D == dosHeader1.e_oeminfo)
                {
                    ValueString1[16] = "-";
                }

                ValueString1[17] = strTmp2;

                // e_lfanew is written with eight hex digits, so 0x80 becomes "0x00000080". Unlike
                // the other scalar fields, it has no dash substitution.
                ValueString1[18] = string.Format("0x{0:X8}", dosHeader1.e_lfanew);

                // The destination header repeats the same formatting so both columns compare
                // character for character. Any change to the source-side formatting must be
                // mirrored here, or equal fields would show as different.
                sb.Clear();
                for (int i = 0; i < 4; i++)
                {
                    string tmp = string.Format("{0:X4} ", dosHeader2.e_res[i]);
                    if (0x2D == dosHeader2.e_res[i])
                    {
                        tmp = "- ";
                    }

                    sb.Append(tmp);
                }
                strTmp1 = sb.ToString();

                sb.Clear();
                for (int i = 0; i < 10; i++)
                {
                    string tmp = string.Format("{0:X4} ", dosHeader2.e_res2[i]);
                    if (0x2D == dosHeader2.e_res2[i])
                    {
                        tmp = "- ";
                    }

                    sb.Append(tmp);
                }
                strTmp2 = sb.ToString();

                // 各属性填充
                ValueString2[0] = string.Format("0x{0:X4}", dosHeader2.e_magic);
                if (0x2D == dosHeader2.e_magic)
                {
                    ValueString2[0] = "-";
                }

                ValueString2[1] = string.Format("0x{0:X4}", dosHeader2.e_cblp);
                if (0x2D == dosHeader2.e_cblp)
                {
                    ValueString2[1] = "-";
                }

                ValueString2[2] = string.Format("0x{0:X4}", dosHeader2.e_cp);
                if (0x2D == dosHeader2.e_cp)
                {
                    ValueString2[2] = "-";
                }

                ValueString2[3] = string.Format("0x{0:X4}", dosHeader2.e_crlc);
                if (0x2D == dosHeader2.e_crlc)
                {
                    ValueString2[3] = "-";
                }

                ValueString2[4] = string.Format("0x{0:X4}", dosHeader2.e_cparhdr);
                if (0x2D == dosHeader2.e_cparhdr)
                {
                    ValueString2[4] = "-";
                }

                ValueString2[5] = string.Format("0x{0:X4}", dosHeader2.e_minalloc);
                if (0x2D == dosHeader2.e_minalloc)
                {
                    ValueString2[5] = "-";
                }

                ValueString2[6] = string.Format("0x{0:X4}", dosHeader2.e_maxalloc);
                if (0x2D == dosHeader2.e_maxalloc)
                {
                    ValueString2[6] = "-";
                }

                ValueString2[7] = string.Format("0x{0:X4}", dosHeader2.e_ss);
                if (0x2D == dosHeader2.e_ss)
                {
                    ValueString2[7] = "-";
                }

                ValueString2[8] = string.Format("0x{0:X4}", dosHeader2.e_sp);
                if (0x2D == dosHeader2.e_sp)
                {
                    ValueString2[8] = "-";
                }

                ValueString2[9] = string.Format("0x{0:X4}", dosHeader2.e_csum);
                if (0x2D == dosHeader2.e_csum)
                {
                    ValueString2[9] = "-";
                }

                ValueString2[10] = string.Format("0x{0:X4}", dosHeader2.e_ip);
                if (0x2D == dosHeader2.e_ip)
                {
                    ValueString2[10] = "-";
                }

                ValueString2[11] = string.Format("0x{0:X4}", dosHeader2.e_cs);
                if (0x2D == dosHeader2.e_cs)
                {
                    ValueString2[11] = "-";
                }

                ValueString2[12] = string.Format("0x{0:X4}", dosHeader2.e_lfarlc);
                if (0x2D == dosHeader2.e_lfarlc)
                {
                    ValueString2[12] = "-";
                }

                ValueString2[13] = string.Format("0x{0:X4}", dosHeader2.e_ovno);
                if (0x2D == dosHeader2.e_ovno)
                {
                    ValueString2[13] = "-";
                }

                ValueString2[14] = strTmp1;

                ValueString2[15] = string.Format("0x{0:X4}", dosHeader2.e_oemid);
                if (0x2D == dosHeader2.e_oemid)
                {
                    ValueString2[15] = "-";
                }

                ValueString2[16] = string.Format("0x{0:X4}", dosHeader2.e_oeminfo);
                if (0x2D == dosHeader2.e_oeminfo)
                {
                    ValueString2[16] = "-";
                }

                ValueString2[17] = strTmp2;

                ValueString2[18] = string.Format("0x{0:X8}", dosHeader2.e_lfanew);
                #endregion

                // 格式化显示
                #region 填充相关信息
                // 创建标签
                Label lb1 = new Label();
                // The column headers sit at x = 20, 200, 325 and 450. The row label, the two text
                // boxes and the icon use the same X positions, so headers and data line up.
                lb1.Text = strHeader[0];
                lb1.AutoSize = true;
                lb1.Location = new Point(20, 30);
                myPanel.Controls.Add(lb1);

                Label lb2 = new Label();
                lb2.Text = strHeader[1];
                lb2.AutoSize = true;
                lb2.Location = new Point(200, 30);
                myPanel.Controls.Add(lb2);

                Label lb3 = new Label();
                lb3.Text = strHeader[2];
                lb3.AutoSize = true;
                lb3.Location = new Point(325, 30);
                myPanel.Controls.Add(lb3);

                Label lb4 = new Label();
                lb4.Text = strHeader[3];
                lb4.AutoSize = true;
                lb4.Location = new Point(450, 30);
                myPanel.Controls.Add(lb4);

                Label lb5 = new Label();
                // The separator label sits at y = 45, between the header row at y = 30 and the
                // first data row at y = 70.
                lb5.Text = "================================================================================";
                lb5.AutoSize = true;
                lb5.Location = new Point(20, 45);
                myPanel.Controls.Add(lb5);

                // cnt is reset before the loop so that row positions restart at y = 70 on every
                // rebuild.
                cnt = 0;
                for (iter1 = 0; iter1 < TotalLines; iter1++)
                {
                    // Every row starts with the not-equal icon and switches to the equal icon only
                    // when the two formatted strings match. The == test is ordinal string
                    // equality, so the exact formatted text decides the result.
                    Bitmap b = CommonClass.g_Bitmap_Picture_NotEqual;
                    if(ValueString1[iter1] == ValueString2[iter1])
                    {
                        // 判断标记位
                        if(0 == this.g_nShow)
                        {
                            // When g_nShow is 0, an equal row is skipped entirely and cnt does not
                            // advance. Any other value lists the row with the equal icon.
                            continue;
                        }
                        b = CommonClass.g_Bitmap_Picture_Equal;
                    }

                    string strTmpTitle = this.strProperty[iter1];
                    // Only the value 1 selects the field-name labels; any other value uses the
                    // Chinese descriptions.
                    if(1 == this.g_nVersion)
                    {
                        strTmpTitle = this.strPropertyPro[iter1];
                    }

                    Label lb = new Label();
                    lb.Text = strTmpTitle;
                    lb.AutoSize = true;
                    // Each displayed row sits 22 pixels below the one before it, whatever its
                    // array index. For example, the third displayed row (cnt = 2) is at y = 70 +
                    // 44 = 114.
                    lb.Location = new Point(20, 70 + 22 * cnt);
                    myPanel.Controls.Add(lb);

                    TextBox tb1 = new TextBox();
                    // The read-only state comes from CommonClass.bIsReadOnly. The text file is
                    // built by reformatting the headers, not by reading these boxes, so edits
                    // typed here do not reach it.
                    tb1.ReadOnly = CommonClass.bIsReadOnly;
                    tb1.Text = ValueString1[iter1];
                    tb1.Location = new Point(200, 70 + 22 * cnt);
                    myPanel.Controls.Add(tb1);

                    TextBox tb2 = new TextBox();
                    tb2.ReadOnly = CommonClass.bIsReadOnly;
                    tb2.Text = ValueString2[iter1];
                    tb2.Location = new Point(325, 70 + 22 * cnt);
                    myPanel.Controls.Add(tb2);

                    PictureBox pb = new PictureBox();
                    pb.Width = 35;
                    pb.Height = 24;
                    pb.Location = new Point(450, 70 + 22 * cnt);
                    // The icon is stretched into a 35x24 box, 2 pixels taller than the 22-pixel
                    // row pitch, so icons in consecutive rows overlap by 2 pixels.
                    pb.SizeMode = PictureBoxSizeMode.StretchImage;
                    pb.Image = b;
                    myPanel.Controls.Add(pb);
                    
                    cnt++;
                }
                // 设置面板
                myPanel.BackColor = CommonClass.UniformBackgroundPanelColor;
                // The panel height leaves 70 pixels for the header area plus one spare 22-pixel
                // row. With all 19 rows shown it is 70 + 20 * 22 = 510; with no rows shown it is
                // 92.
                myPanel.Width = 510;
                myPanel.Height = 70 + (cnt + 1) * 22;
                myPanel.Location = new Point(50, v_topY);
                // v_topY moves past the panel plus a 20-pixel gap, giving the Y of the footer
                // panel. For a full table that is 20 + 20 + 510 = 550.
                v_topY = v_topY + 20 + myPanel.Height;
                
                // All rows are added to myPanel before it is attached, so the host receives the
                // finished table as a single child panel.
                AddPanelToMainForm(myPanel);
                
                // 底部空白面板
                Panel myDeveloperPanel = new Panel();
                // This blank 510x22 panel with the default back color extends the host's
                // auto-scroll range past the table and the gap.
                myDeveloperPanel.Width = 510;
                myDeveloperPanel.Height = 22;
                myDeveloperPanel.Location = new Point(50, v_topY);
                v_topY = v_topY + 20;

                AddPanelToMainForm(myDeveloperPanel);
                #endregion    // end
            }
            catch (Exception ex)
            {
                // 构造一个错误信息
                string strError = "错误信息: \r\n" + ex.Message;

                // 弹出一个错误提示
                MessageBox.Show(null, strError, "在显示DOS头部信息时发生错误",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ToolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 显示专业版
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ToolStripMenuItem_ShowProfesstional_Click(object sender, EventArgs e)
        {
            // Returns without rebuilding if field-name labels are already shown. Otherwise it
            // clears the host, sets the flag and calls CoreInitialize. CoreInitialize only adds
            // panels, so without the clear a second table would be stacked at the same positions
            // as the old one.
            if(1 == this.g_nVersion)
            {
                return;
            }

            // 清除其中的控件
            CommonClass.ClearControls(panel_CmpDosHdr);

            // 更换模式
            this.g_nVersion = 1;

            // 重新进行核心初始化
            CoreInitialize();
        }

        /// <summary>
        /// 显示普通版
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ToolStripMenuItem_ShowNormal_Click(object sender, EventArgs e)
        {
            // Mirrors the professional handler: it does nothing when g_nVersion is already 0;
            // otherwise it clears the host, sets 0 and rebuilds with the Chinese labels.
            if (0 == this.g_nVersion)
            {
                return;
            }

            // 清除其中的控件
            CommonClass.ClearControls(panel_CmpDosHdr);

            // 更换模式
            this.g_nVersion = 0;

            // 重新进行核心初始化
            this.CoreInitialize();
        }

        /// <summary>
        /// 显示全部信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ToolStripMenuItem_ShowAll_Click(object sender, EventArgs e)
        {
            // Switches to listing every row. The early return keeps the current table when g_nShow
            // is already 1.
            if (1 == this.g_nShow)
            {
                return;
            }

            // 清除其中的控件
            CommonClass.ClearControls(panel_CmpDosHdr);

            // 更换模式
            this.g_nShow = 1;

            // 重新进行核心初始化
            this.CoreInitialize();
        }

        /// <summary>
        /// 只显示不同信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ToolStripMenuItem_ShowDifference_Click(object sender, EventArgs e)
        {
            // Switches to difference-only mode. If every field is equal, the rebuilt panel holds
            // only the header area and separator, because every data row is skipped.
            if (0 == this.g_nShow)
            {
                return;
            }

            // 清除其中的控件
            CommonClass.ClearControls(panel_CmpDosHdr);

            // 更换模式
            this.g_nShow = 0;

            // 重新进行核心初始化
            this.CoreInitialize();
        }

        /// <summary>
        /// 输出到文本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ToolStripMenuItem_Output_Click(object sender, EventArgs e)
        {
            // 变量
            int iter = 0;
            // Builds the text output by reformatting both headers itself, without reading the
            // on-screen controls. The file follows g_nShow but always uses the field-name labels
            // and English column headers, whatever g_nVersion is.
            CMP_DOS_HEADER _CmpDosHeader = GlobalResourceClass.g_CmpDosHeader;
            string strFilePath;
            // The initial "null" content is removed by the Clear call after the dialog, so it
            // never reaches the file.
            StringBuilder sbOutput = new StringBuilder("null");

            // 填充
            DialogResult result;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";

            result = sfd.ShowDialog();
            // Any result other than OK, such as Cancel, disposes the dialog and returns without
            // writing anything.
            if (DialogResult.OK != result)
            {
                sfd.Dispose();
                return;
            }

            // 获得文件名
            strFilePath = sfd.FileName;
            // Only the chosen path is kept. The dialog is disposed before the formatting and
            // writing start, so an exception below cannot leave it undisposed.
            sfd.Dispose();

            sbOutput.Clear();
            // 核心输出
            try
            {
                // 创建一些字符串数组
                string[] ValueString1 = new string[TotalLines];
                string[] ValueString2 = new string[TotalLines];

                // 一些头部信息
                IMAGE_DOS_HEADER dosHeader1 = _CmpDosHeader.DosHeader1;
                IMAGE_DOS_HEADER dosHeader2 = _CmpDosHeader.DosHeader2;

                // 变量定义
                StringBuilder sb = new StringBuilder();

                #region 填充部分
                // Rows 14 and 17 are built differently from the on-screen version. The strTotal*
                // variables keep the raw joined strings for comparison, while strTmp1 and strTmp2
                // carry extra layout text for the file.
                string strTmp1;
                string strTmp2;
                string strTotalTmp;
                string strTotalTmp2;
                string strTotalTmp3;
                string strTotalTmp4;

                for (int i = 0; i < 4; i++)
                {
                    string tmp = string.Format("{0:X4} ", dosHeader1.e_res[i]);
                    if (0x2D == dosHeader1.e_res[i])
                    {
                        tmp = "- ";
                    }

                    sb.Append(tmp);
                }

                strTotalTmp = sb.ToString();
                // The source e_res text gets a line break plus 15 spaces, so in the file the
                // destination value starts on the next line under the source column. The row reads
                // "[e_res[4]]" padded to 15, then "0001 0002 0003 001F ", a line break, 15 spaces,
                // and then the destination string.
                strTmp1 = string.Format("{0}\r\n{1,-15}", sb.ToString(), " ");

                sb.Clear();
                for (int i = 0; i < 10; i++)
                {
                    string tmp = string.Format("{0:X4} ", dosHeader1.e_res2[i]);
                    if (0x2D == dosHeader1.e_res2[i])
                    {
                        tmp = "- ";
                    }

                    sb.Append(tmp);
                }

                strTotalTmp2 = sb.ToString();
                // e_res2 gets the same line break and indent. Its 50-character text is wider than
                // any column, so strFormat's padding has no effect on it.
                strTmp2 = string.Format("{0}\r\n{1,-15}", sb.ToString(), " ");

                // 各属性填充
                ValueString1[0] = string.Format("0x{0:X4}", dosHeader1.e_magic);
                if (0x2D == dosHeader1.e_magic)
                {
                    ValueString1[0] = "-";
                }

                ValueString1[1] = string.Format("0x{0:X4}", dosHeader1.e_cblp);
                if (0x2D == dosHeader1.e_cblp)
                {
                    ValueString1[1] = "-";
                }

                ValueString1[2] = string.Format("0x{0:X4}", dosHeader1.e_cp);
                if (0x2D == dosHeader1.e_cp)
                {
                    ValueString1[2] = "-";
                }

                ValueString1[3] = string.Format("0x{0:X4}", dosHeader1.e_crlc);
                if (0x2D == dosHeader1.e_crlc)
                {
                    ValueString1[3] = "-";
                }

                ValueString1[4] = string.Format("0x{0:X4}", dosHeader1.e_cparhdr);
                if (0x2D == dosHeader1.e_cparhdr)
                {
                    ValueString1[4] = "-";
                }

                ValueString1[5] = string.Format("0x{0:X4}", dosHeader1.e_minalloc);
                if (0x2D == dosHeader1.e_minalloc)
                {
                    ValueString1[5] = "-";
                }

                ValueString1[6] = string.Format("0x{0:X4}", dosHeader1.e_maxalloc);
                if (0x2D == dosHeader1.e_maxalloc)
                {
                    ValueString1[6] = "-";
                }

                ValueString1[7] = string.Format("0x{0:X4}", dosHeader1.e_ss);
                if (0x2D == dosHeader1.e_ss)
                {
                    ValueString1[7] = "-";
                }

                ValueString1[8] = string.Format("0x{0:X4}", dosHeader1.e_sp);
                if (0x2D == dosHeader1.e_sp)
                {
                    ValueString1[8] = "-";
                }

                ValueString1[9] = string.Format("0x{0:X4}", dosHeader1.e_csum);
                if (0x2D == dosHeader1.e_csum)
                {
                    ValueString1[9] = "-";
                }

                ValueString1[10] = string.Format("0x{0:X4}", dosHeader1.e_ip);
                if (0x2D == dosHeader1.e_ip)
                {
                    ValueString1[10] = "-";
                }

                ValueString1[11] = string.Format("0x{0:X4}", dosHeader1.e_cs);
                if (0x2D == dosHeader1.e_cs)
                {
                    ValueString1[11] = "-";
                }

                ValueString1[12] = string.Format("0x{0:X4}", dosHeader1.e_lfarlc);
                if (0x2D == dosHeader1.e_lfarlc)
                {
                    ValueString1[12] = "-";
                }

                ValueString1[13] = string.Format("0x{0:X4}", dosHeader1.e_ovno);
                if (0x2D == dosHeader1.e_ovno)
                {
                    ValueString1[13] = "-";
                }

                ValueString1[14] = strTmp1;

                ValueString1[15] = string.Format("0x{0:X4}", dosHeader1.e_oemid);
                if (0x2D == dosHeader1.e_oemid)
                {
                    ValueString1[15] = "-";
                }

                ValueString1[16] = string.Format("0x{0:X4}", dosHeader1.e_oeminfo);
                if (0x2D == dosHeader1.e_oeminfo)
                {
                    ValueString1[16] = "-";
                }

                ValueString1[17] = strTmp2;

                ValueString1[18] = string.Format("0x{0:X8}", dosHeader1.e_lfanew);

                // The same builder is reused for the destination header. Clearing it keeps the
                // source e_res2 text out of the destination e_res string.
                sb.Clear();
                for (int i = 0; i < 4; i++)
                {
                    string tmp = string.Format("{0:X4} ", dosHeader2.e_res[i]);
                    if (0x2D == dosHeader2.e_res[i])
                    {
                        tmp = "- ";
                    }

                    sb.Append(tmp);
                }
                strTotalTmp3 = sb.ToString();
                // The destination e_res text is padded to 30 characters (20 of values plus 10
                // spaces). After the 15-space indent, the result column then starts at character
                // 45, the same position as on single-line rows (15 + 15 + 15).
                strTmp1 = string.Format("{0,-30}", sb.ToString());

                sb.Clear();
                for (int i = 0; i < 10; i++)
                {
                    string tmp = string.Format("{0:X4} ", dosHeader2.e_res2[i]);
                    if (0x2D == dosHeader2.e_res2[i])
                    {
                        tmp = "- ";
                    }

                    sb.Append(tmp);
                }
                strTotalTmp4 = sb.ToString();
                // The destination e_res2 text is left unpadded. At 50 characters it already
                // exceeds the 15-character column, so the result text follows straight after its
                // trailing space.
                strTmp2 = sb.ToString();

                // 各属性填充
                ValueString2[0] = string.Format("0x{0:X4}", dosHeader2.e_magic);
                if (0x2D == dosHeader2.e_magic)
                {
                    ValueString2[0] = "-";
                }

                ValueString2[1] = string.Format("0x{0:X4}", dosHeader2.e_cblp);
                if (0x2D == dosHeader2.e_cblp)
                {
                    ValueString2[1] = "-";
                }

                ValueString2[2] = string.Format("0x{0:X4}", dosHeader2.e_cp);
                if (0x2D == dosHeader2.e_cp)
                {
                    ValueString2[2] = "-";
                }

                ValueString2[3] = string.Format("0x{0:X4}", dosHeader2.e_crlc);
                if (0x2D == dosHeader2.e_crlc)
                {
                    ValueString2[3] = "-";
                }

                ValueString2[4] = string.Format("0x{0:X4}", dosHeader2.e_cparhdr);
                if (0x2D == dosHeader2.e_cparhdr)
                {
                    ValueString2[4] = "-";
                }

                ValueString2[5] = string.Format("0x{0:X4}", dosHeader2.e_minalloc);
                if (0x2D == dosHeader2.e_minalloc)
                {
                    ValueString2[5] = "-";
                }

                ValueString2[6] = string.Format("0x{0:X4}", dosHeader2.e_maxalloc);
                if (0x2D == dosHeader2.e_maxalloc)
                {
                    ValueString2[6] = "-";
                }

                ValueString2[7] = string.Format("0x{0:X4}", dosHeader2.e_ss);
                if (0x2D == dosHeader2.e_ss)
                {
                    ValueString2[7] = "-";
                }

                ValueString2[8] = string.Format("0x{0:X4}", dosHeader2.e_sp);
                if (0x2D == dosHeader2.e_sp)
                {
                    ValueString2[8] = "-";
                }

                ValueString2[9] = string.Format("0x{0:X4}", dosHeader2.e_csum);
                if (0x2D == dosHeader2.e_csum)
                {
                    ValueString2[9] = "-";
                }

                ValueString2[10] = string.Format("0x{0:X4}", dosHeader2.e_ip);
                if (0x2D == dosHeader2.e_ip)
                {
                    ValueString2[10] = "-";
                }

                ValueString2[11] = string.Format("0x{0:X4}", dosHeader2.e_cs);
                if (0x2D == dosHeader2.e_cs)
                {
                    ValueString2[11] = "-";
                }

                ValueString2[12] = string.Format("0x{0:X4}", dosHeader2.e_lfarlc);
                if (0x2D == dosHeader2.e_lfarlc)
                {
                    ValueString2[12] = "-";
                }

                ValueString2[13] = string.Format("0x{0:X4}", dosHeader2.e_ovno);
                if (0x2D == dosHeader2.e_ovno)
                {
                    ValueString2[13] = "-";
                }

                ValueString2[14] = strTmp1;

                ValueString2[15] = string.Format("0x{0:X4}", dosHeader2.e_oemid);
                if (0x2D == dosHeader2.e_oemid)
                {
                    ValueString2[15] = "-";
                }

                ValueString2[16] = string.Format("0x{0:X4}", dosHeader2.e_oeminfo);
                if (0x2D == dosHeader2.e_oeminfo)
                {
                    ValueString2[16] = "-";
                }

                ValueString2[17] = strTmp2;

                ValueString2[18] = string.Format("0x{0:X8}", dosHeader2.e_lfanew);
                #endregion      // 填充

                #region 输出部分
                // strFormat left-aligns the four columns in widths of 15, 15, 15 and 10
                // characters. Longer values are not cut but push the next column right; a
                // 10-character value such as "0x00000080" is padded to 15.
                string strTmp = string.Format(this.strFormat, new object[]{
                    								this.strHeaderPro[0], this.strHeaderPro[1],
                    								this.strHeaderPro[2], this.strHeaderPro[3]});
                sbOutput.Append(strTmp);

                string strLine = "====================================================\r\n";
                sbOutput.Append(strLine);
                // Rows follow the same 19-entry order as the arrays and strPropertyPro. Equal rows
                // are skipped when g_nShow is 0, matching the on-screen filter.
                for(iter = 0; iter < TotalLines; iter++)
                {
                    // The result text starts as "NOT EQUAL" and becomes "EQUAL" only when one of
                    // the comparisons below succeeds.
                    string strTmpTitle = "NOT EQUAL";
                    if(ValueString1[iter] == ValueString2[iter])
                    {
                        // 判断标记位
                        if(0 == this.g_nShow)
                        {
                            // 只显示不同信息，跳过当前相同信息
                            continue;
                        }
                        strTmpTitle = "EQUAL";
                    }
                    // For rows 14 and 17 the general test above cannot succeed, because only the
                    // source strings carry the line-break-and-indent suffix. These branches
                    // compare the raw joined strings instead: identical e_res values first fail
                    // the general test, then strTotalTmp equals strTotalTmp3, and the row becomes
                    // "EQUAL" or is skipped.
                    if(14 == iter)
                    {
                        if(strTotalTmp.Equals(strTotalTmp3))
                        {
                            if(0 == this.g_nShow)
                            {
                                // 跳过相同信息
                                continue;
                            }
                            strTmpTitle = "EQUAL";
                        }
                    }
                    if(17 == iter)
                    {
                        if(strTotalTmp2.Equals(strTotalTmp4))
                        {
                            if(0 == this.g_nShow)
                            {
                                // 跳过相同信息
                                continue;
                            }
                            strTmpTitle = "EQUAL";
                        }
                    }

                    string strTmpValue = this.strPropertyPro[iter];
                    
                    string strFinal = string.Format(this.strFormat, new object[]{ strTmpValue,
                    				ValueString1[iter], ValueString2[iter], strTmpTitle});
                    // The whole table is built in memory and written with one File.WriteAllText
                    // call after the loop. That call creates the chosen file or overwrites an
                    // existing one, and any error it raises is shown in the message box below.
                    sbOutput.Append(strFinal);
                }

                // 结果输出到文本
                File.WriteAllText(strFilePath, sbOutput.ToString());
                #endregion
            }
            catch (Exception ex)
            {
                // 构造一个错误信息
                string strError = "错误信息: \r\n" + ex.Message;

                // 弹出一个错误提示
                MessageBox.Show(null, strError, "在保存DOS头部信息时发生错误",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
