/*
 * Walks a chosen folder tree and writes a PNG thumbnail beside each STL model. A hosted Main form
 * does the rendering: GetAll loads each model into main.threedview, ZoomModelSize sets a scale
 * from the saved bounds, the view is set to isometric, and a screenshot is grabbed. Then the model
 * is deleted before the next file. The Move and Shown handlers keep a screen offset current in
 * Main.main.bitmapHande.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
namespace BelneLix
{
    public partial class frmSeachSTL : Form
    {
        private Main main;
        private string searchPath;//要搜索的文件夹
        /// <summary>
        /// Client origin, which PointToScreen converts to screen coordinates.
        /// </summary>
        private Point p = new Point(0, 0);
        /// <summary>
        /// Screen origin of this form offset by (90, 80). For example, a client origin at (300,
        /// 200) gives (390, 280).
        /// </summary>
        private Point dp = new Point();
        private float ZoomProportionModel;
        private ArrayList FileList = new ArrayList();
        float xZoom;
        float yZoom;
        float zZoom;
        public frmSeachSTL()
        {
            InitializeComponent();
        }

        private void btnfoundFile_Click(object sender, EventArgs e)
        {
            try
            {
                searchPath = txtPath.Text.Trim();
                // Empty text gets its own message. An invalid path makes the DirectoryInfo
                // constructor throw, which the catch reports instead.
                if (searchPath == "")
                {
                    MessageBox.Show("搜索路径错误！");
                    return;
                }
                DirectoryInfo folder = new DirectoryInfo(searchPath);
                GetAll(folder);
            }
            catch (Exception)
            {
                MessageBox.Show("请输入搜索的路径！");
            }
        }
        /// <summary>
        /// Depth-first recursion: files in this folder are handled first, then each subfolder.
        /// FileList is a field, so every level adds to and returns the same list.
        /// </summary>
        public ArrayList GetAll(DirectoryInfo dir)
        {
            try
            {
                FileInfo[] allFile = dir.GetFiles();
                // One capture bitmap per folder level, disposed before the recursion into
                // subfolders.
                Bitmap bmp = new Bitmap(599, 476);
                string filepath;
                foreach (FileInfo fi in allFile)
                {
                    filepath = fi.DirectoryName;
                    if (fi.Extension.ToLower() == ".stl")
                    {
                        // Per-file catch: a failing model is deleted from the view and the loop
                        // moves on to the next file.
                        try
                        {
                            filepath = filepath + "\\" + fi.Name;
                            FileList.Add(filepath);
                            main.threedview.LoadFile(filepath);
                            // Reads main's saved bounds after LoadFile. The factor is then damped
                            // to 60% on every axis before centring the model.
                            ZoomModelSize(main.xMaxSave, main.yMaxSave, main.zMaxSave, main.xMinSave, main.yMinSave, main.zMinSave);
                            main.objectPlacement.ZoomModelX(ZoomProportionModel * 0.6f);
                            main.objectPlacement.ZoomModelY(ZoomProportionModel * 0.6f);
                            main.objectPlacement.ZoomModelZ(ZoomProportionModel * 0.6f);
                            main.objectPlacement.Modelmiddle();
                            main.threedview.Refresh();
                            #region 截图生成缩略图
                            //文件放进来就截图
                            main.threedview.toolIsometric_Click();
                            for (int i = 0; i < 12; i++)
                            {
                                main.threedview.Refresh();
                            }
                            #region 将图片存放到原始目录
                            //将图片存放到原始目录
                            string saveFilePath = filepath.Substring(0, filepath.Length - 4) + ".png";
                            main.threedview.GrabScreenshot(bmp, saveFilePath);
                            #endregion
                            main.threedview.toolStripButtonDelete_Click();
                            main.threedview.Refresh();
                            #endregion
                        }
                        catch (Exception)
                        {
                            main.threedview.toolStripButtonDelete_Click();
                            MessageBox.Show("请重新加载文件夹");
                        }
                    }

                }
                bmp.Dispose();
                DirectoryInfo[] allDir = dir.GetDirectories();
                foreach (DirectoryInfo d in allDir)
                {
                    GetAll(d);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("请重新加载文件夹");
            }
            return FileList;
        }
        public void jietuAllIamge(string name)
        {
            Bitmap bmp = new Bitmap(680, 501);
            Graphics graph = Graphics.FromImage(bmp);
            // Grabs a 680x501 screen area whose top-left is 270 right and 240 below Main.main's
            // window position.
            graph.CopyFromScreen(Main.main.Location.X + 270, Main.main.Location.Y + 240, 0, 0, bmp.Size);

            
            bmp.Save(name + ".png");
            bmp.Dispose();
            graph.Dispose();
            GC.Collect();
        }


        private void frmSeachSTL_Load(object sender, EventArgs e)
        {
            main = new Main();
            // A form must stop being top-level before it can be added as a child control of the
            // panel.
            main.TopLevel = false;
            main.Show();
            this.panel.Controls.Add(main);
        }



        private void btnViewFile_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            folder.Description = "请选择要搜索的文件夹！";
            folder.ShowDialog();
            // The thumbnail button re-reads txtPath, so any later manual edit there takes
            // precedence over this choice.
            txtPath.Text = folder.SelectedPath;
            searchPath = txtPath.Text.Trim();
        }

        private void frmSeachSTL_Resize(object sender, EventArgs e)
        {
            // Works from Main.main's origin rather than this form's, and only updates dp. The
            // offset reaches bitmapHande on the next Move or Shown.
            if (Main.main == null) return;
            dp.X = Main.main.PointToScreen(p).X + 90;
            dp.Y = Main.main.PointToScreen(p).Y + 80;
        }

        private void frmSeachSTL_Move(object sender, EventArgs e)
        {
            dp.X = this.PointToScreen(p).X + 90;
            dp.Y = this.PointToScreen(p).Y + 80;
            if (Main.main != null)
            {
                // Both Main.main and its bitmapHande are null-checked, because either may be
                // missing this early.
                if (Main.main.bitmapHande != null)
                {
                    Main.main.bitmapHande.setXAdd(dp.X);
                    Main.main.bitmapHande.setYAdd(dp.Y);
                }
            }
        }

        private void frmSeachSTL_Shown(object sender, EventArgs e)
        {
            dp.X = this.PointToScreen(p).X + 90;
            dp.Y = this.PointToScreen(p).Y + 80;
            if (Main.main != null)
            {
                if (Main.main.bitmapHande != null)
                {
                    Main.main.bitmapHande.setXAdd(dp.X);
                    Main.main.bitmapHande.setYAdd(dp.Y);
                }
            }
        }
        /// <summary>
        /// Fits the model into a 247 x 147 x 150 box by taking the smallest per-axis factor.
        /// Extents 100, 50, 30 give 2.47, 2.94 and 5.0, so the result is 2.47. A zero extent makes
        /// that axis infinite, so it never wins.
        /// </summary>
        public void ZoomModelSize(float xMax, float yMax, float zMax, float xMin, float yMin, float zMin)
        {
            xZoom = 247f / (xMax - xMin);
            yZoom = 147f / (yMax - yMin);
            zZoom = 150f / (zMax - zMin);
            //选择三个方向上能缩放的最大值
            if (xZoom - yZoom <= 0)
            {
                ZoomProportionModel = xZoom;
                if (xZoom - zZoom <= 0)
                {
                    ZoomProportionModel = xZoom;
                }
                else
                {
                    ZoomProportionModel = zZoom;
                }
            }
            else
            {
                ZoomProportionModel = yZoom;
                if (yZoom - zZoom <= 0)
                {
                    ZoomProportionModel = yZoom;
                }
                else
                {
                    ZoomProportionModel = zZoom;
                }
            }
        }
    }
}
