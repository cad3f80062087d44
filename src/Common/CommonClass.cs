/*
 * Holds program-wide state in static fields: the three settings that ConfigForm reads and writes,
 * the background colors for menus, buttons and panels, the shared bitmaps and icons, and the text
 * about the compared files for child status bars. ClearControls empties a container and disposes
 * each control it removed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BiShe.Common
{
    /// <summary>
    /// 各窗体共用的设置、颜色、图片和图标
    /// </summary>
    public static class CommonClass
    {
        // 文本框是否只读
        public static bool bIsReadOnly = true;

        // 版本：1为专业版，0为普通版
        public static int bIsProfessional = 0;

        // 显示：1为显示全部，0为只显示不同
        public static int bIsShowAll = 1;

        // 菜单、按钮和面板的背景色
        public static Color MenuBackgroundColor = Color.LightSteelBlue;
        public static Color ButtonBackgroundColor = Color.LightSkyBlue;
        public static Color UniformBackgroundPanelColor = Color.AliceBlue;

        // 相同、不同和无图片时显示的图片
        public static Bitmap g_Bitmap_Picture_Equal;
        public static Bitmap g_Bitmap_Picture_NotEqual;
        public static Bitmap g_Bitmap_Picture_NoPicture;

        // 主窗口和子窗口的图标
        public static Icon g_Icon_MainIcon;
        public static Icon g_Icon_ChildIcon;

        // 子窗口状态栏中显示的比较文件信息
        public static string g_ExternTitle;

        // 清除容器中的控件并释放它们，重建显示时不留下窗口句柄
        public static void ClearControls(Control parent)
        {
            // Clear only detaches the children. The array keeps their references so each one can
            // still be disposed after the collection is emptied.
            Control[] controls = new Control[parent.Controls.Count];
            parent.Controls.CopyTo(controls, 0);
            parent.Controls.Clear();
            foreach (Control control in controls)
            {
                control.Dispose();
            }
        }
    }
}
