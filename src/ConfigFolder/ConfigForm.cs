/*
 * Dialog that shows and edits the three shared settings in CommonClass. The constructor centres it
 * over a given rectangle and ticks the controls from the current values. OK writes the choices
 * back as 1/0 flags and a bool. Cancel closes without writing, so the settings change only on OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BiShe.Common;

namespace BiShe.ConfigFolder
{
    /// <summary>
    /// 配置信息：各比较窗体打开时读取的共同设置
    /// </summary>
    public partial class ConfigForm : Form
    {
        /// <summary>
        /// 构造函数：窗体放在主窗口（左上角 location，宽 nWidth，高 nHeight）的中间
        /// </summary>
        public ConfigForm(Point location, int nWidth, int nHeight)
        {
            InitializeComponent();

            this.Icon = CommonClass.g_Icon_ChildIcon;
            this.StartPosition = FormStartPosition.Manual;
            // Centring example: location (100, 50), nWidth 800 and nHeight 600 with a 300×236 form
            // give (100 + 250, 50 + 182) = (350, 232). Integer division drops any odd pixel.
            this.Location = new Point(location.X + (nWidth - this.Width) / 2, location.Y + (nHeight - this.Height) / 2);

            // 显示当前的设置
            this.rbProfessional.Checked = (1 == CommonClass.bIsProfessional);
            // Any value other than 1 counts as the normal version, so exactly one button in each
            // group is ticked.
            this.rbNormal.Checked = (1 != CommonClass.bIsProfessional);
            this.rbShowAll.Checked = (1 == CommonClass.bIsShowAll);
            this.rbShowDifference.Checked = (1 != CommonClass.bIsShowAll);
            this.cbReadOnly.Checked = CommonClass.bIsReadOnly;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CommonClass.bIsProfessional = this.rbProfessional.Checked ? 1 : 0;
            CommonClass.bIsShowAll = this.rbShowAll.Checked ? 1 : 0;
            CommonClass.bIsReadOnly = this.cbReadOnly.Checked;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
