// AnalysisPE：导出表。为每个文件组成 SPECIAL_EXPORT_DIRECTORY：导出目录、模块名、函数地址表、
// 名字地址表、名字序号表、名字表，以及每个导出函数体的前 20 字节。
#include "AnalysisPE.h"

#include <string.h>

static CMP_EXPORT_TABLE g_CmpExportTable;

// 从文件中复制一个数组（元素 elementSize 字节）；取不到的元素为 0
static EXPORT_TABLE_ARRAY* NewTableArray(PE_FILE* pe, uint32_t dwRva, uint32_t count, uint32_t elementSize, uint32_t* pdwTotalSize)
{
    uint32_t size = count * elementSize;
    EXPORT_TABLE_ARRAY* table = ALLOC_INLINE(EXPORT_TABLE_ARRAY, pData, size);
    table->dwCount = count;
    table->dwTotalSize = size;
    uint8_t* src = RvaToPointer(pe, dwRva, size);
    if (src != NULL && size > 0)
    {
        memcpy(INLINE_DATA(table, EXPORT_TABLE_ARRAY, pData), src, size);
    }
    *pdwTotalSize = offsetof(EXPORT_TABLE_ARRAY, pData) + size;
    return table;
}

static void BuildExportDirectory(PE_FILE* pe, SPECIAL_EXPORT_DIRECTORY* sed, void** ppvBase)
{
    memset(sed, 0, sizeof(*sed));
    uint32_t dirSize = 0;
    uint8_t* p = GetDirectoryData(pe, 0, &dirSize);
    *ppvBase = p;
    IMAGE_EXPORT_DIRECTORY dir;
    memset(&dir, 0, sizeof(dir));
    bool present = p != NULL && (uint64_t)(p - pe->pView) + sizeof(dir) <= pe->dwSize;
    if (present)
    {
        memcpy(&dir, p, sizeof(dir));
    }
    // 没有导出表的文件得到计数为 0 的各表
    sed->IsEmpty = present ? 5 : 0;
    sed->ExportDirectory = dir;

    const char* name = (const char*)RvaToPointer(pe, dir.Name, 1);
    size_t len = name == NULL ? 0 : strnlen(name, (size_t)(pe->pView + pe->dwSize - (const uint8_t*)name));
    EXPORT_DLL_NAME* dllName = (EXPORT_DLL_NAME*)AllocGlobal(sizeof(EXPORT_DLL_NAME) + len + 1);
    dllName->dwNameSize = (uint32_t)len;
    if (len > 0)
    {
        memcpy((uint8_t*)dllName + sizeof(uint32_t), name, len);
    }
    sed->pExportDllName = dllName;
    sed->dwExportDllNameTotalSize = sizeof(uint32_t) + (uint32_t)len;

    sed->pFunctionAddressTable = NewTableArray(pe, dir.AddressOfFunctions, dir.NumberOfFunctions, 4, &sed->dwFunctionsAddressTableTotalSize);
    sed->pNameAddressTable = NewTableArray(pe, dir.AddressOfNames, dir.NumberOfNames, 4, &sed->dwNameAddressTableTotalSize);
    sed->pNameOrdinalTable = NewTableArray(pe, dir.AddressOfNameOrdinals, dir.NumberOfNames, 2, &sed->dwNameOrdinalTableTotalSize);

    // 名字表：每个名字的序号（名字序号表中的值）和名字
    uint32_t* nameRvas = (uint32_t*)INLINE_DATA(sed->pNameAddressTable, EXPORT_TABLE_ARRAY, pData);
    uint16_t* ordinals = (uint16_t*)INLINE_DATA(sed->pNameOrdinalTable, EXPORT_TABLE_ARRAY, pData);
    uint32_t namesSize = dir.NumberOfNames * sizeof(EXPORT_FUNCTION_NAME);
    EXPORT_TABLE_ARRAY* names = ALLOC_INLINE(EXPORT_TABLE_ARRAY, pData, namesSize);
    names->dwCount = dir.NumberOfNames;
    names->dwTotalSize = namesSize;
    EXPORT_FUNCTION_NAME* nameEntries = (EXPORT_FUNCTION_NAME*)INLINE_DATA(names, EXPORT_TABLE_ARRAY, pData);
    for (uint32_t i = 0; i < dir.NumberOfNames; i++)
    {
        nameEntries[i].wNameOrdinal = ordinals[i];
        const char* s = (const char*)RvaToPointer(pe, nameRvas[i], 1);
        if (s != NULL)
        {
            CopyString(nameEntries[i].chName, sizeof(nameEntries[i].chName), s, (size_t)(pe->pView + pe->dwSize - (const uint8_t*)s));
        }
    }
    sed->pNameStringTable = names;
    sed->dwNameStringTableTotalSize = offsetof(EXPORT_TABLE_ARRAY, pData) + namesSize;

    // 每个导出函数体的前 20 字节（文件中不足 20 字节时取到文件结尾）
    uint32_t* funcRvas = (uint32_t*)INLINE_DATA(sed->pFunctionAddressTable, EXPORT_TABLE_ARRAY, pData);
    uint32_t codeSize = dir.NumberOfFunctions * sizeof(FUNCTION_PARTIAL_CODE);
    EXPORT_FUNCTION_PARTIAL_CODE_TABLE* code = ALLOC_INLINE(EXPORT_FUNCTION_PARTIAL_CODE_TABLE, FunctionPartialCode, codeSize);
    code->dwFunctionCount = dir.NumberOfFunctions;
    FUNCTION_PARTIAL_CODE* codeEntries = (FUNCTION_PARTIAL_CODE*)INLINE_DATA(code, EXPORT_FUNCTION_PARTIAL_CODE_TABLE, FunctionPartialCode);
    for (uint32_t i = 0; i < dir.NumberOfFunctions; i++)
    {
        uint8_t* body = funcRvas[i] == 0 ? NULL : RvaToPointer(pe, funcRvas[i], 1);
        if (body != NULL)
        {
            uint32_t n = (uint32_t)(pe->pView + pe->dwSize - body);
            codeEntries[i].dwPartialCodeSize = n < 20 ? n : 20;
            memcpy(codeEntries[i].PartialCode, body, codeEntries[i].dwPartialCodeSize);
        }
    }
    sed->pPartialCodeTable = code;
    sed->dwPartialCodeTableTotalSize = offsetof(EXPORT_FUNCTION_PARTIAL_CODE_TABLE, FunctionPartialCode) + codeSize;
}

// 两段字节是否不同
static bool BlockDiffers(const void* p1, uint32_t size1, const void* p2, uint32_t size2)
{
    return size1 != size2 || memcmp(p1, p2, size1) != 0;
}

EXPORT_API CMP_EXPORT_TABLE* GetCmpImageExportTableEx()
{
    memset(&g_CmpExportTable, 0, sizeof(g_CmpExportTable));
    SPECIAL_EXPORT_DIRECTORY* s1 = &g_CmpExportTable.SpecialExportDirectory1;
    SPECIAL_EXPORT_DIRECTORY* s2 = &g_CmpExportTable.SpecialExportDirectory2;
    BuildExportDirectory(GetPeFile(1), s1, &g_CmpExportTable.pvBaseAddress1);
    BuildExportDirectory(GetPeFile(2), s2, &g_CmpExportTable.pvBaseAddress2);
    // 导出目录、模块名和各表都相同时为 0
    bool differ = memcmp(&s1->ExportDirectory, &s2->ExportDirectory, sizeof(IMAGE_EXPORT_DIRECTORY)) != 0
        || BlockDiffers(s1->pExportDllName, s1->dwExportDllNameTotalSize, s2->pExportDllName, s2->dwExportDllNameTotalSize)
        || BlockDiffers(s1->pFunctionAddressTable, s1->dwFunctionsAddressTableTotalSize, s2->pFunctionAddressTable, s2->dwFunctionsAddressTableTotalSize)
        || BlockDiffers(s1->pNameStringTable, s1->dwNameStringTableTotalSize, s2->pNameStringTable, s2->dwNameStringTableTotalSize)
        || BlockDiffers(s1->pPartialCodeTable, s1->dwPartialCodeTableTotalSize, s2->pPartialCodeTable, s2->dwPartialCodeTableTotalSize);
    g_CmpExportTable.IsEqual = differ ? 1 : 0;
    return &g_CmpExportTable;
}
