/*
 * Lists the exported names of the comparison's PE export directory, one string per entry of the
 * name/ordinal table, for the shared export-comparison form to show. GetValueStrings walks the
 * table by index, marshals each fixed-size entry, and adds the directory's Base to the stored
 * ordinal before formatting.
 */
using System;
using System.Runtime.InteropServices;
using BiShe.Common;

namespace BiShe.CmpExportTable
{
    /// <summary>
    /// 比较导出函数的序号/名字表：序号为名字序号表中的值加上 Base
    /// </summary>
    public class CmpExport_OrdinalName_Form : CmpExport_BaseForm
    {
        public CmpExport_OrdinalName_Form()
        {
            this.Text = "比较导出函数的序号/名字表(Ordinals/Name)";
            strOutputErrorTitle = "在保存导出函数的序号/名字表时发生错误";
            CoreInitialize();
        }

        protected override string[] GetValueStrings(SPECIAL_EXPORT_DIRECTORY special)
        {
            int nCount = TableCount(special.pNameStringTable);
            string[] values = new string[nCount];
            for (int i = 0; i < nCount; i++)
            {
                // 每个 EXPORT_FUNCTION_NAME 占 202 字节
                EXPORT_FUNCTION_NAME name = (EXPORT_FUNCTION_NAME)Marshal.PtrToStructure(TableStart(special.pNameStringTable) + 202 * i, typeof(EXPORT_FUNCTION_NAME));
                // The shown ordinal is the stored ordinal plus Base. For example, a stored 3 with
                // Base 1 gives "0x0004 " and then the name; X4 pads to four hex digits, and larger
                // values simply take more digits.
                values[i] = string.Format("0x{0:X4} {1}", name.wNameOrdinal + special.ExportDirectory.Base, name.chName);
            }
            return values;
        }
    }
}
