/*
 * Exposes a feature layer's render type and the switch between simple and grouped rendering as
 * IFeatureLayerRender members, all carried out through VC calls. Each operation first runs
 * VCToNetUpgrade.ActivateMap on the layer's map, then ActivateLayer on the layer, and only then
 * makes its VC call. FeatureLayerGroupRenderClass adds the field name used for grouping. It hands
 * itself, together with a group value, to each point, polyline or polygon style object it creates.
 */
using System;
using System.Text;

namespace NorteZa.Carto.Render
{
    /// <summary>
    /// 图层的渲染方式
    /// </summary>
    public class FeatureLayerRenderClass : IFeatureLayerRender
    {
        /// <summary>
        /// In the code shown, only the FeatureLayerGroupRenderClass constructor assigns this. Every
        /// member reads _Layer.Map or _Layer.Class from it.
        /// </summary>
        protected internal IFeatureLayer  _Layer;
        /// <summary>
        /// Written by ToGroupRender and by the group constructor, and read back through
        /// IFeatureLayerGroupRender.FieldName.
        /// </summary>
        protected internal string _FieldName;

        #region IFeatureLayerRender 成员

        IFeatureLayer IFeatureLayerRender.Layer
        {
            get { return _Layer; }
        }

        /// <summary>
        /// Takes the zero-based field index that ToGroupRender has already resolved, and returns
        /// whatever VC.SetFeatureLayerGroupRender reports.
        /// </summary>
        private bool _ToGroupRender(int FieldIndex)
        {
            VCToNetUpgrade.ActivateMap(_Layer.Map);
            VCToNetUpgrade.ActivateLayer(_Layer);
            return VC.SetFeatureLayerGroupRender(FieldIndex);
        }



        FeatureLayerRenderType IFeatureLayerRender.RenderType
        {
            get 
            {
                VCToNetUpgrade.ActivateMap(_Layer.Map);
                VCToNetUpgrade.ActivateLayer(_Layer);

                int Type = 0;
                // The raw code comes back through the ref argument. 0 maps to SimpleLayerRender
                // and 1 to GroupLayerRender. Any other code, or a false return, gives NullRender;
                // for example, Type set to 1 yields GroupLayerRender.
                if (VC.GetFeatureLayerRenderType(ref Type) == true)
                {
                    if (Type == 0)
                        return FeatureLayerRenderType.SimpleLayerRender;
                    else if (Type == 1)
                        return FeatureLayerRenderType.GroupLayerRender;
                    else
                        return FeatureLayerRenderType.NullRender;
                }
                else
                    return FeatureLayerRenderType.NullRender;
            }
        }

        bool IFeatureLayerRender.ToSimpleRender()
        {
            VCToNetUpgrade.ActivateMap(_Layer.Map);
            VCToNetUpgrade.ActivateLayer(_Layer);
            return VC.SetFeatureLayerSimpleRender();
        }

        bool IFeatureLayerRender.ToGroupRender(string FieldName)
        {
            // The name is stored before the lookup, so _FieldName holds it even when this method
            // returns false.
            _FieldName = FieldName;
            // Throws InvalidCastException if the layer's Class is not an IFeatureClass.
            IFeatureClass fc = (IFeatureClass)_Layer.Class;

            int FieldIndex = -1;
            for (int i = 0; i < fc.Fields.FieldCount; i++)
            {
                IField fd = fc.Fields.GetField(i);
                // The comparison is case-insensitive through ToUpper, and the first match wins.
                // For example, FieldName "name" against fields ID and NAME gives FieldIndex 1. A
                // null FieldName throws as soon as one field is checked.
                if (fd.Name.ToUpper() == FieldName.ToUpper())
                {
                    FieldIndex = i;
                    break;
                }
            }

            // With no match, FieldIndex stays -1 and false is returned without any VC call.
            if (FieldIndex < 0)
                return false;

            return _ToGroupRender(FieldIndex);
        }

        #endregion
    }

	/// <summary>
	/// 分组模式显示
	/// </summary>
    public class FeatureLayerGroupRenderClass : FeatureLayerRenderClass, IFeatureLayerGroupRender
    {
        /// <summary>
        /// The constructor is internal, so instances are created only inside this assembly, with
        /// the layer and the field to group by.
        /// </summary>
        internal FeatureLayerGroupRenderClass(IFeatureLayer Layer, string FieldName)
        {
            _Layer = Layer;
           _FieldName = FieldName;
        }

        #region IFeatureLayerGroupRender 成员

        string IFeatureLayerGroupRender.FieldName
        {
            get { return _FieldName; }
        }

        /// <summary>
        /// After the map and the layer are activated, the caller's StringBuilder goes straight to
        /// VC.AddNewStyleToGroupRender.
        /// </summary>
        void IFeatureLayerGroupRender.AddGroupValue(StringBuilder GroupValue)
        {
            VCToNetUpgrade.ActivateMap(_Layer.Map);
            VCToNetUpgrade.ActivateLayer(_Layer);
            
            VC.AddNewStyleToGroupRender(GroupValue);
        }

        /// <summary>
        /// Each read builds a new style object bound to this render. Its null group value is the
        /// one ActivateStyle treats as the group default.
        /// </summary>
        NorteZa.Style.IPointStyle IFeatureLayerGroupRender.DefaultPointStyle
        {
            get { return new PointStyleClass(this, null); }
        }

        NorteZa.Style.IPolylineStyle IFeatureLayerGroupRender.DefaultPolylineStyle
        {
            get { return new PolylineStyleClass(this, null); }
        }

        NorteZa.Style.IPolygonStyle IFeatureLayerGroupRender.DefaultPolygonStyle
        {
            get { return new PolygonStyleClass(this, null); }
        }

        /// <summary>
        /// The caller's GroupValue is passed through to the style object; ActivateStyle hands any
        /// non-null value to VC.SelectFeatureLayerGroupRenderStyle.
        /// </summary>
        NorteZa.Style.IPointStyle IFeatureLayerGroupRender.GetPointStyle(StringBuilder GroupValue)
        {
            return new PointStyleClass(this, GroupValue);
        }

        NorteZa.Style.IPolylineStyle IFeatureLayerGroupRender.GetPolylineStyle(StringBuilder GroupValue)
        {
            return new PolylineStyleClass(this, GroupValue);
        }

        NorteZa.Style.IPolygonStyle IFeatureLayerGroupRender.GetPolygonStyle(StringBuilder GroupValue)
        {
            return new PolygonStyleClass(this, GroupValue);
        }

        #endregion
    }
}
