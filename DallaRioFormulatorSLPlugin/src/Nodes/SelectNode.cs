/*
 * A caret or selection end: a node in the tree plus a position inside it.
 */
using System.Windows;
using DallaRio.Formulator.SLPlugin.Accels;

namespace DallaRio.Formulator.SLPlugin.Nodes
{
    public class SelectNode
    {
        private Node node;
        private int pos;

        // get/set
        public Node Node
        {
            get { return node; }
            set { node = value; }
        }
        public int Pos
        {
            get { return pos; }
            set { pos = value; }
        }


        public SelectNode()
        {
            node = null;
            pos = 0;
        }
        public SelectNode(SelectNode sn)
        {
            node = sn.node;
            pos = sn.pos;

        }
        public SelectNode(Node node, int pos)
        {
            this.node = node;
            this.pos = pos;
        }
        public void SetEmpty()
        {
            node = null;
            pos = 0;
        }
        public bool IsEmpty()
        {
            return (node == null);
        }
        public void IncPosition()
        {
            pos++;
        }
        public void DecPosition()
        {
            pos--;
        }
        /// <summary>
        /// Writes into an existing instance, so every holder of that instance, such as RootNode's
        /// caret, sees the new node and position.
        /// </summary>
        public void CopyTo(SelectNode sn)
        {
            sn.Node = node;
            sn.Pos = pos;
        }

        /// <summary>
        /// Equal when node and position match, even for distinct instances. The casts to object
        /// keep the null checks from calling this operator again.
        /// </summary>
        static public bool operator == (SelectNode sn1, SelectNode sn2)
        {
            if (object.ReferenceEquals(sn1, sn2))
                return true;
            if ((object)sn1 == null || (object)sn2 == null)
                return false;
            return (sn1.node == sn2.node && sn1.pos == sn2.pos);
        }
        static public bool operator != (SelectNode sn1, SelectNode sn2)
        {
            return !(sn1 == sn2);
        }
    }
}
