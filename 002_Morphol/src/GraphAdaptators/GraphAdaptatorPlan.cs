/*
 * Holds the display settings of plan views as static fields, so changing one, e.g. ShowGrid,
 * applies to every plan adaptator at once. Each flag defaults to true except UseCut.
 */
using System;
using System.Drawing;

namespace Morphol.GraphAdaptators
{
	/// <summary>
	/// Base of the adaptators shown in a FormGraphPlan.
	/// Its display settings are global: every plan and the report use them.
	/// </summary>
	public abstract class GraphAdaptatorPlan : GraphAdaptator
	{
		#region membre data
		protected static Font _font = new Font("Arial", 8);
		private static bool _highQuality = true;
		private static bool _showPlanBounds = true;
		private static bool _showGrid = true;
		private static bool _showLabelBorder = true;
		private static bool _showShadows = true;
		private static bool _useCut = false;
		private static bool _showLinks = true;
		#endregion

		public GraphAdaptatorPlan(Project project) : base(project)
		{}

		#region Properties
		/// <summary>
		/// Declared new, so it hides an inherited Font member; being static, it is reached through
		/// the class rather than through an instance.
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

		public static bool ShowPlanBounds
		{
			get { return _showPlanBounds; }
			set { _showPlanBounds = value; }
		}

		public static bool ShowGrid
		{
			get { return _showGrid; }
			set { _showGrid = value; }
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

		public static bool UseCut
		{
			get { return _useCut; }
			set { _useCut = value; }
		}

		public static bool ShowLinks
		{
			get { return _showLinks; }
			set { _showLinks = value; }
		}
		#endregion
	}
}
