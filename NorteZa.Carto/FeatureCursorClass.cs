/*
 * Runs a query on a feature class and hands back its hits one FeatureClass at a time. A query
 * filter with no where clause covers the whole layer by record count. A where clause, a point or a
 * polygon is passed to the engine search, and the hit ids are copied into SearchIds. Next walks
 * from the last hit to the first, and Flush restarts that walk. The map and layer are activated
 * once, at construction, and not again by Next.
 */
using System;
using NorteZa.Geometry;

namespace NorteZa.Carto
{
    class FeatureCursorClass : IFeatureCursor
    {
        private ClassClass _Class;
        private IQueryFilter _Filter;
        /// <summary>
        /// Number of hits. Next counts down from SearchCount - 1.
        /// </summary>
        private int SearchCount;//记录数目
        /// <summary>
        /// Set only on the no-where-clause path. When it is above 0, Next uses the position itself
        /// as the record index instead of looking it up in SearchIds.
        /// </summary>
        private int RecCount;
        private int DataRecIndex;

        /// <summary>
        /// Engine record ids of the search hits, filled in hit order from GetSearchResult.
        /// </summary>
        private int[] SearchIds;//记录数组

        internal FeatureCursorClass(IFeatureClass Class, IQueryFilter Filter)
        {
            _Class = (ClassClass)Class;
            _Filter = Filter;
            VCToNetUpgrade.ActivateMap(_Class.map);
            VCToNetUpgrade.ActivateLayer(_Class.layer);
            if (Filter.Type == FilterType.QueryFilter)
            {
                // Null or empty where clause: every record matches, and no id array is built.
                if (Filter.WhereClause == null || Filter.WhereClause.ToString() == "")
                {
                    VC.GetFeatureLayerRecordCount(ref RecCount);
                    SearchCount = RecCount;
                }
                else
                {
                    // The count from SearchBySQL is replaced by GetSearchResultCount before the
                    // ids are read.
                    VC.SearchBySQL(Filter.WhereClause, ref SearchCount);
                    VC.GetSearchResultCount(ref SearchCount);
                    SearchIds = new int[SearchCount];
                    for (int i = 0; i < SearchCount; i++)
                    {
                        VC.GetSearchResult(i, ref SearchIds[i]);
                    }
                }
            }
            else if (Filter.Type == FilterType.SpatialFilter)
            {
                ISpatialFilter SpatialFilter = (ISpatialFilter)Filter;
                // Multipoint and polyline query geometries run no search, so SearchCount stays 0
                // and Next returns null at once.
                switch (SpatialFilter.Geometry.Type)
                {
                    //空
                    case GeometryType.MultiPoint:
                    case GeometryType.Polyline:
                        break;
                    //点
                    case GeometryType.Point:
                        {
                            IPoint point = (IPoint)SpatialFilter.Geometry;
                            POINTD p = new POINTD();
                            p.X = point.X;
                            p.Y = point.Y;
                            // Pixel queries pass the buffer rounded to an int. Other query types
                            // pass it as a double, along with the coordinate system and projection
                            // handles.
                            if (SpatialFilter.QType == QueryType.Pixel)
                            {
                                VC.SearchByPoint(p, Convert.ToInt32(SpatialFilter.Buffer),
                                    SpatialFilter.WhereClause, ref SearchCount);
                                SearchIds = new int[SearchCount];
                                for (int i = 0; i < SearchCount; i++)
                                {
                                    VC.GetSearchResult(i, ref SearchIds[i]);
                                }
                            }
                            else
                            {
                                if (SpatialFilter.cd != null)
                                {
                                    if (SpatialFilter.cd.Pro != null)
                                    {
                                        // When the filter's coordinate system or its projection is
                                        // missing, the engine gets 0 in place of the missing
                                        // handle or handles.
                                        VC.SearchByPointD(SpatialFilter.cd.Handle, SpatialFilter.cd.Pro.Handle, p,
                                            SpatialFilter.Buffer, SpatialFilter.WhereClause, ref SearchCount);
                                    }
                                    else
                                    {
                                        VC.SearchByPointD(0, 0, p,
                                                                       SpatialFilter.Buffer,
                                                                       SpatialFilter.WhereClause,
                                                                       ref SearchCount);
                                    }

                                }
                                else
                                {
                                    VC.SearchByPointD(0, 0, p,
                                                                SpatialFilter.Buffer,
                                                                SpatialFilter.WhereClause,
                                                                ref SearchCount);
                                }
                                SearchIds = new int[SearchCount];
                                for (int i = 0; i < SearchCount; i++)
                                {
                                    VC.GetSearchResult(i, ref SearchIds[i]);
                                }
                            }
                            break;
                        }
                    //面
                    case GeometryType.Polygon:
                        {
                            IPolygon polygon = (IPolygon)SpatialFilter.Geometry;
                            // The polygon's vertices are copied into a contiguous array. The
                            // engine gets a reference to the first element together with the
                            // count.
                            POINTD[] p = new POINTD[polygon.PointCount];
                            for (int i = 0; i < polygon.PointCount; i++)
                            {
                                p[i].X = polygon.GetPoint(i).X;
                                p[i].Y = polygon.GetPoint(i).Y;
                            }
                            VC.SearchByPolygon(ref p[0], polygon.PointCount,
                                  SpatialFilter.WhereClause, ref SearchCount);
                            SearchIds = new int[SearchCount];
                            for (int i = 0; i < SearchCount; i++)
                            {
                                VC.GetSearchResult(i, ref SearchIds[i]);
                            }
                            break;
                        }
                }
            }
            // Positions from SearchCount - 1 down to 0 are valid. With no hits this is -1, and
            // Next returns null.
            this.DataRecIndex = SearchCount - 1;
        }

        #region IFeatureCursor 成员

        /// <summary>
        /// Returns null once the walk is done. Each call builds a new FeatureClass, which activates
        /// the layer and loads that record's values and geometry.
        /// </summary>
        IFeature IFeatureCursor.Next()
        {
            IFeature feature = null;
            if (this.DataRecIndex >= 0)
            {
                int nActualIndex = -1;
                if (RecCount > 0)
                {
                    // Whole-layer case: position equals record index, so a 5-record layer yields
                    // records 4, 3, 2, 1, 0.
                    nActualIndex = this.DataRecIndex;
                }
                else
                {
                    nActualIndex = SearchIds[this.DataRecIndex];
                }
                feature = new FeatureClass((IFeatureClass)this._Class, nActualIndex);
                this.DataRecIndex--;
            }
            return feature;
        }
        /// <summary>
        /// Restarts the walk from the last hit; the search is not rerun.
        /// </summary>
        void IFeatureCursor.Flush()
        {
            this.DataRecIndex = this.SearchCount - 1;
        }
        #endregion
    }
}
