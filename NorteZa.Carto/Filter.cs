/*
 * Provides the two filter objects passed to IFeatureClass.Search. The attribute filter carries a
 * where clause in a StringBuilder. The spatial filter carries a geometry, a buffer size and the
 * unit that size is measured in. The spatial filter has no where clause: it reports null and
 * discards writes. It also reports its filter type as a constant, while the attribute filter
 * reports the _Type field.
 */
using System;
using System.Text;
using NorteZa.Geometry;

namespace NorteZa.Carto
{
    /// <summary>
    /// 查询条件的内实现类
    /// </summary>
    public class QueryFilterClass : IQueryFilter
    {
        /// <summary>
        /// Where查询条件
        /// </summary>
        protected internal StringBuilder _WhereClause;

        /// <summary>
        /// 接口类型
        /// </summary>
        protected internal FilterType _Type;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public QueryFilterClass()
        {
            // An empty builder, so a fresh filter has a non-null clause to append to.
            _WhereClause = new StringBuilder();
            // No member here changes _Type, so through IQueryFilter this class reports NotType.
            _Type = FilterType.NotType;
        }

        StringBuilder IQueryFilter.WhereClause
        {
            get { return _WhereClause; }
            // The setter stores the caller's builder reference, so later edits by the caller show
            // up in the filter.
            set { _WhereClause = value; }
        }
        FilterType IQueryFilter.Type
        {
            get { return _Type; }
        }
    };

    /// <summary>
    /// 空间查询条件的内实现类
    /// </summary>
    public class SpatialFilterClass :ISpatialFilter
    {
        /// <summary>
        /// 几何图形
        /// </summary>
        protected internal IGeometry _Geometry;

        /// <summary>
        /// 缓冲区大小
        /// </summary>
        protected internal double _Buffer;

        /// <summary>
        /// 缓冲区类型
        /// </summary>
        protected internal QueryType _QType;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public SpatialFilterClass()
        {
            _Geometry = null;
            _Buffer = 0;
            // By default the buffer is 0 and is measured in pixels.
            _QType = QueryType.Pixel;
        }

        /// <summary>
        /// Where查询条件
        /// </summary>
        StringBuilder IQueryFilter.WhereClause
        {
            // Returns null and ignores any value set, so spatial filters carry no attribute
            // clause.
            get { return null; }
            set { }
        }

        /// <summary>
        /// 接口类型
        /// </summary>
        FilterType IQueryFilter.Type
        {
            // Reported as a constant, so the type stays SpatialFilter whatever else is set.
            get { return FilterType.SpatialFilter; }
        }

        /// <summary>
        /// 几何图形
        /// </summary>
        IGeometry ISpatialFilter.Geometry
        {
            get {return _Geometry;}
            set { _Geometry = value; }
        }

        /// <summary>
        /// 缓冲区大小
        /// </summary>
        double ISpatialFilter.Buffer
        {
            get { return _Buffer; } 
            set { _Buffer = value; }
        }

        /// <summary>
        /// 缓冲区类型
        /// </summary>
        QueryType ISpatialFilter.QType
        {
            get { return _QType; }
            set { _QType = value; }
        }
    };
}
