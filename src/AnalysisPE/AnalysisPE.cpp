// AnalysisPE：打开、映射两个文件，校验 PE 格式，计算 MD5，以及时间、比较和日志等公共函数。
#include "AnalysisPE.h"

#include <fcntl.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <unistd.h>
#include <limits.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <vector>
#include <openssl/evp.h>

static PE_FILE g_PeFile[2] = { { -1, NULL, 0 }, { -1, NULL, 0 } };
static OPENED_FILE g_OpenedFile;
static char g_szMD5Value[2][33];
static std::vector<void*> g_Allocated;
static bool g_bLogging = false;

void Logging(const char* fmt, ...)
{
    if (!g_bLogging)
    {
        return;
    }
    va_list args;
    va_start(args, fmt);
    fprintf(stderr, "[AnalysisPE] ");
    vfprintf(stderr, fmt, args);
    fprintf(stderr, "\n");
    va_end(args);
}

void* AllocGlobal(size_t size)
{
    void* p = calloc(1, size == 0 ? 1 : size);
    g_Allocated.push_back(p);
    return p;
}

void CopyString(char* dest, size_t cap, const char* src, size_t maxSrc)
{
    size_t n = strnlen(src, maxSrc);
    if (n > cap - 1)
    {
        n = cap - 1;
    }
    memcpy(dest, src, n);
    dest[n] = '\0';
}

PE_FILE* GetPeFile(uint32_t dwSwitch)
{
    if (dwSwitch != 1 && dwSwitch != 2)
    {
        return NULL;
    }
    return &g_PeFile[dwSwitch - 1];
}

IMAGE_DOS_HEADER* GetDosHeader(PE_FILE* pe)
{
    if (pe == NULL || pe->pView == NULL || pe->dwSize < sizeof(IMAGE_DOS_HEADER))
    {
        return NULL;
    }
    IMAGE_DOS_HEADER* dos = (IMAGE_DOS_HEADER*)pe->pView;
    if (dos->e_magic != 0x5A4D || dos->e_lfanew < (int32_t)sizeof(IMAGE_DOS_HEADER)
        || (uint64_t)dos->e_lfanew + 4 + sizeof(IMAGE_FILE_HEADER) > pe->dwSize
        || memcmp(pe->pView + dos->e_lfanew, "PE\0\0", 4) != 0)
    {
        return NULL;
    }
    return dos;
}

IMAGE_FILE_HEADER* GetFileHeader(PE_FILE* pe)
{
    IMAGE_DOS_HEADER* dos = GetDosHeader(pe);
    return dos == NULL ? NULL : (IMAGE_FILE_HEADER*)(pe->pView + dos->e_lfanew + 4);
}

IMAGE_OPTIONAL_HEADER32* GetOptionalHeader(PE_FILE* pe)
{
    IMAGE_FILE_HEADER* fh = GetFileHeader(pe);
    if (fh == NULL)
    {
        return NULL;
    }
    uint8_t* p = (uint8_t*)(fh + 1);
    if (p + sizeof(IMAGE_OPTIONAL_HEADER32) > pe->pView + pe->dwSize
        || ((IMAGE_OPTIONAL_HEADER32*)p)->Magic != 0x10B)
    {
        return NULL;
    }
    return (IMAGE_OPTIONAL_HEADER32*)p;
}

IMAGE_SECTION_HEADER* GetSectionHeaders(PE_FILE* pe, uint32_t* pdwCount)
{
    *pdwCount = 0;
    IMAGE_FILE_HEADER* fh = GetFileHeader(pe);
    if (fh == NULL)
    {
        return NULL;
    }
    uint8_t* p = (uint8_t*)(fh + 1) + fh->SizeOfOptionalHeader;
    uint32_t n = fh->NumberOfSections;
    uint8_t* end = pe->pView + pe->dwSize;
    while (n > 0 && p + n * sizeof(IMAGE_SECTION_HEADER) > end)
    {
        n--;
    }
    *pdwCount = n;
    return (IMAGE_SECTION_HEADER*)p;
}

uint8_t* RvaToPointer(PE_FILE* pe, uint32_t dwRva, uint32_t dwLen)
{
    uint32_t count = 0;
    IMAGE_SECTION_HEADER* sh = GetSectionHeaders(pe, &count);
    if (sh == NULL)
    {
        return NULL;
    }
    uint64_t offset = dwRva;
    bool found = false;
    for (uint32_t i = 0; i < count; i++)
    {
        uint32_t size = sh[i].VirtualSize > sh[i].SizeOfRawData ? sh[i].VirtualSize : sh[i].SizeOfRawData;
        if (dwRva >= sh[i].VirtualAddress && dwRva < (uint64_t)sh[i].VirtualAddress + size)
        {
            offset = (uint64_t)dwRva - sh[i].VirtualAddress + sh[i].PointerToRawData;
            found = true;
            break;
        }
    }
    // 不在任何节中的地址只有落在文件头部时才有效
    if (!found)
    {
        IMAGE_OPTIONAL_HEADER32* oh = GetOptionalHeader(pe);
        if (oh == NULL || dwRva >= oh->SizeOfHeaders)
        {
            return NULL;
        }
    }
    if (offset + dwLen > pe->dwSize)
    {
        return NULL;
    }
    return pe->pView + offset;
}

uint8_t* GetDirectoryData(PE_FILE* pe, int nIndex, uint32_t* pdwSize)
{
    *pdwSize = 0;
    IMAGE_OPTIONAL_HEADER32* oh = GetOptionalHeader(pe);
    if (oh == NULL || (uint32_t)nIndex >= oh->NumberOfRvaAndSizes)
    {
        return NULL;
    }
    IMAGE_DATA_DIRECTORY dir = oh->DataDirectory[nIndex];
    if (dir.VirtualAddress == 0 || dir.Size == 0)
    {
        return NULL;
    }
    uint8_t* p = RvaToPointer(pe, dir.VirtualAddress, 0);
    if (p != NULL)
    {
        *pdwSize = dir.Size;
    }
    return p;
}

static void CloseFile(PE_FILE* pe)
{
    if (pe->pView != NULL)
    {
        munmap(pe->pView, pe->dwSize);
    }
    if (pe->fd >= 0)
    {
        close(pe->fd);
    }
    pe->fd = -1;
    pe->pView = NULL;
    pe->dwSize = 0;
}

static void OpenFile(PE_FILE* pe, const char* pszFileName)
{
    struct stat st;
    pe->fd = open(pszFileName, O_RDONLY);
    if (pe->fd < 0 || fstat(pe->fd, &st) != 0 || !S_ISREG(st.st_mode) || st.st_size == 0
        || st.st_size > 0xFFFFFFFFLL)
    {
        Logging("cannot open %s", pszFileName);
        return;
    }
    void* view = mmap(NULL, (size_t)st.st_size, PROT_READ, MAP_PRIVATE, pe->fd, 0);
    if (view == MAP_FAILED)
    {
        Logging("cannot map %s", pszFileName);
        return;
    }
    pe->pView = (uint8_t*)view;
    pe->dwSize = (uint32_t)st.st_size;
}

static void ComputeMD5(PE_FILE* pe, char* pszHex)
{
    unsigned char digest[EVP_MAX_MD_SIZE];
    unsigned int len = 0;
    memset(pszHex, 0, 33);
    if (EVP_Digest(pe->pView == NULL ? (const void*)"" : pe->pView, pe->dwSize, digest, &len, EVP_md5(), NULL) != 1)
    {
        return;
    }
    for (unsigned int i = 0; i < len && i < 16; i++)
    {
        sprintf(pszHex + 2 * i, "%02X", digest[i]);
    }
}

static void FillNames(const char* pszFileName, char* pszName, char* pszPath, char* pszFullName)
{
    char full[PATH_MAX];
    if (realpath(pszFileName, full) == NULL)
    {
        CopyString(full, sizeof(full), pszFileName, sizeof(full));
    }
    CopyString(pszFullName, 260, full, sizeof(full));
    const char* slash = strrchr(full, '/');
    if (slash == NULL)
    {
        CopyString(pszName, 260, full, sizeof(full));
        pszPath[0] = '\0';
    }
    else
    {
        CopyString(pszName, 260, slash + 1, sizeof(full));
        CopyString(pszPath, 260, full, slash == full ? 1 : (size_t)(slash - full));
    }
}

EXPORT_API uint32_t DestroyGlobalResourceEx()
{
    for (void* p : g_Allocated)
    {
        free(p);
    }
    g_Allocated.clear();
    CloseFile(&g_PeFile[0]);
    CloseFile(&g_PeFile[1]);
    memset(&g_OpenedFile, 0, sizeof(g_OpenedFile));
    return 1;
}

EXPORT_API uint32_t InitializeGlobalResourceEx(const char* pszFileName1, const char* pszFileName2)
{
    // 再次初始化时先关闭上一对文件；已交出的缓冲区留到 DestroyGlobalResourceEx 时才释放
    CloseFile(&g_PeFile[0]);
    CloseFile(&g_PeFile[1]);
    memset(&g_OpenedFile, 0, sizeof(g_OpenedFile));
    const char* names[2] = { pszFileName1 == NULL ? "" : pszFileName1, pszFileName2 == NULL ? "" : pszFileName2 };
    for (int i = 0; i < 2; i++)
    {
        OpenFile(&g_PeFile[i], names[i]);
        ComputeMD5(&g_PeFile[i], g_szMD5Value[i]);
    }
    g_OpenedFile.hFile1 = (void*)(intptr_t)g_PeFile[0].fd;
    g_OpenedFile.hFile2 = (void*)(intptr_t)g_PeFile[1].fd;
    g_OpenedFile.hFileMap1 = g_PeFile[0].pView;
    g_OpenedFile.hFileMap2 = g_PeFile[1].pView;
    g_OpenedFile.pvMapView1 = g_PeFile[0].pView;
    g_OpenedFile.pvMapView2 = g_PeFile[1].pView;
    g_OpenedFile.dwFileSize1 = g_PeFile[0].dwSize;
    g_OpenedFile.dwFileSize2 = g_PeFile[1].dwSize;
    g_OpenedFile.pszMD5Value1 = g_szMD5Value[0];
    g_OpenedFile.pszMD5Value2 = g_szMD5Value[1];
    FillNames(names[0], g_OpenedFile.szFileName1, g_OpenedFile.szFilePath1, g_OpenedFile.szFileFullName1);
    FillNames(names[1], g_OpenedFile.szFileName2, g_OpenedFile.szFilePath2, g_OpenedFile.szFileFullName2);
    Logging("initialized %s and %s", names[0], names[1]);
    return (g_PeFile[0].pView != NULL && g_PeFile[1].pView != NULL) ? 1 : 0;
}

EXPORT_API OPENED_FILE* GetOpenedFileInformationEx()
{
    return &g_OpenedFile;
}

EXPORT_API uint32_t IsValidPeFileEx(uint32_t dwSwitch)
{
    return GetDosHeader(GetPeFile(dwSwitch)) != NULL ? 1 : 0;
}

EXPORT_API uint32_t Is32BitApplicationEx(uint32_t dwSwitch)
{
    return GetOptionalHeader(GetPeFile(dwSwitch)) != NULL ? 1 : 0;
}

EXPORT_API uint32_t GetTimeStringEx(char* pszBuffer, int32_t bufferSize)
{
    time_t now = time(NULL);
    struct tm t;
    localtime_r(&now, &t);
    return (uint32_t)strftime(pszBuffer, (size_t)bufferSize, "%Y-%m-%d %H:%M:%S", &t);
}

EXPORT_API uint32_t GetStandardTimeFromHexTimeEx(char* pchBuffer, uint32_t dwBufferSize, uint32_t dwTime)
{
    // TimeDateStamp 是自 1970-01-01 00:00:00 (UTC) 起的秒数
    time_t value = (time_t)dwTime;
    struct tm t;
    gmtime_r(&value, &t);
    return (uint32_t)strftime(pchBuffer, dwBufferSize, "%Y-%m-%d %H:%M:%S UTC", &t);
}

EXPORT_API uint32_t CompareStringInBytesEx(const void* destination, uint32_t destLen, const void* source, uint32_t sourLen)
{
    // 2：两段字节相同；1：不同；0：参数无效
    if ((destination == NULL && destLen != 0) || (source == NULL && sourLen != 0))
    {
        return 0;
    }
    if (destLen != sourLen)
    {
        return 1;
    }
    return (destLen == 0 || memcmp(destination, source, destLen) == 0) ? 2 : 1;
}

EXPORT_API void SetLoggingEx()
{
    g_bLogging = true;
}

EXPORT_API uint32_t FreeMyBufferEx(MY_BUFFER* pMyBuffer)
{
    if (pMyBuffer == NULL)
    {
        return 0;
    }
    free(pMyBuffer->pvBuffer);
    free(pMyBuffer);
    return 1;
}
