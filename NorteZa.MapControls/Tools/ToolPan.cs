using System.Drawing;
using System.Windows.Forms;
using NorteZa.Geometry;

namespace NorteZa.MapControls.Tools
{
	/// <summary>
	/// Drags the map: the shown image follows the pointer and the view moves on release.
	/// </summary>
	public class ToolPan : ToolClass
	{
		private System.Drawing.Point _Start;
		private bool _Dragging = false;

		protected override void OnMouseDown(object sender, MouseEventArgs e)
		{
			_Start = new System.Drawing.Point(e.X, e.Y);
			_Dragging = true;
		}

		protected override void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (!_Dragging || Map.MapImage == null) return;
			using (Graphics g = Map.picMap.CreateGraphics())
			{
				g.Clear(Map.picMap.BackColor);
				g.DrawImage(Map.MapImage, e.X - _Start.X, e.Y - _Start.Y);
			}
		}

		protected override void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (!_Dragging) return;
			_Dragging = false;
			// A plain click leaves the view and its history alone.
			if (e.X == _Start.X && e.Y == _Start.Y) return;
			IPoint pt1 = Map.PointToMapPoint(_Start.X, _Start.Y);
			IPoint pt2 = Map.PointToMapPoint(e.X, e.Y);
			IPoint pt = Map.Map.CenterAt;
			pt.X -= pt2.X - pt1.X;
			pt.Y -= pt2.Y - pt1.Y;
			Map.Map.CenterAt = pt;
			Map.MapRefresh();
		}
	}
}
