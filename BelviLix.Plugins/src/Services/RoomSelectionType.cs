namespace BelviLix.Plugins.Services
{
	/// <summary>
	/// Class representing room selection type.
	/// </summary>
	public enum RoomSelectionType
	{

		/// <summary>
		/// Selection type is currently undefined.
		/// </summary>
		NotDefined = 0x00000000,

		/// <summary>
		/// Area is defined by drawing a rectangle.
		/// </summary>
		DrawRectangularArea = 0x00000001,

		/// <summary>
		/// Area is defined by drawing a polygon.
		/// </summary>
		DrawPolygonArea = 0x00000002,

		/// <summary>
		/// A Mechanical Space is selected.
		/// </summary>
		MEPSpaceSelection = 0x00000003,

		/// <summary>
		/// A Mechanical Space is currently under mouse cursor.
		/// </summary>
		MEPSpacePreSelection = 0x00000004,

		/// <summary>
		/// Area drawing has been cancelled by user.
		/// </summary>
		Cancelled = 0x00000005
	}

	/// <summary>
	/// Class for defining that which room shapes are accepted.
	/// </summary>
	public enum SupportedRoomShapes
	{

		/// <summary>
		/// None
		/// </summary>
		RectangleOnly = 0x00000001,

		/// <summary>
		/// Rectangle, All lines
		/// </summary>
		AllLines = 0x00000002,

		/// <summary>
		/// Rectangle, Lines and Arcs
		/// </summary>
		AllLinesAndArcs = 0x00000003
	}
}
