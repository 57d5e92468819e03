using System;
using System.Text;
using System.Drawing;
using NorteZa.Geometry;


namespace NorteZa.Carto
{
    /// <summary>
    /// 标注标注摆放类型的枚举
    /// </summary>
    public enum LabelArrangementType
    {
        /// <summary>
        /// 空格换行
        /// </summary>
        SpaceReturn=0,
        /// <summary>
        /// 强制换行
        /// </summary>
        Split=1,
        /// <summary>
        /// 沿着走向
        /// </summary>
        Along=2 
    }
    /// <summary>
    /// 要素图层的接口定义
    /// </summary>
    public interface IFeatureLayer:ILayer
    {
        /// <summary>
        /// 几何类型
        /// </summary>
        GeometryType GeometryType { get; }

        /// <summary>
        /// Renderer of this layer; it is the object used to reach point, line and polygon styles.
        /// </summary>
        IFeatureLayerRender Render { get; }

        

        /// <summary>
        /// 取或设置标注字段索引，-1表示不标注
        /// </summary>
        int LableFieldIndex { get; set; }

        /// <summary>
        /// 取或设置标注字号
        /// </summary>
        int LabelFontSize { get; set; }

        /// <summary>
        /// 按比例自动显示，这个属性默认为True
        /// </summary>
        bool FeatureLayerAuto { get; set; }

        /// <summary>
        /// 取或设置是否可以出现相同的标注；为真表示可以
        /// </summary>
        bool FeatureLayerIsAllowSameLabel { get; set; }

        /// <summary>
        /// 最大标注显示比例尺
        /// </summary>
        double MaxLabelVisibleScale { get; set; }

        /// <summary>
        /// 最小标注显示比例尺
        /// </summary>
        double MinLabelVisibleScale { get; set; }

        /// <summary>
        /// 取或设置标注是否换行显示标注
        /// </summary>
        bool SplitLabel { get; set; }

        /// <summary>
        /// 标注摆放类型空格换行
        /// </summary>
        LabelArrangementType LabelArrangementType { get; set; }

        /// <summary>
        /// 标注参与重叠处理的优先级，值越大则优先级越高
        /// </summary>
        int LabelLevel { get; set; }
        
        /// <summary>
        /// 得到线样式符号的个数
        /// </summary>
        int GetFeatureStyleLineStyleSymbolCount { get; }

        /// <summary>
        /// Sets the width of line symbol nSymbol; valid symbols run from 0 to the symbol count
        /// minus 1.
        /// </summary>
        void SetFeatureStyleLineStyleSymbolWidth(int nSymbol, int width);
        /// <summary>
        /// Width of line symbol nSymbol, in the same unit the setter takes.
        /// </summary>
        int GetFeatureStyleLineStyleSymbolWidth(int nSymbol);

        /// <summary>
        /// Sets the colour of line symbol nSymbol in the layer's line style.
        /// </summary>
        void SetFeatureStyleLineStyleSymbolColor(int nSymbol, System.Drawing.Color color);
        /// <summary>
        /// Colour of line symbol nSymbol in the layer's line style.
        /// </summary>
        System.Drawing.Color GetFeatureStyleLineStyleSymbolColor(int nSymbol);
        

    };

    /// <summary>
    /// 渲染类型的枚举描述
    /// </summary>
    public enum FeatureLayerRenderType
    {
        /// <summary>
        /// 空渲染，不支持此功能
        /// </summary>
        NullRender = 0,

        /// <summary>
        /// 简单渲染，支持此功能
        /// </summary>
        SimpleLayerRender = 1,

        /// <summary>
        /// 唯一值分组渲染支持此功能
        /// </summary>
        GroupLayerRender = 2
    };

    /// <summary>
    /// 只读渲染的接口描述
    /// 继承关系：IFeatureLayerRenderr--IFeatureLayerSimpleRender
    ///                               |-IFeatureLayerGroupRender
    /// </summary>
    public interface IFeatureLayerRender
    {
        /// <summary>
        /// 分层的接口
        /// </summary>
        IFeatureLayer Layer { get; }
        /// <summary>
        /// 渲染类型
        /// </summary>
        FeatureLayerRenderType RenderType { get; }

        /// <summary>
        /// 转化为简单渲染
        /// </summary>
        /// <returns>成功返回true</returns>
        bool ToSimpleRender();

        /// <summary>
        /// 转化为唯一值分组渲染
        /// </summary>
        /// <param name="FieldName">字段名称</param>
        /// <returns>成功返回true</returns>
        bool ToGroupRender(String FieldName);
    };

    namespace Render 
    {
        /// <summary>
        /// 唯一值分组渲染的接口描述
        /// </summary>
        public interface IFeatureLayerGroupRender : IFeatureLayerRender
        {
            /// <summary>
            /// 唯一值字段的名称
            /// </summary>
            String FieldName { get; }

            /// <summary>
            /// 加入一个唯一值
            /// </summary>
            /// <param name="GroupValue">唯一值</param>
            void AddGroupValue(StringBuilder GroupValue);

            /// <summary>
            /// 默认点样式
            /// </summary>
            NorteZa.Style.IPointStyle DefaultPointStyle { get; }

            /// <summary>
            /// 默认线样式
            /// </summary>
            NorteZa.Style.IPolylineStyle DefaultPolylineStyle { get; }

            /// <summary>
            /// 默认面样式
            /// </summary>
            NorteZa.Style.IPolygonStyle DefaultPolygonStyle { get; }

            /// <summary>
            /// 根据字段值取得某个点样式
            /// </summary>
            /// <param name="GroupValue">字段值</param>
            /// <returns>点样式，如果返回null则使用默认点样式</returns>
            NorteZa.Style.IPointStyle GetPointStyle(StringBuilder GroupValue);

            /// <summary>
            /// 根据字段值取得某个线样式
            /// </summary>
            /// <param name="GroupValue">字段值</param>
            /// <returns>线样式，如果返回null则使用默认线样式</returns>
            NorteZa.Style.IPolylineStyle GetPolylineStyle(StringBuilder GroupValue);

            /// <summary>
            /// 根据字段值取得某个面样式
            /// </summary>
            /// <param name="GroupValue">字段值</param>
            /// <returns>面样式，如果返回null则使用默认面样式</returns>
            NorteZa.Style.IPolygonStyle GetPolygonStyle(StringBuilder GroupValue);
        };

        /// <summary>
        /// 简单渲染的接口描述
        /// </summary>
        public interface IFeatureLayerSimpleRender : IFeatureLayerRender
        {
            /// <summary>
            /// 渲染的点样式对象
            /// </summary>
            NorteZa.Style.IPointStyle PointStyle { get; }

            /// <summary>
            /// 渲染的线样式对象
            /// </summary>
            NorteZa.Style.IPolylineStyle PolylineStyle { get; }

            /// <summary>
            /// 渲染的面样式对象
            /// </summary>
            NorteZa.Style.IPolygonStyle PolygonStyle { get; }

        };
    }
}
