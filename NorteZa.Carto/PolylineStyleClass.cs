/*
 * Wraps the engine's line style for a render or group value. It sets a system style, reads the
 * symbol count, and reads or writes each symbol's width and color. Each member first asks
 * ActivateStyle to make that style current.
 */
using System;
using System.Text;
using NorteZa.Style;
using System.Drawing;
using NorteZa.Carto.Render;

namespace NorteZa.Carto
{
    /// <summary>
    /// Line style for one render, or for one group value of a group render. Every member first asks
    /// ActivateStyle to make that style current in the engine.
    /// </summary>
    public class PolylineStyleClass:IPolylineStyle
    {
        protected internal IFeatureLayerRender _Render;
        protected internal StringBuilder _GroupValue;

        internal PolylineStyleClass(IFeatureLayerRender Render, StringBuilder GroupValue)
        {
            _Render = Render;
            _GroupValue = GroupValue;
        }

        #region IPolylineStyle 成员

        /// <summary>
        /// Returns false without touching the engine when activation fails.
        /// </summary>
        bool IPolylineStyle.FromSystemStyle(int nId)
        {
            if (!VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
            {
                return false;
            }
            return VC.SetFeatureStyleLineSystemStyle(nId);
        }

        /// <summary>
        /// Yields 0 both when activation fails and when the style has no symbols; the two cases
        /// cannot be told apart.
        /// </summary>
        int IPolylineStyle.LineSymbolCount
        {
            get
            {
                if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
                {
                    int nCount = 0;
                    VC.GetFeatureStyleLineStyleSymbolCount(ref nCount);
                    return nCount;
                }
                return 0;
            }
        }

        /// <summary>
        /// nSymbol is passed to the engine as given. A failed activation returns 0.
        /// </summary>
        int IPolylineStyle.GetLineSymbolWidth(int nSymbol)
        {
            if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
            {
                int nWidth = 0;
                VC.GetFeatureStyleLineStyleSymbolWidth(nSymbol, ref nWidth);
                return nWidth;
            }
            return 0;
        }

        void IPolylineStyle.SetLineSymbolWidth(int nSymbol, int nWidth)
        {
            // When activation fails, the setter returns without doing anything and without
            // signalling it.
            if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
            {
                VC.SetFeatureStyleLineStyleSymbolWidth(nSymbol, nWidth);
            }
        }

        Color IPolylineStyle.GetLineSymbolColor(int nSymbol)
        {
            if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
            {
                // Pre-set to black so that black is returned if the engine leaves the value
                // unchanged, the same result as a failed activation.
                int color = Color.Black.ToArgb();
                VC.GetFeatureStyleLineStyleSymbolColor(nSymbol, ref color);
                return Color.FromArgb(color);
            }
            return Color.Black;
        }

        void IPolylineStyle.SetLineSymbolColor(int nSymbol, Color color)
        {
            if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
            {
                VC.SetFeatureStyleLineStyleSymbolColor(nSymbol, color.ToArgb());
            }
        }
        #endregion
        #region IStyle 成员

        StyleType IStyle.Type
        {
            get { return StyleType.PolylineStyle; }
        }
        #endregion
    }
}
