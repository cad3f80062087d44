/*
 * Shows side-by-side hex dumps of resource data fetched through native export calls for two files:
 * the source side (flag 1) and the target side (flag 2). The user can save either dump as text or
 * write out every icon of either file. The constructor styles the controls from shared CommonClass
 * settings and then calls CoreInitialize, which fills both dump boxes and both size boxes. The
 * g_ShowAll field chooses between the first icon's data (0) and the whole resource table (1). The
 * two Option1 menu handlers flip it, clear the boxes and call CoreInitialize again. The save
 * handlers write only what the text boxes currently hold.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using BiShe.ImportDll;
using BiShe.Common;

namespace BiShe
{
    /// <summary>
    /// 目的：比较资源表
    /// </summary>
    public partial class CmpResourceTableForm : Form
    {
        /// <summary>
        /// Display mode read by CoreInitialize and switched by the menu handlers: 0 dumps the first
        /// icon's data and 1 dumps the whole resource table. It starts at 0, so the form opens in
        /// first-icon mode, matching the menu label set in the constructor.
        /// </summary>
        private int g_ShowAll = 0;

        #region
        public CmpResourceTableForm()
        {
            InitializeComponent();

            this.menuStrip1.BackColor = CommonClass.MenuBackgroundColor;
            this.statusStrip1.BackColor = Color.DarkGray;
            this.toolStripStatus_lbText.Text = CommonClass.g_ExternTitle;
            this.ToolStripMenuItem_Mark.Text = "当前资源为：第一个图标资源";
            this.Icon = CommonClass.g_Icon_ChildIcon;
            // All four text boxes take their editability from one shared flag, so when they are
            // editable the save handlers write whatever the user typed, not only the fetched dump.
            this.tbCmpResource_Data2.ReadOnly = CommonClass.bIsReadOnly;
            this.tbIconResourceSize2.ReadOnly = CommonClass.bIsReadOnly;
            this.tbCmpResource_Data1.ReadOnly = CommonClass.bIsReadOnly;
            this.tbIconResourceSize1.ReadOnly = CommonClass.bIsReadOnly;

            // Runs after InitializeComponent because it writes into the text boxes created there.
            this.CoreInitialize();
        }
        private void CoreInitialize()
        {
            // 原始文件
            //导出资源表的数据
            uint dwFlags = 1u;
            // One try covers both files, so an exception while reading the source data skips the
            // target side entirely and leaves its boxes as they were.
            try
            {
                int dwSize = 0;

                // Starts with the no-icon message, and each branch clears it only after the native
                // call returns a non-zero pointer. On a zero pointer the box keeps the message and
                // the size box shows 0 Bytes, since dwSize stays 0.
                StringBuilder sbHex = new StringBuilder("没有图标资源！");
                int length = 0;
                IntPtr fileBuffer = IntPtr.Zero;//图标数据
                IntPtr pAllResouceTable = IntPtr.Zero;//整个资源表数据
                IntPtr pTheFirstData = IntPtr.Zero;//第一个图标数据

                if (g_ShowAll == 0)
                {
                    // Flag 1 selects the source file in the native calls; the target side below
                    // passes 2.
                    fileBuffer = ImportDllClass.GetResourceIconDataDefaultEx(dwFlags);
                    if (fileBuffer != IntPtr.Zero)
                    {
                        RESOURCE_ICON IconData = (RESOURCE_ICON)Marshal.PtrToStructure(fileBuffer, typeof(RESOURCE_ICON));
                        // The icon bytes are read starting IntPtr.Size bytes before the end of
                        // RESOURCE_ICON, so its last pointer field is where the data begins. For
                        // example, with the struct 24 bytes long and 8-byte pointers, the dump
                        // starts at offset 16.
                        int pos = Marshal.SizeOf(IconData) - IntPtr.Size;
                        pTheFirstData = fileBuffer + pos;
                        dwSize = (int)IconData.dwIconSize;
                        sbHex.Clear();
                    }
                }
                else
                {
                    // In table mode the native call returns a MY_BUFFER header whose pvBuffer
                    // points at the data and whose dwSize gives its length. If pvBuffer is zero
                    // the placeholder is already cleared, so the box ends up empty while the size
                    // box still shows dwSize.
                    pAllResouceTable = ImportDllClass.GetAllResourceTableEx(dwFlags);
                    if (pAllResouceTable != IntPtr.Zero)
                    {
                        MY_BUFFER AllResourceTableData = (MY_BUFFER)Marshal.PtrToStructure(pAllResouceTable, typeof(MY_BUFFER));
                        dwSize = (int)AllResourceTableData.dwSize;
                        pTheFirstData = AllResourceTableData.pvBuffer;
                        sbHex.Clear();
                    }
                }

                if (pTheFirstData != IntPtr.Zero)
                {
                    // Reads exactly the byte count reported by the native structure and turns each
                    // byte into two upper-case hex digits plus a space. An extra space after every
                    // 8th byte splits each 16-byte group into halves. For 17 bytes 0A through 1A
                    // the text reads 0A ... 11, a double gap, 12 ... 19, then 1A. No line breaks
                    // are added, so any rows come from the multiline box wrapping the text.
                    for (int i = 0; i < dwSize; i += 1)
                    {
                        byte bOneByteData = Marshal.ReadByte(pTheFirstData, i);
                        string sFormat = String.Format("{0:X2} ", bOneByteData);
                        sbHex.Append(sFormat);

                        if ((i + 1) % 8 == 0)
                        {
                            sbHex.Append(" ");
                        }
                        if ((i + 1) % 16 == 0)
                        {
                            // Removes the separator just added for this same byte, because an
                            // index divisible by 16 is also divisible by 8, so a 16-byte group
                            // ends with a single space.
                            sbHex.Remove(sbHex.Length - 1, 1);
                        }
                    }
                }
                this.tbCmpResource_Data1.Text = sbHex.ToString();
                // Reports the byte count used for the dump, or 0 when nothing was found.
                string source_size = String.Format("{0} Bytes", dwSize);
                this.tbIconResourceSize1.Text = source_size;

                // 目标文件
                //导出资源表的数据
                dwFlags = 2u;
                // Target side: the same steps as above with flag 2, writing to the second pair of
                // boxes, with length taking the role dwSize had.
                length = 0;

                StringBuilder sbHex2 = new StringBuilder("没有图标资源！");
                fileBuffer = IntPtr.Zero;//图标数据
                pAllResouceTable = IntPtr.Zero;//整个资源表数据
                pTheFirstData = IntPtr.Zero;//第一个图标数据

                if (g_ShowAll == 0)
                {
                    fileBuffer = ImportDllClass.GetResourceIconDataDefaultEx(dwFlags);
                    if (fileBuffer != IntPtr.Zero)
                    {
                        RESOURCE_ICON IconData = (RESOURCE_ICON)Marshal.PtrToStructure(fileBuffer, typeof(RESOURCE_ICON));
                        int pos = Marshal.SizeOf(IconData) - IntPtr.Size;
                        pTheFirstData = fileBuffer + pos;
                        length = (int)IconData.dwIconSize;
                        sbHex2.Clear();
                    }
                }
                else
                {
                    pAllResouceTable = ImportDllClass.GetAllResourceTableEx(dwFlags);
                    if (pAllResouceTable != IntPtr.Zero)
                    {
                        MY_BUFFER AllResourceTableData = (MY_BUFFER)Marshal.PtrToStructure(pAllResouceTable, typeof(MY_BUFFER));
                        length = (int)AllResourceTableData.dwSize;
                        pTheFirstData = AllResourceTableData.pvBuffer;
                        sbHex2.Clear();
                    }
                }

                if (pTheFirstData != IntPtr.Zero)
                {
                    for (int i = 0; i < length; i += 1)
                    {
                        byte bOneByteData = Marshal.ReadByte(pTheFirstData, i);
                        string sFormat = String.Format("{0:X2} ", bOneByteData);
                        sbHex2.Append(sFormat);

                        if ((i + 1) % 8 == 0)
                        {
                            sbHex2.Append(" ");
                        }
                        if ((i + 1) % 16 == 0)
                        {
                            sbHex2.Remove(sbHex2.Length - 1, 1);
                        }
                    }
                }
                this.tbCmpResource_Data2.Text = sbHex2.ToString();
                string destination_size= String.Format("{0} Bytes", length);
                this.tbIconResourceSize2.Text = destination_size;
            }
            catch (Exception ex)
            {
                // Shows only the exception message; whatever was written into the boxes before the
                // failure stays there.
                MessageBox.Show(null, "错误信息：" + ex.Message, "提取资源数据时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //退出
        private void ToolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //保存原始PE文件的所有图标资源
        private void ToolStripMenuItem_SaveAllIcon1_Click(object sender, EventArgs e)
        {
            string sSaveDir = "";
            uint dwFlags = 1u;
            uint bRet = 0;

            DialogResult ret = DialogResult.Cancel;
            FolderBrowserDialog fileDlg = new FolderBrowserDialog();
            // Nothing is saved unless the user confirms a folder.
            ret = fileDlg.ShowDialog();
            if (DialogResult.OK == ret)
            {
                sSaveDir = fileDlg.SelectedPath;
                // 调用DLL的导出函数，导出文件所有图标资源，保存在不同的ico文件中
                bRet = ImportDllClass.SaveResourceIconAllEx(sSaveDir, dwFlags);
                // The code treats a return of 0 as failure and any other value as success.
                if (bRet == 0)
                {
                    MessageBox.Show(null, "保存图标文件失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    MessageBox.Show(null, "保存图标文件成功！", "提示", MessageBoxButtons.OK);
                }
            }
        }
        //保存目标文件的所有图标资源
        private void ToolStripMenuItem_SaveAllIcon2_Click(object sender, EventArgs e)
        {
            string sSaveDir = "";
            uint dwFlags = 2u;
            uint bRet = 0;

            DialogResult ret = DialogResult.Cancel;
            FolderBrowserDialog fileDlg = new FolderBrowserDialog();
            ret = fileDlg.ShowDialog();
            if (DialogResult.OK == ret)
            {
                sSaveDir = fileDlg.SelectedPath;
                // 调用DLL的导出函数，导出文件所有图标资源，保存在不同的ico文件中
                bRet = ImportDllClass.SaveResourceIconAllEx(sSaveDir, dwFlags);
                // Same as the source handler except that flag 2 picks the target file.
                if (bRet == 0)
                {
                    MessageBox.Show(null, "保存图标文件失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    MessageBox.Show(null, "保存图标文件成功！", "提示", MessageBoxButtons.OK);
                }
            }
        }
        //获取整个资源表的数据
        private void ToolStripMenuItem_GetAllRes_Click(object sender, EventArgs e)
        {
            // Already in whole-table mode, so returning early avoids a second native fetch and
            // redraw.
            if (g_ShowAll == 1)
            {
                return;
            }

            // Both boxes are cleared before the reload, so a failure part way through leaves no
            // previous-mode dump in a box the reload never reached.
            this.tbCmpResource_Data1.Text = "";
            this.tbCmpResource_Data2.Text = "";
            this.ToolStripMenuItem_Mark.Text = "当前资源为：整个资源表";
            // The mode must be set before CoreInitialize, which reads it to pick the native call.
            g_ShowAll = 1;
            this.CoreInitialize();
        }
        //仅获取第一个图标的数据
        private void ToolStripMenuItem_GetTheFirstIcon_Click(object sender, EventArgs e)
        {
            // Mirror of the whole-table handler: it does nothing when already in first-icon mode.
            if (g_ShowAll == 0)
            {
                return;
            }

            this.tbCmpResource_Data1.Text = "";
            this.tbCmpResource_Data2.Text = "";
            this.ToolStripMenuItem_Mark.Text = "当前资源为：第一个图标的资源";
            g_ShowAll = 0;
            this.CoreInitialize();
        }
        //保存原始资源表的数据
        private void ToolStripMenuItem_SaveSource_Click(object sender, EventArgs e)
        {
            try
            {
                string sSaveFilePath;
                StringBuilder sbSaveFilePath = new StringBuilder("null");
                DialogResult ret = DialogResult.Cancel;
                SaveFileDialog fileDlg = new SaveFileDialog();
                // The filter offers .txt or any extension; the content saved is the box's hex
                // text, not the raw bytes.
                fileDlg.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
                ret = fileDlg.ShowDialog();
                if (DialogResult.OK != ret)
                {
                    return;
                }
                sSaveFilePath = fileDlg.FileName;
                sbSaveFilePath.Clear();
                // WriteAllText replaces any existing file at the chosen path, and I/O errors fall
                // to the catch below.
                File.WriteAllText(sSaveFilePath, tbCmpResource_Data1.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(null, "错误信息: " + "\r\n" + ex.Message, "在保存资源表数据时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //保存目标文件资源表的数据
        private void ToolStripMenuItem_SaveDestination_Click(object sender, EventArgs e)
        {
            try
            {
                string sSaveFilePath;
                StringBuilder sbSaveFilePath = new StringBuilder("null");
                DialogResult ret = DialogResult.Cancel;
                SaveFileDialog fileDlg = new SaveFileDialog();
                fileDlg.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
                ret = fileDlg.ShowDialog();
                if (DialogResult.OK != ret)
                {
                    return;
                }
                sSaveFilePath = fileDlg.FileName;
                sbSaveFilePath.Clear();
                // Saves the target side's box; otherwise identical to the source handler.
                File.WriteAllText(sSaveFilePath, tbCmpResource_Data2.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(null, "错误信息: " + "\r\n" + ex.Message, "在保存资源表数据时发生错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
