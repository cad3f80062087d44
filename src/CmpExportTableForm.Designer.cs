namespace BiShe
{
    partial class CmpExportTableForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ToolStripMenuItem_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_CmpExportFAT = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_CmpExportFNT = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_CmpExportOrdinalName = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_CmpExport_PartialCode = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_CmpExportExit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Option1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ShowProfessional = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ShowNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Output = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Option2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ShowAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ShowDifference = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_CmpExprot = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatus_lbText = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripMenuItem_SourceExport = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_DestinationExport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Menu,
            this.ToolStripMenuItem_Option1,
            this.ToolStripMenuItem_Option2});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(621, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ToolStripMenuItem_Menu
            // 
            this.ToolStripMenuItem_Menu.AutoToolTip = true;
            this.ToolStripMenuItem_Menu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_CmpExportFAT,
            this.ToolStripMenuItem_CmpExportFNT,
            this.ToolStripMenuItem_CmpExportOrdinalName,
            this.ToolStripMenuItem_CmpExport_PartialCode,
            this.ToolStripMenuItem_SourceExport,
            this.ToolStripMenuItem_DestinationExport,
            this.ToolStripMenuItem_CmpExportExit});
            this.ToolStripMenuItem_Menu.Name = "ToolStripMenuItem_Menu";
            this.ToolStripMenuItem_Menu.Size = new System.Drawing.Size(44, 21);
            this.ToolStripMenuItem_Menu.Text = "菜单";
            // 
            // ToolStripMenuItem_CmpExportFAT
            // 
            this.ToolStripMenuItem_CmpExportFAT.Name = "ToolStripMenuItem_CmpExportFAT";
            this.ToolStripMenuItem_CmpExportFAT.Size = new System.Drawing.Size(322, 22);
            this.ToolStripMenuItem_CmpExportFAT.Text = "比较导出函数地址表(FAT)";
            this.ToolStripMenuItem_CmpExportFAT.Click += new System.EventHandler(this.ToolStripMenuItem_CmpExportFAT_Click);
            // 
            // ToolStripMenuItem_CmpExportFNT
            // 
            this.ToolStripMenuItem_CmpExportFNT.Name = "ToolStripMenuItem_CmpExportFNT";
            this.ToolStripMenuItem_CmpExportFNT.Size = new System.Drawing.Size(322, 22);
            this.ToolStripMenuItem_CmpExportFNT.Text = "比较导出函数的名字地址表(FNT)";
            this.ToolStripMenuItem_CmpExportFNT.Click += new System.EventHandler(this.ToolStripMenuItem_CmpExportFNT_Click);
            // 
            // ToolStripMenuItem_CmpExportOrdinalName
            // 
            this.ToolStripMenuItem_CmpExportOrdinalName.Name = "ToolStripMenuItem_CmpExportOrdinalName";
            this.ToolStripMenuItem_CmpExportOrdinalName.Size = new System.Drawing.Size(322, 22);
            this.ToolStripMenuItem_CmpExportOrdinalName.Text = "比较导出函数的序号/名字表(Ordinals/Name)";
            this.ToolStripMenuItem_CmpExportOrdinalName.Click += new System.EventHandler(this.ToolStripMenuItem_CmpExportOrderName_Click);
            // 
            // ToolStripMenuItem_CmpExport_PartialCode
            // 
            this.ToolStripMenuItem_CmpExport_PartialCode.Name = "ToolStripMenuItem_CmpExport_PartialCode";
            this.ToolStripMenuItem_CmpExport_PartialCode.Size = new System.Drawing.Size(322, 22);
            this.ToolStripMenuItem_CmpExport_PartialCode.Text = "比较导出函数体的前20字节";
            this.ToolStripMenuItem_CmpExport_PartialCode.Click += new System.EventHandler(this.ToolStripMenuItem_CmpExport_PartialCode_Click);
            // 
            // ToolStripMenuItem_CmpExportExit
            // 
            this.ToolStripMenuItem_CmpExportExit.Name = "ToolStripMenuItem_CmpExportExit";
            this.ToolStripMenuItem_CmpExportExit.Size = new System.Drawing.Size(322, 22);
            this.ToolStripMenuItem_CmpExportExit.Text = "退出";
            this.ToolStripMenuItem_CmpExportExit.Click += new System.EventHandler(this.ToolStripMenuItem_CmpExportExit_Click);
            // 
            // ToolStripMenuItem_Option1
            // 
            this.ToolStripMenuItem_Option1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_ShowProfessional,
            this.ToolStripMenuItem_ShowNormal,
            this.ToolStripMenuItem_Output});
            this.ToolStripMenuItem_Option1.Name = "ToolStripMenuItem_Option1";
            this.ToolStripMenuItem_Option1.Size = new System.Drawing.Size(51, 21);
            this.ToolStripMenuItem_Option1.Text = "选项1";
            // 
            // ToolStripMenuItem_ShowProfessional
            // 
            this.ToolStripMenuItem_ShowProfessional.Name = "ToolStripMenuItem_ShowProfessional";
            this.ToolStripMenuItem_ShowProfessional.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_ShowProfessional.Text = "显示专业版";
            this.ToolStripMenuItem_ShowProfessional.Click += new System.EventHandler(this.ToolStripMenuItem_ShowProfessional_Click);
            // 
            // ToolStripMenuItem_ShowNormal
            // 
            this.ToolStripMenuItem_ShowNormal.Name = "ToolStripMenuItem_ShowNormal";
            this.ToolStripMenuItem_ShowNormal.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_ShowNormal.Text = "显示普通版";
            this.ToolStripMenuItem_ShowNormal.Click += new System.EventHandler(this.ToolStripMenuItem_ShowNormal_Click);
            // 
            // ToolStripMenuItem_Output
            // 
            this.ToolStripMenuItem_Output.Name = "ToolStripMenuItem_Output";
            this.ToolStripMenuItem_Output.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_Output.Text = "输出到文本";
            this.ToolStripMenuItem_Output.Click += new System.EventHandler(this.ToolStripMenuItem_Output_Click);
            // 
            // ToolStripMenuItem_Option2
            // 
            this.ToolStripMenuItem_Option2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_ShowAll,
            this.ToolStripMenuItem_ShowDifference});
            this.ToolStripMenuItem_Option2.Name = "ToolStripMenuItem_Option2";
            this.ToolStripMenuItem_Option2.Size = new System.Drawing.Size(51, 21);
            this.ToolStripMenuItem_Option2.Text = "选项2";
            // 
            // ToolStripMenuItem_ShowAll
            // 
            this.ToolStripMenuItem_ShowAll.Name = "ToolStripMenuItem_ShowAll";
            this.ToolStripMenuItem_ShowAll.Size = new System.Drawing.Size(160, 22);
            this.ToolStripMenuItem_ShowAll.Text = "显示全部信息";
            this.ToolStripMenuItem_ShowAll.Click += new System.EventHandler(this.ToolStripMenuItem_ShowAll_Click);
            // 
            // ToolStripMenuItem_ShowDifference
            // 
            this.ToolStripMenuItem_ShowDifference.Name = "ToolStripMenuItem_ShowDifference";
            this.ToolStripMenuItem_ShowDifference.Size = new System.Drawing.Size(160, 22);
            this.ToolStripMenuItem_ShowDifference.Text = "只显示不同信息";
            this.ToolStripMenuItem_ShowDifference.Click += new System.EventHandler(this.ToolStripMenuItem_ShowDifference_Click);
            // 
            // panel_CmpExprot
            // 
            this.panel_CmpExprot.AutoScroll = true;
            this.panel_CmpExprot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_CmpExprot.Location = new System.Drawing.Point(0, 25);
            this.panel_CmpExprot.Name = "panel_CmpExprot";
            this.panel_CmpExprot.Size = new System.Drawing.Size(621, 336);
            this.panel_CmpExprot.TabIndex = 1;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatus_lbText});
            this.statusStrip1.Location = new System.Drawing.Point(0, 339);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(621, 22);
            this.statusStrip1.TabIndex = 30;
            this.statusStrip1.Text = "状态栏";
            // 
            // toolStripStatus_lbText
            // 
            this.toolStripStatus_lbText.Name = "toolStripStatus_lbText";
            this.toolStripStatus_lbText.Size = new System.Drawing.Size(68, 17);
            this.toolStripStatus_lbText.Text = "比较的文件";
            // 
            // ToolStripMenuItem_SourceExport
            // 
            this.ToolStripMenuItem_SourceExport.Name = "ToolStripMenuItem_SourceExport";
            this.ToolStripMenuItem_SourceExport.Size = new System.Drawing.Size(322, 22);
            this.ToolStripMenuItem_SourceExport.Text = "查看原始文件的导出表";
            this.ToolStripMenuItem_SourceExport.Click += new System.EventHandler(this.ToolStripMenuItem_SourceExport_Click);
            // 
            // ToolStripMenuItem_DestinationExport
            // 
            this.ToolStripMenuItem_DestinationExport.Name = "ToolStripMenuItem_DestinationExport";
            this.ToolStripMenuItem_DestinationExport.Size = new System.Drawing.Size(322, 22);
            this.ToolStripMenuItem_DestinationExport.Text = "查看目标文件的导出表";
            this.ToolStripMenuItem_DestinationExport.Click += new System.EventHandler(this.ToolStripMenuItem_DestinationExport_Click);
            // 
            // CmpExportTableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 361);
            this.Controls.Add(this.panel_CmpExprot);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "CmpExportTableForm";
            this.Text = "比较导出表";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Menu;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_CmpExportFAT;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_CmpExportFNT;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_CmpExportOrdinalName;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_CmpExport_PartialCode;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_CmpExportExit;
        private System.Windows.Forms.Panel panel_CmpExprot;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Option1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowProfessional;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowNormal;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Output;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Option2;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowAll;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowDifference;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus_lbText;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_SourceExport;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DestinationExport;
    }
}
