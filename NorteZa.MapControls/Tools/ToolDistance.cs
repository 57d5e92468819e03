/*
 * Measures a running distance along clicked points. The first click stores the start point. Each
 * later click draws a red segment from the previous point, converts both ends to map coordinates,
 * adds their map distance to the total, rounds it to two decimals, and writes it with an "m"
 * suffix at the click.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using NorteZa.Carto;
using NorteZa.Geometry;
namespace NorteZa.MapControls.Tools
{
	public class ToolDistance: ToolClass
	{
		private System.Drawing.Point pt1 = new System.Drawing.Point() ;
		private System.Drawing.Point pt2 = new System.Drawing.Point();
		private double  Distance;
		protected override void OnMouseDown(object sender , MouseEventArgs e)
		{ 
			Map map = this.Map.Map;
			
			// (0,0) marks an unset point, so a click exactly at pixel (0,0) counts as unset.
			if (pt1.X == 0 && pt1.Y == 0)
			{
				pt1.X = e.X; pt1.Y = e.Y ;	 
				return;
			}
      
			if (pt2.X == 0 && pt2.Y == 0)
			{
				pt2.X = e.X; pt2.Y = e.Y ;	
			}
			else
			{ 
				pt1.X = pt2.X;
				pt1.Y = pt2.Y;
				pt2.X = e.X;
				pt2.Y = e.Y;	 
			} 
			using (Pen pen = new Pen(Color.Red))
				Map.DrawLine(pen, pt1,pt2);
			Distance += map.Distance(Map.PointToMapPoint(pt1.X,pt1.Y),Map.PointToMapPoint(pt2.X,pt2.Y));
			Distance = System.Math.Round(Distance,2);
			using (Brush Br = new SolidBrush(Color.Blue))
			using (Font font = new System.Drawing.Font("Arial",10))
				Map.DrawString(Distance.ToString()+"m",font ,Br,e.X, e.Y);
		}   
	}
}
