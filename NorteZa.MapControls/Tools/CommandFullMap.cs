/*
 * Zooms the map out to its full extent by replacing the visible envelope with the full envelope,
 * then redraws.
 */
using System.Windows.Forms;
using NorteZa.Carto;
using NorteZa.Geometry;

namespace NorteZa.MapControls.Tools
{
	/// <summary>
	/// Summary description for CommandFullMap.
	/// </summary>
	public class CommandFullMap : CommandClass
	{
		protected internal override void OnClick()
		{
			Map map = this.Map.Map; 

			map.Envelope = map.FullEnvelope;     

			Map.MapRefresh();
		}

	}
}
