// AnalysisPE：比较两个文件的 DOS 头、DOS 存根、NT 头、文件头、可选头、数据目录和区块表。
// 每个 CMP_* 结构中 IsEqual 为 0 表示两部分相同，为 1 表示不同。
#include "AnalysisPE.h"

#include <string.h>

static CMP_DOS_HEADER      g_CmpDosHeader;
static CMP_DOS_STUB        g_CmpDosStub;
static CMP_NT_HEADER       g_CmpNtHeader;
static CMP_FILE_HEADER     g_CmpFileHeader;
static CMP_OPTIONAL_HEADER g_CmpOptionalHeader;
static CMP_DATA_DIRECTORY  g_CmpDataDirectory;
static CMP_SECTION_TABLE   g_CmpSectionTable;

// 两段字节是否相同：相同为 0，不同为 1
static uint32_t Differ(const void* p1, uint32_t size1, const void* p2, uint32_t size2)
{
    if (size1 != size2)
    {
        return 1;
    }
    return (size1 == 0 || memcmp(p1, p2, size1) == 0) ? 0 : 1;
}

// 指针在文件中的偏移，填入 C# 中只占 4 字节的地址槽位
static uint32_t FileOffset(PE_FILE* pe, const void* p)
{
    return p == NULL ? 0 : (uint32_t)((const uint8_t*)p - pe->pView);
}

EXPORT_API CMP_DOS_HEADER* GetCmpImageDosHeaderEx()
{
    memset(&g_CmpDosHeader, 0, sizeof(g_CmpDosHeader));
    IMAGE_DOS_HEADER* dos1 = GetDosHeader(GetPeFile(1));
    IMAGE_DOS_HEADER* dos2 = GetDosHeader(GetPeFile(2));
    if (dos1 != NULL)
    {
        g_CmpDosHeader.pvBaseAddress1 = dos1;
        g_CmpDosHeader.dwDosHeaderSize1 = sizeof(IMAGE_DOS_HEADER);
        g_CmpDosHeader.DosHeader1 = *dos1;
    }
    if (dos2 != NULL)
    {
        g_CmpDosHeader.pvBaseAddress2 = dos2;
        g_CmpDosHeader.dwDosHeaderSize2 = sizeof(IMAGE_DOS_HEADER);
        g_CmpDosHeader.DosHeader2 = *dos2;
    }
    g_CmpDosHeader.IsEqual = Differ(dos1, g_CmpDosHeader.dwDosHeaderSize1, dos2, g_CmpDosHeader.dwDosHeaderSize2);
    return &g_CmpDosHeader;
}

EXPORT_API CMP_DOS_STUB* GetCmpImageDosStubEx()
{
    memset(&g_CmpDosStub, 0, sizeof(g_CmpDosStub));
    void** stubs[2] = { &g_CmpDosStub.pvDosStub1, &g_CmpDosStub.pvDosStub2 };
    void** bases[2] = { &g_CmpDosStub.pvBaseAddress1, &g_CmpDosStub.pvBaseAddress2 };
    uint32_t* sizes[2] = { &g_CmpDosStub.dwDosStubSize1, &g_CmpDosStub.dwDosStubSize2 };
    for (uint32_t n = 1; n <= 2; n++)
    {
        PE_FILE* pe = GetPeFile(n);
        IMAGE_DOS_HEADER* dos = GetDosHeader(pe);
        if (dos == NULL)
        {
            continue;
        }
        // DOS 存根是 DOS 头结尾到 e_lfanew 之间的字节，复制一份，文件关闭后仍可读
        uint32_t size = (uint32_t)dos->e_lfanew - sizeof(IMAGE_DOS_HEADER);
        *bases[n - 1] = pe->pView + sizeof(IMAGE_DOS_HEADER);
        *stubs[n - 1] = AllocGlobal(size);
        memcpy(*stubs[n - 1], pe->pView + sizeof(IMAGE_DOS_HEADER), size);
        *sizes[n - 1] = size;
    }
    g_CmpDosStub.IsEqual = Differ(g_CmpDosStub.pvDosStub1, g_CmpDosStub.dwDosStubSize1,
                                  g_CmpDosStub.pvDosStub2, g_CmpDosStub.dwDosStubSize2);
    return &g_CmpDosStub;
}

EXPORT_API CMP_FILE_HEADER* GetCmpImageFileHeaderEx()
{
    memset(&g_CmpFileHeader, 0, sizeof(g_CmpFileHeader));
    IMAGE_FILE_HEADER* fh1 = GetFileHeader(GetPeFile(1));
    IMAGE_FILE_HEADER* fh2 = GetFileHeader(GetPeFile(2));
    if (fh1 != NULL)
    {
        g_CmpFileHeader.pvBaseAddress1 = FileOffset(GetPeFile(1), fh1);
        g_CmpFileHeader.dwFileHeaderSize1 = sizeof(IMAGE_FILE_HEADER);
        g_CmpFileHeader.FileHeader1 = *fh1;
    }
    if (fh2 != NULL)
    {
        g_CmpFileHeader.pvBaseAddress2 = FileOffset(GetPeFile(2), fh2);
        g_CmpFileHeader.dwFileHeaderSize2 = sizeof(IMAGE_FILE_HEADER);
        g_CmpFileHeader.FileHeader2 = *fh2;
    }
    g_CmpFileHeader.IsEqual = Differ(fh1, g_CmpFileHeader.dwFileHeaderSize1, fh2, g_CmpFileHeader.dwFileHeaderSize2);
    return &g_CmpFileHeader;
}

EXPORT_API CMP_OPTIONAL_HEADER* GetCmpImageOptionalHeaderEx()
{
    memset(&g_CmpOptionalHeader, 0, sizeof(g_CmpOptionalHeader));
    IMAGE_OPTIONAL_HEADER32* oh1 = GetOptionalHeader(GetPeFile(1));
    IMAGE_OPTIONAL_HEADER32* oh2 = GetOptionalHeader(GetPeFile(2));
    if (oh1 != NULL)
    {
        g_CmpOptionalHeader.pvBaseAddress1 = FileOffset(GetPeFile(1), oh1);
        g_CmpOptionalHeader.dwOptionalHeaderSize1 = sizeof(IMAGE_OPTIONAL_HEADER32);
        g_CmpOptionalHeader.OptionalHeader1 = *oh1;
    }
    if (oh2 != NULL)
    {
        g_CmpOptionalHeader.pvBaseAddress2 = FileOffset(GetPeFile(2), oh2);
        g_CmpOptionalHeader.dwOptionalHeaderSize2 = sizeof(IMAGE_OPTIONAL_HEADER32);
        g_CmpOptionalHeader.OptionalHeader2 = *oh2;
    }
    g_CmpOptionalHeader.IsEqual = Differ(oh1, g_CmpOptionalHeader.dwOptionalHeaderSize1,
                                         oh2, g_CmpOptionalHeader.dwOptionalHeaderSize2);
    return &g_CmpOptionalHeader;
}

EXPORT_API CMP_DATA_DIRECTORY* GetCmpImageDataDirectoryEx()
{
    memset(&g_CmpDataDirectory, 0, sizeof(g_CmpDataDirectory));
    IMAGE_OPTIONAL_HEADER32* oh1 = GetOptionalHeader(GetPeFile(1));
    IMAGE_OPTIONAL_HEADER32* oh2 = GetOptionalHeader(GetPeFile(2));
    if (oh1 != NULL)
    {
        g_CmpDataDirectory.pvBaseAddress1 = FileOffset(GetPeFile(1), oh1->DataDirectory);
        g_CmpDataDirectory.dwDataDirectorySize1 = sizeof(oh1->DataDirectory);
        memcpy(g_CmpDataDirectory.DataDirectory1, oh1->DataDirectory, sizeof(oh1->DataDirectory));
    }
    if (oh2 != NULL)
    {
        g_CmpDataDirectory.pvBaseAddress2 = FileOffset(GetPeFile(2), oh2->DataDirectory);
        g_CmpDataDirectory.dwDataDirectorySize2 = sizeof(oh2->DataDirectory);
        memcpy(g_CmpDataDirectory.DataDirectory2, oh2->DataDirectory, sizeof(oh2->DataDirectory));
    }
    g_CmpDataDirectory.IsEqual = Differ(g_CmpDataDirectory.DataDirectory1, g_CmpDataDirectory.dwDataDirectorySize1,
                                        g_CmpDataDirectory.DataDirectory2, g_CmpDataDirectory.dwDataDirectorySize2);
    return &g_CmpDataDirectory;
}

EXPORT_API CMP_NT_HEADER* GetCmpImageNtHeaderEx()
{
    memset(&g_CmpNtHeader, 0, sizeof(g_CmpNtHeader));
    void** bases[2] = { &g_CmpNtHeader.pvBaseAddress1, &g_CmpNtHeader.pvBaseAddress2 };
    uint32_t* sizes[2] = { &g_CmpNtHeader.dwNtHeaderSize1, &g_CmpNtHeader.dwNtHeaderSize2 };
    uint32_t* signatures[2] = { &g_CmpNtHeader.dwSignature1, &g_CmpNtHeader.dwSignature2 };
    for (uint32_t n = 1; n <= 2; n++)
    {
        PE_FILE* pe = GetPeFile(n);
        IMAGE_DOS_HEADER* dos = GetDosHeader(pe);
        if (dos == NULL)
        {
            continue;
        }
        IMAGE_FILE_HEADER* fh = GetFileHeader(pe);
        uint32_t size = 4 + sizeof(IMAGE_FILE_HEADER) + fh->SizeOfOptionalHeader;
        if ((uint64_t)dos->e_lfanew + size > pe->dwSize)
        {
            size = pe->dwSize - (uint32_t)dos->e_lfanew;
        }
        *bases[n - 1] = pe->pView + dos->e_lfanew;
        *sizes[n - 1] = size;
        memcpy(signatures[n - 1], pe->pView + dos->e_lfanew, 4);
    }
    g_CmpNtHeader.IsEqual = Differ(g_CmpNtHeader.pvBaseAddress1, g_CmpNtHeader.dwNtHeaderSize1,
                                   g_CmpNtHeader.pvBaseAddress2, g_CmpNtHeader.dwNtHeaderSize2);
    g_CmpNtHeader.pCmpFileHeader = GetCmpImageFileHeaderEx();
    g_CmpNtHeader.pCmpOptionalHeader = GetCmpImageOptionalHeaderEx();
    return &g_CmpNtHeader;
}

EXPORT_API CMP_SECTION_TABLE* GetCmpImageSectionTableEx()
{
    memset(&g_CmpSectionTable, 0, sizeof(g_CmpSectionTable));
    void** bases[2] = { &g_CmpSectionTable.pvBaseAddress1, &g_CmpSectionTable.pvBaseAddress2 };
    uint32_t* empties[2] = { &g_CmpSectionTable.IsEmpty1, &g_CmpSectionTable.IsEmpty2 };
    uint32_t* totals[2] = { &g_CmpSectionTable.dwSpecialSectionTableTotalSize1, &g_CmpSectionTable.dwSpecialSectionTableTotalSize2 };
    SPECIAL_SECTION_TABLE** tables[2] = { &g_CmpSectionTable.pSpecialSectionTable1, &g_CmpSectionTable.pSpecialSectionTable2 };
    for (uint32_t n = 1; n <= 2; n++)
    {
        uint32_t count = 0;
        IMAGE_SECTION_HEADER* sh = GetSectionHeaders(GetPeFile(n), &count);
        uint32_t size = count * sizeof(IMAGE_SECTION_HEADER);
        SPECIAL_SECTION_TABLE* table = (SPECIAL_SECTION_TABLE*)AllocGlobal(sizeof(SPECIAL_SECTION_TABLE) + size);
        table->dwSectionCount = count;
        table->dwSectionHeaderTotalSize = size;
        if (count > 0)
        {
            memcpy(table + 1, sh, size);
        }
        *bases[n - 1] = sh;
        *empties[n - 1] = count == 0 ? 1 : 0;
        *totals[n - 1] = sizeof(SPECIAL_SECTION_TABLE) + size;
        *tables[n - 1] = table;
    }
    g_CmpSectionTable.IsEqual = Differ(g_CmpSectionTable.pSpecialSectionTable1, g_CmpSectionTable.dwSpecialSectionTableTotalSize1,
                                       g_CmpSectionTable.pSpecialSectionTable2, g_CmpSectionTable.dwSpecialSectionTableTotalSize2);
    return &g_CmpSectionTable;
}
