/*
 * Binds the program to functions exported by the native AnalysisPE.dll through platform invoke,
 * all using the cdecl convention. Most entries return either an IntPtr to native data, which
 * callers must marshal into BiShe.Common structures themselves, or a UInt32. Several Free...Ex
 * entries take no argument, so the library alone decides which buffer each one releases.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using BiShe.Common;

namespace BiShe.ImportDll
{
    internal static class ImportDllClass
    {
        /// <summary>
        /// The DLL is located when one of these functions is first called, not when the class
        /// loads. A missing DLL throws DllNotFoundException, and a missing export throws
        /// EntryPointNotFoundException, at that call. Cdecl must match the exports, because the
        /// caller pops the arguments.
        /// </summary>
        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void LoggingEx(String Msg);

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void LogWithCodeEx(String Msg, UInt32 ErrCode);

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLoggingEx();

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ResetLoggingEx();

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void CloseLogFileEx();

        /// <summary>
        /// The StringBuilder is marshaled as a writable buffer of its Capacity. bufferSize must not
        /// exceed that Capacity, or the native side may write past the buffer; new
        /// StringBuilder(64) with bufferSize 64 keeps the two equal.
        /// </summary>
        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 GetTimeStringEx(StringBuilder pszBuffer, Int32 bufferSize);

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 GetStandardTimeFromHexTimeEx(StringBuilder pchBuffer, UInt32 dwBufferSize, UInt32 dwTime);

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 GetAnotherFileNameEx(StringBuilder pszBuffer, Int32 bufferSize, String pszDir);

        /// <summary>
        /// Both addresses go straight to native code and are read as given, so each must refer to
        /// memory that stays valid and unmoved for the whole call, such as a pinned array or memory
        /// from Marshal.AllocHGlobal.
        /// </summary>
        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 CompareStringInBytesEx(IntPtr destination, UInt32 destLen, IntPtr source, UInt32 sourLen);

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 GenerateReportEx(String pszFilePath);

        /// <summary>
        /// String arguments use the default ANSI marshaling, so characters the system code page
        /// cannot represent are replaced before the native side sees the file names.
        /// </summary>
        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 InitializeGlobalResourceEx(String pszFileName1, String pszFileName2);

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 DestroyGlobalResourceEx();

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 IsValidPeFileEx(UInt32 dwSwitch);

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 Is32BitApplicationEx(UInt32 dwSwitch);

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 FreeHeaderBufferEx();

        /// <summary>
        /// The returned IntPtr refers to native memory and carries no size. IntPtr.Zero must be
        /// ruled out before calling Marshal.PtrToStructure, because reading through a null pointer
        /// faults.
        /// </summary>
        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetOpenedFileInformationEx();

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetCmpImageDosHeaderEx();

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetCmpImageDosStubEx();

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetCmpImageFileHeaderEx();

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetCmpImageOptionalHeaderEx();

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetCmpImageDataDirectoryEx();

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetCmpImageNtHeaderEx();

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetCmpImageSectionTableEx();

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetCmpImageImportTableEx();

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 FreeImportTableBufferEx();

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetCmpImageExportTableEx();

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 FreeExportTableBufferEx();

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetCmpImageResourceTableEx();

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetAllResourceTableEx(UInt32 dwSwitch);

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetResourceIconBufferFirstEx(UInt32 dwSwitch);

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetResourceIconBufferNextEx(UInt32 dwSwitch);

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetResourceIconDataDefaultEx(UInt32 dwSwitch);

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 SaveResourceIconAllEx(String pszPath, UInt32 dwSwitch);

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 SaveResourceIconDefaultEx(String pszPath, UInt32 dwSwitch);

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 FreeResourceTableBufferEx();

        /// <summary>
        /// Of the Free...Ex entries, only this one takes a pointer; the others name no buffer.
        /// </summary>
        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 FreeMyBufferEx(IntPtr pMyBuffer);

        /// <summary>
        /// Like the other Get...Ex entries returning IntPtr, this one gives no length, so the
        /// caller has to know the layout of what it points to.
        /// </summary>
        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetCmpImageRelocationTableEx();

        [DllImport(@"AnalysisPE.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 FreeRelocationTableBufferEx();
    }
}
