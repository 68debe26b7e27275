/*
 * Base for drawable figures: it stores a bounding rectangle and line color, and each subclass
 * draws itself onto a canvas offset by tl.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DallaRio.Formulator.SLPlugin.Graphics
{
    public abstract class GraphFigure
    {
        private Rect position;
        private Color lineColor;

        public Rect Position { get { return position; } set { position = value; } }
        public Color LineColor { get { return lineColor; } set { lineColor = value; } }

        public abstract void Draw(Canvas canvas, Point tl);
    }
}
