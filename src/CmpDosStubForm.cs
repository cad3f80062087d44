/*
 * Compares the DOS stubs of two files in two rows: the stub size and the stub bytes as hex.
 * GetValueStrings fills both rows from GlobalResourceClass.g_CmpDosStub. CoreInitialize lays the
 * rows out on a panel, and Rebuild clears that panel and runs CoreInitialize again.
 * BuildOutputText turns the same two rows into plain text. Both the display and the text skip any
 * row that IsShown rejects. Both paths fill their value arrays through GetValueStrings, so the
 * on-screen values and the text values always match.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;
using BiShe.Common;
using BiShe.GlobalResource;

namespace BiShe
{
    public partial class CmpDosStubForm : CmpFormBase
    {
        // 全局变量，格式
        private string strFormat = "{0, -15}{1, -15}{2, -15}{3, -10}\r\n";

        // 属性
        private string[] strProperty = new string[] {
            "[DOS存根的大小]",
            "[DOS存根]"
        };

        // 属性（专业版）
        private string[] strPropertyPro = new string[] {
            "[dwDosStubSize]",
            "[DosStub]"
        };

        // 值总数
        private const int TotalLines = 2;

        // 构造方法
        public CmpDosStubForm()
        {
            // 初始化窗体
            InitializeComponent();
            // InitializeComponent must run first, because the menu and status controls passed here
            // are only created there.
            InitializeChildForm(this.menuStrip1, this.statusStrip1, this.toolStripStatus_lbText);
            strOutputErrorTitle = "在保存DOS存根信息时发生错误";

            // 核心初始化
            CoreInitialize();
        }

        /// <summary>
        /// 把 DOS 存根的字节格式化为十六进制，每行 8 个字节
        /// </summary>
        private static string FormatStub(IntPtr pvDosStub, uint dwSize)
        {
            // The builder is created before the null check, so a null pointer returns "-" without
            // using it.
            StringBuilder sb = new StringBuilder();
            if (pvDosStub == IntPtr.Zero)
            {
                // Returns "-" when there is no stub, so the compare rows always get a value and
                // two missing stubs compare as equal strings.
                return "-";
            }
            byte[] bytes = new byte[dwSize];
            // Copies exactly dwSize bytes from unmanaged memory. A size of 0 gives an empty array,
            // and the method then returns an empty string.
            Marshal.Copy(pvDosStub, bytes, 0, (int)dwSize);
            for (int i = 0; i < bytes.Length; i++)
            {
                sb.AppendFormat("{0:X2} ", bytes[i]);
                // A line break follows every eighth byte (i = 7, 15, 23, …). For example, 64 bytes
                // give 8 lines of "XX " triples, and each line ends in a space and then "\r\n".
                if (7 == i % 8)
                {
                    sb.Append("\r\n");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 取得两个文件的各行的值
        /// </summary>
        private void GetValueStrings(string[] ValueString1, string[] ValueString2)
        {
            // Both arrays must hold at least TotalLines (2) entries. Index 0 is the size and index
            // 1 is the stub bytes, and the label arrays follow the same order.
            CMP_DOS_STUB _CmpDosStub = GlobalResourceClass.g_CmpDosStub;

            // The size is written as eight hex digits, so 64 becomes "0x00000040".
            ValueString1[0] = string.Format("0x{0:X8}", _CmpDosStub.dwDosStubSize1);
            ValueString2[0] = string.Format("0x{0:X8}", _CmpDosStub.dwDosStubSize2);
            ValueString1[1] = FormatStub(_CmpDosStub.pvDosStub1, _CmpDosStub.dwDosStubSize1);
            ValueString2[1] = FormatStub(_CmpDosStub.pvDosStub2, _CmpDosStub.dwDosStubSize2);
        }

        /// <summary>
        /// 核心初始化函数
        /// </summary>
        private void CoreInitialize()
        {
            // Rows start at y = 70, below the header row placed at 30.
            int v_topY = 70;

            try
            {
                // 创建一个面板
                Panel myPanel = new Panel();

                string[] ValueString1 = new string[TotalLines];
                string[] ValueString2 = new string[TotalLines];
                GetValueStrings(ValueString1, ValueString2);

                AddHeaderRow(myPanel, 30);

                // Skipped rows do not move v_topY, so the rows that are shown stack without gaps.
                for (int iter1 = 0; iter1 < TotalLines; iter1++)
                {
                    // 判断标记位
                    if (!IsShown(ValueString1[iter1], ValueString2[iter1]))
                    {
                        continue;
                    }

                    // When g_nVersion is 1 the English field labels are used; otherwise the
                    // Chinese ones are.
                    string strTmpTitle = (1 == this.g_nVersion) ? this.strPropertyPro[iter1] : this.strProperty[iter1];
                    TextBox[] tbValues = AddCompareRow(myPanel, strTmpTitle, ValueString1[iter1], ValueString2[iter1], v_topY);

                    // 存根的字节用多行文本框显示
                    int nHeight = 21;
                    // Row 1 holds the multi-line hex dump, so its text boxes are made 200 high and
                    // scrollable. The height also drives the next y. With both rows shown, y goes
                    // 70 → 101 → 311.
                    if (1 == iter1)
                    {
                        nHeight = 200;
                        foreach (TextBox tb in tbValues)
                        {
                            tb.Multiline = true;
                            tb.ScrollBars = ScrollBars.Vertical;
                            tb.Size = new Size(120, nHeight);
                        }
                    }
                    v_topY = v_topY + nHeight + 10;
                }

                // 设置面板
                myPanel.BackColor = CommonClass.UniformBackgroundPanelColor;
                myPanel.Width = 510;
                // The panel is 22 taller than the last y, so with both rows shown it is 333 high.
                myPanel.Height = v_topY + 22;
                myPanel.Location = new Point(50, 20);
                panel_CmpDosStub.Controls.Add(myPanel);

                // 底部空白面板
                Panel myDeveloperPanel = new Panel();
                myDeveloperPanel.Width = 510;
                myDeveloperPanel.Height = 22;
                // The blank panel sits 20 below myPanel's bottom edge (myPanel's top is 20). With
                // a height of 333 it lands at y = 373.
                myDeveloperPanel.Location = new Point(50, 40 + myPanel.Height);
                panel_CmpDosStub.Controls.Add(myDeveloperPanel);
            }
            catch (Exception ex)
            {
                // 构造一个错误信息
                string strError = "错误信息: \r\n" + ex.Message;

                // 弹出一个错误提示
                MessageBox.Show(null, strError, "在显示DOS存根信息时发生错误",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 清除显示的内容并重新进行核心初始化
        /// </summary>
        protected override void Rebuild()
        {
            // Clearing first is required; without it, the new panels would be added on top of the
            // old ones.
            CommonClass.ClearControls(panel_CmpDosStub);
            CoreInitialize();
        }

        /// <summary>
        /// 组成输出到文本的内容
        /// </summary>
        protected override string BuildOutputText()
        {
            StringBuilder sbOutput = new StringBuilder();
            string[] ValueString1 = new string[TotalLines];
            string[] ValueString2 = new string[TotalLines];
            GetValueStrings(ValueString1, ValueString2);

            // The text output always uses the English header (strHeaderPro) and labels, whatever
            // g_nVersion is.
            sbOutput.Append(string.Format(this.strFormat, this.strHeaderPro[0], this.strHeaderPro[1],
                                          this.strHeaderPro[2], this.strHeaderPro[3]));
            sbOutput.Append("====================================================\r\n");
            for (int iter = 0; iter < TotalLines; iter++)
            {
                if (!IsShown(ValueString1[iter], ValueString2[iter]))
                {
                    // 只显示不同信息，跳过当前相同信息
                    continue;
                }
                // The comparison is on the formatted strings. For the stub, equal strings mean the
                // same size and the same bytes, or that both stubs are missing ("-").
                string strResult = (ValueString1[iter] == ValueString2[iter]) ? "EQUAL" : "NOT EQUAL";

                // The size row fits the four-column format. The stub row only prints its label and
                // result on that line, because its multi-line dump would break the columns. Each
                // file's dump is then written below it.
                if (0 == iter)
                {
                    sbOutput.Append(string.Format(this.strFormat, this.strPropertyPro[iter],
                                                  ValueString1[iter], ValueString2[iter], strResult));
                }
                else
                {
                    // 存根的字节逐个文件输出
                    sbOutput.Append(string.Format("{0, -45}{1, -10}\r\n", this.strPropertyPro[iter], strResult));
                    sbOutput.Append("SourceFile:\r\n" + ValueString1[iter] + "\r\n");
                    sbOutput.Append("DestFile:\r\n" + ValueString2[iter] + "\r\n");
                }
            }
            return sbOutput.ToString();
        }
    }
}
