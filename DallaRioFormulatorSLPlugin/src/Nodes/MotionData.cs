/*
 * Moves a caret and selection through a tree where frames hold lines, lines hold text and
 * formulas, and formulas hold frames. Each MotionData serves one gesture on its own caret and
 * selection built from the caller's. An entry point finds the new caret, Update re-anchors the
 * fixed selection end, and ApplyResults orders the ends and writes both back. Steps recurse
 * between the per-type MoveIn methods, while up/down and clicks rank candidates by squared
 * distance to a point. Selection methods walk the range line by line to draw or hit-test it, and
 * int-returning methods give 0 on success and -1 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Linq;

namespace DallaRio.Formulator.SLPlugin.Nodes
{
	public class MotionData
	{
	    /// <summary>
	    /// Returned by GetDistanceShortestNormal when a coordinate lies inside an interval, so a
	    /// point inside a node still gets a positive distance that is smaller than gaps of ordinary
	    /// size.
	    /// </summary>
	    private const double FORMULIB_NAV_SMALLEST_DIST_ONE  = 0.000000000001;
	    /// <summary>
	    /// Subtracted from a line's own candidate value in the Arrange*Line methods, so the line's
	    /// caret gap sorts just ahead of a child whose distance equals the line's nearest edge
	    /// distance.
	    /// </summary>
	    private const double FORMULIB_NAV_SMALLEST_DIST_HALF = 0.00000000000005;

        /// <summary>
        /// Direction bit: left for horizontal steps, up for MoveUpDown (IsAcceptableRect reads it
        /// as fUp), and start of line or frame for MoveHomeEnd.
        /// </summary>
        public const int FLAG_LEFT = 0x0001;
        /// <summary>
        /// Extends the selection instead of dropping it; the end that follows the caret moves and
        /// the other end stays as anchor.
        /// </summary>
        public const int FLAG_SEL = 0x0002;
        /// <summary>
        /// Word step for left/right; for MoveHomeEnd it targets the first or last line of the root
        /// frame instead of the current top-level line.
        /// </summary>
        public const int FLAG_WORD = 0x0004;
        /// <summary>
        /// Set by the constructor and MoveHomeEnd: tells Update that si.Begin is the end that
        /// follows the caret while si.End is the anchor.
        /// </summary>
        public const int FLAG_SEL2LEFT = 0x0008;
		/// <summary>
		/// Read only inside word steps: without it InternalMoveInTextNode refuses a word step and
		/// MoveInLine does not descend into a text during one.
		/// </summary>
		public const int FLAG_ALLOWINTOTEXT = 0x0010;

		/// <summary>
		/// The motion kinds RootNode combines into the flag. Ctrl moves by the same bit as a word
		/// step (MoveHomeEnd reads it through FLAG_WORD), and Left/Right steps may stop inside a text.
		/// </summary>
		public enum CARET_TYPE
		{
			CTYPE_NONE = 0,
			CTYPE_LEFT = FLAG_LEFT,
			CTYPE_SELECT = FLAG_SEL,
			CTYPE_WORD = FLAG_WORD,
			CTYPE_CTRL = FLAG_WORD,
			CTYPE_LEFT_RIGHT = FLAG_ALLOWINTOTEXT
		}
		
		/// <summary>
		/// Any of these characters ends a word in InternalMoveInTextNode; every character not
		/// listed is treated as word content.
		/// </summary>
		const string WordBreakCharacter = " ~!@#$%^&()-=_/\\[]{}?<>,.:;|\"'";

        /// <summary>
        /// Motion flags, possibly extended with FLAG_SEL2LEFT by the constructor or MoveHomeEnd.
        /// </summary>
        private int flag;
        /// <summary>
        /// Working caret that moves freely until ApplyResults writes it into snRef.
        /// </summary>
        private SelectNode sn;
        /// <summary>
        /// Working selection; Begin and End may be out of visual order until ApplyResults sorts
        /// them.
        /// </summary>
        private SelectInfo si;
        /// <summary>
        /// The caller's caret object: written only in ApplyResults, and read by UpdateOnClick as
        /// the caret before the click.
        /// </summary>
        private SelectNode snRef;
        /// <summary>
        /// The caller's selection object: written only in ApplyResults, and read by UpdateOnClick
        /// to find the anchor before the click.
        /// </summary>
        private SelectInfo siRef;
        
        public MotionData(int flag, SelectNode sn, SelectInfo si)
        {
            // Works on new SelectNode and SelectInfo objects built from the arguments and keeps
            // the arguments themselves in snRef and siRef, so a motion that returns -1 before
            // ApplyResults leaves the caller's objects as they were.
            this.flag = flag;
            this.sn = new SelectNode(sn);
            this.si = new SelectInfo(si);
            snRef = sn;
            siRef = si;

            // When extending a selection, decide now which end will follow the caret.
            if (IsSel())
            {
                // No selection yet: start one collapsed at the caret, which becomes the anchor.
                if (this.si.Begin.IsEmpty())
                {
                    this.si.Begin = new SelectNode(sn);
                    this.si.End = new SelectNode(sn);
                }
                // A collapsed selection has no side yet, so the step direction picks it and a left
                // step makes Begin the moving end; otherwise, when the caret sits on Begin, Begin
                // is the moving end.
                if (this.si.Begin == this.si.End)
                {
                    if (IsLeft())
                        this.flag |= FLAG_SEL2LEFT;
                }
                else if (this.si.Begin == this.sn)
                    this.flag |= FLAG_SEL2LEFT;
            }
        }

        #region Methods

        protected static bool IsFlag(int flag, int value)
        {
            // True only when every bit of value is set in flag, so a combined mask needs all its
            // bits.
            return ((flag & value) == value);
        }

        protected bool IsLeft()
        {
            return IsFlag(flag, FLAG_LEFT);
        }

        protected bool IsSel()
        {
            return IsFlag(flag, FLAG_SEL);
        }

        protected bool IsWord()
        {
            return IsFlag(flag, FLAG_WORD);
        }

        protected bool IsSel2Left()
        {
            return IsFlag(flag, FLAG_SEL2LEFT);
        }

		protected bool IsAllowIntoText()
		{
			return IsFlag(flag, FLAG_ALLOWINTOTEXT);
		}

		protected static void Swap(SelectNode sn1, SelectNode sn2)
		{
            // No reference is reassigned: the exchange goes through CopyTo and a temporary
            // SelectNode, so si.Begin and si.End remain the same instances after a swap.
            SelectNode tmp = new SelectNode(sn1);
            sn2.CopyTo(sn1);
            tmp.CopyTo(sn2);
        }

		protected static bool PtInRect(Rect rc, Point pt)
		{
		    // Edges count as inside: a point on any border of the rectangle returns true.
		    return !(pt.X < rc.Left  ||  pt.X > rc.Right  ||  pt.Y < rc.Top  ||  pt.Y > rc.Bottom);
		}

        /*------------------------------------------------------------------------------
            ѕровер€ет, €вл€ютс€ ли текст, на который указывает sn, и позици€ в нЄм,
            корректными, т.е. либо LineNode, либо TextNode, к которому приписана
            коректна€ позици€ (т.е. позици€ внутри текста).
           ------------------------------------------------------------------------------*/
        protected static bool isValidPosition(SelectNode sn)
        {
            // && binds tighter than ||, so any gap in a line passes, while a text position must
            // lie strictly inside the text: for a 4-character text only 1, 2 and 3 are valid, and
            // a one-character text has none.
            return sn.Node != null
                && ( sn.Node.GetType().Name == Node.TypeLine
                  || sn.Node.GetType().Name == Node.TypeText
                       && sn.Pos > 0 && sn.Pos < ((TextNode)sn.Node).Text.Length );
        }

        protected void ApplyResults()
        {
            // Begin and End are put into visual order before writing back, because the moving end
            // may have passed the anchor.
            if (si.IsSelection())
            {
                System.Windows.Rect beginRect = Node.GetCaretRect(si.Begin);
                System.Windows.Rect endRect = Node.GetCaretRect(si.End);

                // Order by caret rectangle: the higher top comes first, and on the same top the
                // smaller left. Tops 40 and 20 swap; equal tops with lefts 30 and 10 swap too.
                if (beginRect.Top > endRect.Top) Swap(si.Begin, si.End);
                else if (beginRect.Top == endRect.Top)
                {
                    if (beginRect.Left > endRect.Left) Swap(si.Begin, si.End);
                }
            }

            // Results reach the caller only here; a method that returns without calling
            // ApplyResults changes nothing outside this object.
            sn.CopyTo(snRef);
            si.CopyTo(siRef);
        }

        /// <summary>
        /// After a step, copies the caret into the selection end that follows it, then lifts the
        /// anchor until IsNonOneLineNodes no longer separates the two ends. Does nothing when not
        /// extending a selection.
        /// </summary>
        protected void Update()
        {
            bool isSel = IsSel();
            bool isSel2Left = IsSel2Left();

            if (isSel)
            {
				Node prev = null;
            	Node cur = null;
            	
            	// Begin follows the caret; End is the anchor that may need lifting.
            	if (isSel2Left)
            	{
					sn.CopyTo(si.Begin);
					cur = si.End.Node;

					// Climb from the anchor's node until it shares a frame with Begin; prev trails
					// one level below cur so the anchor can be placed beside the ancestor that
					// holds it.
					while (IsNonOneLineNodes(si.Begin.Node, cur))
					{
					    prev = cur;
					    cur = cur.ParentNode;
					    // The climb reached the root frame without meeting Begin's frame: collapse
					    // onto the caret and extend End by one position instead.
					    if (cur.ParentNode == null)
					    {
					        prev = null;
					        sn.CopyTo(si.Begin);
					        sn.CopyTo(si.End);
					        si.End.IncPosition();
					        break;
					    }
					}

					// The anchor becomes the gap just after the ancestor child in cur, keeping the
					// whole nested structure selected. If prev is child 2 of cur, End.Pos becomes
					// 3.
					if (prev != null)
					{
					    si.End.Node = cur;
					    si.End.Pos = ((LineNode)cur).GetChildIndex(prev) + 1;
					}
            	}
            	else
            	{
					// Mirror of the branch above: End follows the caret and Begin is the anchor.
					sn.CopyTo(si.End);
					cur = si.Begin.Node;
                    
					while (IsNonOneLineNodes(cur, si.End.Node))
					{
					    prev = cur;
					    cur = cur.ParentNode;
					    if (cur.ParentNode == null)
					    {
					        // The fallback steps End back by one, leaving End before Begin until
					        // ApplyResults reorders them.
					        prev = null;
					        sn.CopyTo(si.Begin);
					        sn.CopyTo(si.End);
					        si.End.DecPosition();
					        break;
					    }
					}

					// Begin goes to the gap just before the ancestor child, so child 2 gives
					// Begin.Pos 2.
					if (prev != null)
					{
					    si.Begin.Node = cur;
					    si.Begin.Pos = ((LineNode)cur).GetChildIndex(prev);
					}
				}
            }
        }

        /// <summary>
        /// Returns true only when the two nodes resolve to different frames. Null or identical
        /// nodes and a text paired with its own line give false; otherwise a line maps to its
        /// parent and a text to its grandparent before comparing. Two different lines of one frame
        /// therefore give false, and formula or frame nodes are compared unmapped.
        /// </summary>
        protected bool IsNonOneLineNodes(Node node1, Node node2)
        {
            if (node1 == null || node2 == null) return false;
            if (node1 == node2) return false;

			if (node1.GetType().Name == Node.TypeText
				&&  node2.GetType().Name == Node.TypeLine)
			{
				if (node1.ParentNode == node2) return false;
			}
			else if (node1.GetType().Name == Node.TypeLine
					 &&  node2.GetType().Name == Node.TypeText)
			{
        		if (node1 == node2.ParentNode) return false;
        	}

            if (node1.GetType().Name == Node.TypeLine) node1 = node1.ParentNode;
            else if (node1.GetType().Name == Node.TypeText) node1 = node1.ParentNode.ParentNode;

            if (node2.GetType().Name == Node.TypeLine) node2 = node2.ParentNode;
            else if (node2.GetType().Name == Node.TypeText) node2 = node2.ParentNode.ParentNode;

			return (node1 != node2);
        }

        /// <summary>
        /// Collapses an existing selection when the step is not extending it. Returns 0 after
        /// placing the caret on Begin for a left/up/home step and on End otherwise; callers then
        /// apply that and stop, so the first plain step only drops the selection. Returns -1 when
        /// extending or when no selection exists, and the step proceeds.
        /// </summary>
        protected int IsHideSelection()
        {
            if (IsSel() || si.Begin.IsEmpty()) return -1;
            // A selection shrunk back to nothing has nothing to collapse: the step moves the caret.
            if (!si.IsSelection())
            {
                si.SetEmpty();
                return -1;
            }
			
            sn = IsLeft() ? new SelectNode(si.Begin) : new SelectNode(si.End);
            si.SetEmpty();
            return 0;
        }

        /// <summary>
        /// Entry point for a horizontal step. MoveInText always succeeds, while MoveInLine can fail
        /// at the document's start or end, in which case -1 returns and nothing is written back.
        /// </summary>
        public int MoveLeftRight()
        {
            if (IsHideSelection() == 0)
            {
                ApplyResults();
                return 0;
            }

            // Only text and line nodes hold the caret; any other node throws below.
            if (sn.Node.GetType().Name == Node.TypeText)
            {
                if (MoveInText((TextNode)sn.Node, sn.Pos) == 0)
                {
                    ApplyResults();
                    return 0;
                }
            }
            else if (sn.Node.GetType().Name == Node.TypeLine)
            {
                if (MoveInLine((LineNode)sn.Node, sn.Pos) == 0)
                {
                    ApplyResults();
                    return 0;
                }
            }
            else throw new Exception("Invalid navigation position");
            return -1;
        }

        /// <summary>
        /// Steps inside the text when InternalMoveInTextNode allows it; otherwise leaves the text,
        /// putting the caret in the parent line just before it (left) or just after it (right).
        /// Leaving the text counts as the step, so this never fails.
        /// </summary>
        protected int MoveInText(TextNode textNode, int pos)
        {
            if (IsLeft())
            {
                if (InternalMoveInTextNode(textNode, pos) != 0)
                {
                    sn.Node = textNode.ParentNode;
                    sn.Pos = textNode.ParentNode.GetChildIndex(textNode);
                }
            }
            else
            {
                if (InternalMoveInTextNode(textNode, pos) != 0)
                {
                    sn.Node = textNode.ParentNode;
                    sn.Pos = textNode.ParentNode.GetChildIndex(textNode) + 1;
                }
            }
            Update();
            return 0;
        }

        /// <summary>
        /// Tries to place the caret at a new position strictly inside planeText and returns -1 when
        /// the result would reach either edge, so callers move to the line instead. A plain left
        /// step needs pos &gt; 1 (pos 1 would give 0), a plain right step pos + 1 &lt; length. Word
        /// steps also need FLAG_ALLOWINTOTEXT and a break character in the scan direction.
        /// </summary>
        protected int InternalMoveInTextNode(TextNode planeText, int pos)
        {
            if (IsLeft())
            {
                if (pos > 1)
                {
                    if (IsWord())
                    {
                        if (!IsAllowIntoText())
                            return -1;

                        // Searching the reversed text finds the nearest break to the left;
                        // reversed index length - pos holds the character just left of the caret.
                        var revTxt = new string(planeText.Text.Reverse().ToArray());
                        pos = planeText.Text.Length - pos;
                        int pos2 = revTxt.IndexOfAny(WordBreakCharacter.ToCharArray(), pos);
                        // Without a break to the left, control falls through to -1 and the caller
                        // leaves the text.
                        if (pos2 != -1)
                        {
                            // If the character left of the caret is a word character, stop just
                            // after the nearest break; if it is a break, step over that one break.
                            // For "ab cd" at pos 4: reversed "dc ba", start 1, break at 2, result
                            // 5 - 2 = 3, before "c". From 3 the left character is the space,
                            // giving 5 - 3 = 2.
                            pos = planeText.Text.Length
                                - (WordBreakCharacter.IndexOf(revTxt[pos]) == -1 ? pos2 : pos2 + 1);
                            sn.Node = planeText;
                            sn.Pos = pos;
                            return 0;
                        }
                    }
                    else
                    {
                        sn.Node = planeText;
                        sn.Pos = pos - 1;
                        return 0;
                    }
                }
            }
            else
            {
                // The result must stay below the length, since a position equal to the length is
                // not valid inside a text.
                if (pos + 1 < planeText.Text.Length)
                {
                    if (IsWord())
                    {
                        if (!IsAllowIntoText())
                            return -1;

						string s = planeText.Text;
                        int pos2 = s.IndexOfAny(WordBreakCharacter.ToCharArray(), pos);
                        if (pos2 != -1)
                        {
                            // Mirror of the left case: stop at the nearest break when the
                            // character right of the caret is a word character, or just past it
                            // when it is a break. For "ab cd" from 0 the result is 2, and from 2
                            // it is 3.
                            pos = WordBreakCharacter.IndexOf(s[pos]) == -1 ? pos2 : pos2 + 1;
                            sn.Node = planeText;
                            sn.Pos = pos;
                            return 0;
                        }
                    }
                    else
                    {
                        sn.Node = planeText;
                        sn.Pos = pos + 1;
                        return 0;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Steps from a gap in a line, looking at each neighbouring child in turn and recursing
        /// into formulas; when the line runs out it continues in the parent frame or formula.
        /// Read-only text is treated as one unit and skipped inside a read-only line. While
        /// extending a selection, a formula is crossed whole and a read-only line ends the scan.
        /// Returns 0 once sn is set and Update has run.
        /// </summary>
        protected int MoveInLine(LineNode lineNode, int pos)
        {
            if (IsLeft())
            {
                ParentNode pp;

                while (pos > 0)
                {
                    // While selecting, the scan gives up on a read-only line and continues with
                    // its parent.
                    if (IsSel() && lineNode.isCanNotBeEdited())
                        break;

                    pos--;
                    if (IsWord())
                    {
						// A word step may stop inside the preceding text: starting from its end,
						// InternalMoveInTextNode looks for a word start.
						if (IsAllowIntoText()
							&& lineNode.GetChild(pos).GetType().Name == Node.TypeText)
						{
	                        TextNode textNode = (TextNode)lineNode.GetChild(pos);
	                        if (InternalMoveInTextNode(textNode, textNode.Text.Length) == 0)
	                        {
	                            Update();
	                            return 0;
	                        }
	                    }
                        // Otherwise a word step within this line skips the whole child in one
                        // move. When the scan entered from another node, sn still points elsewhere
                        // and the step goes on into the child below.
                        if (sn.Node == lineNode)
                        {
                            sn.Pos = pos;
                            Update();
                            return 0;
                        }
                    }
                    switch (lineNode.GetChild(pos).GetType().Name)
                    {
                        case Node.TypeRoot:
                        case Node.TypeFrame:
                        // Lines hold only text and formulas, so any other child means a broken
                        // tree.
                        case Node.TypeLine: throw new Exception("Internal error: Unexpected caret position");

                        case Node.TypeText:
                            TextNode textNode = (TextNode)lineNode.GetChild(pos);
                            // Read-only text is one unit: the caret goes before it in the line,
                            // unless the line is read-only too, in which case the text is skipped
                            // and the scan continues.
                            if (textNode.isCanNotBeEdited())
                            {
                                if (lineNode.isCanNotBeEdited())
                                    break;
                                sn.Node = lineNode;
                                sn.Pos = pos;
                                Update();
                                return 0;
                            }
                            int len = textNode.Text.Length;
                            // Land one character inside the end of the text, so length 4 gives pos
                            // 3; a one-character text has no inner position, so the caret goes
                            // before it in the line.
                            if (len > 1)
                            {
                                sn.Node = textNode;
                                sn.Pos = len - 1;
                            }
                            else
                            {
                                sn.Node = lineNode;
                                sn.Pos = pos;
                            }
                            Update();
                            return 0;

                        case Node.TypeFormula:
                            // While selecting, a formula is selected whole, so the caret jumps
                            // over it.
                            if (IsSel())
                            {
                                sn.Node = lineNode;
                                sn.Pos = pos;
                                Update();
                                return 0;
                            }
                            // Enter the formula from its last child; if nothing inside can take
                            // the caret, the scan continues with the next child to the left.
                            if (MoveInFormula((FormulaNode)lineNode.GetChild(pos), ((FormulaNode)lineNode.GetChild(pos)).ChildCount) == 0) return 0;
                            break;
                    }
                }

                // Reached the start of the line: continue leftward from this line's index in its
                // parent.
                pp = lineNode.ParentNode;
                pos = pp.GetChildIndex(lineNode);
                switch (pp.GetType().Name)
                {
                    case Node.TypeRoot:
                    case Node.TypeFrame:
                        if (MoveInFrame((FrameNode)pp, pos) == 0) return 0;
                        break;

                    case Node.TypeLine: throw new Exception("Internal error: Unexpected caret position");

                    case Node.TypeFormula:
                        if (MoveInFormula((FormulaNode)pp, pos) == 0) return 0;
                        break;
                }
            }
            else
            {
			    // Right-hand mirror: the child at pos lies right of the caret, and landing after
			    // it means pos + 1.
			    while (pos < lineNode.ChildCount)
			    {
                    if (IsSel() && lineNode.isCanNotBeEdited())
                        break;

                    if (IsWord())
                    {
						if (IsAllowIntoText()
							&& lineNode.GetChild(pos).GetType().Name == Node.TypeText)
						{
	                        TextNode textNode = (TextNode)lineNode.GetChild(pos);
	                        // A word step starts at the text's beginning and looks for its first
	                        // word end.
	                        if (InternalMoveInTextNode(textNode, 0) == 0)
	                        {
	                            Update();
	                            return 0;
	                        }
	                    }
                        if (sn.Node == lineNode)
                        {
                            sn.Pos = pos + 1;
                            Update();
                            return 0;
                        }
                    }
                    switch (lineNode.GetChild(pos).GetType().Name)
                    {
                        case Node.TypeRoot:
                        case Node.TypeFrame:
                        case Node.TypeLine: throw new Exception("Internal error: Unexpected caret position");

                        case Node.TypeText:
                            TextNode textNode = (TextNode)lineNode.GetChild(pos);
                            if (textNode.isCanNotBeEdited())
                            {
                                if (lineNode.isCanNotBeEdited())
                                    break;
                                sn.Node = lineNode;
                                sn.Pos = pos + 1;
                                Update();
                                return 0;
                            }
                            int len = textNode.Text.Length;
                            if (len > 1)
                            {
                                sn.Node = textNode;
                                // Land one character into the text; a one-character text leaves
                                // the caret after it in the line.
                                sn.Pos = 1;
                            }
                            else
                            {
                                sn.Node = lineNode;
                                sn.Pos = pos + 1;
                            }
                            Update();
                            return 0;

                        case Node.TypeFormula:
                            if (IsSel())
                            {
                                sn.Node = lineNode;
                                sn.Pos = pos + 1;
                                Update();
                                return 0;
                            }
                            // Enter the formula at its first child.
                            if (MoveInFormula((FormulaNode)lineNode.GetChild(pos), 0) == 0) return 0;
                            break;
                    }

                	pos++;
                }

				ParentNode pp = lineNode.ParentNode;
				// Continue right from the gap after this line in its parent.
				pos = pp.GetChildIndex(lineNode) + 1;
				switch (pp.GetType().Name)
				{
				    case Node.TypeRoot:
				    case Node.TypeFrame:
				        if (MoveInFrame((FrameNode)pp, pos) == 0) return 0;
				        break;

				    case Node.TypeLine: throw new Exception("Internal error: Unexpected caret position");

				    case Node.TypeFormula:
				        if (MoveInFormula((FormulaNode)pp, pos) == 0) return 0;
				        break;
				}
            }
            return -1;
        }

        /// <summary>
        /// Steps across the lines of a frame from gap nPos. An editable line takes the caret at its
        /// near edge, its end when moving left and its start when moving right; a read-only line is
        /// searched by MoveInLine for an editable place inside. Past the first or last line the
        /// step leaves through the parent, and a frame without parent is the root, where the step
        /// fails.
        /// </summary>
        protected int MoveInFrame(FrameNode frameNode, int nPos)
        {
            if (IsLeft())
            {
                while (nPos > 0)
                {
                    nPos--;
                    switch (frameNode.GetChild(nPos).GetType().Name)
                    {
                        case Node.TypeRoot:
                        case Node.TypeFrame:
                        case Node.TypeText:
                        case Node.TypeFormula: throw new Exception("Internal error: Unexpected caret position");

                        case Node.TypeLine:
                            LineNode line = (LineNode)frameNode.GetChild(nPos);
                            if (line.isCanNotBeEdited() == false)
                            {
                                sn.Node = line;
                                sn.Pos = line.ChildCount;
                                Update();
                                return 0;
                            }
                            if (MoveInLine(line, line.ChildCount) == 0) return 0;
                            break;
                    }
                }
                ParentNode pp = frameNode.ParentNode;
                if (pp == null) return -1;
                // The frame's index in its parent: a formula parent continues with the
                // neighbouring frame, and an editable line parent takes the caret just before the
                // frame.
                nPos = pp.GetChildIndex(frameNode);
                switch (pp.GetType().Name)
                {
                    case Node.TypeRoot:
                    case Node.TypeFrame: throw new Exception("Internal error: Unexpected caret position");

                    case Node.TypeLine:
                        LineNode line = (LineNode)pp;
                        if (line.isCanNotBeEdited() == false)
                        {
                            sn.Node = line;
                            sn.Pos = nPos;
                            Update();
                            return 0;
                        }
                        if (MoveInLine(line, nPos) == 0) return 0;
                        break;

                    case Node.TypeFormula:
                        if (MoveInFormula((FormulaNode)pp, nPos) == 0) return 0;
                        break;
                }
            }
            else
            {
                while (nPos < frameNode.ChildCount)
                {
                    switch (frameNode.GetChild(nPos).GetType().Name)
                    {
                        case Node.TypeRoot:
                        case Node.TypeFrame:
                        case Node.TypeText:
                        case Node.TypeFormula: throw new Exception("Internal error: Unexpected caret position");

                        case Node.TypeLine:
                            LineNode line = (LineNode)frameNode.GetChild(nPos);
                            if (line.isCanNotBeEdited() == false)
                            {
                                sn.Node = line;
                                sn.Pos = 0;
                                Update();
                                return 0;
                            }
                            if (MoveInLine(line, 0) == 0) return 0;
                            break;

                    }
                    nPos++;
                }
                ParentNode pp = frameNode.ParentNode;
                if (pp == null) return -1;
                // Unlike the left branch, the index is used plus one so the step continues after
                // the frame.
                nPos = pp.GetChildIndex(frameNode);
                switch (pp.GetType().Name)
                {
                    case Node.TypeRoot:
                    case Node.TypeFrame: throw new Exception("Internal error: Unexpected caret position");

                    case Node.TypeLine:
                        LineNode line = (LineNode)pp;
                        if (line.isCanNotBeEdited() == false)
                        {
                            sn.Node = line;
                            sn.Pos = nPos + 1;
                            Update();
                            return 0;
                        }
                        if (MoveInLine(line, nPos + 1) == 0) return 0;
                        break;

                    case Node.TypeFormula:
                        if (MoveInFormula((FormulaNode)pp, nPos + 1) == 0) return 0;
                        break;
                }
            }
            return -1;
        }

        /// <summary>
        /// Steps through the child frames of a formula from gap nPos, entering each from its near
        /// edge. While selecting, the loop is skipped, so the caret leaves the formula at once and
        /// lands beside it in the parent line. A read-only parent line hands over to MoveInLine to
        /// continue past the formula.
        /// </summary>
        protected int MoveInFormula(FormulaNode formulaNode, int nPos)
        {
            if (IsLeft())
            {
                while (IsSel() == false && nPos > 0)
                {
                    nPos--;
                    switch (formulaNode.GetChild(nPos).GetType().Name)
                    {
                        case Node.TypeLine:
                        case Node.TypeText:
                        case Node.TypeFormula: throw new Exception("Internal error: Unexpected caret position");

                        case Node.TypeRoot:
                        case Node.TypeFrame:
                            FrameNode frameNode = (FrameNode)formulaNode.GetChild(nPos);
                            if (MoveInFrame(frameNode, frameNode.ChildCount) == 0) return 0;
                            break;
                    }
                }
                ParentNode pp = formulaNode.ParentNode;
                nPos = pp.GetChildIndex(formulaNode);
                switch (pp.GetType().Name)
                {
                    case Node.TypeRoot:
                    case Node.TypeFrame:
                    case Node.TypeFormula: throw new Exception("Internal error: Unexpected caret position");

                    case Node.TypeLine:
                        LineNode line = (LineNode)pp;
                        if (line.isCanNotBeEdited() == false)
                        {
                            sn.Node = line;
                            sn.Pos = nPos;
                            Update();
                            return 0;
                        }
                        if (MoveInLine(line, nPos) == 0) return 0;
                        break;
                }
            }
            else
            {
                while (IsSel() == false && nPos < formulaNode.ChildCount)
                {
                    switch (formulaNode.GetChild(nPos).GetType().Name)
                    {
                        case Node.TypeLine:
                        case Node.TypeText:
                        case Node.TypeFormula: throw new Exception("Internal error: Unexpected caret position");

                        case Node.TypeRoot:
                        case Node.TypeFrame:
                            FrameNode frameNode = (FrameNode)formulaNode.GetChild(nPos);
                            if (MoveInFrame(frameNode, 0) == 0) return 0;
                            break;
                    }
                    nPos++;
                }
                ParentNode pp = formulaNode.ParentNode;
                nPos = pp.GetChildIndex(formulaNode);
                switch (pp.GetType().Name)
                {
                    case Node.TypeRoot:
                    case Node.TypeFrame:
                    case Node.TypeFormula: throw new Exception("Internal error: Unexpected caret position");

                    case Node.TypeLine:
                        LineNode line = (LineNode)pp;
                        if (line.isCanNotBeEdited() == false)
                        {
                            sn.Node = line;
                            sn.Pos = nPos + 1;
                            Update();
                            return 0;
                        }
                        if (MoveInLine(line, nPos + 1) == 0) return 0;
                        break;
                }
            }
            return -1;
        }

        /// <summary>
        /// Moves to the start (FLAG_LEFT) or end of the current top-level line, or with FLAG_WORD
        /// of the whole root frame. frameNode must be the root, or this throws. Returns -1 when the
        /// caret is already there, before anything is written back.
        /// </summary>
        public int MoveHomeEnd(FrameNode frameNode)
        {
            if (IsHideSelection() == 0)
            {
                ApplyResults();
                return 0;
            }

            // to toggle selection
            if (si.IsSelection())
            {
                // With an existing selection, a left step restarts from the selection's left end
                // and a right step from its right end: the caret jumps there if it sat on the
                // other end, the old range is cleared, and when extending a new collapsed
                // selection is anchored there with the moving end chosen by direction.
                if (IsLeft())
                {
                	if (sn == si.End) sn = new SelectNode(si.Begin);
				}
				else
				{
				    if (sn == si.Begin) sn = new SelectNode(si.End);
				}

                si.Begin.SetEmpty();
                si.End.SetEmpty();

                if (IsSel())
                {
	                si.Begin = new SelectNode(sn);
	                si.End = new SelectNode(sn);
			        if (IsLeft())
			            this.flag |= FLAG_SEL2LEFT;
			        else
			            this.flag &= ~FLAG_SEL2LEFT;
                }
            }

            if (frameNode.ParentNode != null)
                throw new Exception("frameNode.ParentNode != null");

            if (IsWord())
            {
                if (IsLeft())
                {
                    // With FLAG_WORD the target is the start of the root's first line or the end
                    // of its last line.
                    if (sn.Node == frameNode.FirstNode && sn.Pos == 0) return -1;
                }
				else
				{
				    if (sn.Node == frameNode.LastNode
				        && sn.Pos == ((LineNode)frameNode.LastNode).ChildCount) return -1;
				}
            }
            else if (sn.Node.ParentNode == frameNode)
            {
                // Without FLAG_WORD the check applies only when the caret is in a line directly
                // under the root, where gap 0 or the child count is the target.
                if (IsLeft())
                {
                	if (sn.Pos == 0) return -1;
				}
				else
				{
				    if (sn.Pos == ((LineNode)sn.Node).ChildCount) return -1;
				}
            }

            Node prev = null;
            if (IsWord())
            {
                prev = IsLeft() ? frameNode.FirstNode : frameNode.LastNode;
            }
            else
            {
                Node cur;
                // Climb to the ancestor just below the root; for a caret inside nested formulas
                // this is the enclosing top-level line.
                for (prev = cur = sn.Node; cur.ParentNode != null; cur = cur.ParentNode) prev = cur;
            }
            // Only lines sit directly under a frame, so anything else means a broken tree.
            if (prev == null || prev.GetType().Name != Node.TypeLine)
                throw new Exception("prev == null || prev.GetType().Name != Node.TypeLine");
			
            sn.Node = prev;
            // The start of a line is gap 0, its end is the child count.
            sn.Pos = IsLeft() ? 0 : ((LineNode)prev).ChildCount;

            Update();
            ApplyResults();
            return 0;
        }

        /// <summary>
        /// Moves the caret one line up (FLAG_LEFT) or down toward point pt, which is also the point
        /// every distance is measured from; rc bounds the search through the Arrange methods. The
        /// frame's absolute position is the origin, keeping candidate rectangles in pt's
        /// coordinates. Returns -1 when the search left no nearest node.
        /// </summary>
        public int MoveUpDown(Rect rc, Point pt)
        {
            if (IsHideSelection() == 0)
            {
                ApplyResults();
                return 0;
            }

            LineNode lineNode;
            NearestNode nn = new NearestNode(pt);

            if (sn.Node.GetType().Name == Node.TypeText)
            {
                lineNode = (LineNode)sn.Node.ParentNode;
            }
            else if (sn.Node.GetType().Name == Node.TypeLine)
            {
                lineNode = (LineNode)sn.Node;
            }
            else
                throw new Exception("ASSERT-false");

            FrameNode frameNode = (FrameNode)lineNode.ParentNode;
            string type = frameNode.GetType().Name;
            if (type != Node.TypeFrame && type != Node.TypeRoot)
                throw new Exception("ASSERT-false");
            Rect frameNodePos = frameNode.AbsPos();
            // The caret's own line is passed as the node to skip, so the search starts with its
            // neighbour.
            MoveInFrame(frameNode, lineNode, rc, new Point(frameNodePos.Left, frameNodePos.Top), nn);
            if (NearestNode2MotionData(rc, nn) == 0)
            {
                ApplyResults();
                return 0;
            }
            return -1;
        }

        /// <summary>
        /// Turns the nearest node into a caret. A text hit at its first or last boundary becomes
        /// the gap before or after the text in its line, since a text's edges are not valid text
        /// positions; anything between stays in the text. A line hit takes the gap GetPosFromPoint
        /// reports. Update then moves the selection end.
        /// </summary>
        protected int NearestNode2MotionData(Rect rc, NearestNode nn)
        {
            if (nn.Node != null && nn.Value < double.MaxValue)
            {
                int pos = 0;

                switch (nn.Node.GetType().Name)
                {
                    case Node.TypeText:
                        pos = ((TextNode)nn.Node).GetPosFromPoint(nn.Pt);
                        if (pos == 0)
                        {
                            sn.Node = nn.Node.ParentNode;
                            sn.Pos = nn.Node.ParentNode.GetChildIndex(nn.Node);
                        }
                        else
                        {
                            if (pos == ((TextNode)nn.Node).Text.Length)
                            {
                                sn.Node = nn.Node.ParentNode;
                                sn.Pos = nn.Node.ParentNode.GetChildIndex(nn.Node) + 1;
                            }
                            else
                            {
                                sn.Node = nn.Node;
                                sn.Pos = pos;
                            }
                        }
                        Update();
                        return 0;

                    case Node.TypeLine:
                        pos = ((LineNode)nn.Node).GetPosFromPoint(rc, nn.Pt);
                        sn.Node = nn.Node;
                        sn.Pos = pos;
                        Update();
                        return 0;

                    default:
                        throw new Exception(" NearestNode must be of TypeText or TypeLine");
                }
            }
            return -1;
        }

        #region MoveUpDown

        /// <summary>
        /// Up/down search in a frame. Candidate lines come sorted by vertical distance, and the
        /// loop stops at the first one farther than the best so far. An empty editable line is
        /// taken directly, a line with children is searched by MoveInLine with its origin offset,
        /// and an empty read-only line is passed over. Only a frame with no candidates at all
        /// climbs to a parent formula.
        /// </summary>
        protected int MoveInFrame(FrameNode frameNode, Node node, Rect rc, Point tl, NearestNode nn)
        {
            // An empty frame cannot be navigated and is treated as a broken tree.
            if (frameNode.ChildCount == 0) throw new Exception("frameNode.ChildCount = 0");

            List<double> values = new List<double>();
            List<Node> nodes = new List<Node>();
            ArrangeUpDownFrame(frameNode, node, rc, tl, nn, values, nodes);

            Point tl2 = new Point();
            for (int i = 0; i < nodes.Count; i++)
            {
                if (values[i] > nn.Value) break;

                switch (nodes[i].GetType().Name)
                {
                    case Node.TypeRoot:
                    case Node.TypeFrame:
                    case Node.TypeText:
                    case Node.TypeFormula: throw new Exception("Internal error: Unexpected caret position");

                    case Node.TypeLine:
                        LineNode lineNode = (LineNode)nodes[i];
                        if (values[i] <= nn.Value && lineNode.isCanNotBeEdited() == false && lineNode.ChildCount == 0)
                        {
                            nn.Value = values[i];
                            nn.Node = lineNode;
                            return 0;
                        }
                        if (lineNode.ChildCount > 0)
                        {
                            tl2.X = tl.X + lineNode.Left;
                            tl2.Y = tl.Y + lineNode.Top;
                            if (MoveInLine(lineNode, null, rc, tl2, nn) == 0) return 0;
                        }
                        break;
                }
            }

            if (nodes.Count == 0 && frameNode.ParentNode != null)
            {
                switch (frameNode.ParentNode.GetType().Name)
                {
                    case Node.TypeRoot:
                    case Node.TypeFrame:
                    case Node.TypeLine:
                    case Node.TypeText: throw new Exception("Internal error: Unexpected caret position");

                    case Node.TypeFormula:
                        // Going up a level, the origin moves back by this frame's offset in the
                        // formula, and the frame becomes the node to skip.
                        tl2.X = tl.X - frameNode.Left;
                        tl2.Y = tl.Y - frameNode.Top;
                        if (MoveInFormula((FormulaNode)frameNode.ParentNode, frameNode, rc, tl2, nn) == 0) return 0;
                        break;
                }
            }
            return -1;
        }
        /// <summary>
        /// Up/down search inside a line. Candidates are the line itself plus visible text and
        /// formula children on the far side of the point, sorted by distance. The first editable
        /// line or text whose value does not exceed the best is taken, and formulas are searched
        /// recursively. With no candidates the search returns to the parent frame with this line
        /// skipped, so the frame continues with the next line.
        /// </summary>
        protected int MoveInLine(LineNode lineNode, Node node, Rect rc, Point tl, NearestNode nn)
        {
            List<double> values = new List<double>();
            List<Node> nodes = new List<Node>();
            ArrangeUpDownLine(lineNode, node, rc, tl, nn, values, nodes);

            Point tl2 = new Point();
            for (int i = 0; i < nodes.Count; i++)
            {
                switch (nodes[i].GetType().Name)
                {
                    case Node.TypeRoot:
                    case Node.TypeFrame: throw new Exception("Internal error: Unexpected caret position");

                    case Node.TypeLine:
                        if (values[i] <= nn.Value && nodes[i].isCanNotBeEdited() == false)
                        {
                            nn.Value = values[i];
                            nn.Node = nodes[i];
                            return 0;
                        }
                        break;

                    case Node.TypeText:
                        if (values[i] <= nn.Value && nodes[i].isCanNotBeEdited() == false)
                        {
                            nn.Value = values[i];
                            nn.Node = nodes[i];
                            return 0;
                        }
                        break;

                    case Node.TypeFormula:
                        tl2.X = tl.X + nodes[i].Left;
                        tl2.Y = tl.Y + nodes[i].Top;
                        if (MoveInFormula((FormulaNode)nodes[i], null, rc, tl2, nn) == 0) return 0;
                        break;

                    default: throw new Exception("Internal error: Unexpected caret position");
                }
            }

            if (nodes.Count == 0)
            {
                switch (lineNode.ParentNode.GetType().Name)
                {
                    case Node.TypeRoot:
                    case Node.TypeFrame:
                        tl2.X = tl.X - lineNode.Left;
                        tl2.Y = tl.Y - lineNode.Top;
                        if (MoveInFrame((FrameNode)lineNode.ParentNode, lineNode, rc, tl2, nn) == 0) return 0;
                        break;

                    case Node.TypeLine:
                    case Node.TypeText:
                    case Node.TypeFormula: throw new Exception("Internal error: Unexpected caret position");
                }
            }
            return -1;
        }
        /// <summary>
        /// Up/down search inside a formula over its child frames, each entered from its near edge.
        /// While selecting no frame is entered, so the step climbs straight to the parent line with
        /// the formula as the node to skip.
        /// </summary>
        protected int MoveInFormula(FormulaNode formulaNode, Node node, Rect rc, Point tl, NearestNode nn)
        {
            Point tl3 = new Point();
            List<double> values = new List<double>();
            List<Node> nodes = new List<Node>();

            if (IsSel() == false)
            {
                ArrangeUpDownFormula(formulaNode, node, rc, tl, nn, values, nodes);

                for (int i = 0; i < nodes.Count; i++)
                {
                    switch (nodes[i].GetType().Name)
                    {
                        case Node.TypeLine:
                        case Node.TypeText:
                        case Node.TypeFormula: throw new Exception("Internal error: Unexpected caret position");

                        case Node.TypeRoot:
                        case Node.TypeFrame:
                            tl3.X = tl.X + nodes[i].Left;
                            tl3.Y = tl.Y + nodes[i].Top;
                            if (MoveInFrame((FrameNode)nodes[i], null, rc, tl3, nn) == 0) return 0;
                            break;
                    }
                }
            }
            if (nodes.Count == 0)
            {
                switch (formulaNode.ParentNode.GetType().Name)
                {
                    case Node.TypeLine:
                        tl3.X = tl.X - formulaNode.Left;
                        tl3.Y = tl.Y - formulaNode.Top;
                        if (MoveInLine((LineNode)formulaNode.ParentNode, formulaNode, rc, tl3, nn) == 0) return 0;
                        break;

                    case Node.TypeRoot:
                    case Node.TypeFrame:
                    case Node.TypeText:
                    case Node.TypeFormula: throw new Exception("Internal error: Unexpected caret position");
                }
            }
            return -1;
        }

        /// <summary>
        /// Collects the lines of frameNode lying wholly above pt (up) or below it (down) with their
        /// vertical distance to pt. The walk runs outward from the skipped node or, when none is
        /// given, from the frame's edge nearest the direction of entry. It stops once a line lies
        /// fully beyond rc in the direction of travel, and the result is sorted ascending.
        /// </summary>
        protected void ArrangeUpDownFrame(FrameNode frameNode, Node node, Rect rc, Point tl, 
            NearestNode nn, List<double> values, List<Node> nodes)
        {
            values.Clear();
            nodes.Clear();

            Node tmpNode = null;
            if (node != null)
            {
                tmpNode = IsLeft() ? node.PrevNode : node.NextNode;
            }
            else
            {
                tmpNode = IsLeft() ? frameNode.LastNode : frameNode.FirstNode;
            }

            Rect tmpRc = new Rect();
            while (tmpNode != null)
            {
                if (tmpNode != node)
                {
                    if (tmpNode.GetType().Name != Node.TypeLine)
                        throw new Exception("ASSERT(firstNode.GetType().Name == Node.TypeLine)");
                    // Rectangles are built in pt's coordinates by adding the node's offset to
                    // origin tl.
                    tmpRc.X = tl.X + tmpNode.Left;
                    tmpRc.Y = tl.Y + tmpNode.Top;
                    tmpRc.Width = tmpNode.Width;
                    tmpRc.Height = tmpNode.Height;

                    if (IsAcceptableRect(IsLeft(), tmpRc, nn.Pt))
                    {
                        switch (tmpNode.GetType().Name)
                        {
                            case Node.TypeLine:
                                // Only the vertical gap counts between lines: pt.Y 100 and a line
                                // spanning 60..80 give 20.
                                values.Add(GetDistanceShortestNormal(nn.Pt.Y, tmpRc.Top, tmpRc.Bottom));
                                nodes.Add(tmpNode);
                                break;

                            case Node.TypeRoot:
                            case Node.TypeFrame:
                            case Node.TypeText:
                            case Node.TypeFormula: break;
                        }
                    }

                    if (IsLeft())
                    {
                        // The first line wholly beyond rc is still considered before the walk
                        // stops.
                        if (tmpRc.Bottom < rc.Top) break;
                        tmpNode = tmpNode.PrevNode;
                    }
                    else
                    {
                        if (tmpRc.Top > rc.Bottom) break;
                        tmpNode = tmpNode.NextNode;
                    }
                }
            }
            SimultaneousSorting(values, nodes);
        }
        /// <summary>
        /// Collects, for up/down, the visible children of lineNode on the correct side of pt: texts
        /// and formulas with their squared distance, plus the line itself valued by the smallest
        /// edge distance found, lowered by the half constant so it sorts ahead of an equal child.
        /// Nothing is added when no child qualifies, and the skipped node never counts.
        /// </summary>
        protected void ArrangeUpDownLine(LineNode lineNode, Node node, Rect rc, Point tl, 
            NearestNode nn, List<double> values, List<Node> nodes)
        {
            values.Clear();
            nodes.Clear();
            Node firstNode, lastNode;
            lineNode.GetVisibleEdge(rc, tl, out firstNode, out lastNode);
            if (firstNode != null)
            {
                Rect tmpRc = new Rect();
                double mhdist = double.MaxValue;
                do
                {
                    if (firstNode != node)
                    {
                        tmpRc.X = tl.X + firstNode.Left;
                        tmpRc.Y = tl.Y + firstNode.Top;
                        tmpRc.Width = firstNode.Width;
                        tmpRc.Height = firstNode.Height;

                        if (IsAcceptableRect(IsLeft(), tmpRc, nn.Pt))
                        {
                            switch (firstNode.GetType().Name)
                            {
                                case Node.TypeRoot:
                                case Node.TypeFrame:
                                case Node.TypeLine: throw new Exception("Internal error: Unexpected caret position");

                                case Node.TypeText:
                                case Node.TypeFormula:
                                    values.Add(GetDistancePoint2Parent(nn.Pt, tmpRc));
                                    nodes.Add(firstNode);
                                    break;
                            }

                            // The distance to the child's nearest vertical edge, where a line gap
                            // lies, feeds the line's own candidate value.
                            double dist = GetDistancePoint2Line(nn.Pt, tmpRc);
                            if (mhdist > dist) mhdist = dist;
                        }
                    }
                    if (firstNode == lastNode) break;
                    firstNode = firstNode.NextNode;
                }
                while (firstNode != null);
                if (mhdist < double.MaxValue)
                {
                    values.Insert(0, mhdist - FORMULIB_NAV_SMALLEST_DIST_HALF);
                    nodes.Insert(0, lineNode);
                }
            }
            SimultaneousSorting(values, nodes);
        }
        /// <summary>
        /// Collects the child frames of formulaNode lying wholly above or below pt with their
        /// squared distance; other child kinds are ignored. The skipped node is the frame the
        /// search came from.
        /// </summary>
        protected void ArrangeUpDownFormula(FormulaNode formulaNode, Node node, Rect rc, Point tl, 
            NearestNode nn, List<double> values, List<Node> nodes)
        {
            values.Clear();
            nodes.Clear();
            Node firstNode = formulaNode.FirstNode;
            Node lastNode = formulaNode.LastNode;
            if (firstNode != null)
            {
                Rect tmpRc = new Rect();
                do
                {
                    if (firstNode != node)
                    {
                        tmpRc.X = tl.X + firstNode.Left;
                        tmpRc.Y = tl.Y + firstNode.Top;
                        tmpRc.Width = firstNode.Width;
                        tmpRc.Height = firstNode.Height;

                        if (IsAcceptableRect(IsLeft(), tmpRc, nn.Pt))
                        {
                            switch (firstNode.GetType().Name)
                            {
                                case Node.TypeText:
                                case Node.TypeFormula:
                                case Node.TypeLine: break;
                                case Node.TypeRoot:
                                case Node.TypeFrame:
                                    values.Add(GetDistancePoint2Parent(nn.Pt, tmpRc));
                                    nodes.Add(firstNode);
                                    break;
                            }
                        }
                    }
                    if (firstNode == lastNode) break;
                    firstNode = firstNode.NextNode;
                }
                while (firstNode != null);
            }
            SimultaneousSorting(values, nodes);
        }

        /// <summary>
        /// Up accepts a rectangle whose bottom is at or above pt.Y (smaller Y), down one whose top
        /// is at or below it; a rectangle straddling pt.Y is on neither side. With pt.Y 100, a rect
        /// 80..100 passes for up and 90..110 for neither.
        /// </summary>
        protected static bool IsAcceptableRect(bool fUp, Rect rc, Point pt)
        {
            if (fUp == false) return rc.Top >= pt.Y;
            return rc.Bottom <= pt.Y;
        }

        /// <summary>
        /// Distance from x to the interval [l, r], or the tiny constant when x lies inside it: x 5
        /// with 10..20 gives 5, x 25 gives 5, and x 15 gives FORMULIB_NAV_SMALLEST_DIST_ONE.
        /// </summary>
        protected static double GetDistanceShortestNormal(double x, double l, double r)
        {
            if (x < l) return l - x;
            if (x > r) return x - r;
            return FORMULIB_NAV_SMALLEST_DIST_ONE;
        }

        /// <summary>
        /// Squared distance from pt to the nearer of the rectangle's left and right edges, taken as
        /// vertical segments. pt (12, 50) with a rect x 10..20, y 40..60 gives dx = min(2, 8) = 2
        /// and a tiny dy, about 4.
        /// </summary>
        protected static double GetDistancePoint2Line(Point pt, Rect rc)
        {
            double dx = Math.Min(GetDistanceShortestNormal(pt.X, rc.Left, rc.Left),
                                 GetDistanceShortestNormal(pt.X, rc.Right, rc.Right));
            double dy = GetDistanceShortestNormal(pt.Y, rc.Top, rc.Bottom);
            return dx * dx + dy * dy;
        }

        /// <summary>
        /// Squared distance from pt to the rectangle, tiny when inside: pt (0, 0) to x 3..5, y 4..6
        /// gives 9 + 16 = 25.
        /// </summary>
        protected static double GetDistancePoint2Parent(Point pt, Rect rc)
        {
            double dx = GetDistanceShortestNormal(pt.X, rc.Left, rc.Right);
            double dy = GetDistanceShortestNormal(pt.Y, rc.Top, rc.Bottom);
            return dx * dx + dy * dy;
        }

        /// <summary>
        /// A point inside the text scores the tiny constant itself, not a sum of its squares. So a
        /// click 0.5 from the nearest child edge gives the line about 0.25 and the text wins, while
        /// a click exactly on an edge drops the line's value below the constant and the line wins.
        /// </summary>
        protected static double GetDistancePoint2Text(Point pt, Rect rc)
        {
            if (!PtInRect(rc, pt))
                return GetDistancePoint2Parent(pt, rc);
            return FORMULIB_NAV_SMALLEST_DIST_ONE;
        }

        /// <summary>
        /// Bubble sort of values ascending, swapping nodes in step so pairs stay aligned; the
        /// strict comparison keeps equal values in insertion order. Both lists must have the same
        /// length.
        /// </summary>
        protected static void SimultaneousSorting(List<double> values, List<Node> nodes)
        {
            bool flag;
            do
            {
                flag = false;
                for (int i = 1; i < values.Count; i++)
                {
                    if (values[i - 1] > values[i])
                    {
                        double tmpVal = values[i - 1];
                        values[i - 1] = values[i];
                        values[i] = tmpVal;
                        Node tmpNode = nodes[i - 1];
                        nodes[i - 1] = nodes[i];
                        nodes[i] = tmpNode;
                        flag = true;
                    }
                }
            } while (flag);
        }

        #endregion

        #region MoveCaretOnClick

        /// <summary>
        /// Places the caret at click point pt within view rc under root frameNode. When extending,
        /// both the caret search and UpdateOnClick must succeed, the latter rebuilding si between
        /// the previous anchor and the new caret. Otherwise any selection is dropped. Returns -1,
        /// writing nothing back, when the click leaves the caret where it was.
        /// </summary>
        public int MoveCaretOnClick(Rect rc, Point pt, FrameNode frameNode)
        {
            if (IsSel())
            {
                if (MoveCaretOnClickInternal(rc, pt, frameNode) == 0 && UpdateOnClick(pt) == 0)
                {
                    ApplyResults();
                    return 0;
                }
            }
            else
            {
                if (si.IsSelection())
                    si.SetEmpty();
                if (MoveCaretOnClickInternal(rc, pt, frameNode) == 0)
                {
                    ApplyResults();
                    return 0;
                }
            }
            return -1;
        }

        /// <summary>
        /// Finds the node nearest to pt and sets sn from it. A click inside the caret's current
        /// text takes that text directly; otherwise the whole root frame is searched with its
        /// absolute position as origin. Returns 0 only when the new position differs from the saved
        /// one, and throws when the result is not a valid caret position.
        /// </summary>
        protected int MoveCaretOnClickInternal(Rect rc, Point pt, FrameNode frameNode)
        {
            NearestNode nn = new NearestNode(pt);
            SelectNode oldSN;
            if (PtInSelectNode(sn, nn) == 0)
            {
                oldSN = new SelectNode(sn);
                if (NearestNode2SelectNode(rc, nn, sn) == 0)
                {
                    if (!isValidPosition(sn))
                        throw new Exception("Internal error: invalid SelectNode object state");
                    if (oldSN != sn) return 0;
                    return -1;
                }
                return -1;
            }

            Rect frameNodePos = frameNode.AbsPos();
            if (GetNearestNodeFrame(frameNode, rc, new Point(frameNodePos.Left,frameNodePos.Top), nn) == 0)
            {
                SelectNode oldSn = new SelectNode(sn);
                if (NearestNode2SelectNode(rc, nn, sn) == 0)
                {
                    if (!isValidPosition(sn))
                        throw new Exception("Internal error: invalid SelectNode object state");
                    if (oldSn != sn) return 0;
                    return -1;
                }
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Applies only when the caret is in a text whose absolute rectangle contains the point;
        /// value 0 then leaves nothing better.
        /// </summary>
        protected int PtInSelectNode(SelectNode sn, NearestNode nn)
        {
            if (sn.Node.GetType().Name == Node.TypeText && PtInRect(sn.Node.AbsPos(), nn.Pt))
            {
                nn.Node = sn.Node;
                nn.Value = 0;
                return 0;
            }
            return -1;
        }

        /// <summary>
        /// Same mapping as NearestNode2MotionData, but into the given SelectNode and without
        /// Update.
        /// </summary>
        protected int NearestNode2SelectNode(Rect rc, NearestNode nn, SelectNode sn)
        {
            if (nn.Node != null && nn.Value < double.MaxValue)
            {
                int pos = 0;

                switch (nn.Node.GetType().Name)
                {
                    case Node.TypeText:
                        pos = ((TextNode)nn.Node).GetPosFromPoint(nn.Pt);
                        if (pos == 0)
                        {
                            sn.Node = nn.Node.ParentNode;
                            sn.Pos = nn.Node.ParentNode.GetChildIndex(nn.Node);
                        }
                        else
                        {
                            if (pos == ((TextNode)nn.Node).Text.Length)
                            {
                                sn.Node = nn.Node.ParentNode;
                                sn.Pos = nn.Node.ParentNode.GetChildIndex(nn.Node) + 1;
                            }
                            else
                            {
                                sn.Node = nn.Node;
                                sn.Pos = pos;
                            }
                        }
                        return 0;

                    case Node.TypeLine:
                        pos = ((LineNode)nn.Node).GetPosFromPoint(rc, nn.Pt);
                        sn.Node = nn.Node;
                        sn.Pos = pos;
                        return 0;

                    default:
                        throw new Exception("Internal error: bad caret position");
                }
            }
            return -1;
        }

        /// <summary>
        /// Collects every visible line of frameNode with its squared distance to pt, sorted
        /// ascending; unlike the up/down variant, no side of pt is excluded.
        /// </summary>
        protected void ArrangeClickFrame(FrameNode frameNode, Rect rc, Point tl,
            NearestNode nn, List<double> values, List<Node> nodes)
        {
            values.Clear();
            nodes.Clear();
            Node firstNode = null, lastNode = null;
            frameNode.GetVisibleEdge(rc, tl, out firstNode, out lastNode);
            Rect tmpRc = new Rect();
            if (firstNode != null)
            {
                do
                {
                    tmpRc.X = tl.X + firstNode.Left;
                    tmpRc.Y = tl.Y + firstNode.Top;
                    tmpRc.Width = firstNode.Width;
                    tmpRc.Height = firstNode.Height;

                    switch (firstNode.GetType().Name)
                    {
                        case Node.TypeRoot:
                        case Node.TypeFrame:
                        case Node.TypeText:
                        case Node.TypeFormula: throw new Exception("Internal error: Unexpected caret position");
                        case Node.TypeLine:
                            values.Add(GetDistancePoint2Parent(nn.Pt, tmpRc));
                            nodes.Add(firstNode);
                            break;
                    }
                    if (firstNode == lastNode) break;
                    firstNode = firstNode.NextNode;
                } while (firstNode != null);
            }
            SimultaneousSorting(values, nodes);
        }

        /// <summary>
        /// Collects a line's visible children for a click: texts longer than one character and
        /// formulas, plus the line itself valued by the nearest child edge minus the half constant.
        /// A one-character text has no inner caret position and is not a candidate, but its edges
        /// still count toward the line's value.
        /// </summary>
        protected void ArrangeClickLine(LineNode lineNode, Rect rc, Point tl,
            NearestNode nn, List<double> values, List<Node> nodes)
        {
            values.Clear();
            nodes.Clear();
            Node firstNode = null, lastNode = null;
            lineNode.GetVisibleEdge(rc, tl, out firstNode, out lastNode);
            Rect tmpRc = new Rect();
            if (firstNode != null)
            {
                double mhdist = double.MaxValue;
                do
                {
                    tmpRc.X = tl.X + firstNode.Left;
                    tmpRc.Y = tl.Y + firstNode.Top;
                    tmpRc.Width = firstNode.Width;
                    tmpRc.Height = firstNode.Height;

                    switch (firstNode.GetType().Name)
                    {
                        case Node.TypeRoot:
                        case Node.TypeFrame:
                        case Node.TypeLine: throw new Exception("Internal error: Unexpected caret position");

                        case Node.TypeText:
                            if (((TextNode)firstNode).Text.Length <= 1) break;
                            values.Add(GetDistancePoint2Text(nn.Pt, tmpRc));
                            nodes.Add(firstNode);
                            break;

                        case Node.TypeFormula:
                            values.Add(GetDistancePoint2Parent(nn.Pt, tmpRc));
                            nodes.Add(firstNode);
                            break;
                    }

                    double dist = GetDistancePoint2Line(nn.Pt, tmpRc);
                    if (mhdist > dist)
                        mhdist = dist;
                    if (firstNode == lastNode) break;
                    firstNode = firstNode.NextNode;
                } while (firstNode != null);
                if (mhdist < double.MaxValue)
                {
                    values.Insert(0, mhdist - FORMULIB_NAV_SMALLEST_DIST_HALF);
                    nodes.Insert(0, lineNode);
                }
            }
            SimultaneousSorting(values, nodes);
        }

        /// <summary>
        /// Collects the child frames of a formula that overlap rc, with their squared distance to
        /// pt.
        /// </summary>
        protected void ArrangeClickFormula(FormulaNode formulaNode, Rect rc, Point tl,
            NearestNode nn, List<double> values, List<Node> nodes)
        {
            values.Clear();
            nodes.Clear();
            Node firstNode = formulaNode.FirstNode;
            Node lastNode = formulaNode.LastNode;
            Rect tmpRc = new Rect();
            if (firstNode != null)
            {
                do
                {
                    tmpRc.X = tl.X + firstNode.Left;
                    tmpRc.Y = tl.Y + firstNode.Top;
                    tmpRc.Width = firstNode.Width;
                    tmpRc.Height = firstNode.Height;

                    // Keeps a frame unless it lies fully beyond some side of rc.
                    if ((tmpRc.Left > rc.Right || tmpRc.Top > rc.Bottom || tmpRc.Right < rc.Left || tmpRc.Bottom < rc.Top)
                        == false)
                    {
                        switch (firstNode.GetType().Name)
                        {
                            case Node.TypeText:
                            case Node.TypeFormula:
                            case Node.TypeLine: break;

                            case Node.TypeRoot:
                            case Node.TypeFrame:
                                values.Add(GetDistancePoint2Parent(nn.Pt, tmpRc));
                                nodes.Add(firstNode);
                                break;
                        }
                    }
                    if (firstNode == lastNode) break;
                    firstNode = firstNode.NextNode;
                } while (firstNode != null);
            }
            SimultaneousSorting(values, nodes);
        }

        /// <summary>
        /// Click search in a frame. Unlike the up/down search it visits every candidate and updates
        /// nn whenever a value is no worse than the best, so nn ends as the nearest across all
        /// nested levels. tl gathers each level's offset, keeping every rectangle in pt's
        /// coordinates. Returns 0 when anything was found.
        /// </summary>
        protected int GetNearestNodeFrame(FrameNode frameNode, Rect rc, Point tl, NearestNode nn)
        {
            List<double> values = new List<double>();
            List<Node> nodes = new List<Node>();
            ArrangeClickFrame(frameNode, rc, tl, nn, values, nodes);

            Point tl2 = new Point();
            for (int i = 0; i < nodes.Count; i++)
            {
                switch (nodes[i].GetType().Name)
                {
                    case Node.TypeText:
                    case Node.TypeRoot:
                    case Node.TypeFrame:
                    case Node.TypeFormula: throw new Exception("Internal error: Unexpected caret position");

                    case Node.TypeLine:
                        LineNode lineNode = (LineNode)nodes[i];
                        // An empty editable line is a candidate itself, a non-empty line is
                        // searched inside, and an empty read-only line is ignored.
                        if (values[i] <= nn.Value && lineNode.isCanNotBeEdited() == false && lineNode.ChildCount == 0)
                        {
                            nn.Value = values[i];
                            nn.Node = lineNode;
                        }
                        else
                        {
                            if (lineNode.ChildCount > 0)
                            {
                                tl2.X = tl.X + lineNode.Left;
                                tl2.Y = tl.Y + lineNode.Top;
                                GetNearestNodeLine(lineNode, rc, tl2, nn);
                            }
                        }
                        break;
                }
            }

            if (nn.Value < double.MaxValue) return 0;
            return -1;
        }

        /// <summary>
        /// Click search in a line: the line entry, which must be this line, and editable texts
        /// replace the best when no worse, and formulas are searched recursively with their offset
        /// added.
        /// </summary>
        protected int GetNearestNodeLine(LineNode lineNode, Rect rc, Point tl, NearestNode nn)
        {
            List<double> values = new List<double>();
            List<Node> nodes = new List<Node>();
            ArrangeClickLine(lineNode, rc, tl, nn, values, nodes);

            Point tl2 = new Point();
            for (int i = 0; i < nodes.Count; i++)
            {
                switch (nodes[i].GetType().Name)
                {
                    case Node.TypeRoot:
                    case Node.TypeFrame: throw new Exception("Internal error: Unexpected caret position");

                    case Node.TypeLine:
                        if (nodes[i] != lineNode)
                            throw new Exception("Internal error: Unexpected caret position");
                        if (values[i] <= nn.Value && nodes[i].isCanNotBeEdited() == false)
                        {
                            nn.Value = values[i];
                            nn.Node = nodes[i];
                        }
                        break;
                        
                    case Node.TypeText:
                        if (values[i] <= nn.Value && nodes[i].isCanNotBeEdited() == false)
                        {
                            nn.Value = values[i];
                            nn.Node = nodes[i];
                        }
                        break;

                    case Node.TypeFormula:
                        tl2.X = tl.X + nodes[i].Left;
                        tl2.Y = tl.Y + nodes[i].Top;
                        GetNearestNodeFormula((FormulaNode)nodes[i], rc, tl2, nn);
                        break;
                }
            }

            if (nn.Value < double.MaxValue) return 0;
            return -1;
        }

        /// <summary>
        /// Click search in a formula: each overlapping child frame is searched recursively; the
        /// formula itself never becomes a candidate.
        /// </summary>
        protected int GetNearestNodeFormula(FormulaNode formulaNode, Rect rc, Point tl, NearestNode nn)
        {
            List<double> values = new List<double>();
            List<Node> nodes = new List<Node>();
            ArrangeClickFormula(formulaNode, rc, tl, nn, values, nodes);

            Point tl2 = new Point();
            for (int i = 0; i < nodes.Count; i++)
            {
                switch (nodes[i].GetType().Name)
                {
                    case Node.TypeRoot:
                    case Node.TypeFrame:
                        tl2.X = tl.X + nodes[i].Left;
                        tl2.Y = tl.Y + nodes[i].Top;
                        GetNearestNodeFrame((FrameNode)nodes[i], rc, tl2, nn);
                        break;

                    case Node.TypeLine:
                    case Node.TypeText:
                    case Node.TypeFormula: throw new Exception("Internal error: Unexpected caret position");
                }
            }

            if (nn.Value < double.MaxValue) return 0;
            return -1;
        }

        #endregion

        #region Update Click

        /// <summary>
        /// Lets a click past a formula's middle take the formula in. If the gap sits before a
        /// formula and the point is right of its centre (isLeft), the gap moves after it; if it
        /// sits after one and the point is left of the centre, it moves before it. A formula at
        /// left 100, width 40 has centre 120, so a click at 130 advances the gap.
        /// </summary>
        protected static void Check4Half(bool isLeft, Point pt, SelectNode sn)
        {
            if (sn.Node.GetType().Name == Node.TypeLine)
            {
                Node curNode = null;

                if (isLeft)
                {
                    if (sn.Pos >= 0 && sn.Pos < ((LineNode)sn.Node).ChildCount)
                    {
                        curNode = ((LineNode)sn.Node).GetChild(sn.Pos);
                        if (curNode != null && curNode.GetType().Name == Node.TypeFormula)
                        {
                            Rect rc = curNode.AbsPos();
                            double x = rc.Left + rc.Width / 2;
                            if (x < pt.X)
                            {
                                sn.IncPosition();
                            }
                        }
                    }
                }
                else
                {
                    if (sn.Pos > 0 && sn.Pos <= ((LineNode)sn.Node).ChildCount)
                    {
                        curNode = ((LineNode)sn.Node).GetChild(sn.Pos - 1);
                        if (curNode != null && curNode.GetType().Name == Node.TypeFormula)
                        {
                            Rect rc = curNode.AbsPos();
                            double x = rc.Left + rc.Width / 2;
                            if (x > pt.X)
                            {
                                sn.DecPosition();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the selection between new caret sn1 and anchor sn2, lifting each to the shared
        /// frame's line when it lies deeper. ulfi1 and ulfi2 hold that line and the position
        /// GetLineNode reported. isLeft means the caret is before the anchor: the caret's gap goes
        /// before its ancestor child and the anchor's after it, so nested structures are covered
        /// whole. Begin and End follow that order, and sn2 finally takes sn1's value.
        /// </summary>
        protected void UpdateOnClick(bool isLeft, Point pt, UpLevelFrameInfo ulfi1, UpLevelFrameInfo ulfi2, SelectNode sn1, SelectNode sn2, SelectInfo si)
        {
            if (ulfi1.LineNode.ParentNode != ulfi2.LineNode.ParentNode)
                throw new Exception("ulfi1.LineNode.ParentNode != ulfi2.LineNode.ParentNode");
            int framePos = -1;

            if (sn1.Node.GetFrameNode(out framePos) != ulfi1.LineNode.ParentNode)
            {
                sn1.Node = ulfi1.LineNode;
                sn1.Pos = isLeft ? ulfi1.Pos : ulfi1.Pos + 1;
            }
            if (sn2.Node.GetFrameNode(out framePos) != ulfi2.LineNode.ParentNode)
            {
                sn2.Node = ulfi2.LineNode;
                sn2.Pos = isLeft ? ulfi2.Pos + 1 : ulfi2.Pos;
            }

            Check4Half(isLeft, pt, sn1);

            if (isLeft)
            {
                sn1.CopyTo(si.Begin);
                sn2.CopyTo(si.End);
            }
            else
            {
                sn2.CopyTo(si.Begin);
                sn1.CopyTo(si.End);
            }
            sn1.CopyTo(sn2);
        }

        /// <summary>
        /// Rebuilds the selection for an extending click. The anchor comes from the state before
        /// the motion: with a selection, the end opposite the old caret; without one, the old
        /// caret. Each frame on the new caret's path is mapped to its enclosing line, then the
        /// anchor's path is climbed to the first frame both share, where the caret's side is
        /// decided. Throws when no frame is shared.
        /// </summary>
        protected int UpdateOnClick(Point pt)
        {
            SelectNode myRefSN = new SelectNode(snRef);
            SelectInfo myRefSI = new SelectInfo(siRef);

            if (myRefSI.IsSelection())
            {
                // The old caret sat on Begin, so End is the anchor; both ends collapse onto it and
                // myRefSN becomes it too.
                if (myRefSI.Begin == myRefSN)
                {
                    myRefSI.End.CopyTo(myRefSI.Begin);
                }
                else if (myRefSI.End == myRefSN)
                {
                    myRefSI.Begin.CopyTo(myRefSI.End);
                }
                else
                    throw new Exception("Internal error: invalid SelectNode object state");
                myRefSI.Begin.CopyTo(myRefSN);
            }
            else
            {
                myRefSN.CopyTo(myRefSI.Begin);
                myRefSN.CopyTo(myRefSI.End);
            }

            Dictionary<FrameNode, UpLevelFrameInfo> mpFrame2ULFI = new Dictionary<FrameNode, UpLevelFrameInfo>();
            int pos = -1;
            // Walk the new caret's path upward, mapping each frame to the line it holds on that
            // path.
            LineNode childLine = sn.Node.GetLineNode(out pos);
            while (childLine != null)
            {
                if (childLine.ParentNode == null)
                    throw new Exception("Internal error: invalid UpLevelFrameInfo.");

                if (childLine.ParentNode.GetType().Name != Node.TypeFrame &&
                    childLine.ParentNode.GetType().Name != Node.TypeRoot)
                    throw new Exception("Internal error: invalid UpLevelFrameInfo.");

                // Read-only lines are not recorded, so the shared frame is found above them.
                if (childLine.isReadOnlyFlag() == false)
                {
                    mpFrame2ULFI.Add((FrameNode)childLine.ParentNode, new UpLevelFrameInfo(childLine, pos));
                }

                childLine = childLine.ParentNode.GetLineNode(out pos);
            }

            // Climb the anchor's path to the first frame that also lies on the caret's path.
            childLine = myRefSN.Node.GetLineNode(out pos);
            while (childLine != null)
            {
                if (childLine.ParentNode == null)
                    throw new Exception("Internal error: invalid UpLevelFrameInfo.");

                if (childLine.ParentNode.GetType().Name != Node.TypeFrame &&
                    childLine.ParentNode.GetType().Name != Node.TypeRoot)
                    throw new Exception("Internal error: invalid UpLevelFrameInfo.");

                FrameNode fn = (FrameNode)childLine.ParentNode;
                UpLevelFrameInfo ulfi1 = null;
                if (mpFrame2ULFI.TryGetValue(fn, out ulfi1) == true)
                {
                    bool isLeft = false;
                    UpLevelFrameInfo ulfi1L = new UpLevelFrameInfo(ulfi1.LineNode, ulfi1.Pos);
                    UpLevelFrameInfo ulfi1R = new UpLevelFrameInfo(ulfi1.LineNode, ulfi1.Pos);
                    // Same line: compare the click's x with the left of the anchor's caret
                    // rectangle.
                    if (childLine == ulfi1L.LineNode)
                    {
                        Rect rc = Node.GetCaretRect(myRefSI.End);
                        isLeft = pt.X < rc.Left;

                        UpLevelFrameInfo ulfi2 = new UpLevelFrameInfo(childLine, pos);
                        UpdateOnClick(isLeft, pt, ulfi1L, ulfi2, sn, myRefSN, myRefSI);
                        myRefSI.CopyTo(si);
                        return 0;
                    }
                    else
                    {
                        // Different lines of one frame: walk from the caret's line both ways at
                        // once. Meeting the anchor's line going back means the caret is after it
                        // (isLeft false), going forward means before (true); if one direction runs
                        // out first, the anchor lies the other way.
                        while (ulfi1L.LineNode != null && ulfi1R.LineNode != null)
                        {
                            if (ulfi1L.LineNode == childLine) { isLeft = false; break; }
                            if (ulfi1R.LineNode == childLine) { isLeft = true; break; }
                            ulfi1L.LineNode = (LineNode)ulfi1L.LineNode.PrevNode;
                            ulfi1R.LineNode = (LineNode)ulfi1R.LineNode.NextNode;
                        }
                        if (ulfi1L.LineNode == null) isLeft = true;
                        else if (ulfi1R.LineNode == null) isLeft = false;
                        UpLevelFrameInfo ulfi2 = new UpLevelFrameInfo(childLine, pos);
                        // The walked copies only decided the side; the recorded entry for the
                        // frame is passed.
                        UpdateOnClick(isLeft, pt, mpFrame2ULFI[fn], ulfi2, sn, myRefSN, myRefSI);
                        myRefSI.CopyTo(si);
                        return 0;
                    }
                }
                childLine = childLine.ParentNode.GetLineNode(out pos);
            }
            throw new Exception("Internal error: invalid SelectNode object state");
        }

        /// <summary>
        /// A line inside a frame paired with the position GetLineNode reported; both are settable
        /// so UpdateOnClick can walk sibling lines.
        /// </summary>
        protected class UpLevelFrameInfo
        {
            protected LineNode lineNode;
            protected int pos = -1;

            public UpLevelFrameInfo(LineNode lineNode, int pos)
            {
                this.lineNode = lineNode;
                this.pos = pos;
            }

            public LineNode LineNode
            {
                get { return lineNode; }
                set { lineNode = value; }
            }

            public int Pos
            {
                get { return pos; }
                set { pos = value; }
            }
            
            public void CopyTo(UpLevelFrameInfo ulfi) { ulfi.lineNode = lineNode; ulfi.pos = pos; }
        }

        #endregion

        #region prepare selection

        /// <summary>
        /// Selects the whole text the caret is in: the caret moves to the gap before the text in
        /// its line, and the selection runs from there to the gap after it. Returns -1 without
        /// change when the caret is not in a text.
        /// </summary>
        public int MoveCaretOnDoubleClick()
        {
            if (sn.Node.GetType().Name != Node.TypeText) return -1;
            Node textNode = sn.Node;
            LineNode lineNode = (LineNode)textNode.ParentNode;
            sn.Node = lineNode;
            sn.Pos = lineNode.GetChildIndex(textNode);
            si.Begin = new SelectNode(sn);
            si.End = new SelectNode(sn);
            si.End.IncPosition();
            ApplyResults();
            return 0;
        }

        #endregion

        #region selection service

        /// <summary>
        /// Callback for each selection rectangle; returning true stops the walk and makes
        /// SelectionLine return true.
        /// </summary>
        protected delegate bool SampleDelegate(Rect rc, object data);

        /// <summary>
        /// Adds a copy of each rectangle to the List&lt;Rect&gt; passed as data and never stops the
        /// walk.
        /// </summary>
        protected static bool SelectionDraw(Rect rc, object data)
        {
            ((List<Rect>)data).Add(new Rect(rc.X, rc.Y, rc.Width, rc.Height));
            return false;
        }

        /// <summary>
        /// Stops at the first rectangle containing the Point passed as data.
        /// </summary>
        protected static bool SelectionTest(Rect rc, object data)
        {
            return PtInRect(rc, (Point)data);
        }

        /// <summary>
        /// Reports one line of the selection, given the origin tl of its frame. A collapsed range
        /// on an empty line still yields that line's full rectangle, so blank lines inside a
        /// multi-line range are drawn and hit; a collapsed range elsewhere yields nothing.
        /// </summary>
        protected bool SelectionLine(Rect rc, Point tl, object data, SampleDelegate func)
        {
        	if (si.Begin == si.End)
        	{
				if (((ParentNode)si.Begin.Node).ChildCount == 0)
				{
					Rect tmpRc = new Rect();
					tmpRc.X = tl.X + si.Begin.Node.Left;
					tmpRc.Y = tl.Y + si.Begin.Node.Top;
					tmpRc.Width = si.Begin.Node.Width;
					tmpRc.Height = si.Begin.Node.Height;
					if (func(tmpRc, data)) return true;
				}
            }
            else
            {
            	if (SelectionLine(rc, data, func)) return true;
            }
            
            return false;
        }

        /// <summary>
        /// Turns the current si into rectangles and feeds them to func. Four single-line shapes are
        /// measured directly: within one text, within one line, a line with its own text in either
        /// order, and two texts of one line. Any other range is split line by line, temporarily
        /// narrowing si to each visible line and running again through the overload above; the
        /// saved copy restores si before every return.
        /// </summary>
        protected bool SelectionLine(Rect rc, object data, SampleDelegate func)
        {
            // A collapsed range draws nothing here; the empty-line case lives in the overload
            // above.
            if (si.Begin == si.End) return false;

            SelectInfo myRefSI = new SelectInfo(si);

            Rect tmpRc = new Rect();
            if (si.Begin.Node == si.End.Node)
            {
                if (si.Begin.Node.GetType().Name == Node.TypeText)
                {
                    tmpRc = si.Begin.Node.ParentNode.AbsPos();
                    Size wptBegin = ((TextNode)si.Begin.Node).MeasureSubstring(si.Begin.Pos);
                    Size wptEnd = ((TextNode)si.Begin.Node).MeasureSubstring(si.End.Pos);

                    // Text extent from the measured widths of the prefixes up to Begin and End,
                    // offset by the text's left in its line. Prefixes 10 and 34 wide give a rect
                    // starting 10 past the text's left, 24 wide.
                    tmpRc.X += si.Begin.Node.Left + wptBegin.Width;
                    tmpRc.Width = wptEnd.Width - wptBegin.Width;
                }
                else if (si.Begin.Node.GetType().Name == Node.TypeLine)
                {
                    tmpRc = si.End.Node.AbsPos();
                    double xBegin = 0, xEnd = 0;
                    // A gap's x is the left of the child after it, or the line width for the end
                    // gap; a Begin gap past the last child stays at 0.
                    if (si.Begin.Pos < ((LineNode)si.Begin.Node).ChildCount)
                        xBegin = ((LineNode)si.Begin.Node).GetChild(si.Begin.Pos).Left;
                    if (si.End.Pos < ((LineNode)si.End.Node).ChildCount)
                        xEnd = ((LineNode)si.End.Node).GetChild(si.End.Pos).Left;
                    else
                        xEnd = si.End.Node.Width;

                    tmpRc.X += xBegin;
                    tmpRc.Width = xEnd - xBegin;
                }
                else
                    return false;
                if (func(tmpRc, data)) return true;
            }
            else if (si.Begin.Node == si.End.Node.ParentNode)
            {
                if (si.Begin.Node.GetType().Name != Node.TypeLine && si.End.Node.GetType().Name != Node.TypeText)
                    throw new Exception("si.Begin.Node.GetType().Name != Node.TypeLine && si.End.Node.GetType().Name != Node.TypeText");
                double xBegin = 0, xEnd = 0;
                if (si.Begin.Pos < ((LineNode)si.Begin.Node).ChildCount)
                    xBegin = ((LineNode)si.Begin.Node).GetChild(si.Begin.Pos).Left;
                xEnd = si.End.Node.Left + ((TextNode)si.End.Node).MeasureSubstring(si.End.Pos).Width;
                tmpRc = si.Begin.Node.AbsPos();
                tmpRc.X += xBegin;
                tmpRc.Width = xEnd - xBegin;
                if (func(tmpRc, data)) return true;
            }
            else if (si.Begin.Node.ParentNode == si.End.Node)
            {
                if (si.Begin.Node.GetType().Name != Node.TypeText && si.End.Node.GetType().Name != Node.TypeLine)
                    throw new Exception("si.Begin.Node.GetType().Name != Node.TypeText && si.End.Node.GetType().Name != Node.TypeLine");
                double xBegin = 0, xEnd = 0;
                if (si.End.Pos < ((LineNode)si.End.Node).ChildCount)
                    xEnd = ((LineNode)si.End.Node).GetChild(si.End.Pos).Left;
                else
                    xEnd = si.End.Node.Width;
                xBegin = si.Begin.Node.Left + ((TextNode)si.Begin.Node).MeasureSubstring(si.Begin.Pos).Width;
                tmpRc = si.End.Node.AbsPos();
                tmpRc.X += xBegin;
                tmpRc.Width = xEnd - xBegin;
                if (func(tmpRc, data)) return true;
            }
            else if (si.Begin.Node.ParentNode == si.End.Node.ParentNode
                && si.Begin.Node.GetType().Name == Node.TypeText)
            {
                if (si.Begin.Node.GetType().Name != Node.TypeText && si.End.Node.GetType().Name != Node.TypeText)
                    throw new Exception("si.Begin.Node.GetType().Name != Node.TypeText && si.End.Node.GetType().Name != Node.TypeText");
                double xBegin = 0, xEnd = 0;
                xBegin = si.Begin.Node.Left + ((TextNode)si.Begin.Node).MeasureSubstring(si.Begin.Pos).Width;
                xEnd = si.End.Node.Left + ((TextNode)si.End.Node).MeasureSubstring(si.End.Pos).Width;
                tmpRc = si.End.Node.ParentNode.AbsPos();
                tmpRc.X += xBegin;
                tmpRc.Width = xEnd - xBegin;
                if (func(tmpRc, data)) return true;
            }
            else
            {
                // Map each end to its line, and stop at once when the range lies wholly above or
                // below the view.
                Node nodeBegin = si.Begin.Node.GetType().Name == Node.TypeText ? si.Begin.Node.ParentNode : si.Begin.Node;
                Node nodeEnd = si.End.Node.GetType().Name == Node.TypeText ? si.End.Node.ParentNode : si.End.Node;
                Rect rc2 = nodeBegin.AbsPos();
                if (rc2.Y > rc.Bottom || nodeEnd.AbsPos().Y + nodeEnd.Height < rc.Top) return false;
                Rect parentPos = nodeBegin.ParentNode.AbsPos();
                Point tl3 = new Point(parentPos.X, parentPos.Y);
                Node node;
                // Skip lines above the view; if every remaining line is above it, nothing is
                // visible.
                for (node = nodeBegin; tl3.Y + node.Top + node.Height < rc.Top; )
                    if ((node = node.NextNode) == null)
                        return false;
                // When lines were skipped, the first reported line starts at gap 0 instead of at
                // Begin.
                if (nodeBegin != node)
                {
                    si.Begin.Node = node;
                    si.Begin.Pos = 0;
                }
                // The first line runs to its end; its Begin may still be a text, which the
                // line-and-text case handles.
                si.End.Node = node;
                si.End.Pos = ((ParentNode)node).ChildCount;
                // When End's line is the first visible one, only the last-line step below runs.
                if (nodeEnd != node && SelectionLine(rc, tl3, data, func)) { myRefSI.CopyTo(si); return true; }
                // Middle lines are reported whole until the End line or the bottom of the view.
                while (nodeEnd != node && (node = node.NextNode) != null)
                {
                    if (nodeEnd == node || tl3.Y + node.Top >= rc.Bottom)
                        break;
                    si.Begin.Node = node;
                    si.Begin.Pos = 0;
                    si.End.Node = node;
                    si.End.Pos = ((ParentNode)node).ChildCount;
                    if (SelectionLine(rc, tl3, data, func)) { myRefSI.CopyTo(si); return true; }
                }
                if (node == null) { myRefSI.CopyTo(si); return false; }
                // Last line: from its start to the original End when it is the End line, or to its
                // end when the view cut the range off.
                si.Begin.Node = node;
                si.Begin.Pos = 0;
                if (nodeEnd == node)
                {
                    si.End.Node = myRefSI.End.Node;
                    si.End.Pos = myRefSI.End.Pos;
                }
                else
                {
                    si.End.Node = node;
                    si.End.Pos = ((ParentNode)node).ChildCount;
                }
                if (SelectionLine(rc, tl3, data, func)) { myRefSI.CopyTo(si); return true; }
            }
            myRefSI.CopyTo(si);
            return false;
        }

        /// <summary>
        /// Fills sel with the selection's rectangles within rc. SelectionDraw never asks to stop,
        /// so the return is false and sel carries the result.
        /// </summary>
        public bool SelectionDraw(Rect rc, List<Rect> sel)
        {
            sel.Clear();
            return si.IsSelection() && SelectionLine(rc, sel, SelectionDraw);
        }

        /// <summary>
        /// True when pt lies inside any visible selection rectangle.
        /// </summary>
        public bool SelectionTest(Rect rc, Point pt)
        {
            return si.IsSelection() && SelectionLine(rc, pt, SelectionTest);
        }

        /// <summary>
        /// Records, keyed by node, the position for the SelectNode's node and for each enclosing
        /// line up to the top: a text maps to the caret position in it, each line to the position
        /// GetLineNode reported. DragInSelection compares paths with these maps.
        /// </summary>
        protected void FillMap(SelectNode sn, Dictionary<Node, int> nodemap)
        {
            Node node = sn.Node;
            int pos = sn.Pos;
            while (node != null)
            {
                if (node.GetType().Name == Node.TypeText)
                {
                    nodemap[node] = pos;
                    node = node.GetLineNode(out pos);
                }
                else
                {
                    nodemap[node] = pos;
                    node = node.ParentNode.GetLineNode(out pos);
                }
            }
        }

        /// <summary>
        /// Tells whether the caret lies inside the selection, End excluded, and counts a caret
        /// equal to either end as inside. The caret's path is climbed until a node appears in
        /// Begin's or End's map, and the positions there decide. If Begin and End record 2 and 5
        /// for a shared line and the caret's path reaches it with 3, 2 ≤ 3 and 3 &lt; 5 give true.
        /// </summary>
        public bool DragInSelection()
        {
            if (si.IsSelection() == false || sn.IsEmpty()) return false;
            if (si.Begin == sn || si.End == sn) return true;

            Dictionary<Node, int> mpNode2PosBegin = new Dictionary<Node, int>();
            Dictionary<Node, int> mpNode2PosEnd = new Dictionary<Node, int>();
            FillMap(si.Begin, mpNode2PosBegin);
            FillMap(si.End, mpNode2PosEnd);
            
            Node node = sn.Node;
            int pos = sn.Pos;
            bool hasBegin = false, hasEnd = false;
            int posBegin=0, posEnd=0, posSNBegin=0, posSNEnd=0;
            while (node != null)
            {
                if (hasBegin == false)
                {
                    hasBegin = mpNode2PosBegin.TryGetValue(node, out posBegin);
                    posSNBegin = pos;
                }
                if (hasEnd == false)
                {
                    hasEnd = mpNode2PosEnd.TryGetValue(node, out posEnd);
                    posSNEnd = pos;
                }
                // The first node met in either map decides: both maps on the same node test both
                // bounds, otherwise only the bound whose path was met.
                if (hasBegin && hasEnd) return (posBegin <= posSNBegin && posSNEnd < posEnd);
                if (hasBegin) return (posBegin <= posSNBegin);
                if (hasEnd) return (posSNEnd < posEnd);
                if (node.GetType().Name == Node.TypeText)
                {
                    node = node.GetLineNode(out pos);
                }
                else
                {
                    node = node.ParentNode.GetLineNode(out pos);
                }
            }
            return false;
        }

        #endregion
        #endregion
    }
}
