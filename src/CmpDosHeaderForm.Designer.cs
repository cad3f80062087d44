namespace BiShe
{
    partial class CmpDosHeaderForm
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false</param>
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
            this.ToolStripMenuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Option1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ShowProfesstional = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ShowNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Output = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Option2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ShowAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ShowDifference = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_CmpDosHdr = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatus_lbText = new System.Windows.Forms.ToolStripStatusLabel();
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
            this.menuStrip1.Size = new System.Drawing.Size(588, 25);
            this.menuStrip1.TabIndex = 18;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ToolStripMenuItem_Menu
            // 
            this.ToolStripMenuItem_Menu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Exit});
            this.ToolStripMenuItem_Menu.Name = "ToolStripMenuItem_Menu";
            this.ToolStripMenuItem_Menu.Size = new System.Drawing.Size(44, 21);
            this.ToolStripMenuItem_Menu.Text = "菜单";
            // 
            // ToolStripMenuItem_Exit
            // 
            this.ToolStripMenuItem_Exit.Name = "ToolStripMenuItem_Exit";
            this.ToolStripMenuItem_Exit.Size = new System.Drawing.Size(100, 22);
            this.ToolStripMenuItem_Exit.Text = "退出";
            this.ToolStripMenuItem_Exit.Click += new System.EventHandler(this.ToolStripMenuItem_Exit_Click);
            // 
            // ToolStripMenuItem_Option1
            // 
            this.ToolStripMenuItem_Option1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_ShowProfesstional,
            this.ToolStripMenuItem_ShowNormal,
            this.ToolStripMenuItem_Output});
            this.ToolStripMenuItem_Option1.Name = "ToolStripMenuItem_Option1";
            this.ToolStripMenuItem_Option1.Size = new System.Drawing.Size(51, 21);
            this.ToolStripMenuItem_Option1.Text = "选项1";
            // 
            // ToolStripMenuItem_ShowProfesstional
            // 
            this.ToolStripMenuItem_ShowProfesstional.Name = "ToolStripMenuItem_ShowProfesstional";
            this.ToolStripMenuItem_ShowProfesstional.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_ShowProfesstional.Text = "显示专业版";
            this.ToolStripMenuItem_ShowProfesstional.Click += new System.EventHandler(this.ToolStripMenuItem_ShowProfesstional_Click);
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
            // panel_CmpDosHdr
            // 
            this.panel_CmpDosHdr.AutoScroll = true;
            this.panel_CmpDosHdr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_CmpDosHdr.Location = new System.Drawing.Point(0, 25);
            this.panel_CmpDosHdr.Name = "panel_CmpDosHdr";
            this.panel_CmpDosHdr.Size = new System.Drawing.Size(588, 331);
            this.panel_CmpDosHdr.TabIndex = 19;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatus_lbText});
            this.statusStrip1.Location = new System.Drawing.Point(0, 334);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(588, 22);
            this.statusStrip1.TabIndex = 28;
            this.statusStrip1.Text = "statusStrip2";
            // 
            // toolStripStatus_lbText
            // 
            this.toolStripStatus_lbText.Name = "toolStripStatus_lbText";
            this.toolStripStatus_lbText.Size = new System.Drawing.Size(68, 17);
            this.toolStripStatus_lbText.Text = "比较的文件";
            // 
            // CmpDosHeaderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(588, 356);
            this.Controls.Add(this.panel_CmpDosHdr);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "CmpDosHeaderForm";
            this.Text = "比较两个文件的DOS头";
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
        private System.Windows.Forms.Panel panel_CmpDosHdr;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Exit;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Option1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Option2;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowAll;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowDifference;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowProfesstional;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowNormal;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Output;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus_lbText;
    }
}
