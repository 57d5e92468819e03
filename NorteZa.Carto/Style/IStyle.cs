/*
 * Interfaces for point, line and polygon styles, each of which reports its kind through Type. Line
 * styles address their symbols by the index nSymbol, and colours are passed as Color values.
 */
using System.Drawing;

namespace NorteZa.Style
{
    /// <summary>
    /// 样式类型
    /// </summary>
    public enum StyleType
    {
        Point,
        Polyline,
        Polygon
    }

    /// <summary>
    /// 样式的接口
    /// </summary>
    public interface IStyle
    {
        StyleType Type { get; }
    }

    /// <summary>
    /// 点样式的接口
    /// </summary>
    public interface IPointStyle : IStyle
    {
        /// <summary>
        /// Reports success as a bool; the tests assert true for the ids they pass.
        /// </summary>
        bool FromSystemStyle(int nId);
    }

    /// <summary>
    /// 线样式的接口
    /// </summary>
    public interface IPolylineStyle : IStyle
    {
        bool FromSystemStyle(int nId);
        /// <summary>
        /// The tests read symbol 0 only after checking that this count is at least 1.
        /// </summary>
        int LineSymbolCount { get; }
        int GetLineSymbolWidth(int nSymbol);
        void SetLineSymbolWidth(int nSymbol, int nWidth);
        Color GetLineSymbolColor(int nSymbol);
        void SetLineSymbolColor(int nSymbol, Color color);
    }

    /// <summary>
    /// 面样式的接口
    /// </summary>
    public interface IPolygonStyle : IStyle
    {
        int OutLineWidth { get; set; }
        Color OutLineColor { get; set; }
        Color FillColor { get; set; }
    }
}
