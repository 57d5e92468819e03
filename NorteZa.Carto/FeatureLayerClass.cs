/*
 * Exposes a feature class as a map layer whose drawing and labelling settings live in the engine.
 * Most properties first activate the layer's map and the layer, then read or write the setting
 * through an engine call. LableFieldIndex, MaxLabelVisibleScale and MinLabelVisibleScale read back
 * cached fields that their setters keep. The other label settings read the engine directly. The
 * constructor links the class back to this layer, and the class's features use that link to
 * activate the layer.
 */
using System.Drawing;
using NorteZa.Geometry;
using NorteZa.Carto.Render;
using NorteZa.Carto;
using NorteZa.CoordinateSystem;

namespace NorteZa.Carto
{
    public class FeatureLayerClass : LayerClass, IFeatureLayer
    {
        #region 变量
        /// <summary>
        /// Cached label settings; each setter updates its field before pushing the value to the
        /// engine.
        /// </summary>
        protected internal int _LableFieldIndex;
        protected internal double _MaxLabelVisibleScale;
        protected internal double _MinLabelVisibleScale;
        protected internal int _LabelFontSize;
        protected internal bool _FeatureLayerAuto;
        protected internal bool _FeatureLayerIsAllowSameLabel;
        protected internal ICoordinateSystem _CoordinateSystem;
        #endregion

        public FeatureLayerClass(IFeatureClass Class)
        {
            ClassClass TClass = (ClassClass)Class;
            // Back-reference used by FeatureClass and FeatureCursorClass to activate this layer
            // before their engine calls.
            TClass.layer = this;
            _Class = TClass;
            _Name = TClass._Name;
            // Caption starts out equal to the class name.
            _Caption = TClass._Name;
            _Type = LayerType.FeatureLayer;
            // -1 means no label field. 0 is the starting value for both label scale limits.
            _LableFieldIndex = -1;
            _MaxLabelVisibleScale = 0;
            _MinLabelVisibleScale = 0;
        }
        #region IFeatureLayer 成员

        GeometryType IFeatureLayer.GeometryType
        {
            get 
            {
                return ((IFeatureClass)this._Class).GeometryType;
            }
        }

        /// <summary>
        /// Builds a new render wrapper on every read, chosen by the engine's render type for this
        /// layer. Type 0 is simple. Type 1 is grouped by the field at the engine's group field
        /// index. Any other type gives null.
        /// </summary>
        IFeatureLayerRender IFeatureLayer.Render
        {
            get 
            {
                //首先激活该图层的要素类，然后再判断渲染方式
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                int renderType = 0;
                VC.GetFeatureLayerRenderType(ref renderType);
                switch (renderType)
                {
                    case 0://单一值
                        {
                            return new FeatureLayerSimpleRenderClass(this);
                        }
                    case 1://分类值
                        {
                            int nGroupField = 0;
                            VC.GetFeatureLayerGroupRenderField(ref nGroupField);
                            return new FeatureLayerGroupRenderClass(this,
                                ((IFeatureClass)this._Class).Fields.GetField(nGroupField).Name);
                        }
                    default:
                        {
                            return null;
                        }
                }
            }
        }

        int IFeatureLayer.LableFieldIndex
        {
            get
            {
                // Returns the last value set here, or -1; the engine is not queried.
                return _LableFieldIndex;
            }
            set
            {
                _LableFieldIndex = value;
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.SetFeatureLayerLabelIndex(_LableFieldIndex);
            }
        }

        double IFeatureLayer.MaxLabelVisibleScale
        {
            get
            {
                // Returns the cached value and never reads the engine, so a setting changed
                // elsewhere in the engine is not seen.
                return _MaxLabelVisibleScale;
            }
            set
            {
                _MaxLabelVisibleScale = value;
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.SetFeatureLayerLabelMaxScale(value);
            }
        }

        double IFeatureLayer.MinLabelVisibleScale
        {
            get
            {
                return _MinLabelVisibleScale;
            }
            set
            {
                _MinLabelVisibleScale = value;
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.SetFeatureLayerLabelMinScale(value);
            }
        }

        bool IFeatureLayer.SplitLabel
        {
            get
            {
                bool bSplitLabel = false;
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.GetFeatureLayerSingleLabel(ref bSplitLabel);
                return bSplitLabel;
            }
            set
            {
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.SetFeatureLayerSingleLabel(value);
            }
        }

        int IFeatureLayer.LabelFontSize
        {
            get
            {
                // The getter reads the engine and ignores _LabelFontSize. If the engine call
                // leaves it unchanged, -1 comes back.
                int LabelFontSize = -1;
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.GetFeatureLayerLabelFontSize(ref LabelFontSize);
                return LabelFontSize;
            }
            set
            {
                _LabelFontSize = value;
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.SetFeatureLayerLabelFontSize(_LabelFontSize);
            }
        }

        bool IFeatureLayer.FeatureLayerAuto
        {
            get
            {
                bool FeatureLayerAuto = false;
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.GetFeatureLayerAuto(ref FeatureLayerAuto);
                return FeatureLayerAuto;
            }
            set
            {
                // The cached _FeatureLayerAuto is only written; the getter reads the engine.
                _FeatureLayerAuto = value;
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.SetFeatureLayerAuto(_FeatureLayerAuto);
            }
        }

        bool IFeatureLayer.FeatureLayerIsAllowSameLabel
        {
            get
            {
                bool FeatureLayerIsAllowSameLabel = false;
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.GetFeatureLayerIsAllowSameLabel(ref FeatureLayerIsAllowSameLabel);
                return FeatureLayerIsAllowSameLabel;
            }
            set
            {
                _FeatureLayerIsAllowSameLabel = value;
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.SetFeatureLayerIsAllowSameLabel(_FeatureLayerIsAllowSameLabel);
            }
        }

        LabelArrangementType IFeatureLayer.LabelArrangementType
        {
            get
            {
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                int labelType = 0;
                VC.GetFeatureLayerLabelArrangementType(ref labelType);
                // The engine's integer is cast straight to the enum, so it must match the enum's
                // numbering.
                return (LabelArrangementType)labelType;
            }
            set
            {
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.SetFeatureLayerLabelArrangementType((int)value);
            }
        }

        int IFeatureLayer.LabelLevel
        {
            get
            {
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                int labelLevel = 0;
                VC.GetFeatureLayerLabelLevel(ref labelLevel);
                return labelLevel;
            }
            set
            {
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                VC.SetFeatureLayerLabelLevel(value);
            }
        }

        /// <summary>
        /// Unlike the label members, these symbol members activate neither map nor layer, so they
        /// act on whatever the engine currently holds.
        /// </summary>
        int IFeatureLayer.GetFeatureStyleLineStyleSymbolCount
        {
            get
            {
                int Count = -1;
                VC.GetFeatureStyleLineStyleSymbolCount(ref Count);
                return Count;
            }
        }

        void IFeatureLayer.SetFeatureStyleLineStyleSymbolWidth(int nSymbol, int width)
        {
            VC.SetFeatureStyleLineStyleSymbolWidth(nSymbol, width);
        }

        int IFeatureLayer.GetFeatureStyleLineStyleSymbolWidth(int nSymbol)
        {
            int width = -1;
            VC.GetFeatureStyleLineStyleSymbolWidth(nSymbol, ref width);
            return width;
        }

        void IFeatureLayer.SetFeatureStyleLineStyleSymbolColor(int nSymbol, System.Drawing.Color color)
        {
            // The color crosses to the engine as a 32-bit ARGB integer and comes back through
            // Color.FromArgb.
            VC.SetFeatureStyleLineStyleSymbolColor(nSymbol, color.ToArgb());
        }

        System.Drawing.Color IFeatureLayer.GetFeatureStyleLineStyleSymbolColor(int nSymbol)
        {
            int color = 0;
            VC.GetFeatureStyleLineStyleSymbolColor(nSymbol, ref color);
            return Color.FromArgb(color);
        }

        ICoordinateSystem IFeatureLayer.CoordinateSystem
        {
            get
            {
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);
                // A handle of 0 means none. With no coordinate system, null is returned even if a
                // projection handle exists.
                int pHandle = VC.GetFeatureLayerCoordinateSystem();
                int pro = VC.GetFeatureLayerProjection();

                ICoordinateSystem temp = null;
                if (pHandle != 0)
                {
                    temp = new CoordinateSystemClass(pHandle);
                }

                IProjection pp = null;
                if (pro != 0)
                {
                    // Every non-zero projection handle is wrapped as a Gauss projection and
                    // attached to the coordinate system.
                    pp = new Projection_GaussClass(pro);
                    if (temp != null)
                    {
                        temp.Pro = pp;
                    }
                }
                return temp;
            }
            set
            {
                VCToNetUpgrade.ActivateMap(_Map);
                VCToNetUpgrade.ActivateLayer(this);

                // Null clears both handles to 0.
                if (value == null)
                {
                    VC.SetFeatureLayerCoordinateSystem(0);
                    VC.SetFeatureLayerProjection(0);
                }
                else
                {
                    // The projection is set before the coordinate system. A value without a
                    // projection leaves the engine's current projection as it was.
                    if (value.Pro != null)
                    {
                        VC.SetFeatureLayerProjection(value.Pro.Handle);
                    }
                    VC.SetFeatureLayerCoordinateSystem(value.Handle);
                }
            }
        }
        #endregion
    }
}
