/*
 * Borderless form that fills its parent and hosts one viewer. It exposes itself through a static
 * field, so other code reaches the viewer, its placement helper, the screenshot offset and the
 * saved model extents; the constructor builds each of these once.
 */
using System.Windows.Forms;
namespace BelneLix
{
    /// <summary>
    /// 三维查看窗体：放在主窗体的面板里，显示模型
    /// </summary>
    public class Main : Form
    {
        public static Main main;
        public ThreeDView threedview;
        public ObjectPlacement objectPlacement;
        public BitmapHande bitmapHande;
        //加载的模型在三个方向上的范围
        public float xMaxSave, yMaxSave, zMaxSave, xMinSave, yMinSave, zMinSave;

        public Main()
        {
            // The last constructed instance wins; LoadFile writes the extents through this field,
            // so it must be set before any file is loaded.
            main = this;
            FormBorderStyle = FormBorderStyle.None;
            Dock = DockStyle.Fill;
            threedview = new ThreeDView();
            threedview.Dock = DockStyle.Fill;
            Controls.Add(threedview);
            objectPlacement = new ObjectPlacement(threedview);
            bitmapHande = new BitmapHande();
        }

        //放进面板后最后停靠，只占状态栏上面的地方
        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            BringToFront();
        }
    }
}
