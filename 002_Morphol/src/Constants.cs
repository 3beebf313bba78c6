using System;

namespace Morphol
{
    /// <summary>
    /// Identificateur d'objet à mettre à jour
    /// </summary>
    public enum UpdatableType
    {
        /// <summary>
        /// Zero is given explicitly for the one member, so it is also the default value of an unset
        /// field of this type.
        /// </summary>
        DialogUserList = 0,
    }

    public enum WndType
    {
        DialogProjectName = 0,
    }

    /// <summary>
    /// Interface de calcul pour tous les éléments (variables, hypothèses, opinions)
    /// </summary>
    public interface IComputed
    {
        void compute();
    }

    /// <summary>
    /// Interface spécifique pour abonné au sujet opinion
    /// </summary>
    public interface IObserver
    {
        void UpdateData();
    }
    
    /// <summary>
    /// Clipboard formats (Win32 values)
    /// </summary>
    public enum ClipboardFormat
    {
        /// <summary>
        /// This is the Win32 clipboard format number, so the value must not change.
        /// </summary>
        CF_ENHMETAFILE = 14,
    }

    /// <summary>
    /// Define type of feedback in a dialog box.
    /// </summary>
	public enum RepresentationType 
	{
		/// <summary>
		/// The values run from 0 to 2 in a fixed order.
		/// </summary>
		longRepresentation   = 0, 
		shortRepresentation  = 1, 
		numberRepresentation = 2, 
	}
}

namespace Morphol.Matrix
{
    public enum MatrixType
    {
        Default = 0,
        MatrixProximities = 1,
        MatrixIndicators = 2
    }
}
