/*
 * A Windows Forms window for comparing two executable files, an original and a target, through a
 * native library reached via ImportDllClass. A path is chosen in a dialog or dropped onto a box,
 * and the bIsFileChanged flag is set. The Compare button frees the old native resources when
 * needed, stores the names and runs CoreInitialize. CoreInitialize maps both files, copies the
 * native OPENED_FILE snapshot into GlobalResourceClass, validates the pair, then fills in MD5,
 * name, size and icon. Each part button first calls MakeSureInitialized, then copies one native
 * comparison struct into GlobalResourceClass and opens the matching form. g_FileName1/2,
 * bIsFileChanged and GlobalResourceClass.g_OpenedFile are the state these handlers share.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;

using BiShe.ImportDll;
using BiShe.GlobalResource;
using BiShe.Common;
using BiShe.ConfigFolder;
using BiShe.Properties;

namespace BiShe
{
    /// <summary>
    /// Main window. Its handlers run on the UI thread, so the shared fields below are read and
    /// written without locking.
    /// </summary>
    public class WindowsPECompareTool : Form
    {
        /// <summary>
        /// Path of the original file passed to native initialization and named in validation
        /// messages. It is set in the constructor, on a drop, and in btnCompare_Click. The
        /// open-file dialogs update only the text box, so a path picked there reaches this field
        /// only once Compare is clicked.
        /// </summary>
        private string g_FileName1;
        /// <summary>
        /// Path of the target file. It follows the same update rules as g_FileName1.
        /// </summary>
        private string g_FileName2;

        private int OriginalX = 0;
        private int OriginalY = 0;
        /// <summary>
        /// Distance from the mouse to the form's top-left corner, in screen coordinates, taken on
        /// mouse down. Example: Left 300 with the mouse at X 350 gives -50. A later mouse X of 400
        /// then moves Left to 350.
        /// </summary>
        private int OriginalOffsetToLeft = 0;
        private int OriginalOffsetToTop = 0;
        /// <summary>
        /// True between MouseDown and MouseUp. MouseMove moves the window only while it is set.
        /// </summary>
        private bool bIsDrag = false;

        /// <summary>
        /// Marks a path change since the last native initialization. The dialogs set it after any
        /// result, including Cancel, and drops set it too. Only btnCompare_Click clears it, after
        /// DestroyGlobalResourceEx. While it stays set, every part button makes MakeSureInitialized
        /// run CoreInitialize again.
        /// </summary>
        private bool bIsFileChanged = false;

        /// <summary>
        /// Builds the controls, applies the shared colour scheme, copies the initial path text,
        /// turns on native logging and loads the shared images and icons. Any exception is shown in
        /// a message box and the window is closed.
        /// </summary>
        public WindowsPECompareTool()
        {
            try
            {
                // 初始化 Windows 窗口组件
                InitializeComponent();

                // 初始化常用控件背景显示
                menuStrip1.BackColor = CommonClass.MenuBackgroundColor;
                statusStrip1.BackColor = Color.DarkGray;

                btnCmpDosHeader.BackColor = CommonClass.ButtonBackgroundColor;
                btnCmpDosStub.BackColor = CommonClass.ButtonBackgroundColor;
                btnCmpNTHeader.BackColor = CommonClass.ButtonBackgroundColor;
                btnCmpSectionTable.BackColor = CommonClass.ButtonBackgroundColor;
                btnCmpImportTable.BackColor = CommonClass.ButtonBackgroundColor;
                btnCmpExportTable.BackColor = CommonClass.ButtonBackgroundColor;
                btnCmpResourceTable.BackColor = CommonClass.ButtonBackgroundColor;
                btnCmpRelocTable.BackColor = CommonClass.ButtonBackgroundColor;

                toolStripStatus_lbAuthorInfo.Text = "作者：示例作者     QQ：10000";

                OperatingSystem os = System.Environment.OSVersion;
                // On NT-family systems with a major version below 6, the versions before Windows
                // Vista, a fixed alternative palette replaces the shared colours.
                if (PlatformID.Win32NT == os.Platform && os.Version.Major < 6)
                {
                    Color c = Color.MediumOrchid;

                    btnCmpDosHeader.BackColor = c;
                    btnCmpDosStub.BackColor = c;
                    btnCmpNTHeader.BackColor = c;
                    btnCmpSectionTable.BackColor = c;
                    btnCmpExportTable.BackColor = c;
                    btnCmpImportTable.BackColor = c;
                    btnCmpResourceTable.BackColor = c;
                    btnCmpRelocTable.BackColor = c;
                    // The colour is written back into CommonClass, so any later code that reads
                    // ButtonBackgroundColor uses the same colour.
                    CommonClass.ButtonBackgroundColor = c;

                    btnCompare.BackColor = Color.MediumAquamarine;
                    menuStrip1.BackColor = Color.Bisque;
                }

                // The info boxes are only filled in by CoreInitialize. Whether the user may edit
                // them follows the shared flag.
                tbFileMD5Value1.ReadOnly = CommonClass.bIsReadOnly;
                tbFileMD5Value2.ReadOnly = CommonClass.bIsReadOnly;
                tbFileName1.ReadOnly = CommonClass.bIsReadOnly;
                tbFileName2.ReadOnly = CommonClass.bIsReadOnly;
                tbFileSize1.ReadOnly = CommonClass.bIsReadOnly;
                tbFileSize2.ReadOnly = CommonClass.bIsReadOnly;

                // The designer gives the path boxes no text, so both names start empty. Until a
                // path is given, MakeSureInitialized refuses to initialize.
                g_FileName1 = tbFileFullPathName1.Text;
                g_FileName2 = tbFileFullPathName2.Text;

                // 设置日志输出
                ImportDllClass.SetLoggingEx();

                // 初始化图像
                CommonClass.g_Bitmap_Picture_Equal = MyResource.Picture_Equal;
                // These bitmaps are put in CommonClass for other code to use. CoreInitialize uses
                // the NoPicture one for a file that has no icon.
                CommonClass.g_Bitmap_Picture_NoPicture = MyResource.Picture_NoPicture;
                CommonClass.g_Bitmap_Picture_NotEqual = MyResource.Picture_NotEqual;

                // 初始化图标
                CommonClass.g_Icon_MainIcon = MyResource.MainIcon4;
                // The same resource serves as both the main and the child icon.
                CommonClass.g_Icon_ChildIcon = MyResource.MainIcon4;
                this.Icon = CommonClass.g_Icon_MainIcon;
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(null, "错误信息: \r\n" + Ex.Message, "在初始化时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// Returns 1 when both files are mapped and valid, and 0 when ValidatePeFiles rejects the
        /// pair; that check has already shown its own message. The order matters: the snapshot is
        /// stored before validation, so a mapped but invalid pair leaves non-zero map views. After
        /// that, MakeSureInitialized only revalidates. On a 0 result the info boxes and icons keep
        /// their previous contents. Any exception inside is rethrown as a new exception with a
        /// fixed message.
        /// </summary>
        private uint CoreInitialize(string strFileName1, string strFileName2)
        {
            try
            {
                // 初始化全局资源（包括原始文件和目标文件的映射）
                uint returnValue = ImportDllClass.InitializeGlobalResourceEx(strFileName1, strFileName2);

                // 获取已打开的文件信息
                IntPtr pstrOpenedFile = ImportDllClass.GetOpenedFileInformationEx();

                // PtrToStructure copies the native struct into a managed value. Later native
                // changes are seen only when the snapshot is fetched again.
                OPENED_FILE m_OpenedFile = (OPENED_FILE)Marshal.PtrToStructure(pstrOpenedFile, typeof(OPENED_FILE));
                GlobalResourceClass.g_OpenedFile = m_OpenedFile;

                // A file that could not be opened and mapped fails the initialization. The stored
                // snapshot then has a zero map view, so the next compare button initializes again.
                if (returnValue == 0)
                {
                    throw new Exception("InitializeGlobalResourceEx failed");
                }

                // Only the validity test separates a mapped pair from a usable one. The fields
                // below are filled in only after both files pass.
                returnValue = ValidatePeFiles();
                if (returnValue == 0)
                {
                    return returnValue;
                }

                // Exactly 32 bytes are read from each native MD5 pointer, the length of an MD5
                // digest written as hex digits. No terminator is searched for.
                byte[] md5_value1 = new byte[32];
                byte[] md5_value2 = new byte[32];

                Marshal.Copy(m_OpenedFile.pszMD5Value1, md5_value1, 0, 32);
                Marshal.Copy(m_OpenedFile.pszMD5Value2, md5_value2, 0, 32);
                // The bytes are decoded with Encoding.Default, so they are read as single-byte
                // characters in the system's default encoding.
                string strMd51 = Encoding.Default.GetString(md5_value1);
                string strMd52 = Encoding.Default.GetString(md5_value2);

                this.tbFileMD5Value1.Text = strMd51;
                this.tbFileMD5Value2.Text = strMd52;

                this.tbFileName1.Text = m_OpenedFile.szFileName1;
                this.tbFileName2.Text = m_OpenedFile.szFileName2;
                this.tbFileSize1.Text = m_OpenedFile.dwFileSize1.ToString() + " Bytes";
                this.tbFileSize2.Text = m_OpenedFile.dwFileSize2.ToString() + " Bytes";

                string strFn1 = GlobalResourceClass.g_OpenedFile.szFileName1;
                string strFn2 = GlobalResourceClass.g_OpenedFile.szFileName2;
                // The title suffix naming both files is stored in CommonClass.g_ExternTitle for
                // other code to read.
                string strExtern = string.Format(" [ 原始文件： \"{0}\"  VS  目标文件： \"{1}\"  ]", strFn1, strFn2);
                CommonClass.g_ExternTitle = strExtern;

                // Argument 1 selects the original file. A zero pointer means no icon buffer was
                // returned, and the placeholder image is shown instead.
                IntPtr pMy_Buffer = ImportDllClass.GetResourceIconBufferFirstEx(1);
                if (pMy_Buffer != IntPtr.Zero)
                {
                    MY_BUFFER m_Buffer = (MY_BUFFER)Marshal.PtrToStructure(pMy_Buffer, typeof(MY_BUFFER));
                    // dwSize is cast to int for both the array length and the copy count, so one
                    // buffer fixes both.
                    byte[] fileContent = new byte[(int)m_Buffer.dwSize];
                    Marshal.Copy(m_Buffer.pvBuffer, fileContent, 0, (int)m_Buffer.dwSize);
                    // The native buffer is released as soon as its bytes are copied into a managed
                    // array, before decoding can fail. The Image therefore never points into freed
                    // memory.
                    ImportDllClass.FreeMyBufferEx(pMy_Buffer);
                    // The MemoryStream is left open because an Image made by Image.FromStream
                    // needs its stream for as long as the image lives.
                    Stream streamPic = new MemoryStream(fileContent);

                    this.pbIcon1.SizeMode = PictureBoxSizeMode.StretchImage;
                    this.pbIcon1.Image = Image.FromStream(streamPic);
                }
                else
                {
                    this.pbIcon1.SizeMode = PictureBoxSizeMode.StretchImage;
                    this.pbIcon1.Image = CommonClass.g_Bitmap_Picture_NoPicture;
                }

                // Argument 2 selects the target file. The steps match those above, and the native
                // buffer is again freed right after the copy.
                pMy_Buffer = ImportDllClass.GetResourceIconBufferFirstEx(2);
                if (pMy_Buffer != IntPtr.Zero)
                {
                    MY_BUFFER m_Buffer = (MY_BUFFER)Marshal.PtrToStructure(pMy_Buffer, typeof(MY_BUFFER));
                    byte[] fileContent = new byte[(int)m_Buffer.dwSize];
                    Marshal.Copy(m_Buffer.pvBuffer, fileContent, 0, (int)m_Buffer.dwSize);
                    ImportDllClass.FreeMyBufferEx(pMy_Buffer);
                    Stream streamPic = new MemoryStream(fileContent);

                    this.pbIcon2.SizeMode = PictureBoxSizeMode.StretchImage;
                    this.pbIcon2.Image = Image.FromStream(streamPic);
                }
                else
                {
                    this.pbIcon2.SizeMode = PictureBoxSizeMode.StretchImage;
                    this.pbIcon2.Image = CommonClass.g_Bitmap_Picture_NoPicture;
                }

                // Success is reported only after both icons have been handled.
                return 1;
            }
            catch (Exception)
            {
                // The original exception is dropped here. Callers show only this fixed message.
                throw new Exception("Core initialize failed in function : CoreInitialize()");
            }
        }

        /// <summary>
        /// Puts the chosen path in the original-file box only. Native state is rebuilt when Compare
        /// or a part button runs next.
        /// </summary>
        private void btnOpenFile1_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dResult;

                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                dResult = openFileDialog1.ShowDialog();
                if (DialogResult.OK == dResult)
                {
                    this.tbFileFullPathName1.Text = openFileDialog1.FileName;
                }
                else if (DialogResult.Cancel == dResult)
                {
                    // Do nothing ...
                }
                else
                {
                    // Dialog results other than OK and Cancel are reported with the result's name.
                    System.Windows.Forms.MessageBox.Show(null, "错误信息：" + dResult.ToString(), "打开文件失败", MessageBoxButtons.OK);
                }

                // Set even when the dialog was cancelled, so the next check reinitializes anyway.
                bIsFileChanged = true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "在打开文件时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same as btnOpenFile1_Click, but for the target-file box.
        /// </summary>
        private void btnOpenFile2_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dResult;

                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                dResult = openFileDialog1.ShowDialog();
                if (DialogResult.OK == dResult)
                {
                    this.tbFileFullPathName2.Text = openFileDialog1.FileName;
                }
                else if (DialogResult.Cancel == dResult)
                {
                    // Do nothing ...
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(null, "错误信息：" + dResult.ToString(), "打开文件失败", MessageBoxButtons.OK);
                }

                bIsFileChanged = true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "在初始化时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starts a comparison from the text in the two path boxes. The call order is: free the old
        /// native resources if needed, store the names, then call CoreInitialize. Its return value
        /// is ignored, because a failed validation has already shown a message.
        /// </summary>
        private void btnCompare_Click(object sender, EventArgs e)
        {
            string strFileName1;
            string strFileName2;

            strFileName1 = this.tbFileFullPathName1.Text;
            strFileName2 = this.tbFileFullPathName2.Text;

            try
            {
                // Both paths are required. An empty box stops the comparison before any native
                // call is made.
                if (string.IsNullOrEmpty(strFileName1) || string.IsNullOrEmpty(strFileName2))
                {
                    System.Windows.Forms.MessageBox.Show(null, "目标文件不能为空", "错误", MessageBoxButtons.OK);
                    return;
                }

                // The stored names are empty until a drop or an earlier Compare sets them. On a
                // first Compare from the dialogs, no destroy call is made.
                if (!string.IsNullOrEmpty(g_FileName1) && !string.IsNullOrEmpty(g_FileName2))
                {
                    if (bIsFileChanged)
                    {
                        // The resources for the previous pair are released before a new pair is
                        // initialized. The flag is cleared only here.
                        ImportDllClass.DestroyGlobalResourceEx();
                        bIsFileChanged = false;
                    }
                }

                // The names are stored before initialization, so a later MakeSureInitialized
                // retries with these paths even if this attempt throws.
                g_FileName1 = strFileName1;
                g_FileName2 = strFileName2;

                // Core Initialize ...
                CoreInitialize(strFileName1, strFileName2);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "在初始化时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Forces the flag, so the compare path destroys and rebuilds the native state even when
        /// neither path changed.
        /// </summary>
        private void ToolStripMenuItem_Recompare_Click(object sender, EventArgs e)
        {
            bIsFileChanged = true;
            btnCompare_Click(sender, e);
        }

        /// <summary>
        /// Makes sure a valid pair is mapped, copies the DOS header comparison from native memory
        /// into GlobalResourceClass, then opens a new non-modal form. Each click opens another
        /// form.
        /// </summary>
        private void btnCmpDosHeader_Click(object sender, EventArgs e)
        {
            try
            {
                uint nRet = MakeSureInitialized();
                if (nRet == 0)
                {
                    return;
                }

                // Get 'CMP_DOS_HEADER' object ...
                IntPtr pstrCmp_Dos_Header = ImportDllClass.GetCmpImageDosHeaderEx();
                // The struct is stored before the form is created.
                GlobalResourceClass.g_CmpDosHeader = (CMP_DOS_HEADER)Marshal.PtrToStructure(pstrCmp_Dos_Header, typeof(CMP_DOS_HEADER));
                
                CmpDosHeaderForm CmpDosHeader_Form = new CmpDosHeaderForm();
                CmpDosHeader_Form.Show();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "程序未初始化", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the DOS header handler, using the DOS stub comparison and its form.
        /// </summary>
        private void btnCmpDosStub_Click(object sender, EventArgs e)
        {
            try
            {
                uint nRet = MakeSureInitialized();
                if (nRet == 0)
                {
                    return;
                }

                // Get 'CMP_DOS_STUB' object ...
                IntPtr pstrCmp_Dos_Stub = ImportDllClass.GetCmpImageDosStubEx();
                // The struct is copied into GlobalResourceClass.g_CmpDosStub before the form is
                // created.
                GlobalResourceClass.g_CmpDosStub = (CMP_DOS_STUB)Marshal.PtrToStructure(pstrCmp_Dos_Stub, typeof(CMP_DOS_STUB));
                
                CmpDosStubForm CmpDosStub_Form = new CmpDosStubForm();
                CmpDosStub_Form.Show();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "程序未初始化", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the same pattern for the NT header comparison.
        /// </summary>
        private void btnCmpNTHeader_Click(object sender, EventArgs e)
        {
            try
            {
                uint nRet = MakeSureInitialized();
                if (nRet == 0)
                {
                    return;
                }

                // Get 'CMP_NT_HEADER' object ...
                IntPtr pstrCmp_Nt_Header = ImportDllClass.GetCmpImageNtHeaderEx();
                GlobalResourceClass.g_CmpNtHeader = (CMP_NT_HEADER)Marshal.PtrToStructure(pstrCmp_Nt_Header, typeof(CMP_NT_HEADER));
                
                CmpNtHeaderForm CmpNtHeader_Form = new CmpNtHeaderForm();
                CmpNtHeader_Form.Show();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "程序未初始化", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the same pattern for the section table comparison.
        /// </summary>
        private void btnCmpSectionTable_Click(object sender, EventArgs e)
        {
            try
            {
                uint nRet = MakeSureInitialized();
                if (nRet == 0)
                {
                    return;
                }

                // Get 'CMP_SECTION_TABLE' object ...
                IntPtr pstrCmp_Section_Table = ImportDllClass.GetCmpImageSectionTableEx();
                GlobalResourceClass.g_CmpSectionTable = (CMP_SECTION_TABLE)Marshal.PtrToStructure(pstrCmp_Section_Table, typeof(CMP_SECTION_TABLE));

                CmpSectionTableForm CmpSectionTable_Form = new CmpSectionTableForm();
                CmpSectionTable_Form.Show();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "程序未初始化", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the same pattern for the import table comparison.
        /// </summary>
        private void btnCmpImportTable_Click(object sender, EventArgs e)
        {
            try
            {
                uint nRet = MakeSureInitialized();
                if (nRet == 0)
                {
                    return;
                }

                // Get 'CMP_IMPORT_TABLE' object ...
                IntPtr pstrCmp_Import_Table = ImportDllClass.GetCmpImageImportTableEx();
                GlobalResourceClass.g_CmpImportTable = (CMP_IMPORT_TABLE)Marshal.PtrToStructure(pstrCmp_Import_Table, typeof(CMP_IMPORT_TABLE));
                
                CmpImportTableForm CmpImportTable_Form = new CmpImportTableForm();
                CmpImportTable_Form.Show();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "程序未初始化", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the same pattern for the export table comparison.
        /// </summary>
        private void btnCmpExportTable_Click(object sender, EventArgs e)
        {
            try
            {
                uint nRet = MakeSureInitialized();
                if (nRet == 0)
                {
                    return;
                }

                // Get 'CMP_EXPORT_TABLE' object ...
                IntPtr pstrCmp_Export_Table = ImportDllClass.GetCmpImageExportTableEx();
                GlobalResourceClass.g_CmpExportTable = (CMP_EXPORT_TABLE)Marshal.PtrToStructure(pstrCmp_Export_Table, typeof(CMP_EXPORT_TABLE));

                CmpExportTableForm CmpExportTable_Form = new CmpExportTableForm();
                CmpExportTable_Form.Show();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "程序未初始化", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the same pattern for the resource table comparison.
        /// </summary>
        private void btnCmpResourceTable_Click(object sender, EventArgs e)
        {
            try
            {
                uint nRet = MakeSureInitialized();
                if (nRet == 0)
                {
                    return;
                }

                // Get 'CMP_RESOURCE_TABLE' object ...
                IntPtr pstrCmp_Resource_Table = ImportDllClass.GetCmpImageResourceTableEx();
                GlobalResourceClass.g_CmpResourceTable = (CMP_RESOURCE_TABLE)Marshal.PtrToStructure(pstrCmp_Resource_Table, typeof(CMP_RESOURCE_TABLE));
                
                CmpResourceTableForm CmpResourceTable_Form = new CmpResourceTableForm();
                CmpResourceTable_Form.Show();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "程序未初始化", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the same pattern for the relocation table comparison.
        /// </summary>
        private void btnCmpRelocTable_Click(object sender, EventArgs e)
        {
            try
            {
                uint nRet = MakeSureInitialized();
                if (nRet == 0)
                {
                    return;
                }

                // Get 'CMP_RELOCATION_TABLE' object ...
                IntPtr pstrCmp_Relocation_Table = ImportDllClass.GetCmpImageRelocationTableEx();
                GlobalResourceClass.g_CmpRelocationTable = (CMP_RELOCATION_TABLE)Marshal.PtrToStructure(pstrCmp_Relocation_Table, typeof(CMP_RELOCATION_TABLE));

                CmpRelocationTableForm CmpRelocTable_Form = new CmpRelocationTableForm();
                CmpRelocTable_Form.Show();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "程序未初始化", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows the Link effect only for file drops. Any other data gets None, so WinForms does
        /// not raise DragDrop for it.
        /// </summary>
        private void tbFileFullPathName1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Only the first of several dropped files is used. The drop sets both the box and the
        /// stored name right away, and flags the change so the next check reinitializes.
        /// </summary>
        private void tbFileFullPathName1_DragDrop(object sender, DragEventArgs e)
        {
            string[] s = (string[])e.Data.GetData(DataFormats.FileDrop);
            string strFile1 = s[0];

            this.tbFileFullPathName1.Text = strFile1;
            g_FileName1 = strFile1;

            bIsFileChanged = true;
        }

        /// <summary>
        /// A file dropped on the form itself fills both slots with the same path, so the file is
        /// compared with itself.
        /// </summary>
        private void WindowsPECompareTool_DragDrop(object sender, DragEventArgs e)
        {
            string[] s = (string[])e.Data.GetData(DataFormats.FileDrop);
            string strFile1 = s[0];

            this.tbFileFullPathName1.Text = strFile1;
            this.tbFileFullPathName2.Text = strFile1;

            g_FileName1 = strFile1;
            g_FileName2 = strFile1;

            bIsFileChanged = true;
        }

        private void WindowsPECompareTool_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Same as the original-file box drop, but for the target slot.
        /// </summary>
        private void tbFileFullPathName2_DragDrop(object sender, DragEventArgs e)
        {
            string[] s = (string[])e.Data.GetData(DataFormats.FileDrop);
            string strFile2 = s[0];

            this.tbFileFullPathName2.Text = strFile2;
            g_FileName2 = strFile2;

            bIsFileChanged = true;
        }

        /// <summary>
        /// Same file-drop filter as the original-file path box.
        /// </summary>
        private void tbFileFullPathName2_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Moves the window so the mouse keeps the offset it had at mouse down.
        /// Control.MousePosition is in screen coordinates, the same as Left and Top.
        /// </summary>
        private void WindowsPECompareTool_MouseMove(object sender, MouseEventArgs e)
        {
            if (bIsDrag)
            {
                int PickupedNewX = System.Windows.Forms.Control.MousePosition.X + OriginalOffsetToLeft;
                int PickupedNewY = System.Windows.Forms.Control.MousePosition.Y + OriginalOffsetToTop;
                this.Left = PickupedNewX;
                this.Top = PickupedNewY;
            }
        }

        /// <summary>
        /// Any mouse button starts a drag. The offsets are taken from the current screen position
        /// of the mouse.
        /// </summary>
        private void WindowsPECompareTool_MouseDown(object sender, MouseEventArgs e)
        {
            bIsDrag = true;
            
            OriginalX = System.Windows.Forms.Control.MousePosition.X;
            OriginalY = System.Windows.Forms.Control.MousePosition.Y;
            OriginalOffsetToLeft = this.Left - System.Windows.Forms.Control.MousePosition.X;
            OriginalOffsetToTop = this.Top - System.Windows.Forms.Control.MousePosition.Y;
        }

        /// <summary>
        /// Ends the drag and resets the stored positions to zero.
        /// </summary>
        private void WindowsPECompareTool_MouseUp(object sender, MouseEventArgs e)
        {
            bIsDrag = false;
            
            OriginalX = 0;
            OriginalY = 0;
            OriginalOffsetToLeft = 0;
            OriginalOffsetToTop = 0;
        }

        /// <summary>
        /// Returns 1 when both files are mapped and valid, and 0 otherwise. When nothing is mapped
        /// yet, or a file changed since, it runs the full CoreInitialize from the stored names.
        /// </summary>
        private uint MakeSureInitialized()
        {
            // Starts at 0, so missing names or an exception in CoreInitialize make the method
            // return 0.
            uint nRet = 0;

            IntPtr pstrMapView1 = GlobalResourceClass.g_OpenedFile.pvMapView1;
            IntPtr pstrMapView2 = GlobalResourceClass.g_OpenedFile.pvMapView2;

            // A zero map view for either file means the native side has not been initialized for
            // the current pair. A file dropped or chosen since the last initialization needs the
            // same, so that the forms show the new pair.
            if (bIsFileChanged || pstrMapView1 == IntPtr.Zero || pstrMapView2 == IntPtr.Zero)
            {
                // The check uses the stored names, not the text boxes. A path only typed into a
                // box is not seen here.
                if (string.IsNullOrEmpty(g_FileName1) || string.IsNullOrEmpty(g_FileName2))
                {
                    System.Windows.Forms.MessageBox.Show(null, "原始文件或目标文件不能为空", "错误", MessageBoxButtons.OK);
                    return nRet;
                }

                try
                {
                    nRet = CoreInitialize(g_FileName1, g_FileName2);
                }
                catch (Exception ex)
                {
                    // The exception is shown here, so callers see only the 0 result.
                    System.Windows.Forms.MessageBox.Show(null, "错误信息: \r\n" + ex.Message, "在初始化时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // The native state is already mapped, so only the validity checks run again, and
                // their warnings appear on every click.
                nRet = ValidatePeFiles();
            }

            return nRet;
        }

        /// <summary>
        /// Runs two checks in order: whether each file is a valid PE file, then whether it is
        /// 32-bit. Each check has three failure branches: file 1 only, file 2 only, or both. The
        /// matching branch shows one warning naming the stored path or paths and returns 0. The
        /// method returns 1 when none of the six branches match.
        /// </summary>
        private uint ValidatePeFiles()
        {
            uint isValideFile1 = ImportDllClass.IsValidPeFileEx(1);
            uint isValideFile2 = ImportDllClass.IsValidPeFileEx(2);

            if (isValideFile1 == 0 && 1 == isValideFile2)
            {
                string strNotValidePeFile1 = string.Format(@"{0}" + "\r\n" + "\r\n" + "不是合法的可执行文件！", g_FileName1);
                System.Windows.Forms.MessageBox.Show(null, strNotValidePeFile1, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 0;
            }

            if (1 == isValideFile1 && isValideFile2 == 0)
            {
                string strNotValidePeFile2 = string.Format(@"{0}" + "\r\n" + "\r\n" + "不是合法的可执行文件！", g_FileName2);
                System.Windows.Forms.MessageBox.Show(null, strNotValidePeFile2, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 0;
            }

            if (isValideFile1 == 0 && isValideFile2 == 0)
            {
                string strNotValidePeFiles = string.Format(@"{0}" + "\r\n"
                    + @"{1}" + "\r\n" + "\r\n" + " 都不是合法的可执行文件！", g_FileName1, g_FileName2);
                System.Windows.Forms.MessageBox.Show(null, strNotValidePeFiles, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 0;
            }

            // Reached only when neither file failed the first check. The same variables now hold
            // the 32-bit results. Example: both valid, with file 2 being 64-bit, gives (1, 0), so
            // the warning names g_FileName2 and the method returns 0.
            isValideFile1 = ImportDllClass.Is32BitApplicationEx(1);
            isValideFile2 = ImportDllClass.Is32BitApplicationEx(2);

            if (isValideFile1 == 0 && 1 == isValideFile2)
            {
                string strNotValidePeFile1 = string.Format(@"{0}" + "\r\n" + "\r\n" + "不是32位的可执行文件！" + "\r\n" + "本程序只能分析32位的应用程序！！", g_FileName1);
                System.Windows.Forms.MessageBox.Show(null, strNotValidePeFile1, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 0;
            }

            if (1 == isValideFile1 && isValideFile2 == 0)
            {
                string strNotValidePeFile2 = string.Format(@"{0}" + "\r\n" + "\r\n" + "不是32位的可执行文件！" + "\r\n" + "本程序只能分析32位的应用程序！！", g_FileName2);
                System.Windows.Forms.MessageBox.Show(null, strNotValidePeFile2, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 0;
            }

            if (isValideFile1 == 0 && isValideFile2 == 0)
            {
                string strNotValidePeFiles = string.Format(@"{0}" + "\r\n"
                    + @"{1}" + "\r\n" + "\r\n" + " 都不是32位的可执行文件！" + "\r\n" + "本程序只能分析32位的应用程序！！", g_FileName1, g_FileName2);
                System.Windows.Forms.MessageBox.Show(null, strNotValidePeFiles, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 0;
            }

            return 1;
        }


        /// <summary>
        /// Makes sure a valid pair is mapped first, so the report covers the current pair. A
        /// cancelled save dialog returns silently. GenerateReportEx returning 0 triggers an error
        /// message.
        /// </summary>
        private void ToolStripMenuItem_GenerateReport_Click(object sender, EventArgs e)
        {
            uint nRet = MakeSureInitialized();
            if (nRet == 0)
            {
                return;
            }

            DialogResult dResult;

            SaveFileDialog saveFileDlg = new SaveFileDialog();
            // The filter offers .txt first and then all files. The native side receives whichever
            // file name the dialog returns.
            saveFileDlg.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
            dResult = saveFileDlg.ShowDialog();
            
            if (DialogResult.OK != dResult)
            {
                return;
            }

            string strFile = saveFileDlg.FileName;
            
            // Generate report file ...
            nRet = ImportDllClass.GenerateReportEx(strFile);
            
            if (nRet == 0)
            {
                System.Windows.Forms.MessageBox.Show(null, "在生成报告时发生错误", "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The designer runs this every 1000 ms. The same value of 100 sets both the builder's
        /// capacity and the maximum length passed to the native call.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                int nMaxLen = 100;
                StringBuilder cTime = new StringBuilder(nMaxLen);
                ImportDllClass.GetTimeStringEx(cTime, nMaxLen);
                // Any exception is swallowed, so a failed call leaves the previous time text in
                // place.
                toolStripStatus_lbTime.Text = "当前时间：" + cTime.ToString();
            }
            catch (Exception)
            {
            }
        }

        private void ToolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Passes this window's desktop location and size to ConfigForm, then shows that form
        /// without blocking.
        /// </summary>
        private void ToolStripMenuItem_Config_Click(object sender, EventArgs e)
        {
            Point point = this.DesktopLocation;

            ConfigForm MyConfigForm = new ConfigForm(point, this.Width, this.Height);
            MyConfigForm.Show();
        }

        private void WindowsPECompareTool_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Holds designer components such as timer1. Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container only when called from Dispose(), not from a finalizer,
        /// then lets the base Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It turns on AllowDrop for both path boxes and the form itself, hooks
        /// every handler above, starts the timer at 1000 ms, and fixes the window border with a
        /// maximum size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbFileFullPathName1 = new System.Windows.Forms.TextBox();
            this.btnOpenFile1 = new System.Windows.Forms.Button();
            this.tbFileFullPathName2 = new System.Windows.Forms.TextBox();
            this.btnOpenFile2 = new System.Windows.Forms.Button();
            this.lbFile1 = new System.Windows.Forms.Label();
            this.lbFile2 = new System.Windows.Forms.Label();
            this.btnCompare = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbFileMD5Value1 = new System.Windows.Forms.TextBox();
            this.tbFileMD5Value2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbFileName1 = new System.Windows.Forms.TextBox();
            this.tbFileName2 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbFileSize1 = new System.Windows.Forms.TextBox();
            this.tbFileSize2 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCmpRelocTable = new System.Windows.Forms.Button();
            this.btnCmpResourceTable = new System.Windows.Forms.Button();
            this.btnCmpImportTable = new System.Windows.Forms.Button();
            this.btnCmpExportTable = new System.Windows.Forms.Button();
            this.btnCmpSectionTable = new System.Windows.Forms.Button();
            this.btnCmpNTHeader = new System.Windows.Forms.Button();
            this.btnCmpDosStub = new System.Windows.Forms.Button();
            this.btnCmpDosHeader = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.pbIcon1 = new System.Windows.Forms.PictureBox();
            this.pbIcon2 = new System.Windows.Forms.PictureBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ToolStripMenuItem_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Recompare = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Option = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Config = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_GenerateReport = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatus_lbTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatus_lbFillSpace = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatus_lbAuthorInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon2)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbFileFullPathName1
            // 
            this.tbFileFullPathName1.AllowDrop = true;
            this.tbFileFullPathName1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbFileFullPathName1.Location = new System.Drawing.Point(105, 43);
            this.tbFileFullPathName1.Name = "tbFileFullPathName1";
            this.tbFileFullPathName1.Size = new System.Drawing.Size(308, 26);
            this.tbFileFullPathName1.TabIndex = 0;
            this.tbFileFullPathName1.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbFileFullPathName1_DragDrop);
            this.tbFileFullPathName1.DragEnter += new System.Windows.Forms.DragEventHandler(this.tbFileFullPathName1_DragEnter);
            // 
            // btnOpenFile1
            // 
            this.btnOpenFile1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenFile1.Location = new System.Drawing.Point(419, 43);
            this.btnOpenFile1.Name = "btnOpenFile1";
            this.btnOpenFile1.Size = new System.Drawing.Size(113, 26);
            this.btnOpenFile1.TabIndex = 1;
            this.btnOpenFile1.Text = "打开文件";
            this.btnOpenFile1.UseVisualStyleBackColor = true;
            this.btnOpenFile1.Click += new System.EventHandler(this.btnOpenFile1_Click);
            // 
            // tbFileFullPathName2
            // 
            this.tbFileFullPathName2.AllowDrop = true;
            this.tbFileFullPathName2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbFileFullPathName2.Location = new System.Drawing.Point(105, 80);
            this.tbFileFullPathName2.Name = "tbFileFullPathName2";
            this.tbFileFullPathName2.Size = new System.Drawing.Size(308, 26);
            this.tbFileFullPathName2.TabIndex = 2;
            this.tbFileFullPathName2.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbFileFullPathName2_DragDrop);
            this.tbFileFullPathName2.DragEnter += new System.Windows.Forms.DragEventHandler(this.tbFileFullPathName2_DragEnter);
            // 
            // btnOpenFile2
            // 
            this.btnOpenFile2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenFile2.Location = new System.Drawing.Point(419, 80);
            this.btnOpenFile2.Name = "btnOpenFile2";
            this.btnOpenFile2.Size = new System.Drawing.Size(113, 26);
            this.btnOpenFile2.TabIndex = 3;
            this.btnOpenFile2.Text = "打开文件";
            this.btnOpenFile2.UseVisualStyleBackColor = true;
            this.btnOpenFile2.Click += new System.EventHandler(this.btnOpenFile2_Click);
            // 
            // lbFile1
            // 
            this.lbFile1.AutoSize = true;
            this.lbFile1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbFile1.Location = new System.Drawing.Point(12, 48);
            this.lbFile1.Name = "lbFile1";
            this.lbFile1.Size = new System.Drawing.Size(80, 16);
            this.lbFile1.TabIndex = 4;
            this.lbFile1.Text = "原始文件:";
            // 
            // lbFile2
            // 
            this.lbFile2.AutoSize = true;
            this.lbFile2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbFile2.Location = new System.Drawing.Point(11, 83);
            this.lbFile2.Name = "lbFile2";
            this.lbFile2.Size = new System.Drawing.Size(80, 16);
            this.lbFile2.TabIndex = 5;
            this.lbFile2.Text = "目标文件:";
            // 
            // btnCompare
            // 
            this.btnCompare.BackColor = System.Drawing.Color.Khaki;
            this.btnCompare.Font = new System.Drawing.Font("楷体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCompare.ForeColor = System.Drawing.Color.Blue;
            this.btnCompare.Location = new System.Drawing.Point(5, 290);
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.Size = new System.Drawing.Size(149, 42);
            this.btnCompare.TabIndex = 8;
            this.btnCompare.Text = "开始比较";
            this.btnCompare.UseVisualStyleBackColor = false;
            this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 172);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "MD5 值：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(274, 172);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "MD5 值：";
            // 
            // tbFileMD5Value1
            // 
            this.tbFileMD5Value1.Location = new System.Drawing.Point(71, 169);
            this.tbFileMD5Value1.Name = "tbFileMD5Value1";
            this.tbFileMD5Value1.Size = new System.Drawing.Size(157, 21);
            this.tbFileMD5Value1.TabIndex = 12;
            // 
            // tbFileMD5Value2
            // 
            this.tbFileMD5Value2.Location = new System.Drawing.Point(333, 169);
            this.tbFileMD5Value2.Name = "tbFileMD5Value2";
            this.tbFileMD5Value2.Size = new System.Drawing.Size(157, 21);
            this.tbFileMD5Value2.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 133);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 14;
            this.label3.Text = "程序名：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(274, 133);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 15;
            this.label4.Text = "程序名：";
            // 
            // tbFileName1
            // 
            this.tbFileName1.Location = new System.Drawing.Point(71, 130);
            this.tbFileName1.Name = "tbFileName1";
            this.tbFileName1.Size = new System.Drawing.Size(157, 21);
            this.tbFileName1.TabIndex = 16;
            // 
            // tbFileName2
            // 
            this.tbFileName2.Location = new System.Drawing.Point(333, 130);
            this.tbFileName2.Name = "tbFileName2";
            this.tbFileName2.Size = new System.Drawing.Size(157, 21);
            this.tbFileName2.TabIndex = 17;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 213);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 18;
            this.label5.Text = "大  小：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(274, 213);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 19;
            this.label6.Text = "大  小：";
            // 
            // tbFileSize1
            // 
            this.tbFileSize1.Location = new System.Drawing.Point(71, 210);
            this.tbFileSize1.Name = "tbFileSize1";
            this.tbFileSize1.Size = new System.Drawing.Size(157, 21);
            this.tbFileSize1.TabIndex = 20;
            // 
            // tbFileSize2
            // 
            this.tbFileSize2.Location = new System.Drawing.Point(333, 210);
            this.tbFileSize2.Name = "tbFileSize2";
            this.tbFileSize2.Size = new System.Drawing.Size(157, 21);
            this.tbFileSize2.TabIndex = 21;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Controls.Add(this.btnCmpRelocTable);
            this.panel1.Controls.Add(this.btnCmpResourceTable);
            this.panel1.Controls.Add(this.btnCmpImportTable);
            this.panel1.Controls.Add(this.btnCmpExportTable);
            this.panel1.Controls.Add(this.btnCmpSectionTable);
            this.panel1.Controls.Add(this.btnCmpNTHeader);
            this.panel1.Controls.Add(this.btnCmpDosStub);
            this.panel1.Controls.Add(this.btnCmpDosHeader);
            this.panel1.Controls.Add(this.btnCompare);
            this.panel1.Location = new System.Drawing.Point(547, 43);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(157, 340);
            this.panel1.TabIndex = 23;
            // 
            // btnCmpRelocTable
            // 
            this.btnCmpRelocTable.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnCmpRelocTable.Location = new System.Drawing.Point(4, 252);
            this.btnCmpRelocTable.Name = "btnCmpRelocTable";
            this.btnCmpRelocTable.Size = new System.Drawing.Size(151, 32);
            this.btnCmpRelocTable.TabIndex = 26;
            this.btnCmpRelocTable.Text = "比较重定位表";
            this.btnCmpRelocTable.UseVisualStyleBackColor = false;
            this.btnCmpRelocTable.Click += new System.EventHandler(this.btnCmpRelocTable_Click);
            // 
            // btnCmpResourceTable
            // 
            this.btnCmpResourceTable.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnCmpResourceTable.Location = new System.Drawing.Point(5, 217);
            this.btnCmpResourceTable.Name = "btnCmpResourceTable";
            this.btnCmpResourceTable.Size = new System.Drawing.Size(151, 32);
            this.btnCmpResourceTable.TabIndex = 26;
            this.btnCmpResourceTable.Text = "比较资源表";
            this.btnCmpResourceTable.UseVisualStyleBackColor = false;
            this.btnCmpResourceTable.Click += new System.EventHandler(this.btnCmpResourceTable_Click);
            // 
            // btnCmpImportTable
            // 
            this.btnCmpImportTable.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnCmpImportTable.Location = new System.Drawing.Point(4, 182);
            this.btnCmpImportTable.Name = "btnCmpImportTable";
            this.btnCmpImportTable.Size = new System.Drawing.Size(151, 32);
            this.btnCmpImportTable.TabIndex = 26;
            this.btnCmpImportTable.Text = "比较导入表";
            this.btnCmpImportTable.UseVisualStyleBackColor = false;
            this.btnCmpImportTable.Click += new System.EventHandler(this.btnCmpImportTable_Click);
            // 
            // btnCmpExportTable
            // 
            this.btnCmpExportTable.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnCmpExportTable.Location = new System.Drawing.Point(3, 146);
            this.btnCmpExportTable.Name = "btnCmpExportTable";
            this.btnCmpExportTable.Size = new System.Drawing.Size(151, 32);
            this.btnCmpExportTable.TabIndex = 26;
            this.btnCmpExportTable.Text = "比较导出表";
            this.btnCmpExportTable.UseVisualStyleBackColor = false;
            this.btnCmpExportTable.Click += new System.EventHandler(this.btnCmpExportTable_Click);
            // 
            // btnCmpSectionTable
            // 
            this.btnCmpSectionTable.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnCmpSectionTable.Location = new System.Drawing.Point(4, 110);
            this.btnCmpSectionTable.Name = "btnCmpSectionTable";
            this.btnCmpSectionTable.Size = new System.Drawing.Size(151, 32);
            this.btnCmpSectionTable.TabIndex = 26;
            this.btnCmpSectionTable.Text = "比较区块表";
            this.btnCmpSectionTable.UseVisualStyleBackColor = false;
            this.btnCmpSectionTable.Click += new System.EventHandler(this.btnCmpSectionTable_Click);
            // 
            // btnCmpNTHeader
            // 
            this.btnCmpNTHeader.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnCmpNTHeader.Location = new System.Drawing.Point(4, 75);
            this.btnCmpNTHeader.Name = "btnCmpNTHeader";
            this.btnCmpNTHeader.Size = new System.Drawing.Size(151, 32);
            this.btnCmpNTHeader.TabIndex = 25;
            this.btnCmpNTHeader.Text = "比较NT头";
            this.btnCmpNTHeader.UseVisualStyleBackColor = false;
            this.btnCmpNTHeader.Click += new System.EventHandler(this.btnCmpNTHeader_Click);
            // 
            // btnCmpDosStub
            // 
            this.btnCmpDosStub.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnCmpDosStub.Location = new System.Drawing.Point(3, 40);
            this.btnCmpDosStub.Name = "btnCmpDosStub";
            this.btnCmpDosStub.Size = new System.Drawing.Size(151, 32);
            this.btnCmpDosStub.TabIndex = 24;
            this.btnCmpDosStub.Text = "比较STUB头";
            this.btnCmpDosStub.UseVisualStyleBackColor = false;
            this.btnCmpDosStub.Click += new System.EventHandler(this.btnCmpDosStub_Click);
            // 
            // btnCmpDosHeader
            // 
            this.btnCmpDosHeader.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnCmpDosHeader.Location = new System.Drawing.Point(3, 5);
            this.btnCmpDosHeader.Name = "btnCmpDosHeader";
            this.btnCmpDosHeader.Size = new System.Drawing.Size(151, 32);
            this.btnCmpDosHeader.TabIndex = 23;
            this.btnCmpDosHeader.Text = "比较DOS头";
            this.btnCmpDosHeader.UseVisualStyleBackColor = false;
            this.btnCmpDosHeader.Click += new System.EventHandler(this.btnCmpDosHeader_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 254);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 18;
            this.label7.Text = "图  标：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(274, 256);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 18;
            this.label8.Text = "图  标：";
            // 
            // pbIcon1
            // 
            this.pbIcon1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pbIcon1.Location = new System.Drawing.Point(70, 260);
            this.pbIcon1.Name = "pbIcon1";
            this.pbIcon1.Size = new System.Drawing.Size(100, 100);
            this.pbIcon1.TabIndex = 24;
            this.pbIcon1.TabStop = false;
            // 
            // pbIcon2
            // 
            this.pbIcon2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pbIcon2.Location = new System.Drawing.Point(332, 260);
            this.pbIcon2.Name = "pbIcon2";
            this.pbIcon2.Size = new System.Drawing.Size(100, 100);
            this.pbIcon2.TabIndex = 24;
            this.pbIcon2.TabStop = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Menu,
            this.ToolStripMenuItem_Option,
            this.ToolStripMenuItem_GenerateReport});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(721, 25);
            this.menuStrip1.TabIndex = 25;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ToolStripMenuItem_Menu
            // 
            this.ToolStripMenuItem_Menu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Recompare,
            this.ToolStripMenuItem_Exit});
            this.ToolStripMenuItem_Menu.Name = "ToolStripMenuItem_Menu";
            this.ToolStripMenuItem_Menu.Size = new System.Drawing.Size(44, 21);
            this.ToolStripMenuItem_Menu.Text = "菜单";
            // 
            // ToolStripMenuItem_Recompare
            // 
            this.ToolStripMenuItem_Recompare.Name = "ToolStripMenuItem_Recompare";
            this.ToolStripMenuItem_Recompare.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItem_Recompare.Text = "重新比较";
            this.ToolStripMenuItem_Recompare.Click += new System.EventHandler(this.ToolStripMenuItem_Recompare_Click);
            // 
            // ToolStripMenuItem_Exit
            // 
            this.ToolStripMenuItem_Exit.Name = "ToolStripMenuItem_Exit";
            this.ToolStripMenuItem_Exit.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItem_Exit.Text = "退出";
            this.ToolStripMenuItem_Exit.Click += new System.EventHandler(this.ToolStripMenuItem_Exit_Click);
            // 
            // ToolStripMenuItem_Option
            // 
            this.ToolStripMenuItem_Option.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Config});
            this.ToolStripMenuItem_Option.Name = "ToolStripMenuItem_Option";
            this.ToolStripMenuItem_Option.Size = new System.Drawing.Size(44, 21);
            this.ToolStripMenuItem_Option.Text = "选项";
            // 
            // ToolStripMenuItem_Config
            // 
            this.ToolStripMenuItem_Config.Name = "ToolStripMenuItem_Config";
            this.ToolStripMenuItem_Config.Size = new System.Drawing.Size(124, 22);
            this.ToolStripMenuItem_Config.Text = "配置信息";
            this.ToolStripMenuItem_Config.Click += new System.EventHandler(this.ToolStripMenuItem_Config_Click);
            // 
            // ToolStripMenuItem_GenerateReport
            // 
            this.ToolStripMenuItem_GenerateReport.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ToolStripMenuItem_GenerateReport.Name = "ToolStripMenuItem_GenerateReport";
            this.ToolStripMenuItem_GenerateReport.Size = new System.Drawing.Size(68, 21);
            this.ToolStripMenuItem_GenerateReport.Text = "生成报告";
            this.ToolStripMenuItem_GenerateReport.Click += new System.EventHandler(this.ToolStripMenuItem_GenerateReport_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatus_lbTime,
            this.toolStripStatus_lbFillSpace,
            this.toolStripStatus_lbAuthorInfo});
            this.statusStrip1.Location = new System.Drawing.Point(0, 387);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(721, 22);
            this.statusStrip1.TabIndex = 26;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatus_lbTime
            // 
            this.toolStripStatus_lbTime.Name = "toolStripStatus_lbTime";
            this.toolStripStatus_lbTime.Size = new System.Drawing.Size(44, 17);
            this.toolStripStatus_lbTime.Text = "时间：";
            // 
            // toolStripStatus_lbFillSpace
            // 
            this.toolStripStatus_lbFillSpace.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatus_lbFillSpace.Name = "toolStripStatus_lbFillSpace";
            this.toolStripStatus_lbFillSpace.Size = new System.Drawing.Size(630, 17);
            this.toolStripStatus_lbFillSpace.Spring = true;
            // 
            // toolStripStatus_lbAuthorInfo
            // 
            this.toolStripStatus_lbAuthorInfo.Name = "toolStripStatus_lbAuthorInfo";
            this.toolStripStatus_lbAuthorInfo.Size = new System.Drawing.Size(32, 17);
            this.toolStripStatus_lbAuthorInfo.Text = "作者";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // WindowsPECompareTool
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(721, 409);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pbIcon2);
            this.Controls.Add(this.pbIcon1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tbFileSize2);
            this.Controls.Add(this.tbFileSize1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbFileName2);
            this.Controls.Add(this.tbFileName1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbFileMD5Value2);
            this.Controls.Add(this.tbFileMD5Value1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbFile2);
            this.Controls.Add(this.lbFile1);
            this.Controls.Add(this.btnOpenFile2);
            this.Controls.Add(this.tbFileFullPathName2);
            this.Controls.Add(this.btnOpenFile1);
            this.Controls.Add(this.tbFileFullPathName1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximumSize = new System.Drawing.Size(737, 448);
            this.Name = "WindowsPECompareTool";
            this.Text = "Winodws 可执行文件(PE)比较工具设计";
            this.Load += new System.EventHandler(this.WindowsPECompareTool_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.WindowsPECompareTool_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.WindowsPECompareTool_DragEnter);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.WindowsPECompareTool_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.WindowsPECompareTool_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.WindowsPECompareTool_MouseUp);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon2)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox tbFileFullPathName1;
        private System.Windows.Forms.Button btnOpenFile1;
        private System.Windows.Forms.TextBox tbFileFullPathName2;
        private System.Windows.Forms.Button btnOpenFile2;
        private System.Windows.Forms.Label lbFile1;
        private System.Windows.Forms.Label lbFile2;
        private System.Windows.Forms.Button btnCompare;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Filled from the 32 native MD5 bytes in CoreInitialize.
        /// </summary>
        private System.Windows.Forms.TextBox tbFileMD5Value1;
        private System.Windows.Forms.TextBox tbFileMD5Value2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbFileName1;
        private System.Windows.Forms.TextBox tbFileName2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbFileSize1;
        private System.Windows.Forms.TextBox tbFileSize2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCmpDosHeader;
        private System.Windows.Forms.Button btnCmpDosStub;
        private System.Windows.Forms.Button btnCmpNTHeader;
        private System.Windows.Forms.Button btnCmpSectionTable;
        private System.Windows.Forms.Button btnCmpRelocTable;
        private System.Windows.Forms.Button btnCmpResourceTable;
        private System.Windows.Forms.Button btnCmpImportTable;
        private System.Windows.Forms.Button btnCmpExportTable;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Shows the decoded first icon of the original file, or the placeholder image, stretched
        /// to the box.
        /// </summary>
        private System.Windows.Forms.PictureBox pbIcon1;
        private System.Windows.Forms.PictureBox pbIcon2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Menu;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Exit;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Option;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Config;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus_lbFillSpace;
        /// <summary>
        /// Drives timer1_Tick, which refreshes the time label in the status strip.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_GenerateReport;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Recompare;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus_lbTime;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus_lbAuthorInfo;
    }
}
