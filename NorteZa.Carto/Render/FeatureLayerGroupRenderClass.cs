/*
 * Group render for a feature layer, tied to the field chosen for grouping. AddGroupValue activates
 * the layer's map and the layer, then asks the engine to add a style for that value. The style
 * getters return new style objects bound to this render, passing a null group value for the
 * default styles and the given value otherwise.
 */
namespace NorteZa.Carto.Render
{
    using System.Text;

    using NorteZa.Carto;
    using NorteZa.Style;

    public class FeatureLayerGroupRenderClass : FeatureLayerRenderClass, IFeatureLayerGroupRender, IFeatureLayerRender
    {
        #region 构造函数
        /// <summary>
        /// Only stores the layer and field name; no engine call is made here.
        /// </summary>
        internal FeatureLayerGroupRenderClass(IFeatureLayer Layer,string FieldName)
        {
            _Layer = Layer;
            _FieldName = FieldName;
        }
        #endregion

        #region 接口部分

        #region IFeatureLayerGroupRender 成员

        string IFeatureLayerGroupRender.FieldName
        {
            get
            {
                return _FieldName;
            }
        }

        void IFeatureLayerGroupRender.AddGroupValue(StringBuilder GroupValue) 
        {
            VCToNetUpgrade.ActivateMap(_Layer.Map);
            VCToNetUpgrade.ActivateLayer(_Layer);
            VC.AddNewStyleToGroupRender(GroupValue);
        }

        IPointStyle IFeatureLayerGroupRender.DefaultPointStyle
        {
            // Each read returns a new style object; the null group value is what separates a
            // default style from a per-value one.
            get { return new PointStyleClass(this, null); }
        }

        IPolylineStyle IFeatureLayerGroupRender.DefaultPolylineStyle
        {
            get { return new PolylineStyleClass(this, null); }
        }

        IPolygonStyle IFeatureLayerGroupRender.DefaultPolygonStyle
        {
            get { return new PolygonStyleClass(this, null); }
        }

        IPointStyle IFeatureLayerGroupRender.GetPointStyle(StringBuilder GroupValue)
        {
            return new PointStyleClass(this, GroupValue);
        }

        IPolylineStyle IFeatureLayerGroupRender.GetPolylineStyle(StringBuilder GroupValue)
        {
            return new PolylineStyleClass(this, GroupValue);
        }

        IPolygonStyle IFeatureLayerGroupRender.GetPolygonStyle(StringBuilder GroupValue)
        {
            return new PolygonStyleClass(this, GroupValue);
        }

        #endregion

        #endregion
    }
}
