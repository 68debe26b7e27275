using System.Collections.Generic;

namespace DallaRio.Formulator.SLPlugin.Nodes
{
    /// <summary>
    /// Container node that keeps its children in a list and also links them as a doubly linked
    /// sibling chain. InsertChild updates both together, so FirstNode/NextNode walks and index
    /// lookups stay in step.
    /// </summary>
    public abstract class ParentNode : Node
    {
        private List<Node> childNodes;
        private int numRows;
        private int numColumns;

          public ParentNode()
          {
               childNodes = new List<Node>();
          }
          public int NumRows { get { return numRows; } set { numRows = value; } }
          public int NumColumns { get { return numColumns; } set { numColumns = value; } }
          public Node FirstNode
          {
               get
               {
                    if (childNodes.Count > 0)
                         return childNodes[0];
                    else
                         return null;
               }
          }

          public Node LastNode
          {
               get
               {
                    if (childNodes.Count > 0)
                         return childNodes[childNodes.Count - 1];
                    else
                         return null;
               }
          }

          public int ChildCount
          {
               get
               {
                    if ( childNodes == null )
                         return 0;
                    return childNodes.Count;
               }
          }


          /// <summary>
          /// Добавить элемент в конец списка дочерних элементов
          /// </summary>
          public void AddChild(Node node)
          {
               InsertChild(-1, node);
          }

          /// <summary>
          /// An index below 0 or at or past ChildCount appends. Index 0 prepends, and any other
          /// index inserts before the child at that index. For example, with children [A, B, C],
          /// index 1 places the node between A and B.
          /// </summary>
          public void InsertChild(int index, Node node)
          {
               // A null node throws before any links are touched.
               if (node == null)
               {
                    throw new System.Exception("Node is null");
               }
               node.ParentNode = this;
               // Добавить элемент в конец списка
               if (index >= ChildCount || index < 0)
               {
                    node.NextNode = null;
                    if (ChildCount > 0)
                    {
                         node.PrevNode = childNodes[ChildCount - 1];
                         childNodes[ChildCount - 1].NextNode = node;
                    }
                    else
                    {
                         node.PrevNode = null;
                    }
                    childNodes.Add(node);
               }
               else if (index == 0)
               {
                    node.PrevNode = null;
                    if (ChildCount > 0)
                    {
                         node.NextNode = childNodes[0];
                         childNodes[0].PrevNode = node;
                    }
                    else
                    {
                         node.NextNode = null;
                    }
                    childNodes.Insert(index, node);
               }
               // Добавить уэел в середину
               else
               {
                    node.PrevNode = childNodes[index - 1];
                    node.NextNode = childNodes[index];
                    childNodes[index - 1].NextNode = node;
                    childNodes[index].PrevNode = node;
                    childNodes.Insert(index, node);
               }
          }

          public void AddChildAfter(Node node, Node afterNode)
          {
               // If afterNode is not a child, IndexOf returns -1, so the node is inserted at the
               // front.
               InsertChild(GetChildIndex(afterNode) + 1, node);
          }

          public int GetChildIndex(Node node)
          {
               return childNodes.IndexOf(node);
          }

          public Node GetChild(int index)
          {
               // An index out of range throws from the list indexer.
               return childNodes[index];
          }

          public void Clear()
          {
               NumRows = 0;
               NumColumns = 0;
               childNodes.Clear();
          }

          /// <summary>
          /// Children are recalculated first, deepest nodes first, and then this node's own size
          /// without asking its parent to recalculate.
          /// </summary>
          public override void RecalculateSizeFull()
          {
               for (Node curr = FirstNode; curr != null; curr = curr.NextNode)
               {
                    curr.RecalculateSizeFull();
               }
               RecalculateSize(false);
          }
    }
}
