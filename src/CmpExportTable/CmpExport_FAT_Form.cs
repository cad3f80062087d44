using System;
using System.Runtime.InteropServices;
using BiShe.Common;

namespace BiShe.CmpExportTable
{
    /// <summary>
    /// 比较导出函数地址表(FAT)
    /// </summary>
    public class CmpExport_FAT_Form : CmpExport_BaseForm
    {
        public CmpExport_FAT_Form()
        {
            this.Text = "比较导出函数地址表(FAT)";
            strOutputErrorTitle = "在保存导出函数地址表时发生错误";
            CoreInitialize();
        }

        protected override string[] GetValueStrings(SPECIAL_EXPORT_DIRECTORY special)
        {
            int nCount = TableCount(special.pFunctionAddressTable);
            string[] values = new string[nCount];
            for (int i = 0; i < nCount; i++)
            {
                values[i] = string.Format("0x{0:X8}", Marshal.ReadInt32(TableStart(special.pFunctionAddressTable) + 4 * i));
            }
            return values;
        }
    }
}
