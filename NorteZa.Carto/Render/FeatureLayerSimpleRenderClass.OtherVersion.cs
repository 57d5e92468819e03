/*
 * Simple render for a feature layer, with one set of styles and no grouping field. Each style
 * property returns a new point, polyline or polygon style bound to this render with a null group
 * value, as the group render does for its defaults.
 */
namespace NorteZa.Carto.Render
{
    using NorteZa.Carto;
    using NorteZa.Style;

    public class FeatureLayerSimpleRenderClass : FeatureLayerRenderClass, IFeatureLayerSimpleRender, IFeatureLayerRender
    {
        #region 构造函数
        internal FeatureLayerSimpleRenderClass(IFeatureLayer Layer)
        {
            _Layer = Layer;
            _FieldName = "";
        }
        #endregion

        #region 接口部分

        #region IFeatureLayerSimpleRender 成员

        IPointStyle IFeatureLayerSimpleRender.PointStyle
        {
            get
            {
                return new PointStyleClass(this, null);
            }
        }

        IPolylineStyle IFeatureLayerSimpleRender.PolylineStyle
        {
            get
            {
                return new PolylineStyleClass(this, null);
            }
        }

        IPolygonStyle IFeatureLayerSimpleRender.PolygonStyle
        {
            get
            {
                return new PolygonStyleClass(this, null);
            }
        }

        #endregion

        #endregion
    }
}
