namespace NorteZa.MapControls
{
	/// <summary>
	/// Enums LanguageType.
	/// </summary>
	public enum LanguageType
	{
		/// <summary>
		/// Chinese.
		/// </summary>
		Chinese,
		/// <summary>
		/// English.
		/// </summary>
		English
	}
    
	/// <summary>
	/// Enums TrackGeometryType.
	/// </summary>
	public enum TrackGeometryType 
	{
		/// <summary>
		/// Envelope.
		/// </summary>
		Envelope,
		/// <summary>
		/// Point.
		/// </summary>
		Point,
		/// <summary>
		/// MultiPoint.
		/// </summary>
		MultiPoint,
		/// <summary>
		/// Polyline.
		/// </summary>
		Polyline,
		/// <summary>
		/// Polygon.
		/// </summary>
		Polygon
	}
}
