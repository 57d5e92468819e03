/*
 * Abstract base for layers that keeps the name, caption, visibility, scale limits, owning map and
 * data class, and exposes them through ILayer. Caption and Class only change the field. Visible,
 * MaxVisibleScale and MinVisibleScale also push the value to the engine after activating the
 * layer's map and this layer. Getters return the stored fields and never ask the engine.
 */
namespace NorteZa.Carto
{
    public abstract class LayerClass : ILayer
    {
        #region "字段定义"
        protected internal LayerType _Type;
        protected internal string _Name = "";
        protected internal string _Caption = "";
        protected internal bool _Visible = true;
        /// <summary>
        /// Set by Map.AddLayer for feature layers; the engine-backed setters below activate this
        /// map, so they rely on it being set.
        /// </summary>
        protected internal Map _Map;
        protected internal IClass _Class;
        /// <summary>
        /// Both limits start at 0 and reach the engine only through their setters; getters return
        /// the last value stored here rather than reading it back.
        /// </summary>
        protected internal double _MaxVisibleScale;
        protected internal double _MinVisibleScale;
        #endregion

        #region 接口部分

        #region ILayer 成员

        LayerType ILayer.Type
        {
            get { return _Type; }
        }

        string ILayer.Name
        {
            get { return _Name; }
        }

        string ILayer.Caption
        {
            get
            {
                return _Caption;
            }
            set
            {
                _Caption = value;
            }
        }

        Map ILayer.Map
        {
            get { return _Map; }
        }

        bool ILayer.Visible
        {
            get
            {
                return _Visible;
            }
            set
            {
                // The field is written first, then the map and this layer are activated so the
                // engine call, which takes no layer argument, reaches this layer.
                _Visible = value;
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.SetFeatureLayerVisible(value);
            }
        }

        double ILayer.MaxVisibleScale
        {
            get
            {
                return _MaxVisibleScale;
                }
            set
            {
                _MaxVisibleScale = value;
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.SetFeatureLayerMaxScale(value);
            }
        }

        double ILayer.MinVisibleScale
        {
            get
            {
                return _MinVisibleScale;
            }
            set
            {
                _MinVisibleScale = value;
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.SetFeatureLayerMinScale(value);
            }
        }

        IClass ILayer.Class
        {
            get
            {
                return _Class;
            }
            set
            {
                _Class = value;
            }
        }

        #endregion

        #endregion
    }
}
