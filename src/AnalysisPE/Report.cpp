// AnalysisPE：生成比较报告（文本文件）：两个文件的名字、大小、MD5，以及各部分是否相同。
#include "AnalysisPE.h"

#include <stdio.h>

extern "C"
{
    OPENED_FILE*         GetOpenedFileInformationEx();
    uint32_t             GetTimeStringEx(char* pszBuffer, int32_t bufferSize);
    CMP_DOS_HEADER*      GetCmpImageDosHeaderEx();
    CMP_DOS_STUB*        GetCmpImageDosStubEx();
    CMP_FILE_HEADER*     GetCmpImageFileHeaderEx();
    CMP_OPTIONAL_HEADER* GetCmpImageOptionalHeaderEx();
    CMP_DATA_DIRECTORY*  GetCmpImageDataDirectoryEx();
    CMP_SECTION_TABLE*   GetCmpImageSectionTableEx();
    CMP_IMPORT_TABLE*    GetCmpImageImportTableEx();
    CMP_EXPORT_TABLE*    GetCmpImageExportTableEx();
    CMP_RESOURCE_TABLE*  GetCmpImageResourceTableEx();
    CMP_RELOCATION_TABLE* GetCmpImageRelocationTableEx();
}

EXPORT_API uint32_t GenerateReportEx(const char* pszFilePath)
{
    OPENED_FILE* opened = GetOpenedFileInformationEx();
    if (pszFilePath == NULL || opened->pvMapView1 == NULL || opened->pvMapView2 == NULL)
    {
        return 0;
    }
    FILE* f = fopen(pszFilePath, "w");
    if (f == NULL)
    {
        Logging("cannot write %s", pszFilePath);
        return 0;
    }

    char szTime[100];
    GetTimeStringEx(szTime, sizeof(szTime));
    fprintf(f, "PE 文件比较报告\n生成时间：%s\n\n", szTime);
    fprintf(f, "原始文件：%s\n  大小：%u Bytes\n  MD5：%s\n", opened->szFileFullName1, opened->dwFileSize1, opened->pszMD5Value1);
    fprintf(f, "目标文件：%s\n  大小：%u Bytes\n  MD5：%s\n\n", opened->szFileFullName2, opened->dwFileSize2, opened->pszMD5Value2);

    // 各部分的比较结果：IsEqual 为 0 表示相同
    struct { const char* name; uint32_t isEqual; } parts[] = {
        { "DOS 头", GetCmpImageDosHeaderEx()->IsEqual },
        { "DOS 存根", GetCmpImageDosStubEx()->IsEqual },
        { "文件头", GetCmpImageFileHeaderEx()->IsEqual },
        { "可选头", GetCmpImageOptionalHeaderEx()->IsEqual },
        { "数据目录", GetCmpImageDataDirectoryEx()->IsEqual },
        { "区块表", GetCmpImageSectionTableEx()->IsEqual },
        { "导入表", GetCmpImageImportTableEx()->IsEqual },
        { "导出表", GetCmpImageExportTableEx()->IsEqual },
        { "资源表", GetCmpImageResourceTableEx()->IsEqual },
        { "重定位表", GetCmpImageRelocationTableEx()->IsEqual },
    };
    fprintf(f, "================================================\n");
    for (const auto& part : parts)
    {
        fprintf(f, "%s：%s\n", part.name, part.isEqual == 0 ? "相同" : "不同");
    }
    bool ok = ferror(f) == 0;
    return (fclose(f) == 0 && ok) ? 1 : 0;
}
