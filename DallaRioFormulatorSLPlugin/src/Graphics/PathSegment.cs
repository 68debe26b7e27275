/*
 * Base path segment carrying only a color.
 */
using System.Windows.Media;

namespace DallaRio.Formulator.SLPlugin.Graphics
{
    public abstract class PathSegment
    {
        private Color color;
        public Color Color { get { return color; } set { color = value; } }
    }
}
