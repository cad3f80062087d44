/*
 * Shows a side-by-side comparison of two files' sixteen PE data directory entries, each a virtual
 * address and a size, read from GlobalResourceClass.g_CmpDataDirectory, and can save the same
 * comparison to a text file. The constructor builds the designer controls and then calls
 * CoreInitialize. CoreInitialize formats both files' values as 0x-prefixed eight-digit hex strings
 * and compares them pair by pair. It then adds a freshly built panel of labels, text boxes and
 * equal/not-equal pictures to panel_CmpDataDir. Two fields, g_nVersion and g_nShow, hold the
 * display state: each menu handler changes one of them, passes panel_CmpDataDir to
 * CommonClass.ClearControls and reruns CoreInitialize, so the view is rebuilt rather than updated.
 * The output handler repeats the same formatting and comparison but writes fixed-width English
 * text instead of controls.
 */
namespace BiShe
{
    using BiShe.Common;
    using BiShe.GlobalResource;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// 比较数据目录
    /// </summary>
    public partial class CmpDataDirectoryForm : Form
    {
        //------------------跨线程创建控件用的委托--------------------
        private delegate void AddPanelToMainFormDelegate(Panel myPanel);    //将控件添加入主窗体的委托
        //----------------------公有变量------------------
        private const int TotalLines = 16; //数据目录个数
        /// <summary>
        /// CoreInitialize picks the English row names only when this equals exactly 1; the two
        /// version menu handlers set it to 1 or 0.
        /// </summary>
        int g_nVersion = CommonClass.bIsProfessional;  //默认显示专业版
        /// <summary>
        /// When this is 0, directories whose address and size both match are skipped, both on
        /// screen and in the saved file; any other value keeps them. The show-all and
        /// show-difference handlers set it to 1 and 0.
        /// </summary>
        int g_nShow = CommonClass.bIsShowAll;  //默认全部显示


        /// <summary>
        /// Used only for the header of the saved text: left-aligned columns 30, 15, 15 and 10 wide,
        /// so the value columns start at characters 30 and 45, the same offsets the per-row formats
        /// in the output handler produce.
        /// </summary>
        string strFormat = "{0, -30}{1, -15}{2, -15}{3, -10}\r\n"; // 格式化
        /// <summary>
        /// Column captions for the on-screen table; CoreInitialize uses these whichever value
        /// g_nVersion holds.
        /// </summary>
        string[] strHeader = new string[] { "属性", "原始文件", "目标文件", "比较结果" };  //头部数据域
        /// <summary>
        /// Column captions written at the top of the saved text file.
        /// </summary>
        string[] strHeaderPro = new string[] { "Property", "SourceFile", "DestFile", "Result" };//专业版头部数据域

        /// <summary>
        /// Chinese row names indexed by data directory number 0 to 15, in the order of the standard
        /// PE data directory table; CoreInitialize reads the same index from the four value arrays,
        /// so the order here must match theirs.
        /// </summary>
        string[] strProperty = new string[] {  //每个数据目录对应的属性
		  "[导出表]",//IMAGE_DIRECTORY_ENTRY_EXPORT
		  "[导入表]", //IMAGE_DIRECTORY_ENTRY_IMPORT
		  "[资源表]",//IMAGE_DIRECTORY_ENTRY_RESOURCE
		  "[异常表]",//IMAGE_DIRECTORY_ENTRY_EXCEPTION
		  "[属性证书表]",//IMAGE_DIRECTORY_ENTRY_SECURITY
		  "[基地址重定位表]",//IMAGE_DIRECTORY_ENTRY_BASERELOC
		  "[调试信息表]",//IMAGE_DIRECTORY_ENTRY_DEBUG
		  "[版权表]",//IMAGE_DIRECTORY_ENTRY_COPYRIGHT
		  "[全局指针表]",//IMAGE_DIRECTORY_ENTRY_GLOBALPTR
		  "[线程本地存储表]",//IMAGE_DIRECTORY_ENTRY_TLS
		  "[加载配置表]",//IMAGE_DIRECTORY_ENTRY_LOAD_CONFIG
		  "[绑定导入表]",//IMAGE_DIRECTORY_ENTRY_BOUND_IMPORT
		  "[IAT表]",//IMAGE_DIRECTORY_ENTRY_IAT
		  "[延迟导入表]",//IMAGE_DIRECTORY_ENTRY_DELAY_IMPORT
		  "[CLR表]",//IMAGE_DIRECTORY_ENTRY_COM_DESCRIPTOR
		  "[保留]"//IMAGE_NUMBEROF_DIRECTORY_ENTRIES
	    };
        /// <summary>
        /// English row names with the same indexing as strProperty; used on screen when g_nVersion
        /// is 1 and always in the saved file.
        /// </summary>
        string[] strPropertyPro = new string[] {  //每个数据目录对应的属性
            "[ExportTable]",//IMAGE_DIRECTORY_ENTRY_EXPORT
		    "[ImportTable]", //IMAGE_DIRECTORY_ENTRY_IMPORT
		    "[ResourceTable]",//IMAGE_DIRECTORY_ENTRY_RESOURCE
		    "[ExceptionTable]",//IMAGE_DIRECTORY_ENTRY_EXCEPTION
		    "[CertificateTable]",//IMAGE_DIRECTORY_ENTRY_SECURITY
		    "[BaseRelocationTable]",//IMAGE_DIRECTORY_ENTRY_BASERELOC
		    "[DebugInformation]",//IMAGE_DIRECTORY_ENTRY_DEBUG
		    "[ArchitectrueData]",//IMAGE_DIRECTORY_ENTRY_COPYRIGHT
		    "[GlobalPointerRegister]",//IMAGE_DIRECTORY_ENTRY_GLOBALPTR
            "[TLS table]",//IMAGE_DIRECTORY_ENTRY_TLS
            "[LoadConfigTable]",//IMAGE_DIRECTORY_ENTRY_LOAD_CONFIG
            "[BoundImportTable]",//IMAGE_DIRECTORY_ENTRY_BOUND_IMPORT
            "[ImportAddressTable]",//IMAGE_DIRECTORY_ENTRY_IAT
            "[DelayImportDescriptor]",//IMAGE_DIRECTORY_ENTRY_DELAY_IMPORT
            "[CLR RuntimeHeader]",//IMAGE_DIRECTORY_ENTRY_COM_DESCRIPTOR
            "[Reserved]"//IMAGE_NUMBEROF_DIRECTORY_ENTRIES
	    };

        /// <summary>
        /// 将面板添加到窗体的显示区域中去
        /// </summary>
        private void AddPanelToMainForm(Panel myPanel)
        {
            // Any failure while adding is shown in a message box and swallowed, so CoreInitialize
            // carries on with its next panel.
            try
            {
                // On the thread that created the panel, the child can be added directly; otherwise
                // the call has to be marshalled, because Windows Forms controls may only be
                // changed from their owning thread.
                if (!this.panel_CmpDataDir.InvokeRequired)    //如果调用线程不是创建该控件的线程,则InvokeRequired为true.
                {
                    this.panel_CmpDataDir.Controls.Add(myPanel);
                }
                else
                {
                    // Invoke runs this same method again on the owning thread, where
                    // InvokeRequired is false and the first branch adds the panel; Invoke blocks
                    // until that finishes.
                    AddPanelToMainFormDelegate del = AddPanelToMainForm;
                    this.panel_CmpDataDir.Invoke(del, new object[] { myPanel });
                }

            }
            catch (Exception eerr)
            {

                // A null owner lets the box appear without a parent window.
                MessageBox.Show(null, "错误信息: \r\n" + eerr.Message, "向窗体中添加控件时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		/// <summary>
		///  初始化工作
		/// </summary>
		private void CoreInitialize()
		{
			int nCount = 0; //计数
            // Counts 22-pixel rows in the table; each shown data directory uses three rows:
            // address, size and separator.
            int nLinePos = 0; //行数
            // Running vertical position of the top-level panels inside panel_CmpDataDir. The table
            // panel goes at y 20, and each added panel advances this by its height plus a 20 pixel
            // gap.
            int nLocate = 20; //偏移量

			//临时变量
			CMP_DATA_DIRECTORY stCmpDataDirectoryTmp = GlobalResourceClass.g_CmpDataDirectory; 
			// Values for the first file; the second file's values are compared against these entry
			// by entry.
			IMAGE_DATA_DIRECTORY_ARRAY stDataDirectory1 = stCmpDataDirectoryTmp.DataDirectory1;
			IMAGE_DATA_DIRECTORY_ARRAY stDataDirectory2 = stCmpDataDirectoryTmp.DataDirectory2;
			// Any exception while formatting or building controls is shown in a message box;
			// controls built on panels not yet added are simply dropped.
			try
			{ //填充与格式化数据目录
				// All table rows are built on this detached panel, which is added to
				// panel_CmpDataDir in one call once complete.
				Panel tmpPanel = new Panel();

                //第一个文件的16个数据目录对应的16对虚拟地址
                string[] strFirstVA = new string[] 
                {
                    string.Format("0x{0:X8}",stDataDirectory1.ExportTable.VirtualAddress)//导出表
                    ,string.Format("0x{0:X8}",stDataDirectory1.ImportTable.VirtualAddress)//导入表
                    ,string.Format("0x{0:X8}",stDataDirectory1.ResourceTable.VirtualAddress)//资源表
                    ,string.Format("0x{0:X8}",stDataDirectory1.ExceptionTable.VirtualAddress)//异常表
                    ,string.Format("0x{0:X8}",stDataDirectory1.CertificateTable.VirtualAddress)//安全表
                    ,string.Format("0x{0:X8}",stDataDirectory1.BaseRelocationTable.VirtualAddress)//基地址重定位表
                    ,string.Format("0x{0:X8}",stDataDirectory1.Debug.VirtualAddress)//调试工具表
                    ,string.Format("0x{0:X8}",stDataDirectory1.Architecture.VirtualAddress)//版权信息表
                    ,string.Format("0x{0:X8}",stDataDirectory1.GlobalPtr.VirtualAddress)//全局指针表
                    ,string.Format("0x{0:X8}",stDataDirectory1.TLSTable.VirtualAddress)//线程本地存储表
                    ,string.Format("0x{0:X8}",stDataDirectory1.LoadConfigTable.VirtualAddress)//加载配置表
                    ,string.Format("0x{0:X8}",stDataDirectory1.BoundImport.VirtualAddress)//绑定导入表
                    ,string.Format("0x{0:X8}",stDataDirectory1.IAT.VirtualAddress)//IAT表
                    ,string.Format("0x{0:X8}",stDataDirectory1.DelayImportDescriptor.VirtualAddress)//延迟导入表
                    ,string.Format("0x{0:X8}",stDataDirectory1.CLRRuntimeHeader.VirtualAddress)//CLR表
                    ,string.Format("0x{0:X8}",stDataDirectory1.Reserved.VirtualAddress)//保留
                };

                //第一个文件的16个数据目录对应的16对实际大小
				string[] strFirstSize = new string[] 
				{
					string.Format("0x{0:X8}",stDataDirectory1.ExportTable.Size) //导出表
					,string.Format("0x{0:X8}",stDataDirectory1.ImportTable.Size)//导入表
					,string.Format("0x{0:X8}",stDataDirectory1.ResourceTable.Size) //资源表
					,string.Format("0x{0:X8}",stDataDirectory1.ExceptionTable.Size)//异常表
					,string.Format("0x{0:X8}",stDataDirectory1.CertificateTable.Size)//安全表
					,string.Format("0x{0:X8}",stDataDirectory1.BaseRelocationTable.Size)//基地址重定位表
					,string.Format("0x{0:X8}",stDataDirectory1.Debug.Size) //调试工具表
					,string.Format("0x{0:X8}",stDataDirectory1.Architecture.Size)//版权信息表
					,string.Format("0x{0:X8}",stDataDirectory1.GlobalPtr.Size) //全局指针表
					,string.Format("0x{0:X8}",stDataDirectory1.TLSTable.Size)//线程本地存储表
					,string.Format("0x{0:X8}",stDataDirectory1.LoadConfigTable.Size)//加载配置表
					,string.Format("0x{0:X8}",stDataDirectory1.BoundImport.Size)//绑定导入表
					,string.Format("0x{0:X8}",stDataDirectory1.IAT.Size)//IAT表
					,string.Format("0x{0:X8}",stDataDirectory1.DelayImportDescriptor.Size)//延迟导入表
					,string.Format("0x{0:X8}",stDataDirectory1.CLRRuntimeHeader.Size)//CLR表
					,string.Format("0x{0:X8}",stDataDirectory1.Reserved.Size)//保留
				};
				//第二个文件的16个DataDirectory
                string[] strSecondVA = new string[] 
                {
                    string.Format("0x{0:X8}",stDataDirectory2.ExportTable.VirtualAddress) //导出表
                    ,string.Format("0x{0:X8}",stDataDirectory2.ImportTable.VirtualAddress)//导入表
                    ,string.Format("0x{0:X8}",stDataDirectory2.ResourceTable.VirtualAddress) //资源表
                    ,string.Format("0x{0:X8}",stDataDirectory2.ExceptionTable.VirtualAddress)//异常表
                    ,string.Format("0x{0:X8}",stDataDirectory2.CertificateTable.VirtualAddress)//安全表
                    ,string.Format("0x{0:X8}",stDataDirectory2.BaseRelocationTable.VirtualAddress)//基地址重定位表
                    ,string.Format("0x{0:X8}",stDataDirectory2.Debug.VirtualAddress) //调试工具表
                    ,string.Format("0x{0:X8}",stDataDirectory2.Architecture.VirtualAddress)//版权信息表
                    ,string.Format("0x{0:X8}",stDataDirectory2.GlobalPtr.VirtualAddress) //全局指针表
                    ,string.Format("0x{0:X8}",stDataDirectory2.TLSTable.VirtualAddress)//线程本地存储表
                    ,string.Format("0x{0:X8}",stDataDirectory2.LoadConfigTable.VirtualAddress)//加载配置表
                    ,string.Format("0x{0:X8}",stDataDirectory2.BoundImport.VirtualAddress)//绑定导入表
                    ,string.Format("0x{0:X8}",stDataDirectory2.IAT.VirtualAddress)//IAT表
                    ,string.Format("0x{0:X8}",stDataDirectory2.DelayImportDescriptor.VirtualAddress)//延迟导入表
                    ,string.Format("0x{0:X8}",stDataDirectory2.CLRRuntimeHeader.VirtualAddress)//CLR表
                    ,string.Format("0x{0:X8}",stDataDirectory2.Reserved.VirtualAddress)//保留
                };

                //第二个文件的16个DataDirectory
				string[] strSecondSize = new string[]  
				{
					string.Format("0x{0:X8}",stDataDirectory2.ExportTable.Size) //导出表
					,string.Format("0x{0:X8}",stDataDirectory2.ImportTable.Size)//导入表
					,string.Format("0x{0:X8}",stDataDirectory2.ResourceTable.Size) //资源表
					,string.Format("0x{0:X8}",stDataDirectory2.ExceptionTable.Size)//异常表
					,string.Format("0x{0:X8}",stDataDirectory2.CertificateTable.Size)//安全表
					,string.Format("0x{0:X8}",stDataDirectory2.BaseRelocationTable.Size)//基地址重定位表
					,string.Format("0x{0:X8}",stDataDirectory2.Debug.Size) //调试工具表
					,string.Format("0x{0:X8}",stDataDirectory2.Architecture.Size)//版权信息表
					,string.Format("0x{0:X8}",stDataDirectory2.GlobalPtr.Size) //全局指针表
					,string.Format("0x{0:X8}",stDataDirectory2.TLSTable.Size)//线程本地存储表
					,string.Format("0x{0:X8}",stDataDirectory2.LoadConfigTable.Size)//加载配置表
					,string.Format("0x{0:X8}",stDataDirectory2.BoundImport.Size)//绑定导入表
					,string.Format("0x{0:X8}",stDataDirectory2.IAT.Size)//IAT表
					,string.Format("0x{0:X8}",stDataDirectory2.DelayImportDescriptor.Size)//延迟导入表
					,string.Format("0x{0:X8}",stDataDirectory2.CLRRuntimeHeader.Size)//CLR表
					,string.Format("0x{0:X8}",stDataDirectory2.Reserved.Size)//保留
				};

				//显示行
				Label lbLine = new Label();
				// Header captions sit at x 20, 200, 325 and 450, the same x positions as the
				// property label, the two value boxes and the result picture in every row below.
				lbLine.Text = strHeader[0];
				lbLine.AutoSize = true;
				lbLine.Location = new Point(20,30);
				tmpPanel.Controls.Add(lbLine);

				lbLine = new Label();
				lbLine.Text = strHeader[1];
				lbLine.AutoSize = true;
				lbLine.Location = new Point(200,30);
				tmpPanel.Controls.Add(lbLine);

				lbLine = new Label();
				lbLine.Text = strHeader[2];
				lbLine.AutoSize = true;
				lbLine.Location = new Point(325,30);
				tmpPanel.Controls.Add(lbLine);

				lbLine = new Label();
				lbLine.Text = strHeader[3];
				lbLine.AutoSize = true;
				lbLine.Location = new Point(450,30);
				tmpPanel.Controls.Add(lbLine);

				lbLine = new Label();
				// Rule under the header at y 45; data rows begin at y 65.
				lbLine.Text = "================================================================================";
				lbLine.AutoSize = true;
				lbLine.Location = new Point(20,45);
				tmpPanel.Controls.Add(lbLine);

				// Rows are placed from this counter, not from nCount, so directories skipped in
				// difference mode leave no gap.
				nLinePos = 0;
				// One pass per data directory index. TotalLines must not exceed the 16 entries in
				// each array, or indexing throws and the catch below reports it.
				for (nCount=0;nCount<TotalLines;nCount++)   //有效数据目录一共有16个
				{//VirtualAddress
					// Both results start as not-equal and are switched to equal only by the checks
					// below.
					Bitmap bitmapVAStatus = CommonClass.g_Bitmap_Picture_NotEqual;//VA位置的比较结果 忽略
					Bitmap bitmapSizeStatus = CommonClass.g_Bitmap_Picture_NotEqual; //Size位置的比较结果 忽略
					// The formatted strings are compared instead of the numbers; hex formatting
					// gives one string per integer value, so equal strings mean equal values.
					// Example: VA 0x00002000 against 0x00002000 with sizes 0x00000028 against
					// 0x00000030 fails this test and goes to the else branch, which marks VA equal
					// and Size not equal.
					if (strFirstVA[nCount].Equals(strSecondVA[nCount]) && strFirstSize[nCount].Equals(strSecondSize[nCount]))
					{
						// In difference-only mode, a fully matching directory produces no controls
						// and nLinePos does not advance.
						if (g_nShow == 0)  //如果只显示不相同的地方
						{
							continue;
						}
						else
						{
							bitmapVAStatus = CommonClass.g_Bitmap_Picture_Equal;
							bitmapSizeStatus = CommonClass.g_Bitmap_Picture_Equal;
						}	
					}
					else //VirtualAddress和Size 至多一个相同
					{
						// Here at least one of the two values differs, so each half is checked on
						// its own and only the matching half is marked equal.
						if (strFirstVA[nCount].Equals(strSecondVA[nCount]))  //VirtualAddress相同
						{
							bitmapVAStatus = CommonClass.g_Bitmap_Picture_Equal; //设置为相同
						}
						if (strFirstSize[nCount].Equals(strSecondSize[nCount]))  //Size相同
						{
							bitmapSizeStatus = CommonClass.g_Bitmap_Picture_Equal;//设置为相同
						}
					}
					string strProtTypeText = strProperty[nCount]; //数据目录对应的每行的第一个显示文本
					// Only exactly 1 selects the English name; any other value keeps the Chinese
					// one already assigned.
					if (1 == g_nVersion) //选择专业版
					{
						strProtTypeText = strPropertyPro[nCount];
					}
						//属性列
					Label lbProType = new Label();
					lbProType.Text = strProtTypeText;
					lbProType.AutoSize = true;
					// Rows are 22 pixels apart starting at y 65. For the second shown directory,
					// nLinePos is 3 here, so its address row is at 65+66 = 131.
					lbProType.Location = new Point(20,65+22*nLinePos);
					tmpPanel.Controls.Add(lbProType);

                        //虚拟地址源标志
					Label lbText = new Label();
					lbText.Text = "VA:";
					lbText.AutoSize = true;
					// The caption is placed 3 pixels below the row top, unlike the text boxes
					// beside it.
					lbText.Location = new Point(175,65+22*nLinePos+3);
					tmpPanel.Controls.Add(lbText);
                        
						//文件1虚拟地址
					TextBox tbValue = new TextBox();
					// Whether the value boxes can be edited comes from a shared setting; editing
					// them changes only the displayed text, not the data that was compared.
					tbValue.ReadOnly = CommonClass.bIsReadOnly;
					tbValue.Text = strFirstVA[nCount];
					tbValue.Location = new Point(200,65+22*nLinePos);
					tmpPanel.Controls.Add(tbValue);

						//文件2虚拟地址
					TextBox tbValue2 = new TextBox();
					tbValue2.ReadOnly = CommonClass.bIsReadOnly;
					tbValue2.Text = strSecondVA[nCount];
					tbValue2.Location = new Point(325,65+22*nLinePos);
					tmpPanel.Controls.Add(tbValue2);

						//虚拟地址比较结果
					PictureBox bitmapStatus = new PictureBox();
					// A fixed 35x24 box with StretchImage scales whichever result bitmap is chosen
					// to the same size.
					bitmapStatus.Width = 35;
					bitmapStatus.Height = 24;
					bitmapStatus.Location = new Point(450,65+22*nLinePos);
					bitmapStatus.SizeMode = PictureBoxSizeMode.StretchImage;
					bitmapStatus.Image = bitmapVAStatus;
					tmpPanel.Controls.Add(bitmapStatus);
						
                    // Moves to this directory's second row, where the sizes appear at the same x
                    // positions as the addresses above.
                    nLinePos++;
					TextBox tbValue3 = new TextBox(); //实际大小
					tbValue3.ReadOnly = CommonClass.bIsReadOnly;
					tbValue3.Text = strFirstSize[nCount];
					tbValue3.Location = new Point(200,65+22*nLinePos);
					tmpPanel.Controls.Add(tbValue3);

						//实际大小源标志
					Label lbText2 = new Label();
					lbText2.Text = "Size:";
					lbText2.AutoSize = true;
					lbText2.Location = new Point(165,65+22*nLinePos+3);
					tmpPanel.Controls.Add(lbText2);

						//文件2实际大小
					TextBox tbValue4 = new TextBox();
					tbValue4.ReadOnly = CommonClass.bIsReadOnly;
					tbValue4.Text = strSecondSize[nCount];
					tbValue4.Location = new Point(325,65+22*nLinePos);
					tmpPanel.Controls.Add(tbValue4);

						//实际大小比较结果
					PictureBox bitmapStatueSize = new PictureBox();
					bitmapStatueSize.Width = 35;
					bitmapStatueSize.Height = 24;
					bitmapStatueSize.Location = new Point(450,65+22*nLinePos);
					bitmapStatueSize.SizeMode = PictureBoxSizeMode.StretchImage;
					bitmapStatueSize.Image = bitmapSizeStatus;
					tmpPanel.Controls.Add(bitmapStatueSize);

						//分隔
					nLinePos++;
						//分隔符
					Label lbSeparate = new Label();
					lbSeparate.Text = "- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ";
					lbSeparate.AutoSize = true;
					lbSeparate.Location = new Point(20,65+22*nLinePos);
					tmpPanel.Controls.Add(lbSeparate);
					// Third increment for this directory, so the next shown directory starts three
					// rows, or 66 pixels, lower.
					nLinePos++;
				}
				//控件设置
				tmpPanel.BackColor = CommonClass.UniformBackgroundPanelColor;
				// Width 510 reaches past the result pictures, which start at x 450 and are 35
				// pixels wide.
				tmpPanel.Width = 25+485;
				// One row beyond the last used row is added. With all 16 directories shown,
				// nLinePos is 48 and the height is 65+49*22 = 1143; with none shown in difference
				// mode, it is 87.
				tmpPanel.Height = 65+(nLinePos+1)*22;
				tmpPanel.Location = new Point(50,nLocate);
				// Advances past this panel plus a 20 pixel gap; with all rows shown, the next
				// panel starts at y 20+1143+20 = 1183.
				nLocate += 20 + tmpPanel.Height;
                this.AddPanelToMainForm(tmpPanel);

				// An empty strip 22 pixels high and as wide as the table, added the same way;
				// because panel_CmpDataDir has AutoScroll on, it extends the scrollable area below
				// the table.
				Panel panelStats = new Panel(); //防止报错
				panelStats.Width = 25+485;
				panelStats.Height = 22;
				panelStats.Location = new Point(50,nLocate);
				nLocate += 20;
                this.AddPanelToMainForm(panelStats);
			}
			catch (Exception eerr) 
			{

				// Reported under a caption naming the display step; the form stays open.
				MessageBox.Show(null, "错误信息: \r\n" + eerr.Message, "在显示数据目录信息时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}// func End
        #region MyRegion
        /// <summary>
		/// 构造函数
		/// 初始化属性
		/// </summary>
        public CmpDataDirectoryForm()
        {
            // Must run first: it creates panel_CmpDataDir, the menu strip and the status strip
            // that the following lines and CoreInitialize use.
            InitializeComponent();
            #region ColorConfig
            menuStrip1.BackColor = CommonClass.MenuBackgroundColor; //菜单栏的背景色
            #endregion
            // These replace the client size set in InitializeComponent with an outer window size
            // of 638 by 422.
            this.Width = 638;
			this.Height = 390+32;
            statusStrip1.BackColor = Color.DarkGray; //状态栏颜色
			// The status bar shows the shared g_ExternTitle text in place of the designer caption.
			toolStripStatus_lbText.Text = CommonClass.g_ExternTitle; //状态栏文本显示
            Icon = CommonClass.g_Icon_ChildIcon; //将图标设置为ChildIcon
            // Builds the table from the starting values of g_nVersion and g_nShow given by the
            // field initializers.
            CoreInitialize(); //窗口初始化
        }
        #endregion
        #region Page_菜单栏与选项
        /// <summary>
        /// Writes the comparison to a text file the user picks, with English names whatever
        /// g_nVersion holds, while still honoring g_nShow. It reads g_CmpDataDirectory again rather
        /// than the on-screen text boxes, so text typed into them is not saved.
        /// </summary>
        private void ToolStripMenuItem_Output_Click(object sender, EventArgs e)
        {
            //局部变量
            int nCount = 0;

            CMP_DATA_DIRECTORY stCmpDataDirectoryTmp = GlobalResourceClass.g_CmpDataDirectory;
            IMAGE_DATA_DIRECTORY_ARRAY stDataDirectory1 = stCmpDataDirectoryTmp.DataDirectory1;
            IMAGE_DATA_DIRECTORY_ARRAY stDataDirectory2 = stCmpDataDirectoryTmp.DataDirectory2;

            #region Check
            string strFile;
            // The constructor argument is cleared at once, so the builder starts empty and only
            // the header, rows and separators appended below reach the file.
            StringBuilder strBuilder = new StringBuilder("null");
            strBuilder.Clear();
            //检查输出文件
            DialogResult result;
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            //打开文件对话框
            saveFileDlg.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
            // Modal; the file name is read only when the user confirms.
            result = saveFileDlg.ShowDialog();
            if (DialogResult.OK != result)
            {
                // Cancelling or closing the dialog writes nothing; the dialog is disposed on both
                // paths.
                saveFileDlg.Dispose();
                return;
            }
            strFile = saveFileDlg.FileName;
            saveFileDlg.Dispose();
            #endregion
            // Formatting and writing share one catch, so an error such as an unwritable target
            // path is shown in a message box instead of propagating.
            try
            {
                //第一个文件的16个数据目录对应的16对虚拟地址
                string[] strFirstVA = new string[] 
                {
                    string.Format("0x{0:X8}",stDataDirectory1.ExportTable.VirtualAddress)//导出表
                    ,string.Format("0x{0:X8}",stDataDirectory1.ImportTable.VirtualAddress)//导入表
                    ,string.Format("0x{0:X8}",stDataDirectory1.ResourceTable.VirtualAddress)//资源表
                    ,string.Format("0x{0:X8}",stDataDirectory1.ExceptionTable.VirtualAddress)//异常表
                    ,string.Format("0x{0:X8}",stDataDirectory1.CertificateTable.VirtualAddress)//安全表
                    ,string.Format("0x{0:X8}",stDataDirectory1.BaseRelocationTable.VirtualAddress)//基地址重定位表
                    ,string.Format("0x{0:X8}",stDataDirectory1.Debug.VirtualAddress)//调试工具表
                    ,string.Format("0x{0:X8}",stDataDirectory1.Architecture.VirtualAddress)//版权信息表
                    ,string.Format("0x{0:X8}",stDataDirectory1.GlobalPtr.VirtualAddress)//全局指针表
                    ,string.Format("0x{0:X8}",stDataDirectory1.TLSTable.VirtualAddress)//线程本地存储表
                    ,string.Format("0x{0:X8}",stDataDirectory1.LoadConfigTable.VirtualAddress)//加载配置表
                    ,string.Format("0x{0:X8}",stDataDirectory1.BoundImport.VirtualAddress)//绑定导入表
                    ,string.Format("0x{0:X8}",stDataDirectory1.IAT.VirtualAddress)//IAT表
                    ,string.Format("0x{0:X8}",stDataDirectory1.DelayImportDescriptor.VirtualAddress)//延迟导入表
                    ,string.Format("0x{0:X8}",stDataDirectory1.CLRRuntimeHeader.VirtualAddress)//CLR表
                    ,string.Format("0x{0:X8}",stDataDirectory1.Reserved.VirtualAddress)//保留
                };

                //第一个文件的16个数据目录对应的16对实际大小
                string[] strFirstSize = new string[] 
				{
					string.Format("0x{0:X8}",stDataDirectory1.ExportTable.Size) //导出表
					,string.Format("0x{0:X8}",stDataDirectory1.ImportTable.Size)//导入表
					,string.Format("0x{0:X8}",stDataDirectory1.ResourceTable.Size) //资源表
					,string.Format("0x{0:X8}",stDataDirectory1.ExceptionTable.Size)//异常表
					,string.Format("0x{0:X8}",stDataDirectory1.CertificateTable.Size)//安全表
					,string.Format("0x{0:X8}",stDataDirectory1.BaseRelocationTable.Size)//基地址重定位表
					,string.Format("0x{0:X8}",stDataDirectory1.Debug.Size) //调试工具表
					,string.Format("0x{0:X8}",stDataDirectory1.Architecture.Size)//版权信息表
					,string.Format("0x{0:X8}",stDataDirectory1.GlobalPtr.Size) //全局指针表
					,string.Format("0x{0:X8}",stDataDirectory1.TLSTable.Size)//线程本地存储表
					,string.Format("0x{0:X8}",stDataDirectory1.LoadConfigTable.Size)//加载配置表
					,string.Format("0x{0:X8}",stDataDirectory1.BoundImport.Size)//绑定导入表
					,string.Format("0x{0:X8}",stDataDirectory1.IAT.Size)//IAT表
					,string.Format("0x{0:X8}",stDataDirectory1.DelayImportDescriptor.Size)//延迟导入表
					,string.Format("0x{0:X8}",stDataDirectory1.CLRRuntimeHeader.Size)//CLR表
					,string.Format("0x{0:X8}",stDataDirectory1.Reserved.Size)//保留
				};
                //第二个文件的16个DataDirectory
                string[] strSecondVA = new string[] 
                {
                    string.Format("0x{0:X8}",stDataDirectory2.ExportTable.VirtualAddress) //导出表
                    ,string.Format("0x{0:X8}",stDataDirectory2.ImportTable.VirtualAddress)//导入表
                    ,string.Format("0x{0:X8}",stDataDirectory2.ResourceTable.VirtualAddress) //资源表
                    ,string.Format("0x{0:X8}",stDataDirectory2.ExceptionTable.VirtualAddress)//异常表
                    ,string.Format("0x{0:X8}",stDataDirectory2.CertificateTable.VirtualAddress)//安全表
                    ,string.Format("0x{0:X8}",stDataDirectory2.BaseRelocationTable.VirtualAddress)//基地址重定位表
                    ,string.Format("0x{0:X8}",stDataDirectory2.Debug.VirtualAddress) //调试工具表
                    ,string.Format("0x{0:X8}",stDataDirectory2.Architecture.VirtualAddress)//版权信息表
                    ,string.Format("0x{0:X8}",stDataDirectory2.GlobalPtr.VirtualAddress) //全局指针表
                    ,string.Format("0x{0:X8}",stDataDirectory2.TLSTable.VirtualAddress)//线程本地存储表
                    ,string.Format("0x{0:X8}",stDataDirectory2.LoadConfigTable.VirtualAddress)//加载配置表
                    ,string.Format("0x{0:X8}",stDataDirectory2.BoundImport.VirtualAddress)//绑定导入表
                    ,string.Format("0x{0:X8}",stDataDirectory2.IAT.VirtualAddress)//IAT表
                    ,string.Format("0x{0:X8}",stDataDirectory2.DelayImportDescriptor.VirtualAddress)//延迟导入表
                    ,string.Format("0x{0:X8}",stDataDirectory2.CLRRuntimeHeader.VirtualAddress)//CLR表
                    ,string.Format("0x{0:X8}",stDataDirectory2.Reserved.VirtualAddress)//保留
                };

                //第二个文件的16个DataDirectory
                string[] strSecondSize = new string[]  
				{
					string.Format("0x{0:X8}",stDataDirectory2.ExportTable.Size) //导出表
					,string.Format("0x{0:X8}",stDataDirectory2.ImportTable.Size)//导入表
					,string.Format("0x{0:X8}",stDataDirectory2.ResourceTable.Size) //资源表
					,string.Format("0x{0:X8}",stDataDirectory2.ExceptionTable.Size)//异常表
					,string.Format("0x{0:X8}",stDataDirectory2.CertificateTable.Size)//安全表
					,string.Format("0x{0:X8}",stDataDirectory2.BaseRelocationTable.Size)//基地址重定位表
					,string.Format("0x{0:X8}",stDataDirectory2.Debug.Size) //调试工具表
					,string.Format("0x{0:X8}",stDataDirectory2.Architecture.Size)//版权信息表
					,string.Format("0x{0:X8}",stDataDirectory2.GlobalPtr.Size) //全局指针表
					,string.Format("0x{0:X8}",stDataDirectory2.TLSTable.Size)//线程本地存储表
					,string.Format("0x{0:X8}",stDataDirectory2.LoadConfigTable.Size)//加载配置表
					,string.Format("0x{0:X8}",stDataDirectory2.BoundImport.Size)//绑定导入表
					,string.Format("0x{0:X8}",stDataDirectory2.IAT.Size)//IAT表
					,string.Format("0x{0:X8}",stDataDirectory2.DelayImportDescriptor.Size)//延迟导入表
					,string.Format("0x{0:X8}",stDataDirectory2.CLRRuntimeHeader.Size)//CLR表
					,string.Format("0x{0:X8}",stDataDirectory2.Reserved.Size)//保留
				};

                //头部自动封装
                string strLine = string.Format(strFormat, strHeaderPro[0], strHeaderPro[1], strHeaderPro[2], strHeaderPro[3]);

                //拼接到字符串上，方便输出
                strBuilder.Append(strLine);
                string strSeparate = "======================================================================\r\n";
                strBuilder.Append(strSeparate);
              
                //处理16个数据目录中每个对应的值
                for (nCount = 0; nCount < TotalLines; nCount++)
                {//VirtualAddress
                    //用于判断两个值是否不同
                    string strVAStatus = "NOT EQUAL"; //默认值
                    string strSizeStatus = "NOT EQUAL"; //默认值
                    //若两个对应值都相同
                    if (strFirstVA[nCount] == strSecondVA[nCount] && strFirstSize[nCount] == strSecondSize[nCount])
                    {
                        // Same rule as the on-screen table: fully matching entries are left out
                        // only when g_nShow is 0.
                        if (g_nShow == 0)  //如果只含不相同的信息
                        {//忽略
                            continue;
                        }
                        else //如果含全部信息
                        {
                            strVAStatus = "EQUAL";
                            strSizeStatus = "EQUAL";
                        }

                    }
                    else //两个对应值至多一个相同
                    {
                        // At least one half differs here, so each is tested separately and only
                        // the matching one becomes EQUAL.
                        if (strFirstVA[nCount] == strSecondVA[nCount])  //相同
                        {
                            strVAStatus = "EQUAL";
                        }
                        if (strFirstSize[nCount] == strSecondSize[nCount]) //相同
                        {
                            strSizeStatus = "EQUAL";
                        }
                    }//finish
                    // Always the English name, so the saved file does not follow the on-screen
                    // language choice.
                    string strProtTypeText = strPropertyPro[nCount];
                    // Widths 25 and 5 put the first value at character 30, under the SourceFile
                    // header. Each 10-character value is padded to 15, so the second value starts
                    // at 45 and the result at 60.
                    string strOnceLineResult = string.Format("{0, -25}{1, -5}{2, -15}{3, -15}{4, -10}\r\n", strProtTypeText, "VA: ", strFirstVA[nCount], strSecondVA[nCount], strVAStatus);
                    //拼接到字符串上，方便输出
                    strBuilder.Append(strOnceLineResult);

                    // A blank first column of 23 plus the 7-wide Size caption again totals 30, so
                    // the sizes line up under the addresses on the line above.
                    strOnceLineResult = string.Format("{0, -23}{1, -7}{2, -15}{3, -15}{4, -10}\r\n", " ", "Size: ", strFirstSize[nCount], strSecondSize[nCount], strSizeStatus);

                    //拼接到字符串上，方便输出
                    strBuilder.Append(strOnceLineResult);

                    //分隔符
                    string strTableSeparate = "- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - \r\n";
                    // Each directory ends with a dashed line, so every written directory takes
                    // three lines in the file.
                    strBuilder.Append(strTableSeparate);
                }

                //一次性输出到文件
                File.WriteAllText(strFile, strBuilder.ToString());

            }
            catch (Exception eerr)
            {

                // Reported under a caption naming the save step; the display is left unchanged.
                MessageBox.Show(null, "错误信息: \r\n" + eerr.Message, "在保存数据目录信息时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Does nothing if English names are already selected; otherwise it clears the display
        /// area, sets the flag and rebuilds, in that order.
        /// </summary>
        private void ToolStripMenuItem_ShowProfessional_Click(object sender, EventArgs e)
        {
            if (1 == g_nVersion)
            { 
                return;
            }
            else
            {
                // CoreInitialize only adds controls, so without clearing, the new table would be
                // placed at the same position over the old one.
                CommonClass.ClearControls(panel_CmpDataDir); //清空
                // Set before the rebuild because CoreInitialize reads it to choose the row names.
                g_nVersion = 1;
                CoreInitialize();
            }
        }

        /// <summary>
        /// Mirror of the professional handler, using value 0 for the Chinese names.
        /// </summary>
        private void ToolStripMenuItem_ShowNormal_Click(object sender, EventArgs e)
        {
            if (g_nVersion == 0)
            {             
                return;
            }
            else
            {
                CommonClass.ClearControls(panel_CmpDataDir); //清空
                g_nVersion = 0;
                CoreInitialize();
            }
        }

        /// <summary>
        /// Brings matching entries back; same clear, set and rebuild order as the version handlers.
        /// </summary>
        private void ToolStripMenuItem_ShowAll_Click(object sender, EventArgs e)
        {
            if (1 == g_nShow)
            {              
                return;
            }
            else
            {
                CommonClass.ClearControls(panel_CmpDataDir); //清空
                g_nShow = 1;
                CoreInitialize();
            }
        }

        /// <summary>
        /// Switches to difference-only mode, in which CoreInitialize skips directories whose
        /// address and size both match.
        /// </summary>
        private void ToolStripMenuItem_ShowDifference_Click(object sender, EventArgs e)
        {
            if (g_nShow == 0)
            {               
                return;
            }
            else
            {
                CommonClass.ClearControls(panel_CmpDataDir); //清空
                g_nShow = 0;
                CoreInitialize();
            }
        }

        private void ToolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {
            // Closes only this form.
            Close();
        }
        #endregion
    }
}
