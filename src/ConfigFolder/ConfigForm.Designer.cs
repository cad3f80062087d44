namespace BiShe.ConfigFolder
{
    partial class ConfigForm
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
            this.gbVersion = new System.Windows.Forms.GroupBox();
            this.rbProfessional = new System.Windows.Forms.RadioButton();
            this.rbNormal = new System.Windows.Forms.RadioButton();
            this.gbShow = new System.Windows.Forms.GroupBox();
            this.rbShowAll = new System.Windows.Forms.RadioButton();
            this.rbShowDifference = new System.Windows.Forms.RadioButton();
            this.cbReadOnly = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbVersion.SuspendLayout();
            this.gbShow.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbVersion
            // 
            this.gbVersion.Controls.Add(this.rbProfessional);
            this.gbVersion.Controls.Add(this.rbNormal);
            this.gbVersion.Location = new System.Drawing.Point(12, 12);
            this.gbVersion.Name = "gbVersion";
            this.gbVersion.Size = new System.Drawing.Size(260, 48);
            this.gbVersion.TabIndex = 0;
            this.gbVersion.TabStop = false;
            this.gbVersion.Text = "版本";
            // 
            // rbProfessional
            // 
            this.rbProfessional.AutoSize = true;
            this.rbProfessional.Location = new System.Drawing.Point(16, 20);
            this.rbProfessional.Name = "rbProfessional";
            this.rbProfessional.Size = new System.Drawing.Size(59, 16);
            this.rbProfessional.TabIndex = 0;
            this.rbProfessional.Text = "专业版";
            this.rbProfessional.UseVisualStyleBackColor = true;
            // 
            // rbNormal
            // 
            this.rbNormal.AutoSize = true;
            this.rbNormal.Location = new System.Drawing.Point(136, 20);
            this.rbNormal.Name = "rbNormal";
            this.rbNormal.Size = new System.Drawing.Size(59, 16);
            this.rbNormal.TabIndex = 1;
            this.rbNormal.Text = "普通版";
            this.rbNormal.UseVisualStyleBackColor = true;
            // 
            // gbShow
            // 
            this.gbShow.Controls.Add(this.rbShowAll);
            this.gbShow.Controls.Add(this.rbShowDifference);
            this.gbShow.Location = new System.Drawing.Point(12, 68);
            this.gbShow.Name = "gbShow";
            this.gbShow.Size = new System.Drawing.Size(260, 48);
            this.gbShow.TabIndex = 1;
            this.gbShow.TabStop = false;
            this.gbShow.Text = "显示";
            // 
            // rbShowAll
            // 
            this.rbShowAll.AutoSize = true;
            this.rbShowAll.Location = new System.Drawing.Point(16, 20);
            this.rbShowAll.Name = "rbShowAll";
            this.rbShowAll.Size = new System.Drawing.Size(71, 16);
            this.rbShowAll.TabIndex = 0;
            this.rbShowAll.Text = "显示全部";
            this.rbShowAll.UseVisualStyleBackColor = true;
            // 
            // rbShowDifference
            // 
            this.rbShowDifference.AutoSize = true;
            this.rbShowDifference.Location = new System.Drawing.Point(136, 20);
            this.rbShowDifference.Name = "rbShowDifference";
            this.rbShowDifference.Size = new System.Drawing.Size(83, 16);
            this.rbShowDifference.TabIndex = 1;
            this.rbShowDifference.Text = "只显示不同";
            this.rbShowDifference.UseVisualStyleBackColor = true;
            // 
            // cbReadOnly
            // 
            this.cbReadOnly.AutoSize = true;
            this.cbReadOnly.Location = new System.Drawing.Point(28, 128);
            this.cbReadOnly.Name = "cbReadOnly";
            this.cbReadOnly.Size = new System.Drawing.Size(84, 16);
            this.cbReadOnly.TabIndex = 2;
            this.cbReadOnly.Text = "文本框只读";
            this.cbReadOnly.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(52, 158);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(156, 158);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ConfigForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 196);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbReadOnly);
            this.Controls.Add(this.gbShow);
            this.Controls.Add(this.gbVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.Text = "配置信息";
            this.gbVersion.ResumeLayout(false);
            this.gbVersion.PerformLayout();
            this.gbShow.ResumeLayout(false);
            this.gbShow.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gbVersion;
        private System.Windows.Forms.RadioButton rbProfessional;
        private System.Windows.Forms.RadioButton rbNormal;
        private System.Windows.Forms.GroupBox gbShow;
        private System.Windows.Forms.RadioButton rbShowAll;
        private System.Windows.Forms.RadioButton rbShowDifference;
        private System.Windows.Forms.CheckBox cbReadOnly;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
