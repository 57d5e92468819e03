/*
 * Exposes the outline width, outline colour and fill colour of one feature-layer style through
 * IPolygonStyle by reading and writing the engine's current style. Each access passes the stored
 * render and group value to VCToNetUpgrade.ActivateStyle, so the native call that follows acts on
 * this style and not on whichever style was selected last. The class keeps no style values of its
 * own; every value is read from or written to the engine.
 */
using System;
using System.Text;
using NorteZa.Style;
using System.Drawing;
using NorteZa.Carto.Render;

namespace NorteZa.Carto
{
    /// <summary>
    /// Polygon style for one render or group value. Each member activates that style in the engine
    /// first.
    /// </summary>
    public class PolygonStyleClass : IPolygonStyle
    {
        /// <summary>
        /// Passed to ActivateStyle on every access to choose which style becomes current.
        /// </summary>
        protected internal IFeatureLayerRender _Render;
        protected internal StringBuilder _GroupValue;

        internal PolygonStyleClass(IFeatureLayerRender Render, StringBuilder GroupValue)
        {
            _Render = Render;
            _GroupValue = GroupValue;
        }
        #region IPolygonStyle 成员

        int IPolygonStyle.OutLineWidth
        {
            get
            {
                // If the style cannot be activated, getters return 0 or Black and setters change
                // nothing.
                if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
                {
                    // Starts at 0, so if the engine writes nothing the width reads as 0.
                    int width = 0;
                    // Outline width and colour use the engine's plain line style calls, not the
                    // line symbol calls that polyline styles use.
                    VC.GetFeatureStyleLineWidth(ref width);
                    return width;
                }
                return 0;
            }
            set
            {
                if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
                {
                    VC.SetFeatureStyleLineWidth(value);
                }
            }
        }

        Color IPolygonStyle.OutLineColor
        {
            get
            {
                if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
                {
                    // The engine writes the colour into this int, so if it writes nothing the
                    // result stays Black.
                    int color = Color.Black.ToArgb();
                    VC.GetFeatureStyleLineColor(ref color);
                    return Color.FromArgb(color);
                }
                return Color.Black;
            }
            set
            {
                if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
                {
                    // ToArgb packs alpha into the top byte; the getters unpack it with FromArgb,
                    // so the value keeps its alpha.
                    VC.SetFeatureStyleLineColor(value.ToArgb());
                }
            }
        }

        Color IPolygonStyle.FillColor
        {
            get
            {
                if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
                {
                    int color = Color.Black.ToArgb();
                    VC.GetFeatureStyleFillColor(ref color);
                    return Color.FromArgb(color);
                }
                return Color.Black;
            }
            set
            {
                if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
                {
                    VC.SetFeatureStyleFillColor(value.ToArgb());
                }
            }
        }

        #endregion
        #region IStyle 成员

        StyleType IStyle.Type
        {
            // Lets callers tell this style apart from point and line styles.
            get { return StyleType.Polygon; }

        }
        #endregion
    }
}
