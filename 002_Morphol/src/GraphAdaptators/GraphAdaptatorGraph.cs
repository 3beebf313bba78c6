using System;
using System.Drawing;

namespace Morphol.GraphAdaptators
{
	/// <summary>
	/// Base of the adaptators shown in a FormGraphNonOrientedLayout.
	/// Its display settings are global; the percentage of arcs shown and the caption belong to each graph.
	/// </summary>
	public abstract class GraphAdaptatorGraph : GraphAdaptator
	{
		#region membre data
		/// <summary>
		/// Static, like every setting below, so a change applies to every graph adaptator at once.
		/// </summary>
		protected static Font _font = new Font("Arial", 8);
		private static bool _highQuality = true;
		private static bool _showArcValue = true;
		private static bool _showLabelBorder = true;
		private static bool _showShadows = true;

		protected float _percent = 0.5F;
		/// <summary>
		/// Empty rather than null until a subclass fills it, so callers can always enumerate it.
		/// </summary>
		protected string[] _caption = new string[0];
		#endregion

		public GraphAdaptatorGraph(Project project) : base(project)
		{}

		#region Properties
		/// <summary>
		/// Hides the inherited Font with a static one; code holding a GraphAdaptator reference
		/// reaches the base member instead.
		/// </summary>
		public static new Font Font
		{
			get { return _font; }
			set { _font = value; }
		}

		public static bool HighQuality
		{
			get { return _highQuality; }
			set { _highQuality = value; }
		}

		public static bool ShowArcValue
		{
			get { return _showArcValue; }
			set { _showArcValue = value; }
		}

		public static bool ShowLabelBorder
		{
			get { return _showLabelBorder; }
			set { _showLabelBorder = value; }
		}

		public static bool ShowShadows
		{
			get { return _showShadows; }
			set { _showShadows = value; }
		}

		/// <summary>
		/// Part of the arcs shown [0.0-1.0]
		/// </summary>
		public float Percent
		{
			get { return _percent; }
			set { _percent = value; }
		}

		/// <summary>
		/// Legend of the arcs, one line per pen
		/// </summary>
		public string[] Caption
		{
			// Returns the array itself, so changing an entry changes the caption of this graph.
			get { return _caption; }
		}
		#endregion
	}
}
