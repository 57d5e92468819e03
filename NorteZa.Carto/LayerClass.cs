/*
 * Base type for map layers: it stores the type, name, caption, owning map and data class. Caption
 * and Class are plain fields. Visible and the two visible-scale limits are kept in the native
 * library: their setters update the field and then push the value, and the scale getters read the
 * value back from the native side. Every native call first activates _Map and then this layer.
 */
using System;
using NorteZa.Carto.Render;
namespace NorteZa.Carto
{
    public abstract class LayerClass : ILayer
    {
        protected internal LayerType _Type;
        protected internal string _Name = "";
        protected internal string _Caption = "";
        protected internal Map _Map;
        protected internal IClass _Class;
        protected internal bool _Visible = true;
        protected internal double _MaxVisibleScale;
        protected internal double _MinVisibleScale;
        protected LayerClass()
        {
        }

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
            get
            {
                return _Map;
            }
        }

        bool ILayer.Visible
        {
            get
            {
                return _Visible;
            }
            set
            {
                // The field is written before the native call, so the getter returns the new value
                // whatever the native call reports; the getter never reads the native state.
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
                // The field is reset to 0, so 0 is returned if the native call leaves the ref
                // argument unwritten; the cached field is overwritten on every read.
                _MaxVisibleScale = 0;
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.GetFeatureLayerMaxScale(ref _MaxVisibleScale);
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
                _MinVisibleScale = 0;
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.GetFeatureLayerMinScale(ref _MinVisibleScale);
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
    }
}
