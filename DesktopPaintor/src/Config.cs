/*
 * Holds the settings shared by the whole process, which the paint form reads: the drawing mode,
 * the brush colour and width, a table of ten hotkeys, and fixed values for transparency and
 * timing.
 */
using System.Drawing;

namespace DesktopPaintor
{
    static class Config
    {
        public enum PaintFunction { Empty, PaintOnScreen, PaintOnEmpty, Eraser }

        public static PaintFunction PaintFun;

        public static Color PaintColor =Color.Red;
        public static int PaintWidth = 5;
        public static HotKey[] hotKeys = new HotKey[10];

        public const double Opacity = 0.6;//表单透明度
        public const int GlassTime = 1000;//失去焦点后透明表单恢复时间
    }
}
