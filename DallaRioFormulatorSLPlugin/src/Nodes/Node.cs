/*
 * Abstract base of the formula tree. Each node keeps links to its parent and siblings, a rectangle
 * Pos relative to its parent, and a flag bitmask that the is* helpers test. AbsPos and
 * GetParentNodeOfType walk up the ParentNode chain. GetCaretRect combines them to place the caret
 * inside a text or line node, and subclasses supply drawing and size recalculation.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DallaRio.Formulator.SLPlugin.Nodes
{
    public abstract class Node
    {
        /// <summary>
        /// These constants are compared with GetType().Name, so they must match the exact class
        /// names.
        /// </summary>
        public const string TypeNode = "Node";
        public const string TypeText = "TextNode";
        public const string TypeParent = "ParentNode";
        public const string TypeLine = "LineNode";
        public const string TypeFrame = "FrameNode";
        public const string TypeFormula = "FormulaNode";
        public const string TypeRoot = "RootNode";

        private const int FlagFStyleUnicode      = 0x00000001;
        private const int FlagStretchy           = 0x00000002;
        private const int FlagFence              = 0x00000004;
        private const int FlagAccent             = 0x00000008;
        private const int FlagSeparator          = 0x00000010;
        private const int FlagLargeOp            = 0x00000020;
        private const int FlagSymmetric          = 0x00000040;
        private const int FlagMovableLimits      = 0x00000080;
        private const int FlagCanNotDrawText     = 0x00000100;
        private const int FlagErrorMissButton    = 0x00000200;
        private const int FlagHidden             = 0x00000400;
        private const int FlagCanNotBeMoved      = 0x00000800;
        private const int FlagCanNotBeEdited     = 0x00001000;
        /// <summary>
        /// Equals FlagCanNotBeMoved | FlagCanNotBeEdited, so isReadOnlyFlag is true only when both
        /// bits are set.
        /// </summary>
        private const int FlagReadOnly           = 0x00001800;
        private const int FlagRWMmlSupport       = 0x00002000;
        private const int FlagFormPostfix        = 0x00004000;
        private const int FlagExternalContent    = 0x00008000;
        private const int FlagAutoDetectContent  = 0x00010000;
        private const int FlagForceRender        = 0x00020000;
        private const int FlagDisabled           = 0x00040000;
        private const int FlagIsReferenced       = 0x00080000;
        private const int FlagContentReferenced  = 0x00100000;
        private const int FlagIgnoreContentConversion = 0x00200000;
        private const int FlagFormInfix          = 0x00400000;
        private const int FlagContentEatLeftOp   = 0x00800000;
        private const int FlagFrameHidden        = 0x01000000;

        private  ParentNode parentNode;
        private  Node nextNode;
        private  Node prevNode;
        private  int level;
        private  string name;
        private  float vCenter;
        private  double leftIndent;
        private  double rightIndent;
        private  double topIndent;
        private  double bottomIndent;
        private  int flag;
        private  Rect pos;

        public abstract void Draw(Canvas canvas, Point tl );
        public abstract void RecalculateSize(bool recalc);
        public abstract void RecalculateSizeFull();

        public ParentNode ParentNode { get { return parentNode; } set { parentNode = value; } }
        public Node NextNode { get { return nextNode; } set { nextNode = value; } }
        public Node PrevNode { get { return prevNode; } set { prevNode = value; } }

        public int Level { get { return level; } set { level = value; } }
        public String Name { get { return name; } set { name = value; } }
        public float VCenter { get { return vCenter; } set { vCenter = value; } }
        public double LeftIndent { get { return leftIndent; } set { leftIndent = value; } }
        public double RightIndent { get { return rightIndent; } set { rightIndent = value; } }
        public double TopIndent { get { return topIndent; } set { topIndent = value; } }
        public double BottomIndent { get { return bottomIndent; } set { bottomIndent = value; } }
        public int Flag { get { return flag; } set { flag = value; } }
        public bool isHidden() { return (Flag & FlagHidden) == FlagHidden; }
        public bool isCanNotDrawText() { return (Flag & FlagCanNotDrawText) == FlagCanNotDrawText; }
        public bool isCanNotBeMoved() { return (Flag & FlagCanNotBeMoved) == FlagCanNotBeMoved; }
        public bool isCanNotBeEdited() { return (Flag & FlagCanNotBeEdited) == FlagCanNotBeEdited; }
        public bool isReadOnlyFlag()  { return (Flag & FlagReadOnly) == FlagReadOnly; }
        public bool isStretchy() { return (Flag & FlagStretchy) == FlagStretchy; }

        // Краткие имена для доступа к RECT'у
        public Rect Pos { get { return pos; } set { pos = value; } }
        /// <summary>
        /// Left and Top setters move the rectangle without changing its size.
        /// </summary>
        public double Left   { get { return pos.Left;   } set { pos.X = value; } }
        public double Top    { get { return pos.Top;    } set { pos.Y = value; } }
        public double Width  { get { return pos.Width;  } set { pos.Width = value; } }
        public double Height { get { return pos.Height; } set { pos.Height = value; } }

        /// <summary>
        /// AbsPos - вычислить адрес узла на холсте
        /// </summary>
        public Rect AbsPos()
        {
            // Sums Left and Top of this node and every ancestor, while the size comes from this
            // node alone. For example, a node at (3, 4) inside a parent at (10, 20) gives (13,
            // 24).
            Rect abs = new Rect( 0, 0, Width, Height );
            for ( Node curr = this; curr != null; curr = curr.ParentNode )
            {
                abs.X += curr.Left;
                abs.Y += curr.Top;
            }
            return abs;
        }

        /// <summary>
        /// Вернуть ближайший вышестоящий родительский LineNode
        /// </summary>
        public LineNode GetLineNode( out int pos )
        {
            return (LineNode)GetParentNodeOfType( Node.TypeLine, out pos );
        }

        /// <summary>
        /// Вернуть FrameNode
        /// </summary>
        public FrameNode GetFrameNode(out int pos)
        {
            // Falls back to the root when no frame encloses the node.
            FrameNode node = (FrameNode)GetParentNodeOfType(Node.TypeFrame, out pos);

            if (node != null)
                return node;

            return (FrameNode)GetParentNodeOfType(Node.TypeRoot, out pos);
        }

        /// <summary>
        /// Вернуть ближайший вышестоящий родительский узел указанного типа и его позицию в родительском контейнере.
        /// </summary>
        protected Node GetParentNodeOfType(string nodeType, out int pos)
        {
            // Only line, formula, frame and root types are accepted; any other name throws.
            if (nodeType != Node.TypeLine
             && nodeType != Node.TypeFormula 
             && nodeType != Node.TypeFrame
             && nodeType != Node.TypeRoot)
                 throw new Exception();

            Node prevCurr = null;
            Node curr = this;

            for (; ; )
            {
                // Matches the exact runtime type name, and this node itself counts. pos is the
                // index of the child on the path up, -1 when this node matches, and 0 with a null
                // result when no ancestor matches.
                if (curr.GetType().Name == nodeType)
                {
                    // Если текущий выше - нет позиции
                    pos = (prevCurr != null) ? ((ParentNode)curr).GetChildIndex(prevCurr) : -1;
                    return curr;
                }
                prevCurr = curr;
                ParentNode nextCurr = curr.ParentNode;
                if (nextCurr == null)
                {
                    pos = 0;
                    return null;
                }
                curr = nextCurr;
            }
        }

        /// <summary>
        /// Calculate cordinates of caret on document
        /// </summary>
        public static Rect GetCaretRect(SelectNode sn)
        {
            Rect caretRect = sn.Node.AbsPos();
            
            if (sn.Node.GetType().Name == TypeText)
            {
                // Offsets X by the measured width of the text before sn.Pos. The caret's Y and
                // height come from the parent line, so a text node must sit directly in a
                // LineNode.
                caretRect.X += ((TextNode)sn.Node).MeasureSubstring(sn.Pos).Width;
                Rect p = ((LineNode)sn.Node.ParentNode).AbsPos();
                caretRect.Y = p.Y;
                caretRect.Height = p.Height;
                caretRect.Width = 1;
               return caretRect;
            }

            if (sn.Node.GetType().Name == TypeLine)
            {
                // At position 0 the caret stays at the line's left edge. Otherwise it goes to the
                // right edge of the child just before the position.
                if (sn.Pos > 0)
                {
                    Rect p = ((LineNode)sn.Node).GetChild(sn.Pos - 1).AbsPos();
                    caretRect.X = p.Left + p.Width;

                }
                caretRect.Width = 1;
                return caretRect;
            }
            // Only text and line nodes can hold the caret.
            throw new Exception("GetCaretInfo wrong selected node type: " + sn.Node.GetType().Name);
        }

    }
}
