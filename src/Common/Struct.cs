/*
 * Declares the records a comparison fills for a pair of files. Each holds an IsEqual flag,
 * per-file start addresses and per-file sizes, together with embedded copies of the PE structure
 * or pointers to it. CMP_EXPORT_TABLE holds one SPECIAL_EXPORT_DIRECTORY per file, and the export
 * form reads these through their IsEmpty flag and table pointers. Structs marked
 * LayoutKind.Explicit pin each field to the offset named in its comment, so the paired copies sit
 * back to back. In CMP_DATA_DIRECTORY, 148 − 20 = 128 bytes hold the first array, and in
 * CMP_FILE_HEADER, 40 − 20 = 20 bytes hold the first header. The hex offsets in the comments count
 * each IntPtr as 4 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace BiShe.Common
{
    /// <summary>
    /// exe,dll,sys的数据结构
    /// </summary>
    
    //IMAGE_DATA_DIRECTORY数组的结构体
    [ StructLayout( LayoutKind.Explicit )]
    public struct CMP_DATA_DIRECTORY
    {
        //0x00000000-IMAGE_DATA_DIRECTORY[16]是否相同: 0-相同, 1-不同
        [ FieldOffset(0) ]
        public uint IsEqual;
        //0x00000004-第一个文件存储该结构的开始地址(VA)
        [ FieldOffset(4) ]
        public IntPtr pvBaseAddress1;
        //0x00000008-第二个文件存储该结构的开始地址(VA)
        [ FieldOffset(8) ]
        public IntPtr pvBaseAddress2;
        //0x0000000C-第一个文件的IMAGE_DATA_DIRECTORY[16]的大小
        [ FieldOffset(12) ]
        public uint dwDataDirectorySize1;
        //0x00000010-第二个文件的IMAGE_DATA_DIRECTORY[16]的大小
        [ FieldOffset(16) ]
        public uint dwDataDirectorySize2;
        //0x00000014-第一个文件的IMAGE_DATA_DIRECTORY[16]结构体
        [ FieldOffset(20) ]
        public IMAGE_DATA_DIRECTORY_ARRAY DataDirectory1;
        //0x00000094-第二个文件的IMAGE_DATA_DIRECTORY[16]结构体
        [ FieldOffset(148) ]
        public IMAGE_DATA_DIRECTORY_ARRAY DataDirectory2;
    }
    //IMAGE_DOS_HEADER
    public struct CMP_DOS_HEADER
    {
        //0x00000000-IMAGE_DOS_HEADER是否相同: 0-相同, 1-不同
        public uint IsEqual;
        //0x00000004-第一个文件存储该结构的开始地址(VA)
        public IntPtr pvBaseAddress1;
        //0x00000008-第二个文件存储该结构的开始地址(VA)
        public IntPtr pvBaseAddress2;
        //0x0000000C-第一个文件的IMAGE_DOS_HEADER的大小
        public uint dwDosHeaderSize1;
        //0x00000010-第二个文件的IMAGE_DOS_HEADER的大小
        public uint dwDosHeaderSize2;
        //0x00000014-第一个文件的IMAGE_DOS_HEADER结构体
        public IMAGE_DOS_HEADER DosHeader1;
        //0x00000054-第二个文件的IMAGE_DOS_HEADER结构体
        public IMAGE_DOS_HEADER DosHeader2;
    }
    //DOS部分
    public struct CMP_DOS_STUB
    {
        //0x00000000-结构体是否相同: 0-相同, 1-不同
        public uint IsEqual;
        //0x00000004-第一个文件存储该结构的开始地址(VA)
        public IntPtr pvBaseAddress1;
        //0x00000008-第二个文件存储该结构的开始地址(VA)
        public IntPtr pvBaseAddress2;
        //0x0000000C-第一个文件的DosStub的大小
        public uint dwDosStubSize1;
        //0x00000010-第二个文件的DosStub的大小
        public uint dwDosStubSize2;
        //0x00000014-第一个文件的DosStub结构体
        public IntPtr pvDosStub1;
        //0x00000018-第二个文件的DosStub结构体
        public IntPtr pvDosStub2;
    }
    //IMAGE_EXPORT_TABLE
    public struct CMP_EXPORT_TABLE
    {
        //0x00000000-IMAGE_EXPORT_TABLE是否相同: 0-相同, 1-不同
        public uint IsEqual;
        //0x00000004-第一个文件存储该结构的开始地址(VA)
        public IntPtr pvBaseAddress1;
        //0x00000008-第二个文件存储该结构的开始地址(VA)
        public IntPtr pvBaseAddress2;
        //0x0000000C-第一个文件的Export节表信息
        public SPECIAL_EXPORT_DIRECTORY SpecialExportDirectory1;
        //第二个文件的Export节表信息
        public SPECIAL_EXPORT_DIRECTORY SpecialExportDirectory2;
    }
    //IMAGE_FILE_HEADER
    [ StructLayout( LayoutKind.Explicit )]
    public struct CMP_FILE_HEADER
    {
        //0x00000000-IMAGE_FILE_HEADER是否相同: 0-相同, 1-不同
        [ FieldOffset(0) ]
        public uint IsEqual;
        //0x00000004-第一个文件存储该结构的开始地址(VA)
        [ FieldOffset(4) ]
        public IntPtr pvBaseAddress1;
        //0x00000008-第二个文件存储该结构的开始地址(VA)
        [ FieldOffset(8) ]
        public IntPtr pvBaseAddress2;
        //0x0000000C-第一个文件的IMAGE_FILE_HEADER的大小
        [ FieldOffset(12) ]
        public uint dwFileHeaderSize1;
        //0x00000010-第二个文件的IMAGE_FILE_HEADER的大小
        [ FieldOffset(16) ]
        public uint dwFileHeaderSize2;
        //0x00000014-第一个文件的FileHeader结构体
        [ FieldOffset(20) ]
        public IMAGE_FILE_HEADER FileHeader1;
        //0x00000028-第二个文件的FileHeader结构体[大小为20]
        [ FieldOffset(40) ]
        public IMAGE_FILE_HEADER FileHeader2;
    }
    //IMAGE_IMPORT_DIRECTORY
    public struct CMP_IMPORT_TABLE
    {
        //0x00000000-IMAGE_IMPORT_DIRECTORY是否相同: 0-相同, 1-不同
        public uint IsEqual;
        //0x00000004-第一个文件的IMPORT节表是否为空: 0-非空,1-空
        public uint IsEmpty1;
        //0x00000008-第二个文件的IMPORT节表是否为空: 0-非空,1-空
        public uint IsEmpty2;
        //0x0000000C-第一个文件存储该结构的开始地址(RVA)
        public IntPtr pvBaseAddress1;
        //0x00000010-第二个文件存储该结构的开始地址(RVA)
        public IntPtr pvBaseAddress2;
        //0x00000014-第一个文件的IMAGE_DIRECTORY_IMPORT的大小
        public uint dwImportTableSize1;
        //0x00000018-第二个文件的IMAGE_DIRECTORY_IMPORT的大小
        public uint dwImportTableSize2;
        //0x0000001C-第一个文件的IMPORT的导入函数的总数
        public uint dwImportDescriptorCount1;
        //0x00000020-第二个文件的IMPORT的导入函数的总数
        public uint dwImportDescriptorCount2;
        //0x00000024-第一个文件的特殊IMPORT节表总大小
        public uint dwSpecialImportTableTotalSize1;
        //0x00000028-第二个文件的特殊IMPORT节表总大小
        public uint dwSpecialImportTableTotalSize2;
        //0x0000002C-第一个文件的特殊IMPORT节表结构体
        public IntPtr pSpecialImportTable1;
        //0x00000030-第二个文件的特殊IMPORT节表结构体
        public IntPtr pSpecialImportTable2;
    }
    //IMAGE_NT_HEADERS
    public struct CMP_NT_HEADER
    {
        //0x00000000-IMAGE_NT_HEADERS是否相同: 0-相同, 1-不同
        public uint IsEqual;
        //0x00000004-第一个文件存储IMAGE_NT_HEADERS的起始地址(VA)
        public IntPtr pvBaseAddress1;    //第一个文件存储该结构的开始地址.
        //0x00000008-第二个文件存储IMAGE_NT_HEADERS的起始地址(VA)
        public IntPtr pvBaseAddress2;    //第二个文件存储该结构的开始地址.
        //0x0000000C-第一个文件的NT头的大小
        public uint dwNtHeaderSize1;
        //0x00000010-第二个文件的NT头的大小
        public uint dwNtHeaderSize2;
        //0x00000014-第一个文件的NT头标志
        public uint dwSignature1;
        //0x00000018-第二个文件的NT头标志
        public uint dwSignature2;
        //0x0000001C-指向CMP_FILE_HEADER的指针
        public IntPtr pCmpFileHeader;
        //0x00000020-指向CMP_OPTIONAL_HEADER的指针
        public IntPtr pCmpOptionalHeader;
    }
    /// <summary>
    /// Explicit layout puts OptionalHeader1 at offset 20 and OptionalHeader2 at 244, leaving 244 −
    /// 20 = 224 bytes for the first copy. That is the size of a 32-bit PE optional header with its
    /// 16 data directories. Changing either offset or the embedded struct's size shifts where the
    /// second file's header is read.
    /// </summary>
    [ StructLayout( LayoutKind.Explicit )]
    public struct CMP_OPTIONAL_HEADER
    {
        //0x00000000-IMAGE_OPTIONAL_HEADER是否相同: 0-相同, 1-不同
        [ FieldOffset(0) ]
        public uint IsEqual;
        //0x00000004-第一个文件存储该结构的开始地址(VA)
        [ FieldOffset(4) ]
        public IntPtr pvBaseAddress1;
        //0x00000008-第二个文件存储该结构的开始地址(VA)
        [ FieldOffset(8) ]
        public IntPtr pvBaseAddress2;
        //0x0000000C-第一个文件的IMAGE_OPTIONAL_HEADER的大小
        [ FieldOffset(12) ]
        public uint dwOptionalHeaderSize1;
        //0x00000010-第二个文件的IMAGE_OPTIONAL_HEADER的大小
        [ FieldOffset(16) ]
        public uint dwOptionalHeaderSize2;
        //0x00000014-第一个文件的OptionalHeader结构体
        [ FieldOffset(20) ]
        public IMAGE_OPTIONAL_HEADER OptionalHeader1;
        //0x000000F4-第二个文件的OptionalHeader结构体
        [FieldOffset(244)]
        public IMAGE_OPTIONAL_HEADER OptionalHeader2;
    }
    //IMAGE_RELOCATION_TABLE
    public struct CMP_RELOCATION_TABLE
    {
        //0x00000000-IMAGE_RELOCATION_TABLE是否相同: 0-相同, 1-不同
        public uint IsEqual;
        //0x00000004-第一个文件的重定位节表是否为空: 0-非空,1-空
        public uint IsEmpty1;
        //0x00000008-第二个文件的重定位节表是否为空: 0-非空,1-空
        public uint IsEmpty2;
        //0x0000000C-第一个文件存储该结构的开始地址(RVA)
        public IntPtr pvBaseAddress1;
        //0x00000010-第二个文件存储该结构的开始地址(RVA)
        public IntPtr pvBaseAddress2;
        //0x00000014-第一个文件的特殊重定位节表总大小
        public uint dwSpecialRelocTableTotalSize1;
        //0x00000018-第二个文件的特殊重定位节表总大小
        public uint dwSpecialRelocTableTotalSize2;
        //0x0000001C-第一个文件的特殊重定位节表结构体
        public IntPtr pSpecialRelocTable1;
        //0x00000020-第二个文件的特殊重定位节表结构体
        public IntPtr pSpecialRelocTable2;
    }

    //block比较块的参数
    public struct BLOCK_TRANSLATE_PARAMETER
    {
        /// <summary>
        /// Detail for the first compared file, following the 1-then-2 order that every paired field
        /// in these structs uses.
        /// </summary>
        private RELOCATION_BLOCK_DETAIL BlockDetail1;
        /// <summary>
        /// Detail for the second file. Under the default sequential layout it follows BlockDetail1,
        /// so marshalling the struct as one block yields the first file's detail first.
        /// </summary>
        private RELOCATION_BLOCK_DETAIL BlockDetail2;
    }
}
