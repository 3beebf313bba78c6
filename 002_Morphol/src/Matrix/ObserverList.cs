using System.Collections;

namespace Morphol.Matrix
{
	/// <summary>
	/// Observers of a computed matrix, handed to Project.UpdateData.
	/// </summary>
	public class ObserverList : ArrayList
	{
	}
}
