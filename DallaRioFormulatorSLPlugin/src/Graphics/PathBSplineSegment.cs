/*
 * Stores three points for a path segment, set through the three-point constructor or the
 * read/write properties; nothing here computes or draws a curve from them.
 */
using System.Windows;

namespace DallaRio.Formulator.SLPlugin.Graphics
{
    public class PathBSplineSegment : PathSegment
    {
        #region Private Data
        private Point point1;
        private Point point2;
        private Point point3;
        #endregion Private Data

        #region Constructor
        /// <summary>
        /// Leaves all three points at their default value, the origin (0,0), until the properties
        /// are set.
        /// </summary>
        public PathBSplineSegment()
        {
        }

        public PathBSplineSegment(Point point1, Point point2, Point point3)
        {
            this.point1 = new Point(point1.X, point1.Y);
            this.point2 = new Point(point2.X, point2.Y);
            this.point3 = new Point(point3.X, point3.Y);
        }
        #endregion Constructor

        #region Public Properties
        /// <summary>
        /// Each setter just replaces the field, with no validation or change notification.
        /// </summary>
        public Point Point1
        {
            get { return this.point1; }
            set { this.point1 = value; }
        }

        public Point Point2
        {
            get { return this.point2; }
            set { this.point2 = value; }
        }

        public Point Point3
        {
            get { return this.point3; }
            set { this.point3 = value; }
        }
        #endregion Public Properties

    }
}
