using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NorteZa.Carto;
using NorteZa.Carto.Render;
using NorteZa.Geometry;
using NorteZa.MapControls;
using NorteZa.MapControls.Tools;

namespace MapControlsExample
{
	/// <summary>
	/// Hosts the NorteZa map controls on one form: a map opened on Collect's Map\ShenYang.xml, its
	/// layer tree, a toolbox of the library's tools and commands, and the style of the chosen layer.
	/// </summary>
	public class FrmExample : Form
	{
		private MapControl mapControl = new MapControl();
		private LayerControl layerControl = new LayerControl();
		private ToolboxControl toolbox = new ToolboxControl();
		private StyleControl styleControl = new StyleControl();

		public FrmExample()
		{
			Text = "NorteZa.MapControls example";
			ClientSize = new Size(800, 560);
			mapControl.Dock = DockStyle.Fill;
			layerControl.Dock = DockStyle.Left;
			styleControl.Dock = DockStyle.Right;
			toolbox.Dock = DockStyle.Top;
			// The first added docks last, so the map fills what the others leave.
			Controls.Add(mapControl);
			Controls.Add(layerControl);
			Controls.Add(styleControl);
			Controls.Add(toolbox);
			layerControl.LayerAfterSelect += new TreeViewEventHandler(LayerAfterSelect);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The map takes the control's size here, once the docking has laid it out.
			mapControl.Map = new Map("ShenYang");
			mapControl.FromKmd(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Map/ShenYang.xml"));
			mapControl.MapRefresh();
			layerControl.Map = mapControl;

			toolbox.Map = mapControl;
			toolbox.AddTool(new ToolZoomIn(), "Zoom in", Icon("+", false), Icon("+", true));
			toolbox.AddTool(new ToolZoomOut(), "Zoom out", Icon("-", false), Icon("-", true));
			toolbox.AddTool(new ToolPan(), "Pan", Icon("Pan", false), Icon("Pan", true));
			toolbox.AddTool(new ToolDistance(), "Distance", Icon("Dis", false), Icon("Dis", true));
			toolbox.AddTool(new CommandAddLayer(), "Add layer", Icon("Add", false), Icon("Add", true));
			toolbox.AddTool(new CommandFullMap(), "Full map", Icon("Full", false), Icon("Full", true));
			toolbox.AddTool(new CommandBeforeView(), "Back", Icon("<", false), Icon("<", true));
			toolbox.AddTool(new CommandAfterView(), "Forward", Icon(">", false), Icon(">", true));
			toolbox.ShowTools();
		}

		private static Image Icon(string text, bool selected)
		{
			Bitmap bmp = new Bitmap(24, 24);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(selected ? Color.Orange : Color.White);
				g.DrawRectangle(Pens.Gray, 0, 0, 23, 23);
				g.DrawString(text, new Font("Arial", 7), Brushes.Black, 1, 6);
			}
			return bmp;
		}

		private void LayerAfterSelect(object sender, TreeViewEventArgs e)
		{
			IFeatureLayer lyr = layerControl.GetLayer() as IFeatureLayer;
			if (lyr == null) return;
			IFeatureLayerSimpleRender render = (IFeatureLayerSimpleRender)lyr.Render;
			switch (lyr.GeometryType)
			{
				case GeometryType.Point:
					styleControl.LoadDefault(render.PointStyle);
					break;
				case GeometryType.Polyline:
					styleControl.LoadDefault(render.PolylineStyle);
					break;
				default:
					styleControl.LoadDefault(render.PolygonStyle);
					break;
			}
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new FrmExample());
		}
	}
}
