namespace BiShe
{
    partial class CmpNtHeaderForm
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
            this.选项ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ShowProfessional = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ShowNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_CmpNtHeader = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnNT_CmpDataDir = new System.Windows.Forms.Button();
            this.lbDataDirectory = new System.Windows.Forms.Label();
            this.pbNT_CmpDataDir = new System.Windows.Forms.PictureBox();
            this.btnNT_CmpOptionalHeader = new System.Windows.Forms.Button();
            this.btnNT_CmpFileHeader = new System.Windows.Forms.Button();
            this.lbOptionalHeader = new System.Windows.Forms.Label();
            this.lbFileHeader = new System.Windows.Forms.Label();
            this.pbNT_OptionalHeader = new System.Windows.Forms.PictureBox();
            this.pbNT_FileHeader = new System.Windows.Forms.PictureBox();
            this.pbNT_signature = new System.Windows.Forms.PictureBox();
            this.tbNT_signature2 = new System.Windows.Forms.TextBox();
            this.tbNT_signature1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbSignature = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatus_lbText = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.panel_CmpNtHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbNT_CmpDataDir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNT_OptionalHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNT_FileHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNT_signature)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Menu,
            this.选项ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(547, 25);
            this.menuStrip1.TabIndex = 19;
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
            // 选项ToolStripMenuItem
            // 
            this.选项ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_ShowProfessional,
            this.ToolStripMenuItem_ShowNormal});
            this.选项ToolStripMenuItem.Name = "选项ToolStripMenuItem";
            this.选项ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.选项ToolStripMenuItem.Text = "选项";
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
            // panel_CmpNtHeader
            // 
            this.panel_CmpNtHeader.AutoScroll = true;
            this.panel_CmpNtHeader.Controls.Add(this.label1);
            this.panel_CmpNtHeader.Controls.Add(this.btnNT_CmpDataDir);
            this.panel_CmpNtHeader.Controls.Add(this.lbDataDirectory);
            this.panel_CmpNtHeader.Controls.Add(this.pbNT_CmpDataDir);
            this.panel_CmpNtHeader.Controls.Add(this.btnNT_CmpOptionalHeader);
            this.panel_CmpNtHeader.Controls.Add(this.btnNT_CmpFileHeader);
            this.panel_CmpNtHeader.Controls.Add(this.lbOptionalHeader);
            this.panel_CmpNtHeader.Controls.Add(this.lbFileHeader);
            this.panel_CmpNtHeader.Controls.Add(this.pbNT_OptionalHeader);
            this.panel_CmpNtHeader.Controls.Add(this.pbNT_FileHeader);
            this.panel_CmpNtHeader.Controls.Add(this.pbNT_signature);
            this.panel_CmpNtHeader.Controls.Add(this.tbNT_signature2);
            this.panel_CmpNtHeader.Controls.Add(this.tbNT_signature1);
            this.panel_CmpNtHeader.Controls.Add(this.label5);
            this.panel_CmpNtHeader.Controls.Add(this.label4);
            this.panel_CmpNtHeader.Controls.Add(this.label3);
            this.panel_CmpNtHeader.Controls.Add(this.label2);
            this.panel_CmpNtHeader.Controls.Add(this.lbSignature);
            this.panel_CmpNtHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_CmpNtHeader.Location = new System.Drawing.Point(0, 25);
            this.panel_CmpNtHeader.Name = "panel_CmpNtHeader";
            this.panel_CmpNtHeader.Size = new System.Drawing.Size(547, 306);
            this.panel_CmpNtHeader.TabIndex = 20;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(443, 12);
            this.label1.TabIndex = 36;
            this.label1.Text = "=========================================================================";
            // 
            // btnNT_CmpDataDir
            // 
            this.btnNT_CmpDataDir.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnNT_CmpDataDir.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNT_CmpDataDir.Location = new System.Drawing.Point(186, 229);
            this.btnNT_CmpDataDir.Name = "btnNT_CmpDataDir";
            this.btnNT_CmpDataDir.Size = new System.Drawing.Size(206, 35);
            this.btnNT_CmpDataDir.TabIndex = 35;
            this.btnNT_CmpDataDir.Text = "比较数据目录";
            this.btnNT_CmpDataDir.UseVisualStyleBackColor = false;
            this.btnNT_CmpDataDir.Click += new System.EventHandler(this.btnNT_CmpDataDir_Click);
            // 
            // lbDataDirectory
            // 
            this.lbDataDirectory.AutoSize = true;
            this.lbDataDirectory.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbDataDirectory.Location = new System.Drawing.Point(32, 238);
            this.lbDataDirectory.Name = "lbDataDirectory";
            this.lbDataDirectory.Size = new System.Drawing.Size(94, 16);
            this.lbDataDirectory.TabIndex = 34;
            this.lbDataDirectory.Text = "[数据目录]";
            // 
            // pbNT_CmpDataDir
            // 
            this.pbNT_CmpDataDir.Location = new System.Drawing.Point(427, 230);
            this.pbNT_CmpDataDir.Name = "pbNT_CmpDataDir";
            this.pbNT_CmpDataDir.Size = new System.Drawing.Size(35, 35);
            this.pbNT_CmpDataDir.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbNT_CmpDataDir.TabIndex = 33;
            this.pbNT_CmpDataDir.TabStop = false;
            // 
            // btnNT_CmpOptionalHeader
            // 
            this.btnNT_CmpOptionalHeader.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnNT_CmpOptionalHeader.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNT_CmpOptionalHeader.Location = new System.Drawing.Point(186, 181);
            this.btnNT_CmpOptionalHeader.Name = "btnNT_CmpOptionalHeader";
            this.btnNT_CmpOptionalHeader.Size = new System.Drawing.Size(206, 35);
            this.btnNT_CmpOptionalHeader.TabIndex = 32;
            this.btnNT_CmpOptionalHeader.Text = "比较可选头";
            this.btnNT_CmpOptionalHeader.UseVisualStyleBackColor = false;
            this.btnNT_CmpOptionalHeader.Click += new System.EventHandler(this.btnNT_CmpOptionalHeader_Click);
            // 
            // btnNT_CmpFileHeader
            // 
            this.btnNT_CmpFileHeader.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnNT_CmpFileHeader.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNT_CmpFileHeader.Location = new System.Drawing.Point(186, 132);
            this.btnNT_CmpFileHeader.Name = "btnNT_CmpFileHeader";
            this.btnNT_CmpFileHeader.Size = new System.Drawing.Size(206, 35);
            this.btnNT_CmpFileHeader.TabIndex = 31;
            this.btnNT_CmpFileHeader.Text = "比较文件头";
            this.btnNT_CmpFileHeader.UseVisualStyleBackColor = false;
            this.btnNT_CmpFileHeader.Click += new System.EventHandler(this.btnNT_CmpFileHeader_Click);
            // 
            // lbOptionalHeader
            // 
            this.lbOptionalHeader.AutoSize = true;
            this.lbOptionalHeader.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbOptionalHeader.Location = new System.Drawing.Point(32, 190);
            this.lbOptionalHeader.Name = "lbOptionalHeader";
            this.lbOptionalHeader.Size = new System.Drawing.Size(77, 16);
            this.lbOptionalHeader.TabIndex = 30;
            this.lbOptionalHeader.Text = "[可选头]";
            // 
            // lbFileHeader
            // 
            this.lbFileHeader.AutoSize = true;
            this.lbFileHeader.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbFileHeader.Location = new System.Drawing.Point(32, 141);
            this.lbFileHeader.Name = "lbFileHeader";
            this.lbFileHeader.Size = new System.Drawing.Size(77, 16);
            this.lbFileHeader.TabIndex = 29;
            this.lbFileHeader.Text = "[文件头]";
            // 
            // pbNT_OptionalHeader
            // 
            this.pbNT_OptionalHeader.Location = new System.Drawing.Point(427, 182);
            this.pbNT_OptionalHeader.Name = "pbNT_OptionalHeader";
            this.pbNT_OptionalHeader.Size = new System.Drawing.Size(35, 35);
            this.pbNT_OptionalHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbNT_OptionalHeader.TabIndex = 28;
            this.pbNT_OptionalHeader.TabStop = false;
            // 
            // pbNT_FileHeader
            // 
            this.pbNT_FileHeader.Location = new System.Drawing.Point(427, 132);
            this.pbNT_FileHeader.Name = "pbNT_FileHeader";
            this.pbNT_FileHeader.Size = new System.Drawing.Size(35, 35);
            this.pbNT_FileHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbNT_FileHeader.TabIndex = 27;
            this.pbNT_FileHeader.TabStop = false;
            // 
            // pbNT_signature
            // 
            this.pbNT_signature.Location = new System.Drawing.Point(427, 84);
            this.pbNT_signature.Name = "pbNT_signature";
            this.pbNT_signature.Size = new System.Drawing.Size(35, 24);
            this.pbNT_signature.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbNT_signature.TabIndex = 26;
            this.pbNT_signature.TabStop = false;
            // 
            // tbNT_signature2
            // 
            this.tbNT_signature2.Location = new System.Drawing.Point(299, 86);
            this.tbNT_signature2.Name = "tbNT_signature2";
            this.tbNT_signature2.Size = new System.Drawing.Size(91, 21);
            this.tbNT_signature2.TabIndex = 25;
            // 
            // tbNT_signature1
            // 
            this.tbNT_signature1.Location = new System.Drawing.Point(186, 86);
            this.tbNT_signature1.Name = "tbNT_signature1";
            this.tbNT_signature1.Size = new System.Drawing.Size(91, 21);
            this.tbNT_signature1.TabIndex = 24;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(406, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 16);
            this.label5.TabIndex = 23;
            this.label5.Text = "比较结果";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(296, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 16);
            this.label4.TabIndex = 22;
            this.label4.Text = "目标文件";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(183, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 16);
            this.label3.TabIndex = 21;
            this.label3.Text = "原始文件";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(32, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 16);
            this.label2.TabIndex = 20;
            this.label2.Text = "属性";
            // 
            // lbSignature
            // 
            this.lbSignature.AutoSize = true;
            this.lbSignature.Font = new System.Drawing.Font("楷体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSignature.Location = new System.Drawing.Point(32, 86);
            this.lbSignature.Name = "lbSignature";
            this.lbSignature.Size = new System.Drawing.Size(60, 16);
            this.lbSignature.TabIndex = 19;
            this.lbSignature.Text = "[标志]";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatus_lbText});
            this.statusStrip1.Location = new System.Drawing.Point(0, 309);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(547, 22);
            this.statusStrip1.TabIndex = 30;
            this.statusStrip1.Text = "状态栏";
            // 
            // toolStripStatus_lbText
            // 
            this.toolStripStatus_lbText.Name = "toolStripStatus_lbText";
            this.toolStripStatus_lbText.Size = new System.Drawing.Size(68, 17);
            this.toolStripStatus_lbText.Text = "比较的文件";
            // 
            // CmpNtHeaderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 331);
            this.Controls.Add(this.panel_CmpNtHeader);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "CmpNtHeaderForm";
            this.Text = "比较NT头";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel_CmpNtHeader.ResumeLayout(false);
            this.panel_CmpNtHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbNT_CmpDataDir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNT_OptionalHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNT_FileHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNT_signature)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Menu;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Exit;
        private System.Windows.Forms.ToolStripMenuItem 选项ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowProfessional;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowNormal;
        private System.Windows.Forms.Panel panel_CmpNtHeader;
        private System.Windows.Forms.Button btnNT_CmpDataDir;
        private System.Windows.Forms.Label lbDataDirectory;
        private System.Windows.Forms.PictureBox pbNT_CmpDataDir;
        private System.Windows.Forms.Button btnNT_CmpOptionalHeader;
        private System.Windows.Forms.Button btnNT_CmpFileHeader;
        private System.Windows.Forms.Label lbOptionalHeader;
        private System.Windows.Forms.Label lbFileHeader;
        private System.Windows.Forms.PictureBox pbNT_OptionalHeader;
        private System.Windows.Forms.PictureBox pbNT_FileHeader;
        private System.Windows.Forms.PictureBox pbNT_signature;
        private System.Windows.Forms.TextBox tbNT_signature2;
        private System.Windows.Forms.TextBox tbNT_signature1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbSignature;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus_lbText;
    }
}
