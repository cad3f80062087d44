/*
 * Shows, for each exported function, the first code bytes stored in the partial code table, as
 * hex.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using BiShe.Common;

namespace BiShe.CmpExportTable
{
    /// <summary>
    /// 比较导出函数体的前20字节
    /// </summary>
    public class CmpExport_FunctionPartialCode_Form : CmpExport_BaseForm
    {
        public CmpExport_FunctionPartialCode_Form()
        {
            this.Text = "比较导出函数体的前20字节";
            strOutputErrorTitle = "在保存导出函数体的前20字节时发生错误";
            CoreInitialize();
        }

        protected override string[] GetValueStrings(SPECIAL_EXPORT_DIRECTORY special)
        {
            // The header is marshalled only to read dwFunctionCount and its own size.
            EXPORT_FUNCTION_PARTIAL_CODE_TABLE table = (EXPORT_FUNCTION_PARTIAL_CODE_TABLE)Marshal.PtrToStructure(special.pPartialCodeTable, typeof(EXPORT_FUNCTION_PARTIAL_CODE_TABLE));
            // FUNCTION_PARTIAL_CODE 数组从最后一个指针成员处开始
            IntPtr pStart = special.pPartialCodeTable + Marshal.SizeOf(table) - IntPtr.Size;
            // Entries are read at a stride equal to the marshalled size of FUNCTION_PARTIAL_CODE,
            // so entry i starts nSize·i bytes past pStart.
            int nSize = Marshal.SizeOf(typeof(FUNCTION_PARTIAL_CODE));
            string[] values = new string[table.dwFunctionCount];
            for (int i = 0; i < values.Length; i++)
            {
                FUNCTION_PARTIAL_CODE code = (FUNCTION_PARTIAL_CODE)Marshal.PtrToStructure(pStart + nSize * i, typeof(FUNCTION_PARTIAL_CODE));
                StringBuilder sb = new StringBuilder();
                // Only dwPartialCodeSize bytes are printed, and each one is followed by a space.
                // TrimEnd then removes the last space, and a size of 0 gives an empty row.
                for (int j = 0; j < code.dwPartialCodeSize; j++)
                {
                    sb.AppendFormat("{0:X2} ", code.PartialCode[j]);
                }
                values[i] = sb.ToString().TrimEnd();
            }
            return values;
        }
    }
}
