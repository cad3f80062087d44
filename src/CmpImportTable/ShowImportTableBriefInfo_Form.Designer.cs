namespace BiShe.CmpImportTable
{
    partial class ShowImportTableBriefInfo_Form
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
            this.lvModule = new System.Windows.Forms.ListView();
            this.lvDetail = new System.Windows.Forms.ListView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatus_lbText = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvModule
            // 
            this.lvModule.Location = new System.Drawing.Point(12, 13);
            this.lvModule.Name = "lvModule";
            this.lvModule.Size = new System.Drawing.Size(549, 132);
            this.lvModule.TabIndex = 0;
            this.lvModule.UseCompatibleStateImageBehavior = false;
            this.lvModule.Click += new System.EventHandler(this.lvModule_Click);
            // 
            // lvDetail
            // 
            this.lvDetail.Location = new System.Drawing.Point(12, 160);
            this.lvDetail.Name = "lvDetail";
            this.lvDetail.Size = new System.Drawing.Size(549, 167);
            this.lvDetail.TabIndex = 1;
            this.lvDetail.UseCompatibleStateImageBehavior = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatus_lbText});
            this.statusStrip1.Location = new System.Drawing.Point(0, 335);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(573, 22);
            this.statusStrip1.TabIndex = 31;
            this.statusStrip1.Text = "状态栏";
            // 
            // toolStripStatus_lbText
            // 
            this.toolStripStatus_lbText.Name = "toolStripStatus_lbText";
            this.toolStripStatus_lbText.Size = new System.Drawing.Size(68, 17);
            this.toolStripStatus_lbText.Text = "当前文件：";
            // 
            // ShowImportTableBriefInfo_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(573, 357);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.lvDetail);
            this.Controls.Add(this.lvModule);
            this.Name = "ViewImportTableBriefInfo_Form";
            this.Text = "显示导入表信息";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView lvModule;
        private System.Windows.Forms.ListView lvDetail;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus_lbText;
    }
}
