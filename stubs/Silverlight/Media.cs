// Stand-in for Silverlight's System.Windows.Media (with .Animation, .Imaging), System.Windows.Shapes,
// System.Windows.Ink and System.Windows.Documents: plain holders of what is set; nothing is drawn or animated.
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }

    public sealed class Colors
    {
        public static Color Black { get { return Color.FromArgb(255, 0, 0, 0); } }
        public static Color White { get { return Color.FromArgb(255, 255, 255, 255); } }
        public static Color Gray { get { return Color.FromArgb(255, 128, 128, 128); } }
        public static Color LightGray { get { return Color.FromArgb(255, 211, 211, 211); } }
        public static Color Transparent { get { return Color.FromArgb(0, 255, 255, 255); } }
    }

    /// <summary>
    /// Silverlight's Brush also carries Opacity and Transform. This stub's Brush has no members at
    /// all.
    /// </summary>
    public abstract class Brush : DependencyObject
    {
    }
    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }
        public Color Color { get; set; }
    }

    public class FontFamily
    {
        public FontFamily(string familyName)
        {
            Source = familyName;
        }
        public string Source { get; private set; }
    }
    public struct FontWeight
    {
        internal int weight;
    }
    public static class FontWeights
    {
        public static FontWeight Normal { get { return new FontWeight { weight = 400 }; } }
        public static FontWeight Bold { get { return new FontWeight { weight = 700 }; } }
    }
    public struct FontStyle
    {
        internal bool italic;
    }
    public static class FontStyles
    {
        public static FontStyle Normal { get { return new FontStyle(); } }
        public static FontStyle Italic { get { return new FontStyle { italic = true }; } }
    }

    public enum Stretch { None, Fill, Uniform, UniformToFill }

    public abstract class Transform : DependencyObject
    {
    }
    public sealed class ScaleTransform : Transform
    {
        public ScaleTransform()
        {
            ScaleX = 1;
            ScaleY = 1;
        }
        public double ScaleX { get; set; }
        public double ScaleY { get; set; }
    }

    public abstract class Geometry : DependencyObject
    {
    }
    public sealed class RectangleGeometry : Geometry
    {
        public Rect Rect { get; set; }
    }
    public sealed class PathGeometry : Geometry
    {
        public PathGeometry()
        {
            Figures = new PathFigureCollection();
        }
        public PathFigureCollection Figures { get; private set; }
    }
    public sealed class PathFigureCollection : PresentationFrameworkCollection<PathFigure>
    {
    }
    public sealed class PathFigure : DependencyObject
    {
        public PathFigure()
        {
            Segments = new PathSegmentCollection();
        }
        public Point StartPoint { get; set; }
        public PathSegmentCollection Segments { get; private set; }
    }
    public sealed class PathSegmentCollection : PresentationFrameworkCollection<PathSegment>
    {
    }
    public abstract class PathSegment : DependencyObject
    {
    }
    public sealed class LineSegment : PathSegment
    {
        public Point Point { get; set; }
    }
    public sealed class BezierSegment : PathSegment
    {
        public Point Point1 { get; set; }
        public Point Point2 { get; set; }
        public Point Point3 { get; set; }
    }
    public sealed class DoubleCollection : PresentationFrameworkCollection<double>
    {
    }
    public abstract class ImageSource : DependencyObject
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public sealed class BitmapImage : ImageSource
    {
        /// <summary>
        /// Only the Uri is kept: nothing is downloaded or decoded, and no ImageOpened or
        /// ImageFailed is raised. Silverlight's BitmapImage loads the image and raises one of these
        /// events.
        /// </summary>
        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }
        public Uri UriSource { get; set; }
    }
}

namespace System.Windows.Media.Animation
{
    public struct RepeatBehavior
    {
        internal bool forever;
        public static RepeatBehavior Forever { get { return new RepeatBehavior { forever = true }; } }
    }
    public struct KeyTime
    {
        public TimeSpan TimeSpan { get; private set; }
        public static KeyTime FromTimeSpan(TimeSpan timeSpan)
        {
            return new KeyTime { TimeSpan = timeSpan };
        }
    }

    public abstract class Timeline : DependencyObject
    {
        public RepeatBehavior RepeatBehavior { get; set; }
    }
    public sealed class TimelineCollection : PresentationFrameworkCollection<Timeline>
    {
    }
    /// <summary>
    /// Begin and Stop only keep the state.
    /// </summary>
    public sealed class Storyboard : Timeline
    {
        public Storyboard()
        {
            Children = new TimelineCollection();
        }
        public TimelineCollection Children { get; private set; }
        internal bool Running;
        /// <summary>
        /// No target is looked up here, so a TargetName or TargetProperty that does not resolve
        /// goes unnoticed. In Silverlight, Begin throws InvalidOperationException for a target it
        /// cannot find.
        /// </summary>
        public void Begin()
        {
            Running = true;
        }
        public void Stop()
        {
            Running = false;
        }
        public static void SetTargetName(Timeline element, string name)
        {
            element.Attached["Storyboard.TargetName"] = name;
        }
        public static void SetTargetProperty(Timeline element, PropertyPath path)
        {
            element.Attached["Storyboard.TargetProperty"] = path;
        }
    }
    public sealed class DoubleAnimationUsingKeyFrames : Timeline
    {
        public DoubleAnimationUsingKeyFrames()
        {
            KeyFrames = new DoubleKeyFrameCollection();
        }
        public DoubleKeyFrameCollection KeyFrames { get; private set; }
    }
    public sealed class DoubleKeyFrameCollection : PresentationFrameworkCollection<DoubleKeyFrame>
    {
    }
    public abstract class DoubleKeyFrame : DependencyObject
    {
        public KeyTime KeyTime { get; set; }
        public double Value { get; set; }
    }
    public sealed class DiscreteDoubleKeyFrame : DoubleKeyFrame
    {
    }
}

namespace System.Windows.Shapes
{
    public abstract class Shape : FrameworkElement
    {
        public Shape()
        {
            StrokeThickness = 1;
        }
        public Brush Fill { get; set; }
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; }
        public DoubleCollection StrokeDashArray { get; set; }
        public Stretch Stretch { get; set; }
    }
    public sealed class Line : Shape
    {
        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }
    }
    public sealed class Rectangle : Shape
    {
        public double RadiusX { get; set; }
        public double RadiusY { get; set; }
    }
    public sealed class Path : Shape
    {
        public Geometry Data { get; set; }
    }
}

namespace System.Windows.Ink
{
    public sealed class DrawingAttributes : DependencyObject
    {
    }
}

namespace System.Windows.Documents
{
    public sealed class LineBreak : DependencyObject
    {
    }
}
