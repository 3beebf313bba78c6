using System.Collections;

namespace Morphol.Miscellaneous
{
	/// <summary>
	/// Sorting of lists in place.
	/// </summary>
	public class Sort
	{
		/// <summary>
		/// Returns a positive number when first must come after second.
		/// </summary>
		public delegate int ComparisonDelegate(object first, object second);

		private Sort()
		{
		}

		/// <summary>
		/// Equal items (comparison &lt;= 0) are never swapped, so their order is kept. Each pass
		/// moves the largest remaining item to index i.
		/// </summary>
		public static void BubbleSort(IList list, ComparisonDelegate comparison)
		{
			for (int i = list.Count - 1; i > 0; i--)
				for (int j = 0; j < i; j++)
					if (comparison(list[j], list[j + 1]) > 0)
					{
						object tmp = list[j];
						list[j] = list[j + 1];
						list[j + 1] = tmp;
					}
		}
	}
}
