using System;
using System.Windows.Forms;

namespace NorteZa.MapControls.Tools
{
	/// <summary>
	/// Base of the map tools. OnCreate binds the map control; every handler does nothing until a
	/// subclass overrides it.
	/// </summary>
	public class ToolClass : ITool
	{
		protected MapControl Map;

		public void OnCreate(MapControl Map)
		{
			this.Map = Map;
		}

		void ITool.OnDoubleClick(object sender, EventArgs e) { OnDoubleClick(sender, e); }
		void ITool.OnMouseDown(object sender, MouseEventArgs e) { OnMouseDown(sender, e); }
		void ITool.OnMouseMove(object sender, MouseEventArgs e) { OnMouseMove(sender, e); }
		void ITool.OnMouseUp(object sender, MouseEventArgs e) { OnMouseUp(sender, e); }
		void ITool.OnToolUpdated(object sender, EventArgs e) { OnToolUpdated(sender, e); }

		protected virtual void OnDoubleClick(object sender, EventArgs e) { }
		protected virtual void OnMouseDown(object sender, MouseEventArgs e) { }
		protected virtual void OnMouseMove(object sender, MouseEventArgs e) { }
		protected virtual void OnMouseUp(object sender, MouseEventArgs e) { }
		protected virtual void OnToolUpdated(object sender, EventArgs e) { }
	}
}
