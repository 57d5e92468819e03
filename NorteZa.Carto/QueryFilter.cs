/*
 * Filter objects passed to searches: QueryFilterClass carries a where clause and a filter type,
 * and SpatialFilterClass adds a geometry, a buffer distance, a query type and a coordinate system.
 * Neither class runs a query itself. The type tag set in each constructor lets consumers tell the
 * two apart.
 */
using System;
using System.Text;
namespace NorteZa.Carto
{
    public class QueryFilterClass : IQueryFilter
    {
        /// <summary>
        /// The StringBuilder is held by reference, so any edits the caller makes to it after
        /// assignment are seen by the filter.
        /// </summary>
        protected internal StringBuilder _WhereClause;
        protected internal FilterType _Type;
        public QueryFilterClass()
        {
            _WhereClause = null;
            _Type = FilterType.QueryFilter;
        }
        #region IQueryFilter 成员

        StringBuilder IQueryFilter.WhereClause
        {
            get
            {
                return _WhereClause;
            }
            set
            {
                _WhereClause = value;
            }
        }

        FilterType IQueryFilter.Type
        {
            get { return _Type; }
        }

        #endregion
    }
    public class SpatialFilterClass : QueryFilterClass, ISpatialFilter
    {
        protected internal NorteZa.Geometry.IGeometry _Geometry;
        protected internal double _Buffer;
        protected internal QueryType _QType;
        protected NorteZa.CoordinateSystem.ICoordinateSystem _cd;
        public SpatialFilterClass()
        {
            // The base constructor runs first and sets QueryFilter, and this line overrides that
            // so the tag matches the subclass.
            _Type = FilterType.SpatialFilter;
            _WhereClause = null;
            _Geometry = null;
            _Buffer = 0;
            // Defaults are no geometry, a zero buffer, the Pixel query type and no coordinate
            // system.
            _QType = QueryType.Pixel;
            _cd = null;
        }
        #region ISpatialFilter 成员
        NorteZa.CoordinateSystem.ICoordinateSystem ISpatialFilter.cd
        {
            get
            {
                return _cd;
            }
            set
            {
                _cd = value;
            }
        }

        NorteZa.Geometry.IGeometry ISpatialFilter.Geometry
        {
            get
            {
                return _Geometry;
            }
            set
            {
                _Geometry = value;
            }
        }

        double ISpatialFilter.Buffer
        {
            get
            {
                return _Buffer;
            }
            set
            {
                _Buffer = value;
            }
        }

        QueryType ISpatialFilter.QType
        {
            get
            {
                return _QType;
            }
            set
            {
                _QType = value;
            }
        }

        #endregion
    }
}
