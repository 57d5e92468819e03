using System;
using System.Drawing;
using System.Windows.Forms;
using NorteZa.Geometry;

namespace NorteZa.MapControls.Tools
{
	/// <summary>
	/// Drags a rubber band over the map and hands Stop the dragged box as an envelope in map
	/// coordinates, with the screen point where the drag ended.
	/// </summary>
	public abstract class ToolTrack : ToolClass
	{
		private System.Drawing.Point _Start;
		private bool _Tracking = false;

		protected override void OnMouseDown(object sender, MouseEventArgs e)
		{
			_Start = new System.Drawing.Point(e.X, e.Y);
			_Tracking = true;
		}

		protected override void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (!_Tracking) return;
			// The band is drawn over the shown map and wiped by the repaint before the next one.
			Map.picMap.Refresh();
			using (Graphics g = Map.picMap.CreateGraphics())
			{
				g.DrawRectangle(Pens.Red, Math.Min(_Start.X, e.X), Math.Min(_Start.Y, e.Y), Math.Abs(e.X - _Start.X), Math.Abs(e.Y - _Start.Y));
			}
		}

		protected override void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (!_Tracking) return;
			_Tracking = false;
			IPoint pt1 = Map.PointToMapPoint(_Start.X, _Start.Y);
			IPoint pt2 = Map.PointToMapPoint(e.X, e.Y);
			IEnvelope Envelope = new EnvelopeClass();
			Envelope.MinX = Math.Min(pt1.X, pt2.X);
			Envelope.MaxX = Math.Max(pt1.X, pt2.X);
			Envelope.MinY = Math.Min(pt1.Y, pt2.Y);
			Envelope.MaxY = Math.Max(pt1.Y, pt2.Y);
			Stop(Envelope, e.X, e.Y);
		}

		protected abstract void Stop(NorteZa.Geometry.IGeometry geo, int x, int y);
	}
}
