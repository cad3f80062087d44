// AnalysisPE：分析并比较两个 32 位 PE 文件的本地库。
// 这里的结构体是 src/Common 中 C# 结构体的孪生体：字段相同、顺序相同、自然对齐。
// C# 中按 4 字节显式排布、且没有读者使用其指针的结构体，在这里用 32 位的槽位占住那些偏移。
#ifndef ANALYSIS_PE_H
#define ANALYSIS_PE_H

#include <stdint.h>
#include <stddef.h>

#define EXPORT_API extern "C" __attribute__((visibility("default")))

#pragma pack(push, 1)
// ---------------- PE 文件中的结构（与文件中的排布一致） ----------------
struct IMAGE_DOS_HEADER
{
    uint16_t e_magic, e_cblp, e_cp, e_crlc, e_cparhdr, e_minalloc, e_maxalloc, e_ss, e_sp,
             e_csum, e_ip, e_cs, e_lfarlc, e_ovno;
    uint16_t e_res[4];
    uint16_t e_oemid, e_oeminfo;
    uint16_t e_res2[10];
    int32_t  e_lfanew;
};

struct IMAGE_FILE_HEADER
{
    uint16_t Machine;
    uint16_t NumberOfSections;
    uint32_t TimeDateStamp;
    uint32_t PointerToSymbolTable;
    uint32_t NumberOfSymbols;
    uint16_t SizeOfOptionalHeader;
    uint16_t Characteristics;
};

struct IMAGE_DATA_DIRECTORY
{
    uint32_t VirtualAddress;
    uint32_t Size;
};

struct IMAGE_OPTIONAL_HEADER32
{
    uint16_t Magic;
    uint8_t  MajorLinkerVersion, MinorLinkerVersion;
    uint32_t SizeOfCode, SizeOfInitializedData, SizeOfUninitializedData, AddressOfEntryPoint,
             BaseOfCode, BaseOfData, ImageBase, SectionAlignment, FileAlignment;
    uint16_t MajorOperatingSystemVersion, MinorOperatingSystemVersion, MajorImageVersion,
             MinorImageVersion, MajorSubsystemVersion, MinorSubsystemVersion;
    uint32_t Win32VersionValue, SizeOfImage, SizeOfHeaders, CheckSum;
    uint16_t Subsystem, DllCharacteristics;
    uint32_t SizeOfStackReserve, SizeOfStackCommit, SizeOfHeapReserve, SizeOfHeapCommit,
             LoaderFlags, NumberOfRvaAndSizes;
    IMAGE_DATA_DIRECTORY DataDirectory[16];
};

struct IMAGE_SECTION_HEADER
{
    char     Name[8];
    uint32_t VirtualSize, VirtualAddress, SizeOfRawData, PointerToRawData, PointerToRelocations,
             PointerToLinenumbers;
    uint16_t NumberOfRelocations, NumberOfLinenumbers;
    uint32_t Characteristics;
};

struct IMAGE_IMPORT_DESCRIPTOR
{
    uint32_t OriginalFirstThunk, TimeDateStamp, ForwarderChain, Name, FirstThunk;
};

struct IMAGE_EXPORT_DIRECTORY
{
    uint32_t Characteristics, TimeDateStamp;
    uint16_t MajorVersion, MinorVersion;
    uint32_t Name, Base, NumberOfFunctions, NumberOfNames, AddressOfFunctions, AddressOfNames,
             AddressOfNameOrdinals;
};

struct IMAGE_RESOURCE_DIRECTORY
{
    uint32_t Characteristics, TimeDateStamp;
    uint16_t MajorVersion, MinorVersion, NumberOfNamedEntries, NumberOfIdEntries;
};

struct IMAGE_RESOURCE_DIRECTORY_ENTRY
{
    uint32_t Name;
    uint32_t OffsetToData;
};

struct IMAGE_RESOURCE_DATA_ENTRY
{
    uint32_t OffsetToData, Size, CodePage, Reserved;
};

struct IMAGE_BASE_RELOCATION
{
    uint32_t VirtualAddress, SizeOfBlock;
};

// 导入函数的序号和名字（C# HINT_AND_NAME：2 + 200 字节）
struct HINT_AND_NAME
{
    uint16_t wHint;
    char     chName[200];
};

// 导出函数的序号和名字（C# EXPORT_FUNCTION_NAME：2 + 200 字节）
struct EXPORT_FUNCTION_NAME
{
    uint16_t wNameOrdinal;
    char     chName[200];
};
#pragma pack(pop)

// ---------------- 与 C# 共享的结构（自然对齐） ----------------
struct OPENED_FILE
{
    void*    hFile1;
    void*    hFile2;
    void*    hFileMap1;
    void*    hFileMap2;
    void*    pvMapView1;
    void*    pvMapView2;
    uint32_t dwFileSize1;
    uint32_t dwFileSize2;
    char*    pszMD5Value1;
    char*    pszMD5Value2;
    char     szFileName1[260];
    char     szFileName2[260];
    char     szFilePath1[260];
    char     szFilePath2[260];
    char     szFileFullName1[260];
    char     szFileFullName2[260];
};

struct MY_BUFFER
{
    uint32_t dwSize;
    void*    pvBuffer;
};

struct CMP_DOS_HEADER
{
    uint32_t IsEqual;
    void*    pvBaseAddress1;
    void*    pvBaseAddress2;
    uint32_t dwDosHeaderSize1;
    uint32_t dwDosHeaderSize2;
    IMAGE_DOS_HEADER DosHeader1;
    IMAGE_DOS_HEADER DosHeader2;
};

struct CMP_DOS_STUB
{
    uint32_t IsEqual;
    void*    pvBaseAddress1;
    void*    pvBaseAddress2;
    uint32_t dwDosStubSize1;
    uint32_t dwDosStubSize2;
    void*    pvDosStub1;
    void*    pvDosStub2;
};

// C# 中为显式排布，指针占 4 字节的槽位
struct CMP_FILE_HEADER
{
    uint32_t IsEqual;
    uint32_t pvBaseAddress1;
    uint32_t pvBaseAddress2;
    uint32_t dwFileHeaderSize1;
    uint32_t dwFileHeaderSize2;
    IMAGE_FILE_HEADER FileHeader1;
    IMAGE_FILE_HEADER FileHeader2;
};

struct CMP_OPTIONAL_HEADER
{
    uint32_t IsEqual;
    uint32_t pvBaseAddress1;
    uint32_t pvBaseAddress2;
    uint32_t dwOptionalHeaderSize1;
    uint32_t dwOptionalHeaderSize2;
    IMAGE_OPTIONAL_HEADER32 OptionalHeader1;
    IMAGE_OPTIONAL_HEADER32 OptionalHeader2;
};

struct CMP_DATA_DIRECTORY
{
    uint32_t IsEqual;
    uint32_t pvBaseAddress1;
    uint32_t pvBaseAddress2;
    uint32_t dwDataDirectorySize1;
    uint32_t dwDataDirectorySize2;
    IMAGE_DATA_DIRECTORY DataDirectory1[16];
    IMAGE_DATA_DIRECTORY DataDirectory2[16];
};

struct CMP_NT_HEADER
{
    uint32_t IsEqual;
    void*    pvBaseAddress1;
    void*    pvBaseAddress2;
    uint32_t dwNtHeaderSize1;
    uint32_t dwNtHeaderSize2;
    uint32_t dwSignature1;
    uint32_t dwSignature2;
    CMP_FILE_HEADER*     pCmpFileHeader;
    CMP_OPTIONAL_HEADER* pCmpOptionalHeader;
};

// 节表：IMAGE_SECTION_HEADER 数组紧跟在 8 字节之后
struct SPECIAL_SECTION_TABLE
{
    uint32_t dwSectionCount;
    uint32_t dwSectionHeaderTotalSize;
    // IMAGE_SECTION_HEADER SectionHeader[dwSectionCount];
};

struct CMP_SECTION_TABLE
{
    uint32_t IsEqual;
    uint32_t IsEmpty1;
    uint32_t IsEmpty2;
    void*    pvBaseAddress1;
    void*    pvBaseAddress2;
    uint32_t dwSpecialSectionTableTotalSize1;
    uint32_t dwSpecialSectionTableTotalSize2;
    SPECIAL_SECTION_TABLE* pSpecialSectionTable1;
    SPECIAL_SECTION_TABLE* pSpecialSectionTable2;
};

// 导入表。带指针占位字段的结构，其后的数据从该字段的偏移处开始（C# 用 Marshal.SizeOf - IntPtr.Size 找到它）
struct SPECIAL_DLL_NAME
{
    uint32_t dwNameSize;
    char*    chName;                    // 名字从这里开始
};

struct SPECIAL_IMPORT_BY_NAME
{
    uint32_t dwNameCount;
    uint32_t dwNameSize;
    HINT_AND_NAME* HintAndName;         // HINT_AND_NAME 数组从这里（+8）开始
};

struct SPECIAL_THUNK_DATA
{
    uint32_t dwThunkDataCount;
    uint32_t dwThunkDataSize;
    uint32_t* ThunkData;                // IMAGE_THUNK_DATA 数组从这里（+8）开始
};

struct SPECIAL_IMPORT_DESCRIPTOR
{
    uint32_t dwSpecialDllNameTotalSize;
    uint32_t dwSpecialOriginalFirstThunkTotalSize;
    uint32_t dwSpecialFirstThunkTotalSize;
    uint32_t dwSpecialImportByNameTotalSize;
    SPECIAL_DLL_NAME*       pSpecialDllName;
    SPECIAL_THUNK_DATA*     pSpecialOriginalFirstThunk;
    SPECIAL_THUNK_DATA*     pSpecialFirstThunk;
    SPECIAL_IMPORT_BY_NAME* pSpecialImportByName;
};

struct EXTERN_INFO_OF_IAT
{
    uint32_t dwDescriptorCount;
    uint32_t dwDescriptorsSize;
    SPECIAL_IMPORT_DESCRIPTOR* SpecialImportDescriptor;     // SPECIAL_IMPORT_DESCRIPTOR 数组从这里开始
};

struct SPECIAL_IMPORT_TABLE
{
    uint32_t dwDescriptorCount;
    uint32_t dwDescriptorsSize;
    uint32_t dwExternInfoOfIATTotalSize;
    EXTERN_INFO_OF_IAT* pExternInfoOfIAT;
    IMAGE_IMPORT_DESCRIPTOR* ImportDescriptor;              // IMAGE_IMPORT_DESCRIPTOR 数组从这里开始
};

struct CMP_IMPORT_TABLE
{
    uint32_t IsEqual;
    uint32_t IsEmpty1;
    uint32_t IsEmpty2;
    void*    pvBaseAddress1;
    void*    pvBaseAddress2;
    uint32_t dwImportTableSize1;
    uint32_t dwImportTableSize2;
    uint32_t dwImportDescriptorCount1;
    uint32_t dwImportDescriptorCount2;
    uint32_t dwSpecialImportTableTotalSize1;
    uint32_t dwSpecialImportTableTotalSize2;
    SPECIAL_IMPORT_TABLE* pSpecialImportTable1;
    SPECIAL_IMPORT_TABLE* pSpecialImportTable2;
};

// 分配一个带占位字段的结构和其后的内联数据：数据从 offset 处开始，共 dataSize 字节
// （至少分配整个结构体的大小，因为 C# 的 PtrToStructure 会读入整个结构体）
#define ALLOC_INLINE(type, field, dataSize) ((type*)AllocGlobal(sizeof(type) + (dataSize) + 1))
#define INLINE_DATA(ptr, type, field) ((uint8_t*)(ptr) + offsetof(type, field))

// 导出表。导出模块名紧跟在 4 字节的 dwNameSize 之后；其余各表的数组从指针占位字段处开始
struct EXPORT_DLL_NAME
{
    uint32_t dwNameSize;
    char*    chName;
};

struct EXPORT_TABLE_ARRAY               // EXPORT_FUNCTION_ADDRESS_TABLE 等四种表的共同形式
{
    uint32_t dwCount;
    uint32_t dwTotalSize;
    void*    pData;                     // 数组从这里（+8）开始
};

#pragma pack(push, 1)
struct FUNCTION_PARTIAL_CODE
{
    uint32_t dwPartialCodeSize;
    uint8_t  PartialCode[20];
};
#pragma pack(pop)

struct EXPORT_FUNCTION_PARTIAL_CODE_TABLE
{
    uint32_t dwFunctionCount;
    FUNCTION_PARTIAL_CODE* FunctionPartialCode;     // FUNCTION_PARTIAL_CODE 数组从这里（+8）开始
};

struct SPECIAL_EXPORT_DIRECTORY
{
    uint32_t IsEmpty;                   // 5：有导出表；0：没有导出表
    uint32_t dwExportDllNameTotalSize;
    uint32_t dwFunctionsAddressTableTotalSize;
    uint32_t dwNameAddressTableTotalSize;
    uint32_t dwNameOrdinalTableTotalSize;
    uint32_t dwNameStringTableTotalSize;
    uint32_t dwPartialCodeTableTotalSize;
    EXPORT_DLL_NAME*    pExportDllName;
    EXPORT_TABLE_ARRAY* pFunctionAddressTable;
    EXPORT_TABLE_ARRAY* pNameAddressTable;
    EXPORT_TABLE_ARRAY* pNameOrdinalTable;
    EXPORT_TABLE_ARRAY* pNameStringTable;
    EXPORT_FUNCTION_PARTIAL_CODE_TABLE* pPartialCodeTable;
    IMAGE_EXPORT_DIRECTORY ExportDirectory;
};

struct CMP_EXPORT_TABLE
{
    uint32_t IsEqual;
    void*    pvBaseAddress1;
    void*    pvBaseAddress2;
    SPECIAL_EXPORT_DIRECTORY SpecialExportDirectory1;
    SPECIAL_EXPORT_DIRECTORY SpecialExportDirectory2;
};

// 资源表。C# 中为显式排布，指针占 4 字节的槽位
struct CMP_RESOURCE_TABLE
{
    uint32_t IsEqual;
    uint32_t pvBaseAddress1;
    uint32_t pvBaseAddress2;
    uint32_t dwSpecialResourceTableTotalSize1;
    uint32_t dwSpecialResourceTableTotalSize2;
    uint32_t pDirectoryEntryTable1;
    uint32_t pDirectoryEntryTable2;
    IMAGE_RESOURCE_DIRECTORY ResourceDirectory1;
    IMAGE_RESOURCE_DIRECTORY ResourceDirectory2;
};

// 第一个图标的数据从 bIcon 处开始
struct RESOURCE_ICON
{
    void*    pvBaseAddress;
    uint32_t dwIconSize;
    uint8_t* bIcon;
};

// 重定位表：每个重定位块一个 SPECIAL_BASE_RELOCATION，ppSpecialBaseReloc 指向它们的指针数组
struct SPECIAL_BASE_RELOCATION
{
    void*    pvBaseAddress;
    char     szSectionName[260];
    uint32_t dwCount;
    uint32_t VirtualAddress;
    uint32_t SizeOfBlock;
    uint16_t* TypeOffset;
};

struct SPECIAL_RELOCATION_TABLE
{
    uint32_t dwSpecialBaseRelocCount;
    SPECIAL_BASE_RELOCATION** ppSpecialBaseReloc;
};

struct CMP_RELOCATION_TABLE
{
    uint32_t IsEqual;
    uint32_t IsEmpty1;
    uint32_t IsEmpty2;
    void*    pvBaseAddress1;
    void*    pvBaseAddress2;
    uint32_t dwSpecialRelocTableTotalSize1;
    uint32_t dwSpecialRelocTableTotalSize2;
    SPECIAL_RELOCATION_TABLE* pSpecialRelocTable1;
    SPECIAL_RELOCATION_TABLE* pSpecialRelocTable2;
};

// ---------------- 库内部 ----------------
struct PE_FILE
{
    int      fd;
    uint8_t* pView;
    uint32_t dwSize;
};

// 第 n 个文件（1 为原始文件，2 为目标文件），超出范围时为 NULL
PE_FILE* GetPeFile(uint32_t dwSwitch);
// 文件是合法的 32 位 PE 文件时返回各头部，否则返回 NULL
IMAGE_DOS_HEADER*        GetDosHeader(PE_FILE* pe);
IMAGE_FILE_HEADER*       GetFileHeader(PE_FILE* pe);
IMAGE_OPTIONAL_HEADER32* GetOptionalHeader(PE_FILE* pe);
IMAGE_SECTION_HEADER*    GetSectionHeaders(PE_FILE* pe, uint32_t* pdwCount);
// 相对虚拟地址转为文件中的指针；不在文件范围内时为 NULL
uint8_t* RvaToPointer(PE_FILE* pe, uint32_t dwRva, uint32_t dwLen);
// 第 n 个数据目录所指的数据，没有时为 NULL
uint8_t* GetDirectoryData(PE_FILE* pe, int nIndex, uint32_t* pdwSize);
// 分配在 DestroyGlobalResourceEx 时释放的清零内存
void* AllocGlobal(size_t size);
void  Logging(const char* fmt, ...);
// 复制最多 cap - 1 个字符并补零
void CopyString(char* dest, size_t cap, const char* src, size_t maxSrc);

#endif
