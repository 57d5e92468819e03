/*
 * A simple render that exposes one point style, one polyline style and one polygon style.
 */
using NorteZa.Style;
using NorteZa.Geometry;

namespace NorteZa.Carto.Render
{
	public interface IFeatureLayerSimpleRender:IFeatureLayerRender
	{
		//属性
		//点型渲染
		IPointStyle PointStyle
		{
			get;
		}

		//线型渲染
		IPolylineStyle PolylineStyle
		{
			get;
		}

		//多边形渲染
		IPolygonStyle PolygonStyle
		{
			get;
		}
	}
}
