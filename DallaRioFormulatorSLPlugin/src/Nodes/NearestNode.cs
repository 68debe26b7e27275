/*
 * Carries a query point together with a candidate Node and a numeric Value, all exposed as plain
 * read/write properties for callers to update.
 */
using System;
using System.Windows;

namespace DallaRio.Formulator.SLPlugin.Nodes
{
    public class NearestNode
    {
        #region Private Data
        private Node node;
        private double value;
        
        private Point pt;
        #endregion Private Data

        #region Constructor

        public NearestNode(Point pt)
        {
            // Starts with Node null and Value at Double.MaxValue, so any finite value is smaller
            // than the initial one; Node stays null until a caller sets it.
            this.node = null;
            this.value = Double.MaxValue;
            
            this.pt = pt;
        }
        #endregion Constructor

        #region Public Properties
        public Node Node
        {
            get { return this.node; }
            set { this.node = value; }
        }

        public double Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public Point Pt
        {
            get { return this.pt; }
            set { this.pt = value; }
        }
        #endregion Public Properties

    }
}
