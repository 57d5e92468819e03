/*
 * A render that groups features by the values of FieldName. Group values are added one at a time,
 * each group has its own point, polyline and polygon style, and default styles are also exposed.
 */
using System.Text;
using NorteZa.Style;
using NorteZa.Geometry;
namespace NorteZa.Carto.Render
{
	public interface IFeatureLayerGroupRender:IFeatureLayerRender
	{
		string FieldName
		{
			get;
		}
		void AddGroupValue(StringBuilder GroupValue);
		IPointStyle DefaultPointStyle
		{
			get;
		}
		IPolylineStyle DefaultPolylineStyle
		{
			get;
		}
		IPolygonStyle DefaultPolygonStyle
		{
			get;
		}
		IPointStyle GetPointStyle(StringBuilder GroupValue);

		IPolylineStyle GetPolylineStyle(StringBuilder GroupValue);

		IPolygonStyle GetPolygonStyle(StringBuilder GroupValue);
	}
}
