/*
 * Describes the on-disk Portable Executable records as managed structs so that bytes from a mapped
 * file or a native buffer can be marshaled into them: the DOS header, the file header, the 32-bit
 * optional header with its sixteen data directories, the section header, and the import, export,
 * resource and relocation records. Structs without a StructLayout attribute get sequential layout,
 * so field order is byte order. Arrays and strings stay inline only through their MarshalAs size
 * constants. Changing a field's type or order shifts every field after it.
 */
using System;
using System.Runtime.InteropServices;

namespace BiShe.Common
{
    #region 文件头

    /// <summary>
    /// 文件 DOS 头结构
    /// </summary>
    public struct IMAGE_DOS_HEADER
    {
        /// <summary>
        /// Sequential layout gives 64 bytes: fourteen 2-byte fields (28), e_res (8), e_oemid and
        /// e_oeminfo (4) and e_res2 (20). That places e_lfanew at offset 60, where the PE standard
        /// puts it.
        /// </summary>
        public UInt16 e_magic;
        public UInt16 e_cblp;
        public UInt16 e_cp;
        public UInt16 e_crlc;
        public UInt16 e_cparhdr;
        public UInt16 e_minalloc;
        public UInt16 e_maxalloc;
        public UInt16 e_ss;
        public UInt16 e_sp;
        public UInt16 e_csum;
        public UInt16 e_ip;
        public UInt16 e_cs;
        public UInt16 e_lfarlc;
        public UInt16 e_ovno;

        /// <summary>
        /// Without SizeConst the array would not be marshaled inline; 4 elements keep the 8
        /// reserved bytes in place, so every later field keeps its offset.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public UInt16[] e_res;
        
        public UInt16 e_oemid;
        public UInt16 e_oeminfo;
        
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public UInt16 [] e_res2;
        /// <summary>
        /// File offset of the PE signature that precedes IMAGE_FILE_HEADER; a value of 0x80, for
        /// example, means the NT headers start 128 bytes into the file.
        /// </summary>
        public Int32 e_lfanew;
    }


    /// <summary>
    /// 文件 PE 头的文件头结构
    /// </summary>
    public struct IMAGE_FILE_HEADER
    {
        /// <summary>
        /// Twenty bytes with no padding (2+2+4+4+4+2+2). The section headers start
        /// SizeOfOptionalHeader bytes after the optional header begins, and NumberOfSections of
        /// them follow.
        /// </summary>
        public UInt16 Machine;
        public UInt16 NumberOfSections;
        public UInt32 TimeDateStamp;
        public UInt32 PointerToSymbolTable;
        public UInt32 NumberOfSymbols;
        public UInt16 SizeOfOptionalHeader;
        public UInt16 Characteristics; 
    }

    /// <summary>
    /// 文件 PE 头的可选头的数据目录结构
    /// </summary>
    public struct IMAGE_DATA_DIRECTORY
    {
        public UInt32 VirtualAddress;
        public UInt32 Size;
    }

    /// <summary>
    /// 文件 PE 头的可选头的数据目录数组结构
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct IMAGE_DATA_DIRECTORY_ARRAY
    {
        /// <summary>
        /// Each IMAGE_DATA_DIRECTORY is two UInt32s, or 8 bytes, so entry i sits at i * 8: Reserved
        /// starts at 120 and the array spans 128 bytes. The PE standard fixes the order, and
        /// NumberOfRvaAndSizes tells how many entries an image defines.
        /// </summary>
        [FieldOffset(0 * 8)]
        public IMAGE_DATA_DIRECTORY ExportTable;
         
        [FieldOffset(1 * 8)]
        public IMAGE_DATA_DIRECTORY ImportTable;
         
        [FieldOffset(2 * 8)]
        public IMAGE_DATA_DIRECTORY ResourceTable;
         
        [FieldOffset(3 * 8)]
        public IMAGE_DATA_DIRECTORY ExceptionTable;
         
        /// <summary>
        /// Per the PE standard this entry's VirtualAddress is a file offset; in the other fifteen
        /// entries it is an RVA.
        /// </summary>
        [FieldOffset(4 * 8)]
        public IMAGE_DATA_DIRECTORY CertificateTable;
         
        [FieldOffset(5 * 8)]
        public IMAGE_DATA_DIRECTORY BaseRelocationTable;
         
        [FieldOffset(6 * 8)]
        public IMAGE_DATA_DIRECTORY Debug;
         
        [FieldOffset(7 * 8)]
        public IMAGE_DATA_DIRECTORY Architecture;
         
        [FieldOffset(8 * 8)]
        public IMAGE_DATA_DIRECTORY GlobalPtr;
         
        [FieldOffset(9 * 8)]
        public IMAGE_DATA_DIRECTORY TLSTable;
         
        [FieldOffset(10 * 8)]
        public IMAGE_DATA_DIRECTORY LoadConfigTable;
         
        [FieldOffset(11 * 8)]
        public IMAGE_DATA_DIRECTORY BoundImport;
         
        [FieldOffset(12 * 8)]
        public IMAGE_DATA_DIRECTORY IAT;
         
        [FieldOffset(13 * 8)]
        public IMAGE_DATA_DIRECTORY DelayImportDescriptor;
         
        [FieldOffset(14 * 8)]
        public IMAGE_DATA_DIRECTORY CLRRuntimeHeader;
         
        [FieldOffset(15 * 8)]
        public IMAGE_DATA_DIRECTORY Reserved;
    }

    /// <summary>
    /// 文件 PE 头的可选头结构
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct IMAGE_OPTIONAL_HEADER
    {
        #region 标准域
         
        /// <summary>
        /// The offsets follow the PE32 layout, with BaseOfData at 24 and a 32-bit ImageBase at 28.
        /// A PE32+ header, told apart by Magic, places the fields differently from offset 24 on.
        /// </summary>
        [FieldOffset(0)]
        public UInt16 Magic;
         
        [FieldOffset(2)]
        public Byte MajorLinkerVersion;
         
        [FieldOffset(3)]
        public Byte MinorLinkerVersion;
         
        [FieldOffset(4)]
        public UInt32 SizeOfCode;
         
        [FieldOffset(8)]
        public UInt32 SizeOfInitializedData;
         
        [FieldOffset(12)]
        public UInt32 SizeOfUninitializedData;
         
        [FieldOffset(16)]
        public UInt32 AddressOfEntryPoint;
         
        [FieldOffset(20)]
        public UInt32 BaseOfCode;
         
        [FieldOffset(24)]
        public UInt32 BaseOfData;
        #endregion

        #region NT 域
         
        [FieldOffset(28)]
        public UInt32 ImageBase;
         
        [FieldOffset(32)]
        public UInt32 SectionAlignment;
         
        [FieldOffset(36)]
        public UInt32 FileAlignment;
         
        [FieldOffset(40)]
        public UInt16 MajorOperatingSystemVersion;
         
        [FieldOffset(42)]
        public UInt16 MinorOperatingSystemVersion;
         
        [FieldOffset(44)]
        public UInt16 MajorImageVersion;
         
        [FieldOffset(46)]
        public UInt16 MinorImageVersion;
         
        [FieldOffset(48)]
        public UInt16 MajorSubsystemVersion;
         
        [FieldOffset(50)]
        public UInt16 MinorSubsystemVersion;
         
        [FieldOffset(52)]
        public UInt32 Win32VersionValue;
         
        [FieldOffset(56)]
        public UInt32 SizeOfImage;
         
        [FieldOffset(60)]
        public UInt32 SizeOfHeaders;
         
        [FieldOffset(64)]
        public UInt32 CheckSum;
         
        [FieldOffset(68)]
        public UInt16 Subsystem;
         
        [FieldOffset(70)]
        public UInt16 DllCharacteristics;
         
        [FieldOffset(72)]
        public UInt32 SizeOfStackReserve;
         
        [FieldOffset(76)]
        public UInt32 SizeOfStackCommit;
         
        [FieldOffset(80)]
        public UInt32 SizeOfHeapReserve;
         
        [FieldOffset(84)]
        public UInt32 SizeOfHeapCommit;
         
        [FieldOffset(88)]
        public UInt32 LoaderFlags;
         
        [FieldOffset(92)]
        public UInt32 NumberOfRvaAndSizes;
        #endregion

         
         
        /// <summary>
        /// Starting at 96 and running 128 bytes, the directories bring the struct to 224 bytes, the
        /// usual SizeOfOptionalHeader of a PE32 image.
        /// </summary>
        [FieldOffset(96)]
        public IMAGE_DATA_DIRECTORY_ARRAY DataDirectory;
    }
    #endregion

    #region 节表

    /// <summary>
    /// 文件节表的结构
    /// </summary>
    public struct IMAGE_SECTION_HEADER
    {
        /// <summary>
        /// The section name field is 8 bytes and need not end in a terminator, so the 8 bytes are
        /// kept as they are; the shown name runs up to the first zero byte.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Name;

        public UInt32 VirtualSize;
        public UInt32 VirtualAddress;
        public UInt32 SizeOfRawData;
        /// <summary>
        /// Maps an RVA to a file offset as rva - VirtualAddress + PointerToRawData. For example,
        /// RVA 0x2010 in a section at 0x2000 whose raw data sits at 0x400 gives file offset 0x410.
        /// </summary>
        public UInt32 PointerToRawData;
        public UInt32 PointerToRelocations;
        public UInt32 PointerToLinenumbers;
        public UInt16 NumberOfRelocations;
        public UInt16 NumberOfLinenumbers;
        public UInt32 Characteristics;
    }
    #endregion

    #region 导入表

    /// <summary>
    /// 导入目录结构
    /// </summary>
    public struct IMAGE_IMPORT_DESCRIPTOR
    {
        /// <summary>
        /// All three are RVAs: OriginalFirstThunk points to the lookup table, Name to the DLL's
        /// zero-terminated name, and FirstThunk to the address table the loader fills with resolved
        /// addresses.
        /// </summary>
        public UInt32 OriginalFirstThunk;
        public UInt32 TimeDateStamp;
        public UInt32 ForwarderChain;
        public UInt32 Name;
        public UInt32 FirstThunk;
    }

    /// <summary>
    /// IAT 项数组
    /// </summary>
    public struct IMAGE_THUNK_DATA
    {
        /// <summary>
        /// In a PE32 image a set top bit marks an import by ordinal, held in the low 16 bits;
        /// otherwise the value is the RVA of a hint-and-name entry.
        /// </summary>
        public UInt32 AddressOfData;
    }

    /// <summary>
    /// 输入函数名
    /// </summary>
    public struct HINT_AND_NAME
    {
        public UInt16 wHint;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 200)]
        public string chName;
    }
    #endregion

    #region 导出表
     
     
    public struct IMAGE_EXPORT_DIRECTORY
    {
        public UInt32 Characteristics;
        public UInt32 TimeDateStamp;
        public UInt16 MajorVersion;
        public UInt16 MinorVersion;
        public UInt32 Name;
        /// <summary>
        /// Base is the first ordinal: entry i of AddressOfFunctions has ordinal Base + i, and
        /// AddressOfNameOrdinals holds indexes into that table. With Base 1, a name ordinal of 3
        /// selects AddressOfFunctions[3], exported as ordinal 4.
        /// </summary>
        public UInt32 Base;
        public UInt32 NumberOfFunctions;
        public UInt32 NumberOfNames;
        public UInt32 AddressOfFunctions;
        public UInt32 AddressOfNames;
        public UInt32 AddressOfNameOrdinals;
    }

     
    public struct EXPORT_FUNCTION_NAME
    {
        public UInt16 wNameOrdinal;
         
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 200)]
        public string chName;
    }
    #endregion

    #region 资源表
    /// <summary>
    /// 文件资源表中的资源目录结构
    /// </summary>
    public struct IMAGE_RESOURCE_DIRECTORY
    {
        /// <summary>
        /// Sixteen bytes, followed in the image by NumberOfNamedEntries + NumberOfIdEntries entries
        /// of 8 bytes each, with the named entries first.
        /// </summary>
        public UInt32 Characteristics;
        public UInt32 TimeDateStamp;
        public UInt16 MajorVersion;
        public UInt16 MinorVersion;
        public UInt16 NumberOfNamedEntries;
        public UInt16 NumberOfIdEntries;
    }
    #endregion

    #region 重定位表

    /// <summary>
    /// 重定位块细节
    /// </summary>
    public struct RELOCATION_BLOCK_DETAIL
    {
        public UInt32 IsEmpty;
        /// <summary>
        /// With no MarshalAs, this String marshals as a pointer to a character string rather than
        /// as an inline buffer.
        /// </summary>
        public String szSectionName;
        public UInt32 VirtualAddress;
        public UInt32 SizeOfBlock;
        public UInt32 nRelocItems;
        /// <summary>
        /// Per the PE standard each 16-bit entry keeps its type in the top 4 bits and an offset
        /// from VirtualAddress in the low 12. A block holds (SizeOfBlock - 8) / 2 entries, so
        /// SizeOfBlock 16 gives 4.
        /// </summary>
        public IntPtr pTypeOffset;
    };
    #endregion

    #region 其他

    public struct MY_BUFFER
    {
         
        public UInt32 dwSize;
         
        /// <summary>
        /// A bare native pointer: the garbage collector neither tracks nor frees the memory behind
        /// it.
        /// </summary>
        public IntPtr pvBuffer;
    }
    #endregion
}
