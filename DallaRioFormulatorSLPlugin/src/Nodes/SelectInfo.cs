/*
 * Represents a selection as a begin and an end SelectNode; IsSelection reports a range when the
 * two ends differ, while the copy constructor and CopyTo pass each end to SelectNode's own
 * copying.
 */
using System.Collections.Generic;

namespace DallaRio.Formulator.SLPlugin.Nodes
{
	public class SelectInfo
	{
		private SelectNode sb;
		public SelectNode Begin { get { return sb; } set { sb = value; } }
		private SelectNode se;
		public SelectNode  End { get { return se; } set { se = value; } }
		public SelectInfo()
		{
			sb = new SelectNode();
			se = new SelectNode();
		}

		public SelectInfo(SelectInfo si)
		{
			sb = new SelectNode(si.sb);
			se = new SelectNode(si.se);
		}
		public bool IsSelection()
		{
			// Equal ends mean an empty selection, such as a plain caret position.
			return sb != se;
		}

		public void SetEmpty()
		{
			sb.SetEmpty();
			se.SetEmpty();
		}
		public void CopyTo(SelectInfo si)
		{
			sb.CopyTo(si.sb);
			se.CopyTo(si.se);
		}

		public static bool operator == (SelectInfo si1, SelectInfo si2)
		{
			if (object.ReferenceEquals(si1, si2))
				return true;
			// Casting to object avoids recursing into this operator.
			if ((object)si1 == null || (object)si2 == null)
				return false;
			return si1.sb == si2.sb && si1.se == si2.se;
		}
		public static bool operator != (SelectInfo si1, SelectInfo si2)
		{
			return !(si1 == si2);
		}
	}
}
