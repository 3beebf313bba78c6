using System;
using Morphol.ElementLists;

namespace Morphol.Matrix
{
	/// <summary>
	/// Summary description for MatrixComputed.
	/// </summary>
	public abstract class MatrixComputed : MatrixDefault , IComputed , IObserver
	{
		private ObserverList _observerList;

		public abstract void compute ( );
		
		/// <summary>
		/// Uses the project-aware constructor because inspectObservers goes through _parent.
		/// </summary>
		public MatrixComputed( Project parent , int height , int width , MatrixType type ) : base ( parent, height, width , type )
		{
			_observerList = new ObserverList ( );
		}

		/// <summary>
		/// Pass over all observers and update their data
		/// </summary>
		public void inspectObservers ( )
		{
			// Delegates to the project, so _parent must be set.
			_parent.UpdateData ( _observerList );
		}

		/// <summary>
		/// Bind an observer to the current instance of matrix
		/// </summary>
		/// <param name="type"></param>
		public void AddObserver ( UpdatableType type ) 
		{
			_observerList.Add ( type );
		}

		/// <summary>
		/// Remove an observer 
		/// </summary>
		/// <param name="index"></param>
		public void RemoveObserver ( int index )
		{
			_observerList.RemoveAt ( index );
		}

		/// <summary>
		/// Update the composition of the matrix if an observed type changes
		/// </summary>
		public virtual void UpdateData ( )
		{
			// Recomputes first, so the observers notified on the next line see the new values.
			compute ( );
			inspectObservers ( );
		}
	}
}
