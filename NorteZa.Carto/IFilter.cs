using System;
using System.Text;
using NorteZa.Geometry;

namespace NorteZa.Carto
{
    /// <summary>
    /// 过滤器类型的枚举
    /// </summary>
    public enum FilterType
    {
        /// <summary>
        /// 未知类型
        /// </summary>
        NotType = 0,

        /// <summary>
        /// 属性过滤器
        /// </summary>
        QueryFilter = 1,

        /// <summary>
        /// 空间过滤器
        /// </summary>
        SpatialFilter = 2
    };

    /// <summary>
    /// 查询单位的类型
    /// </summary>
    public enum QueryType
    {
        /// <summary>
        /// 像素
        /// </summary>
        Pixel = 0,

        /// <summary>
        /// 米
        /// </summary>
        Meter = 1
    };

    /// <summary>
    /// 属性过滤器的接口定义
    /// 继承关系：IFilterr--IQueryFilter
    ///                           |-ISpatialFilter
    /// </summary>
    public interface IQueryFilter
    {
        /// <summary>
        /// Where查询条件
        /// </summary>
        StringBuilder WhereClause { get; set; }

        /// <summary>
        /// 接口类型
        /// </summary>
        FilterType Type { get; }
    };

    /// <summary>
    /// 空间查询过滤器的接口定义
    /// </summary>
    public interface ISpatialFilter : IQueryFilter
    {
        /// <summary>
        /// 几何图形
        /// </summary>
        IGeometry Geometry { get; set; }

        /// <summary>
        /// 缓冲区大小
        /// </summary>
        double Buffer { get; set; }

        /// <summary>
        /// 缓冲区类型
        /// </summary>
        QueryType QType { get; set; }
    };
}
