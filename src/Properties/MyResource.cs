/*
 * Loads embedded PNG images and an icon from the assembly's manifest resources, named by the
 * "BiShe.Properties." prefix plus name and extension.
 */
using System.Drawing;
using System.Reflection;

namespace BiShe.Properties
{
    /// <summary>
    /// 嵌入在程序中的图片和图标。原图缺失，这里的每一张都是空白的占位图。
    /// </summary>
    internal static class MyResource
    {
        private static Bitmap LoadBitmap(string name)
        {
            // Each property access builds a new Bitmap from the resource stream. Callers get a
            // fresh object every time, so they should keep it rather than read the property again.
            return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("BiShe.Properties." + name + ".png"));
        }

        internal static Bitmap Picture_Equal { get { return LoadBitmap("Picture_Equal"); } }

        internal static Bitmap Picture_NotEqual { get { return LoadBitmap("Picture_NotEqual"); } }

        internal static Bitmap Picture_NoPicture { get { return LoadBitmap("Picture_NoPicture"); } }

        internal static Icon MainIcon4
        {
            get { return new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("BiShe.Properties.MainIcon4.ico")); }
        }
    }
}
