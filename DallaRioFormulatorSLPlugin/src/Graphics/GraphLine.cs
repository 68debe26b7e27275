/*
 * A straight line figure whose end points are stored relative to the origin passed to Draw.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace DallaRio.Formulator.SLPlugin.Graphics
{
    /// <summary>
    /// GraphLine ÇÃäTóvÇ≈Ç∑ÅB
    /// </summary>
    public class GraphLine : GraphFigure
    {
        /// <summary>
        /// End points in figure coordinates. Drawing never changes them; it only adds the tl offset
        /// to the values it hands to the shape.
        /// </summary>
        private double x1;
        private double y1;
        private double x2;
        private double y2;

        public GraphLine()
        {
            x1 = 0.0;
            y1 = 0.0;
            x2 = 0.0;
            y2 = 0.0;
        }
        public GraphLine(double x1, double y1, double x2, double y2)
        {
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
        }

        // draw
        public override void Draw(Canvas canvas, Point tl)
        {
            // ãÊî 
            SolidColorBrush brush = new SolidColorBrush(this.LineColor);
            // ê¸ÇÃçÏê¨
            Line line = new Line();
            // Each call adds a new Line shape shifted by tl, so drawing twice without clearing the
            // canvas leaves two lines.
            line.X1 = x1 + tl.X;
            line.Y1 = y1 + tl.Y;
            line.X2 = x2 + tl.X;
            line.Y2 = y2 + tl.Y;
            line.Stroke = brush;
            // Stretch.None keeps the given coordinates instead of scaling the shape to its layout
            // size.
            line.Stretch = Stretch.None;
            // Canvas Ç…í«â¡
            canvas.Children.Add(line);
        }

        // get/set
        public double X1
        {
            get { return x1; }
            set { x1 = value; }
        }
        public double Y1
        {
            get { return y1; }
            set { y1 = value; }
        }
        public double X2
        {
            get { return x2; }
            set { x2 = value; }
        }
        public double Y2
        {
            get { return y2; }
            set { y2 = value; }
        }
    }
}
