/*
 * Dialog that asks for a page number and hands it back as text. OK stores the trimmed input and
 * sets DialogResult.OK. Cancel clears the input and sets DialogResult.Cancel. A caller reads
 * GetValue after the dialog closes and gets an empty string on cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BiShe.Common;

namespace BiShe.GotoPage
{
    /// <summary>
    /// 跳转到指定页的对话框
    /// </summary>
    public partial class GotoPageForm : Form
    {
        // 输入的页码，取消时为空
        private string g_strValue = "";

        /// <summary>
        /// 构造函数：对话框放在调用窗体（左上角 location，宽 nWidth，高 nHeight）的中间
        /// </summary>
        public GotoPageForm(Point location, int nWidth, int nHeight)
        {
            InitializeComponent();

            this.Icon = CommonClass.g_Icon_ChildIcon;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(location.X + (nWidth - this.Width) / 2, location.Y + (nHeight - this.Height) / 2);
        }

        /// <summary>
        /// 返回输入的页码，取消时返回空串
        /// </summary>
        public string GetValue()
        {
            return g_strValue;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only surrounding whitespace is removed. The text is not parsed here, so the caller
            // must convert it and handle an empty or non-numeric result.
            g_strValue = this.tbPageNumber.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            g_strValue = "";
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
