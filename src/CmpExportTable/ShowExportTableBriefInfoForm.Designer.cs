namespace BiShe.CmpExportTable
{
    partial class ShowExportTableBriefInfoForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatus_lbText = new System.Windows.Forms.ToolStripStatusLabel();
            this.lvExport = new System.Windows.Forms.ListView();
            this.lbDllName = new System.Windows.Forms.Label();
            this.tbDllName = new System.Windows.Forms.TextBox();
            this.lbBase = new System.Windows.Forms.Label();
            this.tbBase = new System.Windows.Forms.TextBox();
            this.lbAddrOfNames = new System.Windows.Forms.Label();
            this.tbNumOfNames = new System.Windows.Forms.TextBox();
            this.lbNumOfNames = new System.Windows.Forms.Label();
            this.tbAddrOfNames = new System.Windows.Forms.TextBox();
            this.tbAddrOfFunc = new System.Windows.Forms.TextBox();
            this.tbNumOfFunc = new System.Windows.Forms.TextBox();
            this.lbNumOfFunc = new System.Windows.Forms.Label();
            this.lbAddrOfFunc = new System.Windows.Forms.Label();
            this.lbAddrOfNameOrdinal = new System.Windows.Forms.Label();
            this.tbAddrOfNameOrdinal = new System.Windows.Forms.TextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ToolStripMenuItem_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Option = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ShowProfessional = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_ShowNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Output = new System.Windows.Forms.ToolStripMenuItem();
            this.tbNameAddress = new System.Windows.Forms.TextBox();
            this.lbNameAddress = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatus_lbText} );
            this.statusStrip1.Location = new System.Drawing.Point( 0, 347 );
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size( 609, 22 );
            this.statusStrip1.TabIndex = 32;
            this.statusStrip1.Text = "状态栏";
            // 
            // toolStripStatus_lbText
            // 
            this.toolStripStatus_lbText.Name = "toolStripStatus_lbText";
            this.toolStripStatus_lbText.Size = new System.Drawing.Size( 68, 17 );
            this.toolStripStatus_lbText.Text = "当前文件：";
            // 
            // lvExport
            // 
            this.lvExport.Location = new System.Drawing.Point( 12, 159 );
            this.lvExport.Name = "lvExport";
            this.lvExport.Size = new System.Drawing.Size( 581, 176 );
            this.lvExport.TabIndex = 33;
            this.lvExport.UseCompatibleStateImageBehavior = false;
            // 
            // lbDllName
            // 
            this.lbDllName.AutoSize = true;
            this.lbDllName.Location = new System.Drawing.Point( 19, 47 );
            this.lbDllName.Name = "lbDllName";
            this.lbDllName.Size = new System.Drawing.Size( 77, 12 );
            this.lbDllName.TabIndex = 34;
            this.lbDllName.Text = "导出模块名：";
            // 
            // tbDllName
            // 
            this.tbDllName.Location = new System.Drawing.Point( 140, 43 );
            this.tbDllName.Name = "tbDllName";
            this.tbDllName.Size = new System.Drawing.Size( 120, 21 );
            this.tbDllName.TabIndex = 35;
            // 
            // lbBase
            // 
            this.lbBase.AutoSize = true;
            this.lbBase.Location = new System.Drawing.Point( 304, 45 );
            this.lbBase.Name = "lbBase";
            this.lbBase.Size = new System.Drawing.Size( 41, 12 );
            this.lbBase.TabIndex = 36;
            this.lbBase.Text = "基数：";
            // 
            // tbBase
            // 
            this.tbBase.Location = new System.Drawing.Point( 473, 42 );
            this.tbBase.Name = "tbBase";
            this.tbBase.Size = new System.Drawing.Size( 120, 21 );
            this.tbBase.TabIndex = 37;
            // 
            // lbAddrOfNames
            // 
            this.lbAddrOfNames.AutoSize = true;
            this.lbAddrOfNames.Location = new System.Drawing.Point( 304, 105 );
            this.lbAddrOfNames.Name = "lbAddrOfNames";
            this.lbAddrOfNames.Size = new System.Drawing.Size( 125, 12 );
            this.lbAddrOfNames.TabIndex = 38;
            this.lbAddrOfNames.Text = "有名字函数名的地址：";
            // 
            // tbNumOfNames
            // 
            this.tbNumOfNames.Location = new System.Drawing.Point( 140, 100 );
            this.tbNumOfNames.Name = "tbNumOfNames";
            this.tbNumOfNames.Size = new System.Drawing.Size( 120, 21 );
            this.tbNumOfNames.TabIndex = 39;
            // 
            // lbNumOfNames
            // 
            this.lbNumOfNames.AutoSize = true;
            this.lbNumOfNames.Location = new System.Drawing.Point( 17, 104 );
            this.lbNumOfNames.Name = "lbNumOfNames";
            this.lbNumOfNames.Size = new System.Drawing.Size( 113, 12 );
            this.lbNumOfNames.TabIndex = 38;
            this.lbNumOfNames.Text = "有名字函数的个数：";
            // 
            // tbAddrOfNames
            // 
            this.tbAddrOfNames.Location = new System.Drawing.Point( 473, 101 );
            this.tbAddrOfNames.Name = "tbAddrOfNames";
            this.tbAddrOfNames.Size = new System.Drawing.Size( 120, 21 );
            this.tbAddrOfNames.TabIndex = 40;
            // 
            // tbAddrOfFunc
            // 
            this.tbAddrOfFunc.Location = new System.Drawing.Point( 473, 71 );
            this.tbAddrOfFunc.Name = "tbAddrOfFunc";
            this.tbAddrOfFunc.Size = new System.Drawing.Size( 120, 21 );
            this.tbAddrOfFunc.TabIndex = 44;
            // 
            // tbNumOfFunc
            // 
            this.tbNumOfFunc.Location = new System.Drawing.Point( 140, 71 );
            this.tbNumOfFunc.Name = "tbNumOfFunc";
            this.tbNumOfFunc.Size = new System.Drawing.Size( 120, 21 );
            this.tbNumOfFunc.TabIndex = 43;
            // 
            // lbNumOfFunc
            // 
            this.lbNumOfFunc.AutoSize = true;
            this.lbNumOfFunc.Location = new System.Drawing.Point( 18, 76 );
            this.lbNumOfFunc.Name = "lbNumOfFunc";
            this.lbNumOfFunc.Size = new System.Drawing.Size( 101, 12 );
            this.lbNumOfFunc.TabIndex = 41;
            this.lbNumOfFunc.Text = "导出函数的总数：";
            // 
            // lbAddrOfFunc
            // 
            this.lbAddrOfFunc.AutoSize = true;
            this.lbAddrOfFunc.Location = new System.Drawing.Point( 304, 74 );
            this.lbAddrOfFunc.Name = "lbAddrOfFunc";
            this.lbAddrOfFunc.Size = new System.Drawing.Size( 101, 12 );
            this.lbAddrOfFunc.TabIndex = 42;
            this.lbAddrOfFunc.Text = "导出函数的地址：";
            // 
            // lbAddrOfNameOrdinal
            // 
            this.lbAddrOfNameOrdinal.AutoSize = true;
            this.lbAddrOfNameOrdinal.Location = new System.Drawing.Point( 304, 133 );
            this.lbAddrOfNameOrdinal.Name = "lbAddrOfNameOrdinal";
            this.lbAddrOfNameOrdinal.Size = new System.Drawing.Size( 137, 12 );
            this.lbAddrOfNameOrdinal.TabIndex = 38;
            this.lbAddrOfNameOrdinal.Text = "有名字函数序号的地址：";
            // 
            // tbAddrOfNameOrdinal
            // 
            this.tbAddrOfNameOrdinal.Location = new System.Drawing.Point( 473, 130 );
            this.tbAddrOfNameOrdinal.Name = "tbAddrOfNameOrdinal";
            this.tbAddrOfNameOrdinal.Size = new System.Drawing.Size( 120, 21 );
            this.tbAddrOfNameOrdinal.TabIndex = 40;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Silver;
            this.menuStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Menu,
            this.ToolStripMenuItem_Option} );
            this.menuStrip1.Location = new System.Drawing.Point( 0, 0 );
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size( 609, 25 );
            this.menuStrip1.TabIndex = 45;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ToolStripMenuItem_Menu
            // 
            this.ToolStripMenuItem_Menu.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Exit} );
            this.ToolStripMenuItem_Menu.Name = "ToolStripMenuItem_Menu";
            this.ToolStripMenuItem_Menu.Size = new System.Drawing.Size( 44, 21 );
            this.ToolStripMenuItem_Menu.Text = "菜单";
            // 
            // ToolStripMenuItem_Exit
            // 
            this.ToolStripMenuItem_Exit.Name = "ToolStripMenuItem_Exit";
            this.ToolStripMenuItem_Exit.Size = new System.Drawing.Size( 100, 22 );
            this.ToolStripMenuItem_Exit.Text = "退出";
            this.ToolStripMenuItem_Exit.Click += new System.EventHandler( this.ToolStripMenuItem_Exit_Click );
            // 
            // ToolStripMenuItem_Option
            // 
            this.ToolStripMenuItem_Option.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_ShowProfessional,
            this.ToolStripMenuItem_ShowNormal,
            this.ToolStripMenuItem_Output} );
            this.ToolStripMenuItem_Option.Name = "ToolStripMenuItem_Option";
            this.ToolStripMenuItem_Option.Size = new System.Drawing.Size( 44, 21 );
            this.ToolStripMenuItem_Option.Text = "选项";
            // 
            // ToolStripMenuItem_ShowProfessional
            // 
            this.ToolStripMenuItem_ShowProfessional.Name = "ToolStripMenuItem_ShowProfessional";
            this.ToolStripMenuItem_ShowProfessional.Size = new System.Drawing.Size( 136, 22 );
            this.ToolStripMenuItem_ShowProfessional.Text = "显示专业版";
            this.ToolStripMenuItem_ShowProfessional.Click += new System.EventHandler( this.ToolStripMenuItem_ShowProfessional_Click );
            // 
            // ToolStripMenuItem_ShowNormal
            // 
            this.ToolStripMenuItem_ShowNormal.Name = "ToolStripMenuItem_ShowNormal";
            this.ToolStripMenuItem_ShowNormal.Size = new System.Drawing.Size( 136, 22 );
            this.ToolStripMenuItem_ShowNormal.Text = "显示普通版";
            this.ToolStripMenuItem_ShowNormal.Click += new System.EventHandler( this.ToolStripMenuItem_ShowNormal_Click );
            // 
            // ToolStripMenuItem_Output
            // 
            this.ToolStripMenuItem_Output.Name = "ToolStripMenuItem_Output";
            this.ToolStripMenuItem_Output.Size = new System.Drawing.Size( 136, 22 );
            this.ToolStripMenuItem_Output.Text = "输出到文本";
            this.ToolStripMenuItem_Output.Click += new System.EventHandler( this.ToolStripMenuItem_Output_Click );
            // 
            // tbNameAddress
            // 
            this.tbNameAddress.Location = new System.Drawing.Point( 140, 130 );
            this.tbNameAddress.Name = "tbNameAddress";
            this.tbNameAddress.Size = new System.Drawing.Size( 120, 21 );
            this.tbNameAddress.TabIndex = 39;
            // 
            // lbNameAddress
            // 
            this.lbNameAddress.AutoSize = true;
            this.lbNameAddress.Location = new System.Drawing.Point( 19, 132 );
            this.lbNameAddress.Name = "lbNameAddress";
            this.lbNameAddress.Size = new System.Drawing.Size( 107, 12 );
            this.lbNameAddress.TabIndex = 34;
            this.lbNameAddress.Text = "导出模块名的RVA：";
            // 
            // ShowExportTableBriefInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size( 609, 369 );
            this.Controls.Add( this.menuStrip1 );
            this.Controls.Add( this.tbAddrOfFunc );
            this.Controls.Add( this.tbNumOfFunc );
            this.Controls.Add( this.lbNumOfFunc );
            this.Controls.Add( this.lbAddrOfFunc );
            this.Controls.Add( this.tbAddrOfNameOrdinal );
            this.Controls.Add( this.tbAddrOfNames );
            this.Controls.Add( this.tbNameAddress );
            this.Controls.Add( this.tbNumOfNames );
            this.Controls.Add( this.lbAddrOfNameOrdinal );
            this.Controls.Add( this.lbNumOfNames );
            this.Controls.Add( this.lbAddrOfNames );
            this.Controls.Add( this.tbBase );
            this.Controls.Add( this.lbBase );
            this.Controls.Add( this.tbDllName );
            this.Controls.Add( this.lbNameAddress );
            this.Controls.Add( this.lbDllName );
            this.Controls.Add( this.lvExport );
            this.Controls.Add( this.statusStrip1 );
            this.Name = "SingleExportForm";
            this.Text = "显示导出表的详细信息";
            this.statusStrip1.ResumeLayout( false );
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout( false );
            this.menuStrip1.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus_lbText;
        private System.Windows.Forms.ListView lvExport;
        private System.Windows.Forms.Label lbDllName;
        private System.Windows.Forms.TextBox tbDllName;
        private System.Windows.Forms.Label lbBase;
        private System.Windows.Forms.TextBox tbBase;
        private System.Windows.Forms.Label lbAddrOfNames;
        private System.Windows.Forms.TextBox tbNumOfNames;
        private System.Windows.Forms.Label lbNumOfNames;
        private System.Windows.Forms.TextBox tbAddrOfNames;
        private System.Windows.Forms.TextBox tbAddrOfFunc;
        private System.Windows.Forms.TextBox tbNumOfFunc;
        private System.Windows.Forms.Label lbNumOfFunc;
        private System.Windows.Forms.Label lbAddrOfFunc;
        private System.Windows.Forms.Label lbAddrOfNameOrdinal;
        private System.Windows.Forms.TextBox tbAddrOfNameOrdinal;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Menu;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Exit;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Option;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowProfessional;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_ShowNormal;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Output;
        private System.Windows.Forms.TextBox tbNameAddress;
        private System.Windows.Forms.Label lbNameAddress;
    }
}
