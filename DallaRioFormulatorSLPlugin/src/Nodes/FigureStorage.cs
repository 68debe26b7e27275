/*
 * Holds the graphic primitives of one node and draws them in the order they were added, so later
 * figures are painted over earlier ones.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DallaRio.Formulator.SLPlugin.Graphics;

namespace DallaRio.Formulator.SLPlugin.Nodes
{
    /// <summary>
    /// FigureStorage ÇÃäTóvÇ≈Ç∑ÅB
    /// </summary>
    public class FigureStorage
    {
        /// <summary>
        /// Created by the first Add and set back to null by Clear. Every method treats null as an
        /// empty list, so the count is then 0 and Draw does nothing.
        /// </summary>
        private List<GraphFigure> items;

        public void Add(GraphFigure item)
        {
            if (items == null)
            {
                items = new List<GraphFigure>();
            }
            items.Add(item);
        }

        // clear
        public void Clear()
        {
            if (items != null)
            {
                items.Clear();
                items = null;
            }
        }

        // get number of graph prims
        public int GetGraphPrimNumber()
        {
            if (items != null)
            {
                return items.Count;
            }
            return 0;
        }

        public void Draw(Canvas canvas, Point tl)
        {
            if (items != null)
            {
                foreach (GraphFigure figure in this.items)
                {
                    figure.Draw(canvas, tl);
                }
            }
        }
    }
}
