namespace BiShe
{
    partial class CmpResourceTableForm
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
            this.tbCmpResource_Data1 = new System.Windows.Forms.TextBox();
            this.tbCmpResource_Data2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbIconResourceSize1 = new System.Windows.Forms.TextBox();
            this.tbIconResourceSize2 = new System.Windows.Forms.TextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ToolStripMenuItem_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_SaveAllIcon1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_SaveAllIcon2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Option1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_GetAllRes = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_GetTheFirstIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Mark = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Option2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_SaveSource = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_SaveDestination = new System.Windows.Forms.ToolStripMenuItem();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatus_lbText = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbCmpResource_Data1
            // 
            this.tbCmpResource_Data1.Location = new System.Drawing.Point(14, 50);
            this.tbCmpResource_Data1.Multiline = true;
            this.tbCmpResource_Data1.Name = "tbCmpResource_Data1";
            this.tbCmpResource_Data1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbCmpResource_Data1.Size = new System.Drawing.Size(314, 263);
            this.tbCmpResource_Data1.TabIndex = 0;
            // 
            // tbCmpResource_Data2
            // 
            this.tbCmpResource_Data2.Location = new System.Drawing.Point(340, 50);
            this.tbCmpResource_Data2.Multiline = true;
            this.tbCmpResource_Data2.Name = "tbCmpResource_Data2";
            this.tbCmpResource_Data2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbCmpResource_Data2.Size = new System.Drawing.Size(313, 263);
            this.tbCmpResource_Data2.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 327);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "图标资源大小：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(331, 327);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "图标资源大小：";
            // 
            // tbIconResourceSize1
            // 
            this.tbIconResourceSize1.Location = new System.Drawing.Point(109, 322);
            this.tbIconResourceSize1.Name = "tbIconResourceSize1";
            this.tbIconResourceSize1.Size = new System.Drawing.Size(133, 21);
            this.tbIconResourceSize1.TabIndex = 4;
            // 
            // tbIconResourceSize2
            // 
            this.tbIconResourceSize2.Location = new System.Drawing.Point(437, 322);
            this.tbIconResourceSize2.Name = "tbIconResourceSize2";
            this.tbIconResourceSize2.Size = new System.Drawing.Size(133, 21);
            this.tbIconResourceSize2.TabIndex = 5;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Menu,
            this.ToolStripMenuItem_Option1,
            this.ToolStripMenuItem_Mark,
            this.ToolStripMenuItem_Option2});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(668, 25);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ToolStripMenuItem_Menu
            // 
            this.ToolStripMenuItem_Menu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_SaveAllIcon1,
            this.ToolStripMenuItem_SaveAllIcon2,
            this.ToolStripMenuItem_Exit});
            this.ToolStripMenuItem_Menu.Name = "ToolStripMenuItem_Menu";
            this.ToolStripMenuItem_Menu.Size = new System.Drawing.Size(44, 21);
            this.ToolStripMenuItem_Menu.Text = "菜单";
            // 
            // ToolStripMenuItem_SaveAllIcon1
            // 
            this.ToolStripMenuItem_SaveAllIcon1.Name = "ToolStripMenuItem_SaveAllIcon1";
            this.ToolStripMenuItem_SaveAllIcon1.Size = new System.Drawing.Size(265, 22);
            this.ToolStripMenuItem_SaveAllIcon1.Text = "保存原始文件的所有图标资源(*.ico)";
            this.ToolStripMenuItem_SaveAllIcon1.Click += new System.EventHandler(this.ToolStripMenuItem_SaveAllIcon1_Click);
            // 
            // ToolStripMenuItem_SaveAllIcon2
            // 
            this.ToolStripMenuItem_SaveAllIcon2.Name = "ToolStripMenuItem_SaveAllIcon2";
            this.ToolStripMenuItem_SaveAllIcon2.Size = new System.Drawing.Size(265, 22);
            this.ToolStripMenuItem_SaveAllIcon2.Text = "保存目标文件的所有图标资源(*.ico)";
            this.ToolStripMenuItem_SaveAllIcon2.Click += new System.EventHandler(this.ToolStripMenuItem_SaveAllIcon2_Click);
            // 
            // ToolStripMenuItem_Exit
            // 
            this.ToolStripMenuItem_Exit.Name = "ToolStripMenuItem_Exit";
            this.ToolStripMenuItem_Exit.Size = new System.Drawing.Size(265, 22);
            this.ToolStripMenuItem_Exit.Text = "退出";
            this.ToolStripMenuItem_Exit.Click += new System.EventHandler(this.ToolStripMenuItem_Exit_Click);
            // 
            // ToolStripMenuItem_Option1
            // 
            this.ToolStripMenuItem_Option1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_GetAllRes,
            this.ToolStripMenuItem_GetTheFirstIcon});
            this.ToolStripMenuItem_Option1.Name = "ToolStripMenuItem_Option1";
            this.ToolStripMenuItem_Option1.Size = new System.Drawing.Size(51, 21);
            this.ToolStripMenuItem_Option1.Text = "选项1";
            // 
            // ToolStripMenuItem_GetAllRes
            // 
            this.ToolStripMenuItem_GetAllRes.Name = "ToolStripMenuItem_GetAllRes";
            this.ToolStripMenuItem_GetAllRes.Size = new System.Drawing.Size(208, 22);
            this.ToolStripMenuItem_GetAllRes.Text = "获取整个资源数据";
            this.ToolStripMenuItem_GetAllRes.Click += new System.EventHandler(this.ToolStripMenuItem_GetAllRes_Click);
            // 
            // ToolStripMenuItem_GetTheFirstIcon
            // 
            this.ToolStripMenuItem_GetTheFirstIcon.Name = "ToolStripMenuItem_GetTheFirstIcon";
            this.ToolStripMenuItem_GetTheFirstIcon.Size = new System.Drawing.Size(208, 22);
            this.ToolStripMenuItem_GetTheFirstIcon.Text = "仅获取第一个图标的数据";
            this.ToolStripMenuItem_GetTheFirstIcon.Click += new System.EventHandler(this.ToolStripMenuItem_GetTheFirstIcon_Click);
            // 
            // ToolStripMenuItem_Mark
            // 
            this.ToolStripMenuItem_Mark.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ToolStripMenuItem_Mark.Name = "ToolStripMenuItem_Mark";
            this.ToolStripMenuItem_Mark.Size = new System.Drawing.Size(188, 21);
            this.ToolStripMenuItem_Mark.Text = "当前资源为：第一个图标的资源";
            // 
            // ToolStripMenuItem_Option2
            // 
            this.ToolStripMenuItem_Option2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_SaveSource,
            this.ToolStripMenuItem_SaveDestination});
            this.ToolStripMenuItem_Option2.Name = "ToolStripMenuItem_Option2";
            this.ToolStripMenuItem_Option2.Size = new System.Drawing.Size(51, 21);
            this.ToolStripMenuItem_Option2.Text = "选项2";
            // 
            // ToolStripMenuItem_SaveSource
            // 
            this.ToolStripMenuItem_SaveSource.Name = "ToolStripMenuItem_SaveSource";
            this.ToolStripMenuItem_SaveSource.Size = new System.Drawing.Size(220, 22);
            this.ToolStripMenuItem_SaveSource.Text = "保存原始文件的资源表数据";
            this.ToolStripMenuItem_SaveSource.Click += new System.EventHandler(this.ToolStripMenuItem_SaveSource_Click);
            // 
            // ToolStripMenuItem_SaveDestination
            // 
            this.ToolStripMenuItem_SaveDestination.Name = "ToolStripMenuItem_SaveDestination";
            this.ToolStripMenuItem_SaveDestination.Size = new System.Drawing.Size(220, 22);
            this.ToolStripMenuItem_SaveDestination.Text = "保存目标文件的资源表数据";
            this.ToolStripMenuItem_SaveDestination.Click += new System.EventHandler(this.ToolStripMenuItem_SaveDestination_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(287, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "0  1  2  3  4  5  6  7   8  9  A  B  C  D  E  F";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(340, 33);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(287, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "0  1  2  3  4  5  6  7   8  9  A  B  C  D  E  F";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatus_lbText});
            this.statusStrip1.Location = new System.Drawing.Point(0, 358);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(668, 22);
            this.statusStrip1.TabIndex = 30;
            this.statusStrip1.Text = "状态栏";
            // 
            // toolStripStatus_lbText
            // 
            this.toolStripStatus_lbText.Name = "toolStripStatus_lbText";
            this.toolStripStatus_lbText.Size = new System.Drawing.Size(68, 17);
            this.toolStripStatus_lbText.Text = "比较的文件";
            // 
            // CmpResourceTableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(668, 380);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbIconResourceSize2);
            this.Controls.Add(this.tbIconResourceSize1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbCmpResource_Data2);
            this.Controls.Add(this.tbCmpResource_Data1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "CmpResourceTableForm";
            this.Text = "比较资源表";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbCmpResource_Data1;
        private System.Windows.Forms.TextBox tbCmpResource_Data2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbIconResourceSize1;
        private System.Windows.Forms.TextBox tbIconResourceSize2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Menu;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_SaveAllIcon1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_SaveAllIcon2;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Exit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Option1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_GetAllRes;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_GetTheFirstIcon;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Mark;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Option2;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_SaveSource;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_SaveDestination;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus_lbText;
    }
}
