/*
 * A mutable holder for two untyped values, set together by the constructor and then read or
 * replaced one at a time.
 */
namespace Morphol.Miscellaneous
{
	/// <summary>
	/// Two values kept together.
	/// </summary>
	public class Pair
	{
		private object _first;
		private object _second;

		public Pair(object first, object second)
		{
			_first = first;
			_second = second;
		}

		public object First
		{
			get { return _first; }
			set { _first = value; }
		}

		public object Second
		{
			get { return _second; }
			set { _second = value; }
		}
	}
}
