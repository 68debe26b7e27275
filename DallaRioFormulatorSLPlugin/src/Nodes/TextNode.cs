using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DallaRio.Formulator.SLPlugin.Nodes
{
	///  Node containing text
	///  A node of this kind can contain any text.
	public class TextNode : Node
	{
		///  Textextent ratio defining when spaces must be substituted by commas
		public const double TEXT_CMPVALUE = 0.45;

		///  Location of the baseline origin (within the node's own coordinate system)
		private Point origin;

		///  The text itself
		private string text;

		///  Text color
		private Color textColor;

		///  The size of a font
		private double fontSize;

		///  The family of a font
		private FontFamily fontFamily;

		/// type of the font weight: normal or bold
		private FontWeight fontWeight;

		/// type of the font style: normal or italic (oblique?)
		private FontStyle fontStyle;

		/// figures, if any
		private FigureStorage figures = new FigureStorage();

		///  Constructor for TextNode class
		///  This is the default constructor for Text Node
		public TextNode() {
			textColor = new Color();
			origin = new Point();
			text = "";
			fontSize = 0;
			fontFamily = new FontFamily("Times New Roman");
			fontStyle = FontStyles.Normal;
			fontWeight = FontWeights.Normal;
		}

		public Point Origin {
			get { return origin; }
			set { origin = value; }
		}

		///  Returns the text stored in the node
		public string Text {
			get { return text; }
			set { text = value; }
		}

		///  Returns the colorText the text stored in the node is drawn with
		public Color TextColor {
			get { return textColor; }
			set { textColor = value; }
		}

		///  Returns the text font size
		public double FontSize {
			get { return fontSize; }
			set { fontSize = value; }
		}

		///  Returns the text font family
		public FontFamily FontFamily {
			get { return fontFamily; }
			set { fontFamily = value; }
		}

		/// Property FontWeight
		public FontWeight FontWeight {
			get { return fontWeight; }
			set { fontWeight = value; }
		}

		/// Property FontStyle
		public FontStyle FontStyle {
			get { return fontStyle; }
			set { fontStyle = value; }
		}

		/// Property Figures returns figures
		public FigureStorage Figures {
			get { return figures; }
		}

		///  Calculates the textual extent of the substring
		///  Calculates the width and the height of the substring made of the first
		///  length characters of the text; a negative length means the whole text.
		/// \param   length  the number of leading characters to measure
		public Size MeasureSubstring(int length) {
			// A length above text.Length makes Substring throw.
			if(length < 0)
				length = text.Length;

			// creates on the fly temp TextBlock
			TextBlock tb 
				= new TextBlock {
					Text = text.Substring(0, length),
					FontSize = fontSize,
					FontStyle = fontStyle,
					FontWeight = fontWeight,
					FontFamily = fontFamily
				};

			// The block is never added to a visual tree; only its actual sizes are read.
			return new Size(tb.ActualWidth, tb.ActualHeight);
		}

		///  Determines the text position for offsets shorter than one character
		///  This function determines the nearest text character by the coordinates of a point;
		///  the result is the exact position of a virtual caret pointing after this character
		///   - converts the x coordinate of the point into the text position
		/// \param   pt   the current cursor position
		public int GetPosFromPoint(Point pt) {
			if(isCanNotDrawText())
				return 0;

			// gets absolute position
			Rect realRect = AbsPos();
			Size size1 = new Size(0.0, 0.0);
			Size size2 = new Size(0.0, 0.0);

			// Makes the point relative to the node's absolute rectangle; only X decides the
			// position.
			Point point = new Point(pt.X - realRect.Left, pt.Y - realRect.Top);
			// gets length of text
			int lenText = Text.Length;
			int result;

			// With one character there is no second prefix to compare, so the caret goes after it
			// only past half its width.
			if(lenText == 1) {
				// if text.length == 1
				// only one char is in Text
				// determines width of this char
				size1 = MeasureSubstring(1);
				// determines position of caret
				result = (point.X > (size1.Width / 2.0)) ? 1 : 0;
			}
			else {  // if text.length > 1
				// the loop of detecting of caret position
				// let position = 1
				result = 1;

				// Prefixes of 1 to lenText characters are measured; a point past the whole text
				// leaves result at lenText, after the final character.
				while(result <= lenText) {
					// determines a string width from the first character to the result's one
					size1 = MeasureSubstring(result);
					if(point.X <= size1.Width) {
						// Snap to the nearer edge of the character just crossed. With prefix
						// widths 10 and 18, x=12 is below the midpoint 14, so the caret goes
						// before that character (position 1).
						if(point.X <= ((size2.Width + size1.Width) / 2.0))
							result--;
						// once point.X <= size1.Width, loop breaks
						break;
					}
					else
						size2 = size1;
					result++;
				}
				if(result > lenText)
					result = lenText;
			}
			return result;
		} // GetPosFromPoint

		///  Draws the node's text or a rectangle of node's size, if text is empty
		///  Depending on whether the node's text is empty, draws the node's text on the
		///  canvas or the rectangle of node's size. The rectangle only serves to show
		///  an empty text node.
		/// \param   canvas   the canvas to draw itself upon
		/// \param   tl    the current image top left corner
		public override void Draw(Canvas canvas, Point tl) {
			// Computed before the hidden check so the figures branch below gets the same
			// placement.
			Point drawingPoint = new Point(tl.X + Left, tl.Y + Top);

			if(isHidden())
				return;

			double h = 0;
			// When CanDraw refuses, the node's figures are drawn instead of its text.
			if(!CanDraw(MeasureSubstring(-1), ref h)) {
				Figures.Draw(canvas, drawingPoint);
				return;
			}

			if(string.IsNullOrEmpty(text)) { // The text is empty
				// Sets transparent rectangle
				var rect = new Rectangle();
				// The placeholder has no fill or stroke set here; it only reserves the node's size
				// in the canvas.
				rect.Margin = new Thickness(drawingPoint.X, drawingPoint.Y, 0, 0);
				rect.Width = this.Width;
				rect.Height = this.Height;

                canvas.Children.Add(rect);
			}
			else {
				// Draws text
				var textBlock = new TextBlock();
				textBlock.Text = this.text;
				textBlock.FontFamily = this.fontFamily;
				textBlock.FontSize = this.fontSize;
				// Origin offsets the text inside the node's own box.
				textBlock.Margin = new Thickness(drawingPoint.X + Origin.X, drawingPoint.Y + Origin.Y, 0, 0);
				textBlock.FontStyle = this.fontStyle;
				textBlock.FontWeight = this.fontWeight;
				textBlock.Foreground = new SolidColorBrush(this.textColor);

                canvas.Children.Add(textBlock);
			}
		}

		///  Determines how to draw this
		///  Depending on some conditions sets height parameter and returns true.
		///  Returns false if no any condition verifies.
		///  Only one condition is used here to find out if this text node is
		///  the number constituent of n-ary a stretchy operator. In this case units is
		///  not drawn as the stretchy operator will draw it itself. Height of the
		///  slack bar of stretchy operator is written to height parameter.
		/// \param   sz   the width and the height of the substring (takes it away
		///               as a parametr any time CanDraw is called)
		/// \param   height    the height of the slack bar
		private bool CanDraw(Size sz, ref double height) {
			if(isCanNotDrawText()) {
				height = sz.Height;
				return false;
			}

			// The parent type is checked by its name string before the cast below, so the cast
			// only runs on a parent of that type.
			if(isStretchy() && Figures.GetGraphPrimNumber() > 0
				&& this.ParentNode != null && this.ParentNode.GetType().Name == TypeLine) {
				// Height comes from the parent line's tallest non-stretchy item, not from this
				// text.
				height = ((LineNode)this.ParentNode).GetMaxCYNotStretchy();
				return false;
			}
			return true;
		} // CanDraw

		///  Recalculates the node's size after changes made in it by some other component
		/// \param   recalc   the flag detecting whether the parent node must be recalculated
		public override void RecalculateSize(bool recalc) {
			Size size = MeasureSubstring(-1);
			this.Width = size.Width + this.LeftIndent + this.RightIndent;
			this.Height = size.Height + this.TopIndent + this.BottomIndent;
			if(this.ParentNode != null) {
				// With recalc true the same flag goes up, so every ancestor is resized in turn.
				if(recalc)
					this.ParentNode.RecalculateSize(recalc);
			}
		}

		///  The function recalculates node's size
		///  The function recalculates node's size
		public override void RecalculateSizeFull() {
			// Passes false, so parents keep their current size.
			RecalculateSize(false);
		}
	}
}
