using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using BiShe.Common;
using BiShe.GlobalResource;
using BiShe.ImportDll;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BiShe.Tests
{
    /// <summary>
    /// Builds the PE inputs once, from the sources in Data/, with the mingw cross compilers.
    /// PairA.dll exports Add/Sub/Hello, PairB.dll Add/Mul/Hello; both carry the same icon and a
    /// .reloc section. Plain.exe has no exports, icons or .reloc. Pe64.dll is a PE32+ file.
    /// Ordinals.dll exports PairA's functions with Sub, Hello and Add at ordinals 1, 2 and 3.
    /// </summary>
    public static class TestFiles
    {
        private static readonly Lazy<string> folder = new Lazy<string>(Build);

        public static string PairA { get { return Path.Combine(folder.Value, "PairA.dll"); } }
        public static string PairB { get { return Path.Combine(folder.Value, "PairB.dll"); } }
        public static string Plain { get { return Path.Combine(folder.Value, "Plain.exe"); } }
        public static string Ordinals { get { return Path.Combine(folder.Value, "Ordinals.dll"); } }
        public static string Pe64 { get { return Path.Combine(folder.Value, "Pe64.dll"); } }
        public static string NotPe { get { return Path.Combine(folder.Value, "NotPe.txt"); } }

        private static string Build()
        {
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            string dir = Path.Combine(Path.GetTempPath(), "pecompare-tests-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(dir);
            Run(dir, "i686-w64-mingw32-windres", "\"" + data + "/icon.rc\" -I \"" + data + "\" -O coff -o icon.o");
            Run(dir, "i686-w64-mingw32-gcc", "-shared -s -Wl,--dynamicbase -o PairA.dll \"" + data + "/PairA.c\" icon.o -luser32");
            Run(dir, "i686-w64-mingw32-gcc", "-shared -s -Wl,--dynamicbase -o PairB.dll \"" + data + "/PairB.c\" icon.o -lshell32");
            Run(dir, "i686-w64-mingw32-gcc", "-shared -s -o Ordinals.dll \"" + data + "/PairA.c\" \"" + data + "/Ordinals.def\" -luser32");
            Run(dir, "i686-w64-mingw32-gcc", "-s -Wl,--disable-dynamicbase,--disable-reloc-section -o Plain.exe \"" + data + "/Plain.c\"");
            Run(dir, "x86_64-w64-mingw32-gcc", "-shared -s -o Pe64.dll \"" + data + "/PairB.c\" -lshell32");
            File.WriteAllText(Path.Combine(dir, "NotPe.txt"), "MZ but no PE header here");
            return dir;
        }

        /// <summary>
        /// A copy of a file with the bytes at offset replaced.
        /// </summary>
        public static string Patched(string file, int offset, params byte[] bytes)
        {
            byte[] content = File.ReadAllBytes(file);
            Array.Copy(bytes, 0, content, offset, bytes.Length);
            string path = Path.Combine(folder.Value, Path.GetFileNameWithoutExtension(file) + "-" + offset.ToString("X") + Path.GetExtension(file));
            File.WriteAllBytes(path, content);
            return path;
        }

        private static void Run(string dir, string tool, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo(tool, args);
            psi.WorkingDirectory = dir;
            psi.UseShellExecute = false;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new InvalidOperationException(tool + " " + args + ": " + err);
                }
            }
        }

        /// <summary>
        /// Opens a pair the way the main form's CoreInitialize does and keeps the OPENED_FILE copy
        /// in GlobalResourceClass.
        /// </summary>
        public static OPENED_FILE Open(string file1, string file2)
        {
            ImportDllClass.DestroyGlobalResourceEx();
            ImportDllClass.InitializeGlobalResourceEx(file1, file2);
            GlobalResourceClass.g_OpenedFile = (OPENED_FILE)Marshal.PtrToStructure(ImportDllClass.GetOpenedFileInformationEx(), typeof(OPENED_FILE));
            return GlobalResourceClass.g_OpenedFile;
        }
    }
}
