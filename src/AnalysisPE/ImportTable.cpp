// AnalysisPE：导入表。为每个文件组成 SPECIAL_IMPORT_TABLE（内含 IMAGE_IMPORT_DESCRIPTOR 数组）和
// EXTERN_INFO_OF_IAT（每个 DLL 一个 SPECIAL_IMPORT_DESCRIPTOR：DLL 名、两个 thunk 数组和序号/名字表）。
#include "AnalysisPE.h"

#include <string.h>
#include <vector>

static CMP_IMPORT_TABLE g_CmpImportTable;

// 读出以 0 结尾的 thunk 数组
static std::vector<uint32_t> ReadThunks(PE_FILE* pe, uint32_t dwRva)
{
    std::vector<uint32_t> thunks;
    if (dwRva == 0)
    {
        return thunks;
    }
    for (uint32_t* p = (uint32_t*)RvaToPointer(pe, dwRva, 4); p != NULL && *p != 0;
         p = (uint32_t*)RvaToPointer(pe, dwRva += 4, 4))
    {
        thunks.push_back(*p);
    }
    return thunks;
}

static SPECIAL_THUNK_DATA* NewThunkData(const std::vector<uint32_t>& thunks, uint32_t* pdwTotalSize)
{
    uint32_t size = (uint32_t)(thunks.size() * 4);
    SPECIAL_THUNK_DATA* data = ALLOC_INLINE(SPECIAL_THUNK_DATA, ThunkData, size);
    data->dwThunkDataCount = (uint32_t)thunks.size();
    data->dwThunkDataSize = size;
    if (size > 0)
    {
        memcpy(INLINE_DATA(data, SPECIAL_THUNK_DATA, ThunkData), thunks.data(), size);
    }
    *pdwTotalSize = offsetof(SPECIAL_THUNK_DATA, ThunkData) + size;
    return data;
}

// 由 thunk 数组得到序号/名字表：按名字导入的取 Hint 和名字，按序号导入的取序号、名字为空
static SPECIAL_IMPORT_BY_NAME* NewImportByName(PE_FILE* pe, const std::vector<uint32_t>& thunks, uint32_t* pdwTotalSize)
{
    uint32_t size = (uint32_t)(thunks.size() * sizeof(HINT_AND_NAME));
    SPECIAL_IMPORT_BY_NAME* byName = ALLOC_INLINE(SPECIAL_IMPORT_BY_NAME, HintAndName, size);
    byName->dwNameCount = (uint32_t)thunks.size();
    byName->dwNameSize = size;
    HINT_AND_NAME* entries = (HINT_AND_NAME*)INLINE_DATA(byName, SPECIAL_IMPORT_BY_NAME, HintAndName);
    for (size_t i = 0; i < thunks.size(); i++)
    {
        if (thunks[i] & 0x80000000)
        {
            entries[i].wHint = (uint16_t)(thunks[i] & 0xFFFF);
            continue;
        }
        uint8_t* p = RvaToPointer(pe, thunks[i], 2);
        if (p == NULL)
        {
            continue;
        }
        entries[i].wHint = *(uint16_t*)p;
        CopyString(entries[i].chName, sizeof(entries[i].chName), (const char*)p + 2,
                   (size_t)(pe->pView + pe->dwSize - (p + 2)));
    }
    *pdwTotalSize = offsetof(SPECIAL_IMPORT_BY_NAME, HintAndName) + size;
    return byName;
}

static SPECIAL_DLL_NAME* NewDllName(PE_FILE* pe, uint32_t dwRva, uint32_t* pdwTotalSize)
{
    const char* name = (const char*)RvaToPointer(pe, dwRva, 1);
    size_t len = name == NULL ? 0 : strnlen(name, (size_t)(pe->pView + pe->dwSize - (const uint8_t*)name));
    SPECIAL_DLL_NAME* dllName = ALLOC_INLINE(SPECIAL_DLL_NAME, chName, len);
    dllName->dwNameSize = (uint32_t)len;
    if (len > 0)
    {
        memcpy(INLINE_DATA(dllName, SPECIAL_DLL_NAME, chName), name, len);
    }
    *pdwTotalSize = offsetof(SPECIAL_DLL_NAME, chName) + (uint32_t)len;
    return dllName;
}

// 组成一个文件的 SPECIAL_IMPORT_TABLE；没有导入表的文件得到描述符个数为 0 的表
static SPECIAL_IMPORT_TABLE* BuildImportTable(PE_FILE* pe, uint32_t* pdwTotalSize, void** ppvBase, uint32_t* pdwSize)
{
    std::vector<IMAGE_IMPORT_DESCRIPTOR> descriptors;
    uint8_t* p = GetDirectoryData(pe, 1, pdwSize);
    *ppvBase = p;
    for (uint32_t offset = 0; p != NULL && (uint64_t)(p - pe->pView) + offset + sizeof(IMAGE_IMPORT_DESCRIPTOR) <= pe->dwSize;
         offset += sizeof(IMAGE_IMPORT_DESCRIPTOR))
    {
        IMAGE_IMPORT_DESCRIPTOR* d = (IMAGE_IMPORT_DESCRIPTOR*)(p + offset);
        if (d->Name == 0 && d->FirstThunk == 0)
        {
            break;
        }
        descriptors.push_back(*d);
    }

    uint32_t count = (uint32_t)descriptors.size();
    uint32_t size = count * sizeof(IMAGE_IMPORT_DESCRIPTOR);
    SPECIAL_IMPORT_TABLE* table = ALLOC_INLINE(SPECIAL_IMPORT_TABLE, ImportDescriptor, size);
    table->dwDescriptorCount = count;
    table->dwDescriptorsSize = size;
    if (size > 0)
    {
        memcpy(INLINE_DATA(table, SPECIAL_IMPORT_TABLE, ImportDescriptor), descriptors.data(), size);
    }

    uint32_t externSize = count * sizeof(SPECIAL_IMPORT_DESCRIPTOR);
    EXTERN_INFO_OF_IAT* info = ALLOC_INLINE(EXTERN_INFO_OF_IAT, SpecialImportDescriptor, externSize);
    info->dwDescriptorCount = count;
    info->dwDescriptorsSize = externSize;
    SPECIAL_IMPORT_DESCRIPTOR* special = (SPECIAL_IMPORT_DESCRIPTOR*)INLINE_DATA(info, EXTERN_INFO_OF_IAT, SpecialImportDescriptor);
    for (uint32_t i = 0; i < count; i++)
    {
        std::vector<uint32_t> originalThunks = ReadThunks(pe, descriptors[i].OriginalFirstThunk);
        std::vector<uint32_t> firstThunks = ReadThunks(pe, descriptors[i].FirstThunk);
        special[i].pSpecialDllName = NewDllName(pe, descriptors[i].Name, &special[i].dwSpecialDllNameTotalSize);
        special[i].pSpecialOriginalFirstThunk = NewThunkData(originalThunks, &special[i].dwSpecialOriginalFirstThunkTotalSize);
        special[i].pSpecialFirstThunk = NewThunkData(firstThunks, &special[i].dwSpecialFirstThunkTotalSize);
        // 没有 OriginalFirstThunk 的模块从 FirstThunk 取名字
        special[i].pSpecialImportByName = NewImportByName(pe, descriptors[i].OriginalFirstThunk != 0 ? originalThunks : firstThunks,
                                                          &special[i].dwSpecialImportByNameTotalSize);
    }
    table->pExternInfoOfIAT = info;
    table->dwExternInfoOfIATTotalSize = offsetof(EXTERN_INFO_OF_IAT, SpecialImportDescriptor) + externSize;
    *pdwTotalSize = offsetof(SPECIAL_IMPORT_TABLE, ImportDescriptor) + size;
    return table;
}

// 两个文件导入的模块和函数（序号/名字）是否相同：相同为 0，不同为 1
static uint32_t ImportsDiffer(SPECIAL_IMPORT_TABLE* t1, SPECIAL_IMPORT_TABLE* t2)
{
    if (t1->dwDescriptorCount != t2->dwDescriptorCount)
    {
        return 1;
    }
    SPECIAL_IMPORT_DESCRIPTOR* s1 = (SPECIAL_IMPORT_DESCRIPTOR*)INLINE_DATA(t1->pExternInfoOfIAT, EXTERN_INFO_OF_IAT, SpecialImportDescriptor);
    SPECIAL_IMPORT_DESCRIPTOR* s2 = (SPECIAL_IMPORT_DESCRIPTOR*)INLINE_DATA(t2->pExternInfoOfIAT, EXTERN_INFO_OF_IAT, SpecialImportDescriptor);
    for (uint32_t i = 0; i < t1->dwDescriptorCount; i++)
    {
        if (s1[i].dwSpecialDllNameTotalSize != s2[i].dwSpecialDllNameTotalSize
            || s1[i].dwSpecialImportByNameTotalSize != s2[i].dwSpecialImportByNameTotalSize
            || memcmp(s1[i].pSpecialDllName, s2[i].pSpecialDllName, s1[i].dwSpecialDllNameTotalSize) != 0
            || memcmp(s1[i].pSpecialImportByName, s2[i].pSpecialImportByName, s1[i].dwSpecialImportByNameTotalSize) != 0)
        {
            return 1;
        }
    }
    return 0;
}

EXPORT_API CMP_IMPORT_TABLE* GetCmpImageImportTableEx()
{
    memset(&g_CmpImportTable, 0, sizeof(g_CmpImportTable));
    CMP_IMPORT_TABLE& t = g_CmpImportTable;
    t.pSpecialImportTable1 = BuildImportTable(GetPeFile(1), &t.dwSpecialImportTableTotalSize1, &t.pvBaseAddress1, &t.dwImportTableSize1);
    t.pSpecialImportTable2 = BuildImportTable(GetPeFile(2), &t.dwSpecialImportTableTotalSize2, &t.pvBaseAddress2, &t.dwImportTableSize2);
    t.dwImportDescriptorCount1 = t.pSpecialImportTable1->dwDescriptorCount;
    t.dwImportDescriptorCount2 = t.pSpecialImportTable2->dwDescriptorCount;
    t.IsEmpty1 = t.dwImportDescriptorCount1 == 0 ? 1 : 0;
    t.IsEmpty2 = t.dwImportDescriptorCount2 == 0 ? 1 : 0;
    t.IsEqual = ImportsDiffer(t.pSpecialImportTable1, t.pSpecialImportTable2);
    return &t;
}
