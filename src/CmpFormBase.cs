/*
 * Holds what every comparison window shares: a display mode kept in g_nVersion and g_nShow,
 * helpers that lay out blocks of compare rows on a panel, and a text form of the same blocks.
 * Derived forms build their panels with AddBlockPanel and AddBottomPanel, and their text in
 * BuildOutputText with AppendBlockText. IsShown is the filter both paths use. Menu handlers go
 * through ChangeMode, which stores the new mode and calls the virtual Rebuild so the derived form
 * redraws. The output handler saves BuildOutputText to a chosen file.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text;
using BiShe.Common;

namespace BiShe
{
    /// <summary>
    /// 比较窗体的共同部分：显示模式（专业版/普通版，显示全部/只显示不同）、菜单的处理、
    /// 输出到文本，以及在面板中添加一行比较结果。
    /// </summary>
    public class CmpFormBase : Form
    {
        // 全局变量:版本，1为专业版，0为普通版
        protected int g_nVersion = CommonClass.bIsProfessional;

        // 全局变量：显示，1为显示全部，0为只显示不同
        protected int g_nShow = CommonClass.bIsShowAll;

        // 全局变量，标题
        protected string[] strHeader =
            new string[] { "属性", "原始文件", "目标文件", "比较结果" };

        // 专业名称
        protected string[] strHeaderPro =
            new string[] { "Property", "SourceFile", "DestFile", "Result" };

        // 保存出错时的标题
        protected string strOutputErrorTitle = "在保存信息时发生错误";

        /// <summary>
        /// 设置子窗口共同的颜色、大小、图标和状态栏
        /// </summary>
        protected void InitializeChildForm(MenuStrip menuStrip, StatusStrip statusStrip, ToolStripStatusLabel lbText)
        {
            menuStrip.BackColor = CommonClass.MenuBackgroundColor;
            // Derived constructors call this after InitializeComponent, so this fixed 638x422 size
            // replaces the designer's size.
            this.Width = 638;
            this.Height = 422;
            this.Icon = CommonClass.g_Icon_ChildIcon;
            statusStrip.BackColor = Color.DarkGray;
            lbText.Text = CommonClass.g_ExternTitle;
        }

        /// <summary>
        /// 清除显示的内容并重新进行核心初始化
        /// </summary>
        protected virtual void Rebuild()
        {
        }

        /// <summary>
        /// 输出到文本的内容
        /// </summary>
        protected virtual string BuildOutputText()
        {
            // A form that does not override this saves an empty file.
            return "";
        }

        /// <summary>
        /// 两个值是否应该显示：相同的值只在显示全部时显示
        /// </summary>
        protected bool IsShown(string strValue1, string strValue2)
        {
            // A pair is kept when the strings differ, or whenever g_nShow is 1. For example,
            // "0x10" against "0x10" is hidden when g_nShow is 0. Any value other than 1 acts as
            // difference-only.
            return strValue1 != strValue2 || 1 == this.g_nShow;
        }

        /// <summary>
        /// 在面板中添加标题行和分隔线
        /// </summary>
        protected void AddHeaderRow(Panel myPanel, int y)
        {
            // These column X positions match the ones AddCompareRow uses for its label, text boxes
            // and picture, so headers line up with rows. The header always uses strHeader, which
            // must have four entries.
            int[] headerX = new int[] { 20, 200, 325, 450 };
            for (int i = 0; i < 4; i++)
            {
                Label lb = new Label();
                lb.Text = strHeader[i];
                lb.AutoSize = true;
                lb.Location = new Point(headerX[i], y);
                myPanel.Controls.Add(lb);
            }

            Label lbLine = new Label();
            lbLine.Text = "================================================================================";
            lbLine.AutoSize = true;
            // The separator sits 15 pixels under the header. AddBlockPanel draws the header at 30,
            // so the line ends before the first row at 70.
            lbLine.Location = new Point(20, y + 15);
            myPanel.Controls.Add(lbLine);
        }

        /// <summary>
        /// 在面板中添加一行：属性、两个文件的值和比较结果的图片。返回两个值的文本框
        /// </summary>
        protected TextBox[] AddCompareRow(Panel myPanel, string strTitle, string strValue1, string strValue2, int y)
        {
            Label lb = new Label();
            lb.Text = strTitle;
            lb.AutoSize = true;
            lb.Location = new Point(20, y);
            myPanel.Controls.Add(lb);

            TextBox tb1 = new TextBox();
            tb1.ReadOnly = CommonClass.bIsReadOnly;
            tb1.Text = strValue1;
            tb1.Location = new Point(200, y);
            myPanel.Controls.Add(tb1);

            TextBox tb2 = new TextBox();
            tb2.ReadOnly = CommonClass.bIsReadOnly;
            tb2.Text = strValue2;
            tb2.Location = new Point(325, y);
            myPanel.Controls.Add(tb2);

            PictureBox pb = new PictureBox();
            pb.Width = 35;
            pb.Height = 24;
            pb.Location = new Point(450, y);
            pb.SizeMode = PictureBoxSizeMode.StretchImage;
            // Equality is an ordinal string comparison, so a difference in formatting alone shows
            // the not-equal picture.
            pb.Image = (strValue1 == strValue2) ? CommonClass.g_Bitmap_Picture_Equal : CommonClass.g_Bitmap_Picture_NotEqual;
            myPanel.Controls.Add(pb);
            // AddBlockPanel ignores the returned boxes.
            return new TextBox[] { tb1, tb2 };
        }

        /// <summary>
        /// 在 host 中 v_topY 处添加一块比较面板：说明、标题行，以及各属性的比较行（只显示不同时跳过相同的行）。
        /// 返回下一块面板的位置。
        /// </summary>
        protected int AddBlockPanel(Panel host, string strIntro, string[] strTitles, string[] ValueString1, string[] ValueString2, int v_topY)
        {
            // 创建一个面板
            Panel myPanel = new Panel();

            Label lbIntro = new Label();
            lbIntro.Text = strIntro;
            lbIntro.AutoSize = true;
            lbIntro.Location = new Point(20, 10);
            myPanel.Controls.Add(lbIntro);

            AddHeaderRow(myPanel, 30);

            // cnt counts only the rows that are drawn, so hidden rows leave no gaps: the drawn
            // rows land at y = 70, 92, 114 and so on.
            int cnt = 0;
            for (int i = 0; i < strTitles.Length; i++)
            {
                // 判断标记位
                if (!IsShown(ValueString1[i], ValueString2[i]))
                {
                    continue;
                }
                AddCompareRow(myPanel, strTitles[i], ValueString1[i], ValueString2[i], 70 + 22 * cnt);
                cnt++;
            }

            // 设置面板
            myPanel.BackColor = CommonClass.UniformBackgroundPanelColor;
            myPanel.Width = 510;
            // The height leaves one spare row. Three drawn rows give 70 + 4*22 = 158, and zero
            // rows give 92, which holds only the intro and the header.
            myPanel.Height = 70 + (cnt + 1) * 22;
            myPanel.Location = new Point(50, v_topY);
            host.Controls.Add(myPanel);
            // The next block starts 20 pixels below this one. From v_topY 20 with height 158, the
            // next block starts at 198.
            return v_topY + 20 + myPanel.Height;
        }

        /// <summary>
        /// 在 host 中 v_topY 处添加底部空白面板
        /// </summary>
        protected void AddBottomPanel(Panel host, int v_topY)
        {
            // Adds an empty 22-pixel panel after the last block, aligned with the blocks at x 50.
            Panel myDeveloperPanel = new Panel();
            myDeveloperPanel.Width = 510;
            myDeveloperPanel.Height = 22;
            myDeveloperPanel.Location = new Point(50, v_topY);
            host.Controls.Add(myDeveloperPanel);
        }

        /// <summary>
        /// 把一块比较结果按 strFormat 的格式加入输出的文本（只显示不同时跳过相同的行）
        /// </summary>
        protected void AppendBlockText(StringBuilder sbOutput, string strFormat, string strIntro, string[] strTitles, string[] ValueString1, string[] ValueString2)
        {
            sbOutput.Append(strIntro + "\r\n");
            // strFormat must take four arguments and supply its own line ending, as the import
            // form's format does with "\r\n".
            sbOutput.Append(string.Format(strFormat, this.strHeaderPro[0], this.strHeaderPro[1],
                                          this.strHeaderPro[2], this.strHeaderPro[3]));
            sbOutput.Append("================================================================\r\n");
            for (int i = 0; i < strTitles.Length; i++)
            {
                if (!IsShown(ValueString1[i], ValueString2[i]))
                {
                    // 只显示不同信息，跳过当前相同信息
                    continue;
                }
                // Uses the same equality test as the picture in AddCompareRow, so text and panel
                // agree.
                string strResult = (ValueString1[i] == ValueString2[i]) ? "EQUAL" : "NOT EQUAL";
                sbOutput.Append(string.Format(strFormat, strTitles[i], ValueString1[i], ValueString2[i], strResult));
            }
            // A blank line separates consecutive blocks.
            sbOutput.Append("\r\n");
        }

        /// <summary>
        /// 更换显示模式并重新进行核心初始化
        /// </summary>
        protected void ChangeMode(int nVersion, int nShow)
        {
            // An unchanged mode returns early, so choosing the current menu option does not
            // rebuild the panels.
            if (nVersion == this.g_nVersion && nShow == this.g_nShow)
            {
                return;
            }
            this.g_nVersion = nVersion;
            this.g_nShow = nShow;
            // The base Rebuild does nothing. A derived form must override it to clear and redraw,
            // or mode changes will have no visible effect.
            Rebuild();
        }

        /// <summary>
        /// 退出
        /// </summary>
        protected void ToolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 显示专业版
        /// </summary>
        protected void ToolStripMenuItem_ShowProfesstional_Click(object sender, EventArgs e)
        {
            ChangeMode(1, this.g_nShow);
        }

        /// <summary>
        /// 显示普通版
        /// </summary>
        protected void ToolStripMenuItem_ShowNormal_Click(object sender, EventArgs e)
        {
            ChangeMode(0, this.g_nShow);
        }

        /// <summary>
        /// 显示全部信息
        /// </summary>
        protected void ToolStripMenuItem_ShowAll_Click(object sender, EventArgs e)
        {
            ChangeMode(this.g_nVersion, 1);
        }

        /// <summary>
        /// 只显示不同信息
        /// </summary>
        protected void ToolStripMenuItem_ShowDifference_Click(object sender, EventArgs e)
        {
            ChangeMode(this.g_nVersion, 0);
        }

        /// <summary>
        /// 输出到文本
        /// </summary>
        protected void ToolStripMenuItem_Output_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
            // On cancel nothing is written.
            if (DialogResult.OK != sfd.ShowDialog())
            {
                return;
            }

            try
            {
                // BuildOutputText runs inside the try, so errors while building the text also end
                // in the message box. File.WriteAllText replaces any existing file.
                File.WriteAllText(sfd.FileName, BuildOutputText());
            }
            catch (Exception ex)
            {
                // 构造一个错误信息
                string strError = "错误信息: \r\n" + ex.Message;

                // 弹出一个错误提示
                MessageBox.Show(null, strError, strOutputErrorTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
