/*
 * A rectangle outline figure, optionally with rounded corners, placed by the inherited Position
 * rect and drawn relative to the tl origin.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Ink;

namespace DallaRio.Formulator.SLPlugin.Graphics
{
    /// <summary>
    /// GraphRect ÇÃäTóvÇ≈Ç∑ÅB
    /// </summary>
    public class GraphRect : GraphFigure
    {
        private double radiusX;
        private double radiusY;

        public GraphRect()
        {
            this.Position = new Rect(0.0, 0.0, 0.0, 0.0);
            radiusX = 0.0;
            radiusY = 0.0;
        }
        public GraphRect(double x1, double y1, double x2, double y2)
        {
            // Takes two corners. For example (10, 5, 30, 25) gives a rect at (10, 5) that is 20
            // wide and 20 tall.
            this.Position = new Rect(x1, y1, x2 - x1, y2 - y1);
            radiusX = 0.0;
            radiusY = 0.0;
        }
        public GraphRect(Rect rect)
        {
            this.Position = new Rect(rect.Left, rect.Top, rect.Width, rect.Height);
            radiusX = 0.0;
            radiusY = 0.0;
        }

        // draws
        public override void Draw(Canvas canvas, Point tl)
        {
            Rectangle rect = new Rectangle();
            // Placed through its left and top margins and given only a stroke, so its inside stays
            // transparent.
            rect.Margin = new Thickness(this.Position.Left + tl.X, this.Position.Top + tl.Y, 0, 0);
            rect.Width = this.Position.Right - this.Position.Left;
            rect.Height = this.Position.Bottom - this.Position.Top;
            rect.Stroke = new SolidColorBrush(this.LineColor);
            // Corner radii default to 0, which gives square corners until RadiusX or RadiusY is
            // set.
            rect.RadiusX = this.radiusX;
            rect.RadiusY = this.radiusY;
            canvas.Children.Add(rect);
        }

        public double RadiusX
        {
            get { return radiusX; }
            set { radiusX = value; }
        }

        public double RadiusY
        {
            get { return radiusY; }
            set { radiusY = value; }
        }
    }
}
