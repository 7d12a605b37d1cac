/*
 * Edits the most recently loaded model in place, changing vertex coordinates directly. Scaling
 * multiplies one coordinate of every vertex, and centring shifts each axis so its midpoint lands
 * on the origin, which Draw maps to the view centre.
 */
using BelneLix.model;
namespace BelneLix
{
    /// <summary>
    /// 模型摆放：按轴缩放刚加载的模型，把它移到视图中间
    /// </summary>
    public class ObjectPlacement
    {
        public ThreeDView threedview;

        public ObjectPlacement(ThreeDView view)
        {
            threedview = view;
        }

        public void ZoomModelX(float f)
        {
            ZoomModel(0, f);
        }

        public void ZoomModelY(float f)
        {
            ZoomModel(1, f);
        }

        public void ZoomModelZ(float f)
        {
            ZoomModel(2, f);
        }

        //模型的中心移到原点，即视图的中间
        public void Modelmiddle()
        {
            PrintModel model = LoadedModel();
            for (int axis = 0; axis < 3; axis++)
            {
                // Example: an extent of 2 to 10 gives a middle of 6, so the axis becomes -4 to 4;
                // axes are independent, so shifting one axis does not change the next axis's
                // extent.
                float middle = (model.Min(axis) + model.Max(axis)) / 2;
                foreach (float[] v in model.vertex)
                {
                    v[axis] -= middle;
                }
            }
        }

        private void ZoomModel(int axis, float f)
        {
            foreach (float[] v in LoadedModel().vertex)
            {
                v[axis] *= f;
            }
        }

        private PrintModel LoadedModel()
        {
            // With no model loaded the index is -1, and List throws ArgumentOutOfRangeException.
            return threedview.models[threedview.models.Count - 1];
        }
    }
}
