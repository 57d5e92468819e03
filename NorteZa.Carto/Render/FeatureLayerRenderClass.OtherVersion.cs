/*
 * Base render for a feature layer. It reports which kind of render the engine applies to the layer
 * and switches the layer between simple and group rendering. Every engine call first activates the
 * layer's map and then the layer, so _Layer must already belong to a map.
 */
namespace NorteZa.Carto.Render
{
    using NorteZa.Carto;
    /// <summary>
    /// 单要素图层渲染类
    /// </summary>
    public class FeatureLayerRenderClass : IFeatureLayerRender
    {
        #region 字段定义
        protected internal IFeatureLayer _Layer;
        protected internal string _FieldName;
        #endregion

        #region 接口部分

        #region IFeatureLayerRender 成员

        IFeatureLayer IFeatureLayerRender.Layer
        {
            get {return _Layer;}
        }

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
                int RenderType = 0;
                // If the engine call fails the result is NullRender; engine code 0 gives
                // SimpleLayerRender, 1 gives GroupLayerRender, and any other code gives
                // NullRender.
                if (VC.GetFeatureLayerRenderType(ref RenderType))
                {
                    if (RenderType == 0) return FeatureLayerRenderType.SimpleLayerRender;
                    if (RenderType == 1) return FeatureLayerRenderType.GroupLayerRender;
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
            // The name is stored before the lookup, so it changes even when no field matches and
            // false is returned.
            _FieldName = FieldName;
            IFeatureClass FClass = (IFeatureClass)_Layer.Class;
            int index = -1;
            // Names are compared after upper-casing both sides, e.g. "name" matches "NAME", and
            // the first match's position is the index the engine receives; Fields is read again on
            // every comparison.
            for (int i = 0; i < FClass.Fields.FieldCount; i++)
            {
                if (FClass.Fields.GetField(i).Name.ToUpper() == FieldName.ToUpper())
                {
                    index = i;
                    break;
                }
            }
            if (index < 0)
                return false;
            else
                return _ToGroupRender(index);
        }

        #endregion

        #endregion
    }
}
