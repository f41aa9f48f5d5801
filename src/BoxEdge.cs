namespace Infragistics.WebUI.Design { 
	/// <summary>
	/// Specifies an edge of a box.
	/// </summary>
	public enum BoxEdge {

		/// <summary>
		/// Specifies the left edge of a box.
		/// </summary>
		Left,

		/// <summary>
		/// Specifies the top edge of a box.
		/// </summary>
		Top,

		/// <summary>
		/// Specifies the right edge of a box.
		/// </summary>
		Right,
		
		/// <summary>
		/// Specifies the bottom edge of a box.
		/// </summary>
		Bottom,

		/// <summary>
		/// Specifies all edges of a box.
		/// </summary>
		All
	}
}
