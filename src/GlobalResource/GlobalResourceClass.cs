/*
 * Keeps process-wide state in public static fields: the opened-file record, plus one comparison
 * record for each part of the PE image from the DOS header to the relocation table. Any code in
 * the program can read or overwrite these fields, and no locking guards them.
 */
using BiShe.Common;

namespace BiShe.GlobalResource
{
    public static class GlobalResourceClass
    {
        #region 全局变量
        # region 打开文件

        /// <summary>
        /// These fields are structs, so each starts zeroed, and reading one gives an independent
        /// copy. A change to that copy does not reach the global until it is assigned back.
        /// </summary>
        public static OPENED_FILE g_OpenedFile;                     // 打开的文件
        #endregion
        # region 文件头

        public static CMP_DOS_HEADER                   g_CmpDosHeader;                   // 文件比较时 DOS 头
         
        public static CMP_DOS_STUB                     g_CmpDosStub;                     // 文件比较时 DOS 存根
         
        public static CMP_FILE_HEADER                  g_CmpFileHeader;                  // 文件比较时 PE 文件头
         
        public static CMP_OPTIONAL_HEADER              g_CmpOptionalHeader;              // 文件比较时 PE 的可选头
         
        public static CMP_DATA_DIRECTORY               g_CmpDataDirectory;               // 文件比较时可选头的数据目录
         
        public static CMP_NT_HEADER                    g_CmpNtHeader;                    // 文件比较时 PE 头
         
        public static CMP_SECTION_TABLE                g_CmpSectionTable;                // 文件比较时节表
        #endregion

        # region 导入表
         
        public static CMP_IMPORT_TABLE                 g_CmpImportTable;                 // 文件比较时导入表
        #endregion
        
        # region 导出表
         
        public static CMP_EXPORT_TABLE                 g_CmpExportTable;                 // 文件比较时导出表
        #endregion

        # region 资源表
         
        public static CMP_RESOURCE_TABLE               g_CmpResourceTable;               // 比较时资源表
        #endregion
        
        # region 重定位表
         
        public static CMP_RELOCATION_TABLE             g_CmpRelocationTable;             // 比较时重定位表
        #endregion
        #endregion
    }
}
