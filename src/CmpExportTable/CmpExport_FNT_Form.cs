/*
 * Shows the export name address table, where each row is one 4-byte address read by
 * ReadAddressRows. Text is set before CoreInitialize because the block title is taken from it.
 */
using System;
using BiShe.Common;

namespace BiShe.CmpExportTable
{
    /// <summary>
    /// 比较导出函数的名字地址表(FNT)
    /// </summary>
    public class CmpExport_FNT_Form : CmpExport_BaseForm
    {
        public CmpExport_FNT_Form()
        {
            this.Text = "比较导出函数的名字地址表(FNT)";
            strOutputErrorTitle = "在保存导出函数的名字地址表时发生错误";
            CoreInitialize();
        }

        protected override string[] GetValueStrings(SPECIAL_EXPORT_DIRECTORY special)
        {
            return ReadAddressRows(special.pNameAddressTable);
        }
    }
}
