/*
 * A simple renderer for a feature layer that hands out point, polyline and polygon style objects
 * bound to itself.
 */
namespace NorteZa.Carto.Render
{
    public class FeatureLayerSimpleRenderClass : FeatureLayerRenderClass, IFeatureLayerSimpleRender
    {
        internal FeatureLayerSimpleRenderClass(IFeatureLayer Layer)
        {
            _Layer = Layer;
            _FieldName = "";
        }
        #region IFeatureLayerSimpleRender 成员

        NorteZa.Style.IPointStyle IFeatureLayerSimpleRender.PointStyle
        {
            get
            {
                // Each access builds a new style object tied to this renderer and passes null as
                // the second argument; nothing is cached.
                return new PointStyleClass(this, null);
            }
        }

        NorteZa.Style.IPolylineStyle IFeatureLayerSimpleRender.PolylineStyle
        {
            get { return new PolylineStyleClass(this, null); }
        }

        NorteZa.Style.IPolygonStyle IFeatureLayerSimpleRender.PolygonStyle
        {
            get { return new PolygonStyleClass(this, null); }
        }

        #endregion
    }
}
