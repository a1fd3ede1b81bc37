/*
 * Base for placed fields: a position, a layer defaulting to -1, a hit-test rectangle and a
 * highlight flag. The constructor is protected, so only subclasses create instances.
 */
using System.Drawing;

namespace AndroidSkinTool
{
    /// <summary>
    /// 字段信息
    /// </summary>
    public class FieldInfo
    {
        public int mX = 0;
        public int mY = 0;
        public int mLayer = -1;
        private RectangleF myRect = new RectangleF();
        
        private bool m_HighLight = false;

        protected FieldInfo() { }

        public void SetRectangle(RectangleF rect)
        {
            myRect.X = rect.X;
            myRect.Y = rect.Y;
            myRect.Width = rect.Width;
            myRect.Height = rect.Height;
        }

        public void SetRectangle(float x, float y, float width, float height)
        {
            myRect.X = x;
            myRect.Y = y;
            myRect.Width = width;
            myRect.Height = height;
        }

        public bool IsPointInMyRect(Point point)
        {
            // Point converts to PointF here. The rectangle starts empty, so this returns false
            // until SetRectangle has given it a size.
            return myRect.Contains(point);
        }

        public RectangleF getRect()
        {
            // RectangleF is a struct, so callers receive a copy and cannot change myRect through
            // it.
            return myRect;
        }

        public void setHighLight(bool highLight)
        {
            m_HighLight = highLight;
        }

        public bool isHighLighted()
        {
            return m_HighLight;
        }
    }
}
