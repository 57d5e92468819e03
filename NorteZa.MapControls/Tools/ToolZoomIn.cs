/*
 * Zooms to a rectangle that ToolTrack hands to Stop. The map is centred on the rectangle's middle,
 * and its scale is multiplied by the ratio of the rectangle's width to the current view width. An
 * optional minimum scale puts a floor under the result.
 */
using System.Windows.Forms;
using NorteZa.Carto;
using NorteZa.Geometry;

namespace NorteZa.MapControls.Tools
{
	/// <summary>
	/// Summary description for ToolZoomIn.
	/// </summary>
	public class ToolZoomIn : ToolTrack
	{
		/// <summary>
		/// Minimum map scale; 0 means no floor.
		/// </summary>
		private double _scale;
		public ToolZoomIn(double scale) : base()
		{
			this._scale = scale;
		}
		public ToolZoomIn() : base()
		{
			this._scale = 0;
		}
		protected override void  Stop(NorteZa.Geometry.IGeometry geo, int x, int y)
		{ 
			if (geo == null) return;
			IEnvelope Envelope = (IEnvelope)geo;
			// A zero-width envelope is ignored, which also keeps the rate from becoming 0.
			if (Envelope.MinX == Envelope.MaxX){return;}
      
			IPoint pt = new PointClass();
			pt.X = (Envelope.MaxX + Envelope.MinX) / 2;
			pt.Y = (Envelope.MaxY + Envelope.MinY) / 2;
			double rate = (Envelope.MaxX - Envelope.MinX) / (Map.Map.Envelope.MaxX - Map.Map.Envelope.MinX);
			
			// Example: view width 1000, rectangle width 250 and scale 10000 give rate 0.25 and
			// scale 2500; with _scale 5000 the floor raises it to 5000.
			double scale = Map.Map.MapScale * rate;
			if (this._scale > 0 && scale < this._scale)
			{
				scale = this._scale;
			}

			Map.Map.CenterAt = pt;
			Map.Map.MapScale = scale;

			Map.MapRefresh();
		} 
		
	}
}
