namespace BiShe.CmpPEHeader
{
    partial class ShowSectionBriefInfoForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatus_lbText = new System.Windows.Forms.ToolStripStatusLabel();
            this.lvSection = new System.Windows.Forms.ListView();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatus_lbText});
            this.statusStrip1.Location = new System.Drawing.Point(0, 242);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(600, 22);
            this.statusStrip1.TabIndex = 32;
            this.statusStrip1.Text = "状态栏";
            // 
            // toolStripStatus_lbText
            // 
            this.toolStripStatus_lbText.Name = "toolStripStatus_lbText";
            this.toolStripStatus_lbText.Size = new System.Drawing.Size(68, 17);
            this.toolStripStatus_lbText.Text = "当前文件：";
            // 
            // lvSection
            // 
            this.lvSection.Location = new System.Drawing.Point(12, 12);
            this.lvSection.Name = "lvSection";
            this.lvSection.Size = new System.Drawing.Size(575, 221);
            this.lvSection.TabIndex = 33;
            this.lvSection.UseCompatibleStateImageBehavior = false;
            // 
            // ShowSectionBriefInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 264);
            this.Controls.Add(this.lvSection);
            this.Controls.Add(this.statusStrip1);
            this.Name = "ShowSectionBriefInfoForm";
            this.Text = "显示节表信息";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus_lbText;
        private System.Windows.Forms.ListView lvSection;
    }
}
