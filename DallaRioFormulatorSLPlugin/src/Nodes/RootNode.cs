/*
 * The top-level frame of an equation document, with 20-unit indents on each side, which owns the
 * caret sn and the selection si. Loading runs BeginLoadMathML, then fills the tree, then calls
 * EndLoadMathML, which places the caret at position 0 of the first child. Until then sn and si are
 * null and IsLoaded returns false. Each caret method packs its arguments into CARET_TYPE flags,
 * builds a MotionData over the shared sn and si, and reports success when that call returns 0.
 * Caret and selection are saved and restored as text paths of child indexes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.Generic;
using DallaRio.Formulator.SLPlugin.Accels;

namespace DallaRio.Formulator.SLPlugin.Nodes
{
    public class RootNode : FrameNode
    {
        /// <summary>
        /// GetCaretRect, the selection save and load methods, IsSelection and Draw use sn and si
        /// without null checks, so EndLoadMathML must have run first.
        /// </summary>
        private SelectNode sn;
        private SelectInfo si;

        public RootNode()
        {
            LeftIndent = 20.0;
            TopIndent = 20.0;
            RightIndent = 20.0;
            BottomIndent = 20.0;
        }

        public void BeginLoadMathML()
        {
            Clear();
        }
        public void EndLoadMathML()
        {
            sn = new SelectNode(FirstNode, 0);
            si = new SelectInfo();
        }
        public Rect GetCaretRect()
        {
            return Node.GetCaretRect(sn);
        }
        public string SaveSelectionInfo()
        {
            // With a selection the text is 'begin;end;flag', where flag 0 means the caret is at
            // the begin point. '==' compares node and position, not references.
            if (si.IsSelection())
                return SaveSelectNode(si.Begin) + ";" + SaveSelectNode(si.End) + ";" + ((sn == si.Begin) ? "0" : "1");
            else
                return SaveSelectNode(sn);
        }
        public void LoadSelectionInfo(string str)
        {
            si.SetEmpty();
            string[] ss = str.Split(new char[] { ';' });
            if (ss.Length == 1)
            {
                // A single field restores only the caret. Otherwise the string needs all three
                // fields, and the caret is copied from the end when the third field is '1' and
                // from the begin otherwise.
                LoadSelectNode(ss[0], sn);
            }
            else
            {
                LoadSelectNode(ss[0], si.Begin);
                LoadSelectNode(ss[1], si.End);
                if (ss[2] == "1")
                    si.End.CopyTo(sn);
                else
                    si.Begin.CopyTo(sn);
            }
        }
        private string SaveSelectNode(SelectNode sn)
        {
            // Builds 'i1,i2,...,pos' from the root down by prepending each ancestor's index of the
            // next node. The last number is the position inside the node.
            string str = sn.Pos.ToString();
            for (Node node = sn.Node; node.ParentNode != null; node = node.ParentNode)
                str = node.ParentNode.GetChildIndex(node).ToString() + ',' + str;
            return str;
        }
        private void LoadSelectNode(string str, SelectNode sn)
        {
            string[] ss = str.Split(new char[] { ',' });
            int pos = 0;
            // Every number but the last picks a child, starting from the root, and the last
            // becomes the position. For example '0,2,5' selects child 2 of child 0 at position 5.
            // A path through a node that is not a ParentNode throws on the cast.
            Node node = this;
            int l = ss.Length;
            for (int i = 0; i < l; i++)
            {
                pos = Convert.ToInt32(ss[i]);
                if (i + 1 == l)
                    break;
                node = ((ParentNode)node).GetChild(pos);
            }
            sn.Pos = pos;
            sn.Node = node;
        }

        public bool CaretMoveLeftRight(bool isLeft, bool isSel, bool isWord)
        {
            int type = (int)MotionData.CARET_TYPE.CTYPE_LEFT_RIGHT;
            if (isLeft) type |= (int)MotionData.CARET_TYPE.CTYPE_LEFT;
            if (isSel) type |= (int)MotionData.CARET_TYPE.CTYPE_SELECT;
            if (isWord) type |= (int)MotionData.CARET_TYPE.CTYPE_WORD;
            MotionData cmd = new MotionData(type, sn, si);
            return 0 == cmd.MoveLeftRight();
        }
        public bool CaretMoveHomeEnd(bool isHome, bool isSel, bool isCtrl)
        {
            int type = (int)MotionData.CARET_TYPE.CTYPE_NONE;
            if (isHome) type |= (int)MotionData.CARET_TYPE.CTYPE_LEFT;
            if (isSel) type |= (int)MotionData.CARET_TYPE.CTYPE_SELECT;
            if (isCtrl) type |= (int)MotionData.CARET_TYPE.CTYPE_CTRL;
            MotionData cmd = new MotionData(type, sn, si);
            return 0 == cmd.MoveHomeEnd(this);
        }
        public bool CaretMoveUpDown(bool isLeft, bool isSel)
        {
            // An unbounded area, so the move is not limited to what is on screen.
            Rect rcCA = new Rect(0, 0, double.MaxValue, double.MaxValue);
            Rect rcCaret = GetCaretRect();
            Point ptCaret = new Point(rcCaret.Left, rcCaret.Top);
            // For a move down (isLeft false), the probe point is the caret's bottom line rather
            // than its top.
            if (!isLeft)
                ptCaret.Y += rcCaret.Height - 1;
            int type = (int)MotionData.CARET_TYPE.CTYPE_NONE;
            if (isLeft) type |= (int)MotionData.CARET_TYPE.CTYPE_LEFT;
            if (isSel) type |= (int)MotionData.CARET_TYPE.CTYPE_SELECT;
            MotionData cmd = new MotionData(type, sn, si);
            return 0 == cmd.MoveUpDown(rcCA, ptCaret);
        }
        public bool CaretMovePgUpDown(bool isUp, bool isSel, Rect rcClient)
        {
            Rect rcCaret = GetCaretRect();
            Point ptCaret = new Point(rcCaret.Left, rcCaret.Top);
            // Moves the probe point by a page (client height less one indent) and keeps it inside
            // the indents. rcClient is slid so the point sits at its top edge going up, or its
            // bottom edge going down. Example: caret top 500, client height 300, indents 20. Up
            // gives 220 with rcClient.Y 220; down gives 780, if the document is that tall, with
            // rcClient.Y 480.
            if (isUp)
            {
                ptCaret.Y -= rcClient.Height - TopIndent;
                if (ptCaret.Y < TopIndent) ptCaret.Y = TopIndent;
                rcClient.Y = ptCaret.Y;
            }
            else
            {
                ptCaret.Y += rcClient.Height - BottomIndent;
                if (ptCaret.Y > (Height - BottomIndent)) ptCaret.Y = Height - BottomIndent;
                rcClient.Y = ptCaret.Y - rcClient.Height;
            }
            int type = (int)MotionData.CARET_TYPE.CTYPE_NONE;
            if (isUp) type |= (int)MotionData.CARET_TYPE.CTYPE_LEFT;
            if (isSel) type |= (int)MotionData.CARET_TYPE.CTYPE_SELECT;
            MotionData cmd = new MotionData(type, sn, si);
            return 0 == cmd.MoveCaretOnClick(rcClient, ptCaret, this);
        }
        public bool CaretMoveOnClick(bool isSel, Rect rcClient, Point ptCursor)
        {
            int type = (int)MotionData.CARET_TYPE.CTYPE_NONE;
            if (isSel) type |= (int)MotionData.CARET_TYPE.CTYPE_SELECT;

            if (sn == null || si == null) return false;

            MotionData cmd = new MotionData(type, sn, si);
            return 0 == cmd.MoveCaretOnClick(rcClient, ptCursor, this);
        }
        public bool CaretMoveOnDoubleClick()
        {
            MotionData cmd = new MotionData((int)MotionData.CARET_TYPE.CTYPE_NONE, sn, si);
            return 0 == cmd.MoveCaretOnDoubleClick();
        }

        public bool PtInSelection(Rect rc, Point pt)
        {
            if (sn == null || si == null) return false;

            MotionData cmd = new MotionData((int)MotionData.CARET_TYPE.CTYPE_NONE, sn, si);
            return cmd.SelectionTest(rc, pt);
        }

        public bool DrInSelection()
        {
            return false;
        }

        public bool IsSelection()
        {
            return si.IsSelection();
        }

        public bool IsLoaded()
        {
            if (sn == null || si == null)
            {
                return false;
            }
            return true;
        }

        public override void Draw(Canvas canvas, Point tl)
        {
            Point offset = new Point(tl.X + Left, tl.Y + Top);
            // The whole canvas is cleared first, so each draw replaces everything on it.
            canvas.Children.Clear();

            // draw selection
            Rect clip = new Rect(0, 0, 10000, 10000);
            List<Rect> retSel = new List<Rect>();
            MotionData cmd = new MotionData((int)MotionData.CARET_TYPE.CTYPE_NONE, sn, si);
            // Selection rectangles are painted half-transparent before the nodes, so the equation
            // appears over them. They use their own coordinates, with no tl added.
            cmd.SelectionDraw(clip, retSel);

            // Paint selections
            Brush bgSel = new SolidColorBrush(Colors.Gray);
            foreach (Rect rc in retSel)
            {
                Rectangle rect = new Rectangle();
                rect.Fill = bgSel;
                rect.Opacity = 0.5;
                rect.Margin = new Thickness(rc.Left, rc.Top, 0, 0);
                rect.Height = rc.Height;
                rect.Width = rc.Width;
                canvas.Children.Add(rect);
            }
            // draw nodes
            base.Draw(canvas, offset);
        }
    }
}
