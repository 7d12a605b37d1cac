/*
 * Stores a triangle mesh as a flat vertex list, each entry an x, y, z array, and scans it for
 * per-axis extremes.
 */
using System.Collections.Generic;
namespace BelneLix.model
{
    /// <summary>
    /// 打印模型：三角形的顶点，每三个顶点组成一个三角形
    /// </summary>
    public class PrintModel
    {
        public List<float[]> vertex = new List<float[]>();

        //某一轴(0:X 1:Y 2:Z)上的最小值
        public float Min(int axis)
        {
            // An empty list returns float.MaxValue here, and Max returns float.MinValue; an axis
            // above 2 throws on the first vertex.
            float min = float.MaxValue;
            foreach (float[] v in vertex)
            {
                min = System.Math.Min(min, v[axis]);
            }
            return min;
        }

        //某一轴(0:X 1:Y 2:Z)上的最大值
        public float Max(int axis)
        {
            float max = float.MinValue;
            foreach (float[] v in vertex)
            {
                max = System.Math.Max(max, v[axis]);
            }
            return max;
        }
    }
}
