/*
 * Holds the screen offset handed over by the main form, as two public fields with plain setters.
 */
namespace BelneLix
{
    /// <summary>
    /// 截图偏移：保存主窗体传来的屏幕偏移
    /// </summary>
    public class BitmapHande
    {
        public int xAdd;
        public int yAdd;

        public void setXAdd(int x)
        {
            xAdd = x;
        }

        public void setYAdd(int y)
        {
            yAdd = y;
        }
    }
}
