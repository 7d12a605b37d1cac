/*
 * Keeps a list of triangle models and renders them with GDI+. Each vertex is turned about Z by
 * rotZ, tilted by rotX and projected orthographically at viewScale pixels per unit around the
 * centre. Each triangle is filled with one flat shade, and the farthest are painted first.
 * LoadFile appends a model and copies its extents into the static Main, so a Main must exist
 * before it is called. Painting and GrabScreenshot share Draw, so a saved image matches the screen
 * view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BelneLix.model;
namespace BelneLix
{
    /// <summary>
    /// 三维视图：用GDI+画出模型的三角形，平面着色，先画远处的
    /// </summary>
    public class ThreeDView : UserControl
    {
        public List<PrintModel> models = new List<PrintModel>();
        public float rotZ = 0;//绕Z轴转的角度
        public float rotX = 0;//向下看的角度
        public float viewScale = 2f;//固定的显示比例：一个单位两个像素

        public ThreeDView()
        {
            // Double buffering avoids flicker, because Draw clears and refills the whole surface
            // on every paint.
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        //读取ASCII或二进制STL文件；二进制文件的大小是84+50×三角形数
        public void LoadFile(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            PrintModel model = new PrintModel();
            // Binary is chosen only when the size matches the count at offset 80 exactly; for
            // example, 4 triangles need 84+200=284 bytes, so a binary header starting with solid
            // still parses. The 50L keeps the product in long so that a huge count cannot
            // overflow.
            if (data.Length >= 84 && data.Length == 84 + 50L * BitConverter.ToUInt32(data, 80))
            {
                for (int i = 84; i < data.Length; i += 50)
                {
                    // Offsets 12, 24 and 36 skip each facet's 12-byte normal and read its three
                    // vertices; the trailing 2 bytes are ignored.
                    for (int k = 12; k < 48; k += 12)
                    {
                        model.vertex.Add(new float[] { BitConverter.ToSingle(data, i + k), BitConverter.ToSingle(data, i + k + 4), BitConverter.ToSingle(data, i + k + 8) });
                    }
                }
            }
            else
            {
                string[] words = Encoding.ASCII.GetString(data).Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                // Any vertex token followed by three more tokens yields a point; float.Parse
                // throws on non-numeric text, and the invariant culture makes the dot the decimal
                // separator.
                for (int i = 0; i + 3 < words.Length; i++)
                {
                    if (words[i] == "vertex")
                    {
                        model.vertex.Add(new float[] { float.Parse(words[i + 1], CultureInfo.InvariantCulture), float.Parse(words[i + 2], CultureInfo.InvariantCulture), float.Parse(words[i + 3], CultureInfo.InvariantCulture) });
                    }
                }
                if (model.vertex.Count == 0 || model.vertex.Count % 3 != 0)
                {
                    throw new InvalidDataException("不是STL文件：" + path);
                }
            }
            // A binary file with zero triangles arrives here empty, so the saved minima become
            // float.MaxValue and the maxima float.MinValue.
            models.Add(model);
            Main.main.xMaxSave = model.Max(0);
            Main.main.yMaxSave = model.Max(1);
            Main.main.zMaxSave = model.Max(2);
            Main.main.xMinSave = model.Min(0);
            Main.main.yMinSave = model.Min(1);
            Main.main.zMinSave = model.Min(2);
            Invalidate();
        }

        //等轴测视图
        public void toolIsometric_Click()
        {
            rotZ = 45;
            // A 45 degree turn plus a 35.264 degree tilt is the standard isometric view, in which
            // all three axes appear equally shortened.
            rotX = 35.264f;
            Invalidate();
        }

        //删除模型
        public void toolStripButtonDelete_Click()
        {
            models.Clear();
            Invalidate();
        }

        //把当前视图画到图片里，存为PNG
        public void GrabScreenshot(Bitmap bmp, string path)
        {
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Drawing uses the bitmap's size, so centring and clipping follow the image, not
                // the control.
                Draw(g, bmp.Width, bmp.Height);
            }
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                bmp.Save(stream, ImageFormat.Png);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, Width, Height);
        }

        private void Draw(Graphics g, int width, int height)
        {
            g.Clear(BackColor);
            double sinA = Math.Sin(rotZ * Math.PI / 180), cosA = Math.Cos(rotZ * Math.PI / 180);
            double sinB = Math.Sin(rotX * Math.PI / 180), cosB = Math.Cos(rotX * Math.PI / 180);
            List<double> depth = new List<double>();
            List<PointF[]> polygon = new List<PointF[]>();
            List<int> light = new List<int>();
            foreach (PrintModel model in models)
            {
                for (int i = 0; i + 2 < model.vertex.Count; i += 3)
                {
                    //转到观察方向：x向右，d向里，u向上
                    double[] x = new double[3], d = new double[3], u = new double[3];
                    PointF[] points = new PointF[3];
                    for (int k = 0; k < 3; k++)
                    {
                        float[] v = model.vertex[i + k];
                        double y = v[0] * sinA + v[1] * cosA;
                        x[k] = v[0] * cosA - v[1] * sinA;
                        d[k] = y * cosB - v[2] * sinB;
                        u[k] = y * sinB + v[2] * cosB;
                        // Screen y grows downward, so u is subtracted; with a viewScale of 2, a
                        // point at x=10 lands 20 px right of the centre.
                        points[k] = new PointF((float)(width / 2 + x[k] * viewScale), (float)(height / 2 - u[k] * viewScale));
                    }
                    //法线转向观察者，光从左上前方照来
                    double nx = (d[1] - d[0]) * (u[2] - u[0]) - (u[1] - u[0]) * (d[2] - d[0]);
                    // nx, nd and nu form the cross product of edges p1-p0 and p2-p0 in view
                    // coordinates; a degenerate triangle gives a length of 0.
                    double nd = (u[1] - u[0]) * (x[2] - x[0]) - (x[1] - x[0]) * (u[2] - u[0]);
                    double nu = (x[1] - x[0]) * (d[2] - d[0]) - (d[1] - d[0]) * (x[2] - x[0]);
                    double length = Math.Sqrt(nx * nx + nd * nd + nu * nu);
                    // Larger d is farther away, so the negated sum sorts the farthest triangle
                    // first: sums of 30 and 10 give keys of -30 and -10, so the first is painted
                    // and then covered.
                    depth.Add(-(d[0] + d[1] + d[2]));
                    polygon.Add(points);
                    // The normal is flipped to face the viewer (negative d), then dotted with a
                    // light direction from the left, front and above whose length is close to 1.
                    double lit = (nd > 0 ? -1 : 1) * (-0.3 * nx - 0.6 * nd + 0.74 * nu);
                    // Brightness runs from 60, for unlit or degenerate faces, to 255, when a face
                    // points straight at the light.
                    light.Add((int)(60 + 195 * (length > 0 ? Math.Max(0, lit) / length : 0)));
                }
            }
            int[] order = new int[depth.Count];
            for (int i = 0; i < order.Length; i++)
            {
                order[i] = i;
            }
            // Sorts a copy of the depths and reorders the indices with them, giving back-to-front
            // order.
            Array.Sort(depth.ToArray(), order);
            foreach (int i in order)
            {
                // Blue tint: 255 gives (102, 153, 255) and 60 gives (24, 36, 60).
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(light[i] * 2 / 5, light[i] * 3 / 5, light[i])))
                {
                    g.FillPolygon(brush, polygon[i]);
                }
            }
        }
    }
}
