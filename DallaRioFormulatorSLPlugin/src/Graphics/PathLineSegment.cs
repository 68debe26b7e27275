/*
 * A path segment that ends at one point. The constructor copies the X and Y of the given point
 * into a new Point.
 */
using System.Windows;

namespace DallaRio.Formulator.SLPlugin.Graphics
{
    public class PathLineSegment : PathSegment
    {
        private Point point;
        public PathLineSegment()
        {
            point = new Point();
        }
        public PathLineSegment(Point point)
        {
            this.point = new Point(point.X, point.Y);
        }
        public Point Point { get { return point; } set { point = value; } }
    }
}
