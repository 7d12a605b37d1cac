/*
 * Drives the search form end to end with xUnit. Each test gets a fresh form and a random temp
 * folder with a sub folder, writes small tetrahedron STL files in ASCII or binary, and checks
 * thumbnails, extents, messages, screenshots, window offsets and the zoom factor. A timer closes
 * any modal box and records its text, so tests never block. Parallel runs are disabled because the
 * tests share the static Main and the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelneLix.Tests
{
    public class FormTests : IDisposable
    {
        frmSeachSTL form = new frmSeachSTL();
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        List<string> messages = new List<string>();
        /// <summary>
        /// Polls every 200 ms; a Windows Forms timer ticks only while the UI thread pumps messages,
        /// as during DoEvents or a modal loop.
        /// </summary>
        Timer boxCloser = new Timer { Interval = 200 };

        public FormTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            //关掉弹出的消息框，记下它的文字
            boxCloser.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // The text is read by reflection from the private msgbox_text field of the
                    // open modal form.
                    messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            boxCloser.Start();
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            boxCloser.Dispose();
            form.Close();
            // Clearing the static keeps the next test from reaching this form's viewer.
            Main.main = null;
            Directory.Delete(dir, true);
        }

        //四面体，三条边沿坐标轴，长x、y、z
        static float[][] Tetra(float x, float y, float z)
        {
            float[] o = { 0, 0, 0 }, a = { x, 0, 0 }, b = { 0, y, 0 }, c = { 0, 0, z };
            // Twelve vertices, four triangles, inside the box [0,x]×[0,y]×[0,z]; for example,
            // Tetra(4, 3, 2) spans 4, 3 and 2.
            return new[] { o, b, a, o, a, c, o, c, b, a, b, c };
        }

        static void WriteAscii(string path, float[][] v)
        {
            StringBuilder text = new StringBuilder("solid ascii\n");
            for (int i = 0; i < v.Length; i += 3)
            {
                text.Append("facet normal 0 0 0\nouter loop\n");
                for (int k = i; k < i + 3; k++)
                {
                    // The invariant culture writes a dot decimal, matching the parser.
                    text.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "vertex {0} {1} {2}\n", v[k][0], v[k][1], v[k][2]);
                }
                text.Append("endloop\nendfacet\n");
            }
            File.WriteAllText(path, text + "endsolid ascii\n");
        }

        //头部以solid开头的二进制STL
        static void WriteBinary(string path, float[][] v)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                // The 80-byte header starts with solid, so only the size check marks the file as
                // binary; the count is written as a 4-byte int.
                w.Write(Encoding.ASCII.GetBytes("solid binary".PadRight(80)));
                w.Write(v.Length / 3);
                for (int i = 0; i < v.Length; i += 3)
                {
                    // Each facet has 12 zero bytes of normal, nine floats and a 2-byte attribute,
                    // 50 bytes in all; Tetra files are 84+4×50=284 bytes.
                    w.Write(new byte[12]);
                    foreach (float f in v.Skip(i).Take(3).SelectMany(p => p))
                    {
                        w.Write(f);
                    }
                    w.Write((short)0);
                }
            }
        }

        [Fact]
        public void GetAllWritesFittedIsometricThumbnailsBesideEachStlAndListsThem()
        {
            WriteAscii(Path.Combine(dir, "pyramid.stl"), Tetra(4, 3, 2));
            WriteBinary(Path.Combine(dir, "sub", "plate.STL"), Tetra(400, 300, 100));
            WriteAscii(Path.Combine(dir, "sub", "tower.Stl"), Tetra(10, 10, 60));
            // This file holds vertex text but has no .stl extension, so it must be skipped; the
            // STL extensions above differ in case.
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "vertex 1 2 3");

            var list = form.GetAll(new DirectoryInfo(dir)).Cast<string>().Select(p => p.Replace('\\', '/'));

            Assert.Empty(messages);
            Assert.Equal(new[] { "pyramid.stl", "sub/plate.STL", "sub/tower.Stl" }.Select(n => dir + "/" + n), list.OrderBy(p => p));
            Assert.Equal(new[] { "pyramid.png", "sub/plate.png", "sub/tower.png" }, Directory.GetFiles(dir, "*.png", SearchOption.AllDirectories).Select(p => p.Substring(dir.Length + 1)).OrderBy(p => p));
            foreach (string png in Directory.GetFiles(dir, "*.png", SearchOption.AllDirectories))
            {
                using (Bitmap bmp = new Bitmap(png))
                {
                    Assert.Equal(new Size(599, 476), bmp.Size);
                    var drawn = Enumerable.Range(0, 599 * 476).Where(i => bmp.GetPixel(i % 599, i / 599).ToArgb() != Color.White.ToArgb()).ToList();
                    var colors = drawn.Select(i => bmp.GetPixel(i % 599, i / 599)).Distinct().Count();
                    int left = drawn.Min(i => i % 599), right = drawn.Max(i => i % 599), top = drawn.Min(i => i / 599), bottom = drawn.Max(i => i / 599);
                    //缩放后占图片的一大块，居中不出边；等轴测能看到两个面
                    Assert.InRange(Math.Max(right - left, bottom - top), 120, 470);
                    Assert.True(left > 0 && top > 0 && right < 598 && bottom < 475, png);
                    // The horizontal centre is 599/2 = 299, with 5 px of slack.
                    Assert.InRange((left + right) / 2, 294, 304);
                    // Two or more colours show at least two differently shaded faces.
                    Assert.True(colors >= 2, png);
                }
            }
            // After thumbnails are generated, the viewer must hold no models.
            Assert.Empty(Main.main.threedview.models);
        }

        [Fact]
        public void LoadFileReadsAsciiAndBinaryStartingWithSolid()
        {
            foreach (bool binary in new[] { false, true })
            {
                string path = Path.Combine(dir, "m.stl");
                // Shifting Tetra(5, 6, 7) by (-1, -2, -3) gives minima of (-1, -2, -3) and maxima
                // of (4, 4, 4).
                float[][] v = Tetra(5, 6, 7).Select(p => new[] { p[0] - 1, p[1] - 2, p[2] - 3 }).ToArray();
                // The same path is rewritten in each format; each load appends a model and
                // overwrites the saved extents.
                if (binary) WriteBinary(path, v); else WriteAscii(path, v);
                Main.main.threedview.LoadFile(path);
                Main m = Main.main;
                Assert.Equal(new float[] { -1, -2, -3, 4, 4, 4 }, new[] { m.xMinSave, m.yMinSave, m.zMinSave, m.xMaxSave, m.yMaxSave, m.zMaxSave });
            }
        }

        [Fact]
        public void GenerateButtonReportsEmptyMissingAndBrokenFolders()
        {
            File.WriteAllText(Path.Combine(dir, "sub", "bad.stl"), "no model here");
            TextBox path = (TextBox)form.Controls.Find("txtPath", true)[0];
            // Blank, missing, and a folder whose only .stl has no vertex lines; each click must
            // add exactly one message.
            foreach (string folder in new[] { "  ", Path.Combine(dir, "none"), Path.Combine(dir, "sub") })
            {
                path.Text = folder;
                ((Button)form.Controls.Find("btnfoundFile", true)[0]).PerformClick();
            }
            Assert.Equal(new[] { "搜索路径错误！", "请重新加载文件夹", "请重新加载文件夹" }, messages);
        }

        [Fact]
        public void JietuAllIamgeWritesTheViewFromScreen()
        {
            string name = Path.Combine(dir, "shot");
            form.jietuAllIamge(name);
            using (Bitmap bmp = new Bitmap(name + ".png"))
            {
                Assert.Equal(new Size(680, 501), bmp.Size);
            }
        }

        [Fact]
        public void MovingTheFormHandsItsClientOriginPlusOffsetToTheViewer()
        {
            //像用户一样在X里移动窗口
            System.Diagnostics.Process.Start("xdotool", "search --name STL windowmove 40 30").WaitForExit();
            for (int i = 0; i < 20 && form.Location != new Point(40, 30); i++)
            {
                System.Threading.Thread.Sleep(100);
                Application.DoEvents();
            }
            Point origin = form.PointToScreen(Point.Empty);
            // The expected offset adds 90 and 80 to the client area's screen origin, so moving the
            // window must update it.
            Assert.Equal(origin.X + 90, Main.main.bitmapHande.xAdd);
            Assert.Equal(origin.Y + 80, Main.main.bitmapHande.yAdd);
        }

        [Fact]
        public void ZoomModelSizeTakesTheSmallestFiniteFactor()
        {
            FieldInfo factor = typeof(frmSeachSTL).GetField("ZoomProportionModel", BindingFlags.NonPublic | BindingFlags.Instance);
            //x、y、z的跨度 -> 结果
            foreach (float[] c in new[] { new[] { 100f, 50, 30, 2.47f }, new[] { 100f, 10, 100, 1.5f }, new[] { 10f, 100, 10, 1.47f }, new[] { 10f, 50, 100, 1.5f }, new[] { 100f, 50, 0, 2.47f } })
            {
                // Maxima are span+7 and minima 7, so only the spans matter; for example, 100, 50,
                // 30 gives 2.47, and the zero z span in the last case leaves 2.47 unchanged.
                form.ZoomModelSize(c[0] + 7, c[1] + 7, c[2] + 7, 7, 7, 7);
                // Compared to four decimal places, read from the private ZoomProportionModel
                // field.
                Assert.Equal(c[3], (float)factor.GetValue(form), 4);
            }
        }
    }
}
