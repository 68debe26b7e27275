/*
 * Lays out its children in a horizontal row and finds which children fall inside a view rectangle.
 * It also maps a point to an insertion position between children. GetPosFromPoint uses
 * GetVisibleEdge to limit its search to visible children. An empty row draws a dashed placeholder
 * box instead of children.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DallaRio.Formulator.SLPlugin.Nodes
{
    public class LineNode : ParentNode
    {
        public double GetMaxCYNotStretchy()
        {
            return 0.0;
        }
        /// <summary>
        /// Returns the child index whose left edge lies closest to pt.X, counting the last visible
        /// child's right edge as the next index. Example: all children visible at absolute left
        /// edges 0, 10 and 20, each 10 wide, with pt.X 27. The distances are 27, 17, 7 and then 3
        /// for the right edge at 30, so the result is 3.
        /// </summary>
        public int GetPosFromPoint(Rect rc, Point pt)
        {
            // Calc position from cursor position
            if (ChildCount == 0)
                return 0;
            // Child positions are relative, so the row's absolute position is the origin for both
            // the visibility test and the distances.
            Rect drAbsPos = AbsPos();
            Point offset = new Point(drAbsPos.Left, drAbsPos.Top);
            Node visNode1, visNode2;
            int n = GetVisibleEdge(rc, offset, out visNode1, out visNode2);
            if (n == -1)
                return 0;
            int pos = 0;
            double pos_diff;
            double diff = Double.MaxValue;
            if (visNode1 != null)
            {
                do
                {
                    // n starts at visNode1's index and both advance together, so GetChild(n) is
                    // the node being tested.
                    pos_diff = Math.Abs(offset.X + GetChild(n).Left - pt.X);
                    if (pos_diff < diff)
                    {
                        diff = pos_diff;
                        pos = n;
                    }
                    // Only the last visible child's right edge is tested; it gives the position
                    // after that child.
                    if (visNode1 == visNode2)
                    {
                        pos_diff = Math.Abs(offset.X + GetChild(n).Left + GetChild(n).Width - pt.X);
                        if (pos_diff < diff)
                        {
                            diff = pos_diff;
                            pos = (n + 1);
                        }
                        break;
                    }
                    visNode1 = visNode1.NextNode;
                    n++;
                }
                while (visNode1 != null);
            }
            return (pos);
        }
        // view rect tl ÇÃà íuÇ©ÇÁå©Ç¶ÇÈì_ every ÇçDÇ¢ÇΩÇÇﬂÇ…í˘êÆÇ∑ÇÈ
        // ÅeNotifyÅf
        public int GetVisibleEdge(Rect rc, Point tl, out Node first, out Node last)
        {
            // Same search as in FrameNode, but on Left and Width, so children must be ordered left
            // to right. It returns the index of the first child overlapping rc horizontally and
            // sets first and last to the outermost overlapping children. It returns -1 when the
            // row has no children.
            first = last = null;
            if (ChildCount == 0)
                return -1;
            Node visNode1 = null;
            int d1 = 0;
            int d2 = ChildCount;
            int mid = (d2 + d1) >> 1;
            double dx1, dx2, ax1, ax2;
            do
            {
                visNode1 = GetChild(mid);
                dx1 = tl.X + visNode1.Left;
                dx2 = dx1 + visNode1.Width;
                ax1 = rc.Left;
                ax2 = rc.Right;
                if (dx2 < ax1)		// ç∂
                    d1 = mid;
                else
                {
                    if (dx1 > ax2)	// âE
                        d2 = mid;
                    else
                        break;
                }
                mid = (d2 + d1) >> 1;
            } while (mid != d2 && mid != d1);
            // The search can stop on a mid it has not read yet, so the node is taken at mid.
            visNode1 = GetChild(mid);
            if (visNode1 == null)
            {
                throw new Exception("VisNode = null");
            }
            Node n = visNode1;
            // Raised once so the first decrement in the walk back leaves mid on visNode1's index.
            // Each further step back lowers it again.
            mid++;
            do
            {
                mid--;
                first = n;
                n = n.PrevNode;
                if (n == null)
                    break;
            } while ((tl.X + n.Left + n.Width) > ax1);

            n = visNode1;
			do
            {
                last= n;
                n = n.NextNode;
                if (n == null)
                    break;
            } while ((tl.X + n.Left) < ax2);
            return mid;
        }

        public override void Draw(Canvas canvas, Point tl)
        {
            Point offset = new Point(tl.X + Left, tl.Y + Top);
            if (FirstNode != null)
            {
                for (Node node = FirstNode; node != null; node = node.NextNode)
                    node.Draw(canvas, offset);
            }
            else
            {
                // draw empty area of equations
                SolidColorBrush grayBrush = new SolidColorBrush(Colors.Gray);
                // Dashes 5 units long with 1.5-unit gaps, in multiples of the stroke thickness.
                // They mark an empty slot that would otherwise show nothing.
                System.Windows.Media.DoubleCollection lineStroke = new System.Windows.Media.DoubleCollection();
                lineStroke.Add(5);
                lineStroke.Add(1.5);

                Rectangle rect = new Rectangle();
                rect.Stroke = grayBrush;
                rect.StrokeThickness = 0.5;
                rect.StrokeDashArray = lineStroke;
                rect.Width = this.Width;
                rect.Height = this.Height;
                rect.Margin = new Thickness(offset.X, offset.Y,
                    offset.X + Width, offset.Y + Height);
                canvas.Children.Add(rect);
            }
        }

        public override void RecalculateSize(bool recalc)
        {
            Size sz = new Size(LeftIndent, TopIndent);

            for (Node node = FirstNode; node != null; node = node.NextNode)
            {
                // Each child's Left is the running width, starting at LeftIndent. For example,
                // children 10 and 15 wide with indents of 2 get Lefts 2 and 12, and the row is 29
                // wide. The row is as tall as its tallest child plus both indents.
                node.Left = sz.Width;
                sz.Width += node.Width;
                sz.Height = Math.Max(sz.Height, TopIndent + node.Height);
            }

            sz.Width += RightIndent;
            sz.Height += BottomIndent;
            Width = sz.Width;
            Height = sz.Height;

            // With recalc set, the new size is passed up so ancestors lay themselves out again
            // too.
            if (ParentNode != null)
            {
                if (recalc)
                    ParentNode.RecalculateSize(recalc);
            }
        }
    }
}
