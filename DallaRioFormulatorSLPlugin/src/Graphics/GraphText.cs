/*
 * Holds one text figure's string, position, color and font settings, and draws it by adding a
 * TextBlock to a canvas at the figure's origin shifted by an offset the caller gives.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace DallaRio.Formulator.SLPlugin.Graphics
{
	/// <summary>
	/// maintains the attributes of a text figure
	/// </summary>
	public class GraphText:GraphFigure
	{
		Color textColor;
		Point origin;
		string text;
		double fontSize;
		FontFamily fontFamily;
		FontWeight fontWeight;
		FontStyle fontStyle;

		public GraphText()
		{
			// A default Color has every channel at zero, alpha included, so the text is
			// transparent until TextColor is set.
			textColor = new Color();
			origin = new Point();
			text = "";
			fontSize = 0;
			fontFamily = new FontFamily("Times New Roman");
			fontStyle = FontStyles.Normal;
			fontWeight = FontWeights.Normal;
		}

		// getter/setter functions
		public Color TextColor
		{
			get { return textColor; }
			set { textColor = value; }
		}

		public Point Origin
		{
			get { return origin; }
			set { origin = value; }
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public double FontSize
		{
			get { return fontSize; }
			set { fontSize = value; }
		}

		public FontFamily FontFamily
		{
			get { return fontFamily; }
			set { fontFamily = value; }
		}

		public FontWeight FontWeight
		{
			get { return fontWeight; }
			set { fontWeight = value; }
		}

		public FontStyle FontStyle
		{
			get { return fontStyle; }
			set { fontStyle = value; }
		}

		/// <summary>
		/// Each call adds a new TextBlock and removes nothing, so drawing twice on one canvas
		/// leaves two copies.
		/// </summary>
		public override void Draw(Canvas canvas, Point tl)
		{
			TextBlock t = new TextBlock();
			t.Text = text;
			t.FontFamily = fontFamily;
			t.FontSize = fontSize;
			// Position comes from the left and top margin, so origin (5,10) with tl (100,20) puts
			// the text at (105,30).
			t.Margin = new Thickness(origin.X + tl.X, origin.Y + tl.Y, 0, 0);
			t.FontStyle = fontStyle;
			t.FontWeight = fontWeight;
			t.Foreground = new SolidColorBrush(textColor);
			canvas.Children.Add(t);
		}
	}
}
