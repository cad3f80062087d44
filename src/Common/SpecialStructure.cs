/*
 * Mirrors the records this program shares with its native library: a pair of opened files, and for
 * imports, exports, sections, relocations and resources a set of count, total-size and pointer
 * fields describing data held in native memory. Fields ending in 1 and 2 hold the same item for
 * the first and the second file. Pointers are IntPtr, so sizes and offsets change with process
 * bitness and must match the native build loaded beside them. CMP_RESOURCE_TABLE alone fixes
 * explicit offsets; the rest use sequential layout.
 */
using System;
using System.Runtime.InteropServices;

namespace BiShe.Common
{
    #region 专用数据结构

    #region 打开文件
     
    /// <summary>
    /// Handles, views and MD5 pointers are stored as IntPtr values, so nothing is released when
    /// this struct is copied or discarded. The UInt32 sizes top out at 4,294,967,295 bytes.
    /// </summary>
    public struct OPENED_FILE
    {
        public IntPtr hFile1;
        public IntPtr hFile2;
         
        public IntPtr hFileMap1;
         
        public IntPtr hFileMap2;
         
        public IntPtr pvMapView1;
         
        public IntPtr pvMapView2;
         
        public UInt32 dwFileSize1;
         
        public UInt32 dwFileSize2;
         
        public IntPtr pszMD5Value1;
         
        public IntPtr pszMD5Value2;

        /// <summary>
        /// Each ByValTStr field is an inline buffer of 260 characters, the Windows MAX_PATH length.
        /// A longer path is cut short when marshaled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szFileName1;
         
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szFileName2;
         
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szFilePath1;
         
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szFilePath2;
         
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szFileFullName1;
         
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szFileFullName2;
    };
    #endregion

    #region 导入表
     
    public struct SPECIAL_DLL_NAME
    {
         
        public UInt32 dwNameSize;
         
        public IntPtr chName;
    };

     
    public struct SPECIAL_IMPORT_BY_NAME
    {
         
        public UInt32 dwNameCount;
         
        public UInt32 dwNameSize;
         
        public IntPtr HintAndName;
    };

     
    public struct SPECIAL_THUNK_DATA
    {
         
        public UInt32 dwThunkDataCount;
         
        public UInt32 dwThunkDataSize;
         
        /// <summary>
        /// Only the address is stored, so the entries stay in native memory and remain valid only
        /// as long as the native side keeps them.
        /// </summary>
        public IntPtr ThunkData;
    };

     
    /// <summary>
    /// Four UInt32 sizes come before four pointers. The 16 bytes of sizes already align the
    /// pointers, so the struct is 48 bytes in a 64-bit process and 32 in a 32-bit one.
    /// </summary>
    public struct SPECIAL_IMPORT_DESCRIPTOR
    {
         
        public UInt32 dwSpecialDllNameTotalSize;
         
        public UInt32 dwSpecialOriginalFirstThunkTotalSize;
         
        public UInt32 dwSpecialFirstThunkTotalSize;
         
        public UInt32 dwSpecialImportByNameTotalSize;
         
        public IntPtr pSpecialDllName;
         
        public IntPtr pSpecialOriginalFirstThunk;
         
        public IntPtr pSpecialFirstThunk;
         
        public IntPtr pSpecialImportByName;
    };

     
    public struct EXTERN_INFO_OF_IAT
    {
         
        public UInt32 dwDescriptorCount;
         
        public UInt32 dwDescriptorsSize;
         
        public IntPtr SpecialImportDescriptor;
    };

     
    public struct SPECIAL_IMPORT_TABLE
    {
         
        /// <summary>
        /// Three UInt32 fields fill 12 bytes. In a 64-bit process 4 padding bytes align the two
        /// pointers at 16, for 32 bytes in all; in a 32-bit process the struct is 20 bytes.
        /// </summary>
        public UInt32 dwDescriptorCount;
         
        public UInt32 dwDescriptorsSize;
         
        public UInt32 dwExternInfoOfIATTotalSize;
         
        public IntPtr pExternInfoOfIAT;
         
        public IntPtr ImportDescriptor;
    };
    #endregion

    #region 导出表
     
    /// <summary>
    /// Sequential, so each pointer takes IntPtr.Size bytes at its natural alignment, as in the
    /// native twin of this structure.
    /// </summary>
    public struct SPECIAL_EXPORT_DIRECTORY
    {
         
        /// <summary>
        /// The seven UInt32 fields fill 28 bytes. In a 64-bit process 4 padding bytes move the six
        /// pointers to 32 through 80; in a 32-bit process they span 28 to 52, and ExportDirectory
        /// starts where they end.
        /// </summary>
        public UInt32 IsEmpty;
         
        public UInt32 dwExportDllNameTotalSize;
         
        public UInt32 dwFunctionsAddressTableTotalSize;
         
        public UInt32 dwNameAddressTableTotalSize;
         
        public UInt32 dwNameOrdinalTableTotalSize;
         
        public UInt32 dwNameStringTableTotalSize;
         
        public UInt32 dwPartialCodeTableTotalSize;
         
        public IntPtr pExportDllName;
         
        public IntPtr pFunctionAddressTable;
         
        public IntPtr pNameAddressTable;
         
        public IntPtr pNameOrdinalTable;
         
        public IntPtr pNameStringTable;
         
        public IntPtr pPartialCodeTable;
         
        /// <summary>
        /// Comes directly after the seven size fields and six pointers.
        /// </summary>
        public IMAGE_EXPORT_DIRECTORY ExportDirectory;
    };

     
    public struct EXPORT_DLL_NAME
    {
         
        public UInt32 dwNameSize;
         
        public IntPtr chName;
    };

     
    public struct EXPORT_FUNCTION_ADDRESS_TABLE
    {
         
        public UInt32 dwFunctionAddressCount;
         
        public UInt32 dwFunctionAddressTotalSize;
         
        public IntPtr dwFunctionAddress;
    };

     
    public struct EXPORT_FUNCTION_NAME_ADDRESS_TABLE
    {
         
        public UInt32 dwNameAddressCount;
         
        public UInt32 dwNameAddressTotalSize;
         
        public IntPtr dwNameAddress;
    };

     
    public struct EXPORT_FUNCTION_NAME_ORDINAL_TABLE
    {
         
        public UInt32 dwNameOrdinalCount;
         
        public UInt32 dwNameOrdinalTotalSize;
         
        public IntPtr wNameOrdinal;
    };

     
    public struct FUNCTION_PARTIAL_CODE
    {
         
        public UInt32 dwPartialCodeSize;
         
        /// <summary>
        /// The array is marshaled as exactly 20 inline bytes, so the struct spans 24 bytes whatever
        /// dwPartialCodeSize holds.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public Byte [] PartialCode;
    };

     
    public struct EXPORT_FUNCTION_PARTIAL_CODE_TABLE
    {
         
        public UInt32 dwFunctionCount;
         
        public IntPtr FunctionPartialCode;
    };

     
    public struct EXPORT_FUNCTION_NAME_STRING_TABLE
    {
         
        public UInt32 dwExportFunctionNameCount;
         
        public UInt32 dwExportFunctionNameTotalSize;
         
        public IntPtr ExportFunctionName;
    };
    #endregion

    #region 资源表
     
    public struct RESOURCE_ICON
    {
         
        public IntPtr pvBaseAddress;
         
        public UInt32 dwIconSize;
         
        public IntPtr bIcon;
    };
    #endregion

    #region 重定位表
     
    public struct SPECIAL_BASE_RELOCATION
    {
         
        public IntPtr pvBaseAddress;
         
        /// <summary>
        /// Unlike RELOCATION_BLOCK_DETAIL, which holds a string pointer, this name is an inline
        /// 260-character buffer, so each record carries its own copy.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szSectionName;
         
        public UInt32 dwCount;
         
        public UInt32 VirtualAddress;
         
        public UInt32 SizeOfBlock;
         
        public IntPtr TypeOffset;
    };
     
    public struct SPECIAL_RELOCATION_TABLE
    {
         
        public UInt32 dwSpecialBaseRelocCount;
         
        public IntPtr ppSpecialBaseReloc;
    };
    #endregion

    #region 节表
    
    public struct SPECIAL_SECTION_TABLE
    {
         
        public UInt32 dwSectionCount;
         
        public UInt32 dwSectionHeaderTotalSize;
         
        public IntPtr SectionHeader;
    };
    #endregion

    #region 文件比较
     
    /// <summary>
    /// Pointers at 4-byte steps: no reader uses them, and the native twin keeps a 32-bit slot at
    /// each of those offsets, so the fields that are read line up.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct CMP_RESOURCE_TABLE
    {
         
        /// <summary>
        /// ResourceDirectory1 starts at 7 * 4 = 28 and is 16 bytes long, so it ends at 44. That is
        /// why ResourceDirectory2 sits at 11 * 4, and why the struct spans 60 bytes.
        /// </summary>
        [FieldOffset(0)]
        public UInt32 IsEqual;
         
        [FieldOffset(1 * 4)]
        public IntPtr pvBaseAddress1;
         
        [FieldOffset(2 * 4)]
        public IntPtr pvBaseAddress2;
         
        [FieldOffset(3 * 4)]
        public UInt32 dwSpecialResourceTableTotalSize1;
         
        [FieldOffset(4 * 4)]
        public UInt32 dwSpecialResourceTableTotalSize2;
         
        [FieldOffset(5 * 4)]
        public IntPtr pDirectoryEntryTable1;
         
        [FieldOffset(6 * 4)]
        public IntPtr pDirectoryEntryTable2;
         
        [FieldOffset(7 * 4)]
        public IMAGE_RESOURCE_DIRECTORY ResourceDirectory1;
         
        [FieldOffset(11 * 4)]
        public IMAGE_RESOURCE_DIRECTORY ResourceDirectory2;
    };
     
    public struct DIRECTORY_ENTRY_TABLE
    {
         
        /// <summary>
        /// In a 64-bit process this pointer takes bytes 0 to 8, the four UInt32 fields take 8 to
        /// 24, and DirectoryEntry sits at 24, for 32 bytes. In a 32-bit process the struct is 24
        /// bytes.
        /// </summary>
        public IntPtr pvBaseAddress;
         
        public UInt32 IsEmpty;
         
        public UInt32 dwLevel;
         
        public UInt32 dwEntryCount;
         
        public UInt32 dwEntryTotalSize;
         
        public IntPtr DirectoryEntry;
    };

     
    public struct CMP_SECTION_TABLE
    {
         
        /// <summary>
        /// Three UInt32 fields fill 12 bytes, so a 64-bit process pads to 16 before the pointers,
        /// giving 56 bytes in all; a 32-bit process gives 36.
        /// </summary>
        public UInt32 IsEqual;
         
        public UInt32 IsEmpty1;
         
        public UInt32 IsEmpty2;
         
        public IntPtr pvBaseAddress1;
         
        public IntPtr pvBaseAddress2;
         
        public UInt32 dwSpecialSectionTableTotalSize1;
         
        public UInt32 dwSpecialSectionTableTotalSize2;
         
        public IntPtr pSpecialSectionTable1;
         
        public IntPtr pSpecialSectionTable2;
    };
    #endregion
    
    
    #endregion
}
