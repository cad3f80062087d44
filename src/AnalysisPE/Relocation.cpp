// AnalysisPE：重定位表。每个重定位块一个 SPECIAL_BASE_RELOCATION：所在的区块、VirtualAddress、
// SizeOfBlock、项数和各个 TypeOffset 项。
#include "AnalysisPE.h"

#include <string.h>
#include <vector>

static CMP_RELOCATION_TABLE g_CmpRelocationTable;

// 相对虚拟地址所在区块的名字，不在任何区块中时为空
static void SectionNameOf(PE_FILE* pe, uint32_t dwRva, char* pszName)
{
    uint32_t count = 0;
    IMAGE_SECTION_HEADER* sh = GetSectionHeaders(pe, &count);
    pszName[0] = '\0';
    for (uint32_t i = 0; i < count; i++)
    {
        uint32_t size = sh[i].VirtualSize > sh[i].SizeOfRawData ? sh[i].VirtualSize : sh[i].SizeOfRawData;
        if (dwRva >= sh[i].VirtualAddress && dwRva < (uint64_t)sh[i].VirtualAddress + size)
        {
            CopyString(pszName, 260, sh[i].Name, sizeof(sh[i].Name));
            return;
        }
    }
}

static SPECIAL_RELOCATION_TABLE* BuildRelocationTable(PE_FILE* pe, void** ppvBase, uint32_t* pdwTotalSize)
{
    uint32_t size = 0;
    uint8_t* p = GetDirectoryData(pe, 5, &size);
    *ppvBase = p;
    std::vector<SPECIAL_BASE_RELOCATION*> blocks;
    uint32_t offset = 0;
    while (p != NULL && offset + sizeof(IMAGE_BASE_RELOCATION) <= size
           && (uint64_t)(p - pe->pView) + offset + sizeof(IMAGE_BASE_RELOCATION) <= pe->dwSize)
    {
        IMAGE_BASE_RELOCATION* block = (IMAGE_BASE_RELOCATION*)(p + offset);
        if (block->SizeOfBlock < sizeof(IMAGE_BASE_RELOCATION)
            || (uint64_t)(p - pe->pView) + offset + block->SizeOfBlock > pe->dwSize)
        {
            break;
        }
        SPECIAL_BASE_RELOCATION* special = (SPECIAL_BASE_RELOCATION*)AllocGlobal(sizeof(SPECIAL_BASE_RELOCATION));
        special->pvBaseAddress = block;
        SectionNameOf(pe, block->VirtualAddress, special->szSectionName);
        special->VirtualAddress = block->VirtualAddress;
        special->SizeOfBlock = block->SizeOfBlock;
        special->dwCount = (block->SizeOfBlock - sizeof(IMAGE_BASE_RELOCATION)) / 2;
        special->TypeOffset = (uint16_t*)AllocGlobal(special->dwCount * 2);
        memcpy(special->TypeOffset, block + 1, special->dwCount * 2);
        blocks.push_back(special);
        offset += block->SizeOfBlock;
    }
    SPECIAL_RELOCATION_TABLE* table = (SPECIAL_RELOCATION_TABLE*)AllocGlobal(sizeof(SPECIAL_RELOCATION_TABLE));
    table->dwSpecialBaseRelocCount = (uint32_t)blocks.size();
    table->ppSpecialBaseReloc = (SPECIAL_BASE_RELOCATION**)AllocGlobal(blocks.size() * sizeof(SPECIAL_BASE_RELOCATION*));
    memcpy(table->ppSpecialBaseReloc, blocks.data(), blocks.size() * sizeof(SPECIAL_BASE_RELOCATION*));
    *pdwTotalSize = offset;
    return table;
}

// 两个文件的重定位块（地址、大小和各项）是否都相同：相同为 0
static uint32_t RelocationsDiffer(SPECIAL_RELOCATION_TABLE* t1, SPECIAL_RELOCATION_TABLE* t2)
{
    if (t1->dwSpecialBaseRelocCount != t2->dwSpecialBaseRelocCount)
    {
        return 1;
    }
    for (uint32_t i = 0; i < t1->dwSpecialBaseRelocCount; i++)
    {
        SPECIAL_BASE_RELOCATION* b1 = t1->ppSpecialBaseReloc[i];
        SPECIAL_BASE_RELOCATION* b2 = t2->ppSpecialBaseReloc[i];
        if (b1->VirtualAddress != b2->VirtualAddress || b1->SizeOfBlock != b2->SizeOfBlock
            || memcmp(b1->TypeOffset, b2->TypeOffset, b1->dwCount * 2) != 0)
        {
            return 1;
        }
    }
    return 0;
}

EXPORT_API CMP_RELOCATION_TABLE* GetCmpImageRelocationTableEx()
{
    memset(&g_CmpRelocationTable, 0, sizeof(g_CmpRelocationTable));
    CMP_RELOCATION_TABLE& t = g_CmpRelocationTable;
    t.pSpecialRelocTable1 = BuildRelocationTable(GetPeFile(1), &t.pvBaseAddress1, &t.dwSpecialRelocTableTotalSize1);
    t.pSpecialRelocTable2 = BuildRelocationTable(GetPeFile(2), &t.pvBaseAddress2, &t.dwSpecialRelocTableTotalSize2);
    t.IsEmpty1 = t.pSpecialRelocTable1->dwSpecialBaseRelocCount == 0 ? 1 : 0;
    t.IsEmpty2 = t.pSpecialRelocTable2->dwSpecialBaseRelocCount == 0 ? 1 : 0;
    t.IsEqual = RelocationsDiffer(t.pSpecialRelocTable1, t.pSpecialRelocTable2);
    return &t;
}
