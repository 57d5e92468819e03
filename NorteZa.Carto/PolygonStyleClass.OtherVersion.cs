/*
 * Exposes one polygon style of a layer renderer as read-write properties. The renderer and the
 * group value given at construction go to VCToNetUpgrade.ActivateStyle on every get and set. No
 * value is kept in this object between accesses.
 */
namespace NorteZa.Carto
{
    using System.Drawing;
    using System.Runtime;
    using System.Text;

    using NorteZa.Style;

    /// <summary>
    /// 面符号样式类
    /// </summary>
    public class PolygonStyleClass : IPolygonStyle
    {
        #region 构造函数
        protected internal IFeatureLayerRender _Render;
        protected internal StringBuilder _GroupValue;

        /// <summary>
        /// The builder is kept by reference, so if the caller later changes its text, this object
        /// activates a different group value.
        /// </summary>
        internal PolygonStyleClass(IFeatureLayerRender Render, StringBuilder GroupValue)
        {
            _Render = Render;
            _GroupValue = GroupValue;
        }
        #endregion

        #region 接口部分
        #region IStyle 成员
        StyleType NorteZa.Style.IStyle.Type
        {
            get { return StyleType.PolygonStyle; }
        }
        #endregion

        #region IPolygonStyle 成员

        int NorteZa.Style.IPolygonStyle.OutLineWidth
        {
            get
            {
                // Each access first activates the style in the engine; if that fails, reads give 0
                // or black and writes are dropped.
                if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
                {
                    // Starts at 0 and is returned as it stands after being passed by reference to
                    // VC.GetFeatureStyleLineWidth.
                    int iLineWidth = 0;
                    VC.GetFeatureStyleLineWidth(ref iLineWidth);
                    return iLineWidth;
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

        Color NorteZa.Style.IPolygonStyle.OutLineColor
        {
            get
            {
                if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
                {
                    // Black is only the start value; the engine overwrites it on success.
                    int color = Color.Black.ToArgb();
                    VC.GetFeatureStyleLineColor(ref color);
                    // FromArgb returns an unnamed Color, so compare results with ToArgb. Color
                    // equality also checks whether a colour is named, so
                    // Color.FromArgb(Color.Black.ToArgb()) is not equal to Color.Black.
                    return Color.FromArgb(color);
                }
                return Color.Black;
            }
            set
            {
                if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
                {
                    // The colour is passed as its 32-bit ARGB value, alpha included.
                    VC.SetFeatureStyleLineColor(value.ToArgb());
                }
            }
        }

        Color NorteZa.Style.IPolygonStyle.FillColor
        {
            get
            {
                if (VCToNetUpgrade.ActivateStyle(_Render, _GroupValue))
                {
                    int color = Color.Black.ToArgb();
                    // Read the same way as OutLineColor, starting from black, through the
                    // fill-colour call.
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

        #endregion
    }
}
