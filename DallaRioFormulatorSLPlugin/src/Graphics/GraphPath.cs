/*
 * A closed, filled outline built from a start point and a list of line and curve segments. Draw
 * turns it into a Silverlight Path shifted by the tl origin.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.Generic;

namespace DallaRio.Formulator.SLPlugin.Graphics
{
    /// <summary>
    /// GraphPath ÇÃäTóvÇ≈Ç∑ÅB
    /// </summary>
    public class GraphPath : GraphFigure
    {
        /// <summary>
        /// Segments are drawn in insertion order. The Segments property hands out this same list,
        /// so adding through it has the same effect as AddSegment.
        /// </summary>
        List<PathSegment> segments;
        Point startPoint;

        public GraphPath()
        {
            segments = new List<PathSegment>();
        }

        public override void Draw(Canvas canvas, Point tl)
        {
            // îœÇÃçÏê¨
            SolidColorBrush brush = new SolidColorBrush(this.LineColor);
            // Path
            System.Windows.Shapes.Path path = new System.Windows.Shapes.Path();
            path.Stroke = brush;
            // Stroke and fill share LineColor, so the outline and its inside are one solid color.
            path.Fill = brush;
            // PathGeometry
            PathGeometry geo = new PathGeometry();
            // PathFigure
            PathFigure figure = new PathFigure();
            figure.StartPoint = new Point(StartPoint.X + tl.X, StartPoint.Y + tl.Y);
            foreach (PathSegment segment in this.segments)
            {
                // Segments are matched by runtime type name, so only exact PathBSplineSegment and
                // PathLineSegment instances are drawn. Any other type, including a subclass with a
                // different name, is skipped silently.
                switch (segment.GetType().Name)
                {
                    case "PathBSplineSegment":
                        // The three points are copied unchanged into a cubic Bezier segment, each
                        // shifted by tl.
                        BezierSegment bezierSegment = new BezierSegment();
                        bezierSegment.Point1 = new Point(((PathBSplineSegment)segment).Point1.X + tl.X,
                            ((PathBSplineSegment)segment).Point1.Y + tl.Y);
                        bezierSegment.Point2 = new Point(((PathBSplineSegment)segment).Point2.X + tl.X,
                            ((PathBSplineSegment)segment).Point2.Y + tl.Y);
                        bezierSegment.Point3 = new Point(((PathBSplineSegment)segment).Point3.X + tl.X,
                            ((PathBSplineSegment)segment).Point3.Y + tl.Y);
                        figure.Segments.Add(bezierSegment);
                        break;
                    case "PathLineSegment":
                        LineSegment lineSegment = new LineSegment();
                        lineSegment.Point = new Point(((PathLineSegment)segment).Point.X + tl.X,
                            ((PathLineSegment)segment).Point.Y + tl.Y);
                        figure.Segments.Add(lineSegment);
                        break;
                }
            }
            // Close
            LineSegment closeSegment = new LineSegment();
            // A final line back to the start point closes the outline even when the last segment
            // ends elsewhere.
            closeSegment.Point = new Point(this.StartPoint.X + tl.X, StartPoint.Y + tl.Y);
            figure.Segments.Add(closeSegment);
            // Add figure
            geo.Figures.Add(figure);
            path.Data = geo;
            // Add to canvas
            canvas.Children.Add(path);
        }

        // get/set
        public List<PathSegment> Segments
        {
            get { return this.segments; }
        }
        public Point StartPoint
        {
            get { return this.startPoint; }
            set { this.startPoint = value; }
        }

        // methods
        public void AddSegment(PathSegment segment)
        {
            this.segments.Add(segment);
        }
    }
}
