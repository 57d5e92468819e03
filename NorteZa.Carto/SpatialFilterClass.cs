/*
 * Spatial query filter that adds a geometry, a buffer and a query type to the attribute filter;
 * the feature cursor uses these for a point or polygon search and still passes any where clause
 * along.
 */
namespace NorteZa.Carto
{
    using NorteZa.Geometry;

    public class SpatialFilterClass : QueryFilterClass, ISpatialFilter, IQueryFilter
    {
        protected internal IGeometry _Geometry;
        protected internal double _Buffer;
        protected internal QueryType _QType;

        public SpatialFilterClass()
        {
            _Type = FilterType.SpatialFilter;
            _WhereClause = null;
            _Geometry = null;
            // With these defaults there is no geometry, so Geometry must be set before the filter
            // reaches a cursor, which reads its Type at once; the buffer starts at 0 and the query
            // type at Pixel.
            _Buffer = 0;
            _QType = QueryType.Pixel;
        }

        #region ISpatialFilter 成员

        IGeometry ISpatialFilter.Geometry
        {
            get { return _Geometry; }
            set { _Geometry = value; }
        }

        double ISpatialFilter.Buffer
        {
            get { return _Buffer; }
            set { _Buffer=value; }
        }

        QueryType ISpatialFilter.QType
        {
            get { return _QType; }
            set { _QType = value; }
        }

        #endregion
    }
}
