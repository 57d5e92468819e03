/*
 * Style objects for points and polylines that each act on one render and, for grouped rendering,
 * one group value. Every member first calls VCToNetUpgrade.ActivateStyle with that render and
 * group value. Only if activation succeeds does it read or write the style through VC, whose calls
 * take no style argument. When activation fails, setters do nothing, and getters return 0 or black
 * instead of reading. Both classes report their StyleType as a constant.
 */
using System;
using System.Text;
using System.Drawing;

using NorteZa.Style;
using NorteZa.Geometry;
using NorteZa.Carto.Render;

namespace NorteZa.Carto
{
    #region 简单渲染描述
    /// <summary>
    /// 点样式的内实现类
    /// </summary>
    public class PointStyleClass : IPointStyle
    {
        /// <summary>
        /// 由某个图层建立的渲染
        /// </summary>
        protected internal IFeatureLayerRender _Render;
        
        /// <summary>
        /// 用于唯一值分组渲染时取得值
        /// </summary>
        protected internal StringBuilder _GroupValue;

        /// <summary>
        /// 初始化构造函数
        /// </summary>
        internal PointStyleClass(IFeatureLayerRender Render, StringBuilder GroupValue)
        {
            _Render = Render;
            // The group value is kept by reference, so the style always acts on whatever text this
            // builder holds when a member runs.
            _GroupValue = GroupValue;
        }
        StyleType IStyle.Type
        {
            get { return StyleType.Point; }
        }

        bool IPointStyle.FromSystemStyle(int nId)
        {
			// The && short-circuits: the system style is set only after activation succeeds, and
			// false is returned if either step fails.
			return VCToNetUpgrade.ActivateStyle(_Render, _GroupValue) && VC.SetFeatureStylePointSystemStyle(nId);
        }
    }

    /// <summary>
    /// 线样式的内实现类
    /// </summary>
    public class PolylineStyleClass : IPolylineStyle
    {
        /// <summary>
        /// 由某个图层建立的渲染
        /// </summary>
        protected internal IFeatureLayerRender _Render;
        
        /// <summary>
        /// 用于唯一值分组渲染时取得值
        /// </summary>
        protected internal StringBuilder _GroupValue;


        /// <summary>
        /// 初始化构造函数
        /// </summary>
        internal PolylineStyleClass(IFeatureLayerRender Render, StringBuilder GroupValue)
        {
            _Render = Render;
            _GroupValue = GroupValue;
        }
        StyleType IStyle.Type
        {
            get { return StyleType.Polyline; }
        }

        bool IPolylineStyle.FromSystemStyle(int nId)
        {
			// Same order as for points: activate first, then apply line system style nId.
			return VCToNetUpgrade.ActivateStyle(_Render, _GroupValue) && VC.SetFeatureStyleLineSystemStyle(nId);
        }

        int IPolylineStyle.LineSymbolCount
        {
            get
            {
                // If activation fails, the symbol count is reported as 0.
                if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
                {
                        int nCount = 0;
                        VC.GetFeatureStyleLineStyleSymbolCount(ref nCount);
                        return nCount;
                }
                return 0;
            }
        }

        int IPolylineStyle.GetLineSymbolWidth(int nSymbol)
        {
            if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
            {
                    int nWidth = 0;
                    // nWidth starts at 0, so 0 is returned unless VC writes a width.
                    VC.GetFeatureStyleLineStyleSymbolWidth(nSymbol, ref nWidth);
                    return nWidth;              
            }
            return 0;
        }

        void IPolylineStyle.SetLineSymbolWidth(int nSymbol, int nWidth)
        {
            if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
            {
                    // Nothing is reported back, so a failed activation leaves the width unchanged
                    // without notice.
                    VC.SetFeatureStyleLineStyleSymbolWidth(nSymbol, nWidth);                
            }
        }

        System.Drawing.Color IPolylineStyle.GetLineSymbolColor(int nSymbol)
        {
            if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
            {
                    // Black's ARGB value is preset, so black is returned unless VC writes another
                    // colour. FromArgb unpacks the 32-bit value that VC returns.
                    int result = System.Drawing.Color.Black.ToArgb();
                    VC.GetFeatureStyleLineStyleSymbolColor(nSymbol, ref result);
                    return System.Drawing.Color.FromArgb(result);                
            }
            return System.Drawing.Color.Black;
        }

        void IPolylineStyle.SetLineSymbolColor(int nSymbol, System.Drawing.Color color)
        {
            if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
            {                    
                // The colour is passed to VC as one packed 32-bit ARGB integer, the same form the
                // getter reads back.
                VC.SetFeatureStyleLineStyleSymbolColor(nSymbol, color.ToArgb());                
            }
        }
    }
    #endregion


}
