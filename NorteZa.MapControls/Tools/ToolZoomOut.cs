using NorteZa.Carto;
using NorteZa.Geometry;

namespace NorteZa.MapControls.Tools
{
	/// <summary>
	/// The inverse of ToolZoomIn: the current view shrinks into the dragged box.
	/// </summary>
	public class ToolZoomOut : ToolTrack
	{
		protected override void Stop(NorteZa.Geometry.IGeometry geo, int x, int y)
		{
			if (geo == null) return;
			IEnvelope Envelope = (IEnvelope)geo;
			// A zero-width box, such as a plain click, is ignored, as ToolZoomIn does.
			if (Envelope.MinX == Envelope.MaxX){return;}

			// A box 250 wide in a view 1000 wide gives rate 4, so scale 5000 becomes 20000.
			double rate = (Map.Map.Envelope.MaxX - Map.Map.Envelope.MinX) / (Envelope.MaxX - Envelope.MinX);

			double scale = Map.Map.MapScale * rate;

			Map.Map.CenterAt = Envelope.CenterAt;
			Map.Map.MapScale = scale;

			Map.MapRefresh();
		}
	}
}
