/*
 * A formula node draws its children and then its own figures, both offset by its position. Size
 * recalculation is forwarded to the parent only when recalc is true.
 */
using System.Windows;
using System.Windows.Controls;

namespace DallaRio.Formulator.SLPlugin.Nodes
{
    /// <summary>
    /// Класс, характеризующий математические формулы
    /// </summary>
    public class FormulaNode : ParentNode
    {
        private FigureStorage figures = new FigureStorage();

        public FormulaNode()
        {

        }

        public FigureStorage Figures { get { return figures; } }

        /// <summary>
        /// Вывод формулы в указанные координаты
        /// </summary>
        public override void Draw(Canvas canvas, Point tl)
        {
            // Children and figures are positioned relative to this node, so its Left and Top are
            // added to the incoming origin.
            Point tlCurr = new Point( tl.X + Left, tl.Y + Top );
            for (Node curr = FirstNode; curr != null; curr = curr.NextNode)
            {
                curr.Draw(canvas, tlCurr);
            }
            // Figures are drawn after the children, so they appear on top of them.
            Figures.Draw(canvas, tlCurr);
        }

        public override void RecalculateSize(bool recalc)
        {
            if (this.ParentNode != null)
            {
                if (recalc)
                    this.ParentNode.RecalculateSize(recalc);
            }
        }
    }
}
