namespace BiShe.CmpImportTable
{
    partial class CmpImport_HNT_Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ToolStripMenuItem_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Option1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Output = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Option2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ShowAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ShowDifference = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Goto = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_NextPage = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_PageOption = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Page1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Page2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Page3 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Page5 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_PrePage = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_CmpHNT = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatus_lbText = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Silver;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Menu,
            this.ToolStripMenuItem_Option1,
            this.ToolStripMenuItem_Option2,
            this.ToolStripMenuItem_Goto,
            this.ToolStripMenuItem_NextPage,
            this.ToolStripMenuItem_PageOption,
            this.ToolStripMenuItem_PrePage});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(618, 25);
            this.menuStrip1.TabIndex = 3;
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
            this.ToolStripMenuItem_Output});
            this.ToolStripMenuItem_Option1.Name = "ToolStripMenuItem_Option1";
            this.ToolStripMenuItem_Option1.Size = new System.Drawing.Size(51, 21);
            this.ToolStripMenuItem_Option1.Text = "选项1";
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
            // ToolStripMenuItem_Goto
            // 
            this.ToolStripMenuItem_Goto.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ToolStripMenuItem_Goto.Name = "ToolStripMenuItem_Goto";
            this.ToolStripMenuItem_Goto.Size = new System.Drawing.Size(56, 21);
            this.ToolStripMenuItem_Goto.Text = "跳转到";
            this.ToolStripMenuItem_Goto.Click += new System.EventHandler(this.ToolStripMenuItem_Goto_Click);
            // 
            // ToolStripMenuItem_NextPage
            // 
            this.ToolStripMenuItem_NextPage.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ToolStripMenuItem_NextPage.Name = "ToolStripMenuItem_NextPage";
            this.ToolStripMenuItem_NextPage.Size = new System.Drawing.Size(56, 21);
            this.ToolStripMenuItem_NextPage.Text = "下一页";
            this.ToolStripMenuItem_NextPage.Click += new System.EventHandler(this.ToolStripMenuItem_NextPage_Click);
            // 
            // ToolStripMenuItem_PageOption
            // 
            this.ToolStripMenuItem_PageOption.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ToolStripMenuItem_PageOption.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Page1,
            this.ToolStripMenuItem_Page2,
            this.ToolStripMenuItem_Page3,
            this.ToolStripMenuItem_Page5});
            this.ToolStripMenuItem_PageOption.Name = "ToolStripMenuItem_PageOption";
            this.ToolStripMenuItem_PageOption.Size = new System.Drawing.Size(56, 21);
            this.ToolStripMenuItem_PageOption.Text = "1块/页";
            // 
            // ToolStripMenuItem_Page1
            // 
            this.ToolStripMenuItem_Page1.Name = "ToolStripMenuItem_Page1";
            this.ToolStripMenuItem_Page1.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_Page1.Text = "1个模块/页";
            this.ToolStripMenuItem_Page1.Click += new System.EventHandler(this.ToolStripMenuItem_Page1_Click);
            // 
            // ToolStripMenuItem_Page2
            // 
            this.ToolStripMenuItem_Page2.Name = "ToolStripMenuItem_Page2";
            this.ToolStripMenuItem_Page2.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_Page2.Text = "2个模块/页";
            this.ToolStripMenuItem_Page2.Click += new System.EventHandler(this.ToolStripMenuItem_Page2_Click);
            // 
            // ToolStripMenuItem_Page3
            // 
            this.ToolStripMenuItem_Page3.Name = "ToolStripMenuItem_Page3";
            this.ToolStripMenuItem_Page3.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_Page3.Text = "3个模块/页";
            this.ToolStripMenuItem_Page3.Click += new System.EventHandler(this.ToolStripMenuItem_Page3_Click);
            // 
            // ToolStripMenuItem_Page5
            // 
            this.ToolStripMenuItem_Page5.Name = "ToolStripMenuItem_Page5";
            this.ToolStripMenuItem_Page5.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_Page5.Text = "5个模块/页";
            this.ToolStripMenuItem_Page5.Click += new System.EventHandler(this.ToolStripMenuItem_Page5_Click);
            // 
            // ToolStripMenuItem_PrePage
            // 
            this.ToolStripMenuItem_PrePage.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ToolStripMenuItem_PrePage.Name = "ToolStripMenuItem_PrePage";
            this.ToolStripMenuItem_PrePage.Size = new System.Drawing.Size(56, 21);
            this.ToolStripMenuItem_PrePage.Text = "上一页";
            this.ToolStripMenuItem_PrePage.Click += new System.EventHandler(this.ToolStripMenuItem_PrePage_Click);
            // 
            // panel_CmpHNT
            // 
            this.panel_CmpHNT.AutoScroll = true;
            this.panel_CmpHNT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_CmpHNT.Location = new System.Drawing.Point(0, 25);
            this.panel_CmpHNT.Name = "panel_CmpHNT";
            this.panel_CmpHNT.Size = new System.Drawing.Size(618, 329);
            this.panel_CmpHNT.TabIndex = 4;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatus_lbText});
            this.statusStrip1.Location = new System.Drawing.Point(0, 332);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(618, 22);
            this.statusStrip1.TabIndex = 30;
            this.statusStrip1.Text = "状态栏";
            // 
            // toolStripStatus_lbText
            // 
            this.toolStripStatus_lbText.Name = "toolStripStatus_lbText";
            this.toolStripStatus_lbText.Size = new System.Drawing.Size(68, 17);
            this.toolStripStatus_lbText.Text = "比较的文件";
            // 
            // CmpImport_HNT_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(618, 354);
            this.Controls.Add(this.panel_CmpHNT);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "CmpImport_HNT_Form";
            this.Text = "比较导入序号/函数名的地址(HNT)";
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
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Exit;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Option1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Output;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Option2;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowAll;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowDifference;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_NextPage;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_PageOption;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Page1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Page2;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Page3;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Page5;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_PrePage;
        private System.Windows.Forms.Panel panel_CmpHNT;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Goto;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus_lbText;
    }
}
