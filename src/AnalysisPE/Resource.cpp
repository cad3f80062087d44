// AnalysisPE：资源表。按类型、名字、语言三层遍历资源目录，取出图标并组成 .ico 文件。
#include "AnalysisPE.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <limits.h>
#include <vector>

EXPORT_API OPENED_FILE* GetOpenedFileInformationEx();

#define RT_ICON        3
#define RT_GROUP_ICON  14

#pragma pack(push, 1)
struct GRPICONDIRENTRY
{
    uint8_t  bWidth, bHeight, bColorCount, bReserved;
    uint16_t wPlanes, wBitCount;
    uint32_t dwBytesInRes;
    uint16_t nID;
};

struct ICONDIRENTRY
{
    uint8_t  bWidth, bHeight, bColorCount, bReserved;
    uint16_t wPlanes, wBitCount;
    uint32_t dwBytesInRes;
    uint32_t dwImageOffset;
};
#pragma pack(pop)

struct RESOURCE_DATA
{
    uint32_t dwId;
    uint8_t* pData;
    uint32_t dwSize;
};

// 资源目录中的一个目录，不在文件范围内时为 NULL
static IMAGE_RESOURCE_DIRECTORY* ResourceDirectoryAt(uint8_t* pRoot, uint32_t dwRootSize, uint32_t dwOffset)
{
    if ((uint64_t)dwOffset + sizeof(IMAGE_RESOURCE_DIRECTORY) > dwRootSize)
    {
        return NULL;
    }
    IMAGE_RESOURCE_DIRECTORY* dir = (IMAGE_RESOURCE_DIRECTORY*)(pRoot + dwOffset);
    uint64_t entries = (uint64_t)dir->NumberOfNamedEntries + dir->NumberOfIdEntries;
    if (dwOffset + sizeof(IMAGE_RESOURCE_DIRECTORY) + entries * sizeof(IMAGE_RESOURCE_DIRECTORY_ENTRY) > dwRootSize)
    {
        return NULL;
    }
    return dir;
}

// 取出某一类型（以 ID 标识）的全部资源，按在目录中出现的顺序；每个名字取第一种语言
static std::vector<RESOURCE_DATA> GetResourcesOfType(PE_FILE* pe, uint32_t dwType)
{
    std::vector<RESOURCE_DATA> result;
    uint32_t dwRootSize = 0;
    uint8_t* pRoot = GetDirectoryData(pe, 2, &dwRootSize);
    IMAGE_RESOURCE_DIRECTORY* root = pRoot == NULL ? NULL : ResourceDirectoryAt(pRoot, dwRootSize, 0);
    if (root == NULL)
    {
        return result;
    }
    IMAGE_RESOURCE_DIRECTORY_ENTRY* types = (IMAGE_RESOURCE_DIRECTORY_ENTRY*)(root + 1);
    int nTypes = root->NumberOfNamedEntries + root->NumberOfIdEntries;
    for (int i = 0; i < nTypes; i++)
    {
        if (types[i].Name != dwType || !(types[i].OffsetToData & 0x80000000))
        {
            continue;
        }
        IMAGE_RESOURCE_DIRECTORY* names = ResourceDirectoryAt(pRoot, dwRootSize, types[i].OffsetToData & 0x7FFFFFFF);
        if (names == NULL)
        {
            continue;
        }
        IMAGE_RESOURCE_DIRECTORY_ENTRY* nameEntries = (IMAGE_RESOURCE_DIRECTORY_ENTRY*)(names + 1);
        int nNames = names->NumberOfNamedEntries + names->NumberOfIdEntries;
        for (int j = 0; j < nNames; j++)
        {
            uint32_t offset = nameEntries[j].OffsetToData;
            if (offset & 0x80000000)
            {
                IMAGE_RESOURCE_DIRECTORY* langs = ResourceDirectoryAt(pRoot, dwRootSize, offset & 0x7FFFFFFF);
                if (langs == NULL || langs->NumberOfNamedEntries + langs->NumberOfIdEntries == 0)
                {
                    continue;
                }
                offset = ((IMAGE_RESOURCE_DIRECTORY_ENTRY*)(langs + 1))->OffsetToData;
                if (offset & 0x80000000)
                {
                    continue;
                }
            }
            if ((uint64_t)offset + sizeof(IMAGE_RESOURCE_DATA_ENTRY) > dwRootSize)
            {
                continue;
            }
            IMAGE_RESOURCE_DATA_ENTRY* data = (IMAGE_RESOURCE_DATA_ENTRY*)(pRoot + offset);
            uint8_t* p = RvaToPointer(pe, data->OffsetToData, data->Size);
            if (p != NULL)
            {
                result.push_back({ nameEntries[j].Name, p, data->Size });
            }
        }
    }
    return result;
}

// 把一个图标组组成 .ico 文件的字节
static std::vector<uint8_t> BuildIconFile(PE_FILE* pe, const RESOURCE_DATA& group)
{
    std::vector<uint8_t> ico;
    if (group.dwSize < 6)
    {
        return ico;
    }
    uint16_t count = *(uint16_t*)(group.pData + 4);
    if (6 + (uint64_t)count * sizeof(GRPICONDIRENTRY) > group.dwSize)
    {
        return ico;
    }
    std::vector<RESOURCE_DATA> icons = GetResourcesOfType(pe, RT_ICON);
    std::vector<ICONDIRENTRY> entries;
    std::vector<const RESOURCE_DATA*> images;
    GRPICONDIRENTRY* grp = (GRPICONDIRENTRY*)(group.pData + 6);
    for (uint16_t i = 0; i < count; i++)
    {
        for (const RESOURCE_DATA& icon : icons)
        {
            if (icon.dwId == grp[i].nID)
            {
                ICONDIRENTRY e;
                memcpy(&e, &grp[i], 12);
                e.dwBytesInRes = icon.dwSize;
                e.dwImageOffset = 0;
                entries.push_back(e);
                images.push_back(&icon);
                break;
            }
        }
    }
    if (entries.empty())
    {
        return ico;
    }
    uint16_t header[3] = { 0, 1, (uint16_t)entries.size() };
    ico.insert(ico.end(), (uint8_t*)header, (uint8_t*)header + 6);
    uint32_t offset = 6 + (uint32_t)(entries.size() * sizeof(ICONDIRENTRY));
    for (ICONDIRENTRY& e : entries)
    {
        e.dwImageOffset = offset;
        offset += e.dwBytesInRes;
        ico.insert(ico.end(), (uint8_t*)&e, (uint8_t*)&e + sizeof(e));
    }
    for (const RESOURCE_DATA* image : images)
    {
        ico.insert(ico.end(), image->pData, image->pData + image->dwSize);
    }
    return ico;
}

static MY_BUFFER* NewMyBuffer(const std::vector<uint8_t>& bytes)
{
    MY_BUFFER* buffer = (MY_BUFFER*)calloc(1, sizeof(MY_BUFFER));
    buffer->dwSize = (uint32_t)bytes.size();
    buffer->pvBuffer = malloc(bytes.size() == 0 ? 1 : bytes.size());
    memcpy(buffer->pvBuffer, bytes.data(), bytes.size());
    return buffer;
}

EXPORT_API MY_BUFFER* GetResourceIconBufferFirstEx(uint32_t dwSwitch)
{
    PE_FILE* pe = GetPeFile(dwSwitch);
    if (GetOptionalHeader(pe) == NULL)
    {
        return NULL;
    }
    for (const RESOURCE_DATA& group : GetResourcesOfType(pe, RT_GROUP_ICON))
    {
        std::vector<uint8_t> ico = BuildIconFile(pe, group);
        if (!ico.empty())
        {
            return NewMyBuffer(ico);
        }
    }
    return NULL;
}

static CMP_RESOURCE_TABLE g_CmpResourceTable;

EXPORT_API CMP_RESOURCE_TABLE* GetCmpImageResourceTableEx()
{
    memset(&g_CmpResourceTable, 0, sizeof(g_CmpResourceTable));
    uint32_t size1 = 0, size2 = 0;
    PE_FILE* pe1 = GetPeFile(1);
    PE_FILE* pe2 = GetPeFile(2);
    uint8_t* p1 = GetDirectoryData(pe1, 2, &size1);
    uint8_t* p2 = GetDirectoryData(pe2, 2, &size2);
    IMAGE_RESOURCE_DIRECTORY* root1 = p1 == NULL ? NULL : ResourceDirectoryAt(p1, size1, 0);
    IMAGE_RESOURCE_DIRECTORY* root2 = p2 == NULL ? NULL : ResourceDirectoryAt(p2, size2, 0);
    // 地址槽位只有 32 位，填入在文件中的偏移
    if (root1 != NULL)
    {
        g_CmpResourceTable.pvBaseAddress1 = g_CmpResourceTable.pDirectoryEntryTable1 = (uint32_t)(p1 - pe1->pView);
        g_CmpResourceTable.dwSpecialResourceTableTotalSize1 = size1;
        g_CmpResourceTable.ResourceDirectory1 = *root1;
    }
    if (root2 != NULL)
    {
        g_CmpResourceTable.pvBaseAddress2 = g_CmpResourceTable.pDirectoryEntryTable2 = (uint32_t)(p2 - pe2->pView);
        g_CmpResourceTable.dwSpecialResourceTableTotalSize2 = size2;
        g_CmpResourceTable.ResourceDirectory2 = *root2;
    }
    // 两个资源表的字节都相同时为 0
    bool same = (root1 == NULL && root2 == NULL)
        || (root1 != NULL && root2 != NULL && size1 == size2 && memcmp(p1, p2, size1) == 0);
    g_CmpResourceTable.IsEqual = same ? 0 : 1;
    return &g_CmpResourceTable;
}

EXPORT_API RESOURCE_ICON* GetResourceIconDataDefaultEx(uint32_t dwSwitch)
{
    PE_FILE* pe = GetPeFile(dwSwitch);
    if (GetOptionalHeader(pe) == NULL)
    {
        return NULL;
    }
    std::vector<RESOURCE_DATA> icons = GetResourcesOfType(pe, RT_ICON);
    if (icons.empty())
    {
        return NULL;
    }
    RESOURCE_ICON* icon = ALLOC_INLINE(RESOURCE_ICON, bIcon, icons[0].dwSize);
    icon->pvBaseAddress = icons[0].pData;
    icon->dwIconSize = icons[0].dwSize;
    memcpy(INLINE_DATA(icon, RESOURCE_ICON, bIcon), icons[0].pData, icons[0].dwSize);
    return icon;
}

EXPORT_API MY_BUFFER* GetAllResourceTableEx(uint32_t dwSwitch)
{
    uint32_t size = 0;
    PE_FILE* pe = GetPeFile(dwSwitch);
    uint8_t* p = GetOptionalHeader(pe) == NULL ? NULL : GetDirectoryData(pe, 2, &size);
    if (p == NULL)
    {
        return NULL;
    }
    if ((uint64_t)(p - pe->pView) + size > pe->dwSize)
    {
        size = (uint32_t)(pe->pView + pe->dwSize - p);
    }
    // 释放整个资源时一起释放
    MY_BUFFER* buffer = (MY_BUFFER*)AllocGlobal(sizeof(MY_BUFFER));
    buffer->dwSize = size;
    buffer->pvBuffer = AllocGlobal(size);
    memcpy(buffer->pvBuffer, p, size);
    return buffer;
}

EXPORT_API uint32_t SaveResourceIconAllEx(const char* pszPath, uint32_t dwSwitch)
{
    PE_FILE* pe = GetPeFile(dwSwitch);
    if (pszPath == NULL || GetOptionalHeader(pe) == NULL)
    {
        return 0;
    }
    // 每个图标组保存为一个 .ico 文件：<文件名>_<序号>.ico
    OPENED_FILE* opened = GetOpenedFileInformationEx();
    const char* name = dwSwitch == 1 ? opened->szFileName1 : opened->szFileName2;
    uint32_t saved = 0;
    for (const RESOURCE_DATA& group : GetResourcesOfType(pe, RT_GROUP_ICON))
    {
        std::vector<uint8_t> ico = BuildIconFile(pe, group);
        if (ico.empty())
        {
            continue;
        }
        char file[PATH_MAX];
        snprintf(file, sizeof(file), "%s/%s_%u.ico", pszPath, name, saved + 1);
        FILE* f = fopen(file, "wb");
        if (f == NULL)
        {
            Logging("cannot write %s", file);
            return 0;
        }
        size_t written = fwrite(ico.data(), 1, ico.size(), f);
        fclose(f);
        if (written != ico.size())
        {
            return 0;
        }
        saved++;
    }
    return saved;
}
