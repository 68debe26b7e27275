/*
 * Lays out its children as a vertical stack and finds which of them fall inside a view rectangle.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DallaRio.Formulator.SLPlugin.Nodes
{
  /// <summary>
  /// FrameNode ‚Ì èÓïÒ‚Ç≈‚∑
  /// </summary>
  public class FrameNode : ParentNode
  {
    ////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// view rect tl ÇÃà íuÇ©ÇÁå©Ç¶ÇÈì_ every ÇçDÇ¢ÇΩÇÇﬂÇ…í˘êÆÇ∑ÇÈ
    /// ÅecheckÅf
    /// </summary>
    public int GetVisibleEdge(Rect rc, Point tl, out Node first, out Node last)
    {
      // Children must be ordered top to bottom, as RecalculateSize lays them out. A binary search
      // finds one child overlapping rc vertically, then walks back and forward to the first and
      // last overlapping children. It returns the index of first, or -1 when there are no
      // children.
      first = last = null;
      if (ChildCount == 0)
        return -1;
      Node visNode = null;
      int d1 = 0;
      int d2 = ChildCount;
      // '+' binds tighter than '>>', so this is (d2 + d1) / 2.
      int mid = d2 + d1 >> 1;
      do
      {
        visNode = GetChild(mid);
        double dy1 = tl.Y + visNode.Top;
        double dy2 = dy1+ visNode.Height;
        double ay1 = rc.Top;
        double ay2 = rc.Bottom;
        if (dy2 < ay1) // ç∂
          d1 = mid;
        else
        {
          if (dy1 > ay2) // âE
            d2 = mid;
          else
            break;
        }
        mid = d2 + d1 >> 1;
      } while (mid != d2 && mid != d1);
      // The search can stop on a mid it has not read yet, so the node is taken at mid.
      visNode = GetChild(mid);
      if (visNode == null)
        throw new Exception("visNode = null");
      Node n = visNode;
      // The pre-increment cancels the first decrement, so mid ends as the index of first. Example:
      // four children 10 tall at Tops 0, 10, 20 and 30, with tl.Y 0 and rc from 15 to 25. The
      // search stops at index 2 and the walk back adds index 1, so the method returns 1 with last
      // at index 2.
      mid++;
      do
      {
        mid--;
        first = n;
        n = n.PrevNode;
        if (n == null)
          break;
      } while ((tl.Y + n.Top + n.Height) > rc.Top);
      n = visNode;
      do
      {
        last = n;
        n = n.NextNode;
        if (n == null)
          break;
      } while ((tl.Y + n.Top) < rc.Bottom);
      return mid;
    }

    public override void Draw(Canvas canvas, Point tl)
    {
      Point pt = new Point(tl.X + Left, tl.Y + Top);
      for (Node node = FirstNode; node != null; node = node.NextNode)
        node.Draw(canvas, pt);
    }

      public override void RecalculateSize(bool recalc)
      {
          double type = 1.0;
          int pos = 0;
          int last = ChildCount - 1;
          Size sz = new Size(LeftIndent, TopIndent);

          for (Node node = FirstNode; node != null; node = node.NextNode)
          {
              if (pos == last)
                  type = 1.0; 
              // Each child's Top is the running height, which starts at TopIndent. The frame is as
              // wide as its widest child plus both indents.
              node.Top = sz.Height;
              sz.Height += node.Height * type;
              sz.Width = Math.Max(sz.Width, LeftIndent + node.Width);
              pos++;
          }

          sz.Width += RightIndent;
          sz.Height += BottomIndent;
          Width = sz.Width;
          Height = sz.Height;

          // With recalc set, the size change is passed up so each ancestor lays itself out again.
          if (ParentNode != null)
          {
              if (recalc)
                  ParentNode.RecalculateSize(recalc);
          }
      }
  }
}
