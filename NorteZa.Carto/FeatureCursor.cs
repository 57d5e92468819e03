/*
 * Runs one query against the engine when constructed, then hands out features one at a time, from
 * the last match back to the first. The constructor activates the class's map and layer. It then
 * takes the whole record count when there is no where clause, or runs an SQL search, or runs a
 * point or polygon spatial search, copying the result ids into SearchIds. Next walks DataRecIndex
 * down to zero, and Flush resets it so the same results can be read again without searching.
 */
namespace NorteZa.Carto
{
    using System.Runtime;

    using NorteZa.Geometry;

    class FeatureCursorClass : IFeatureCursor
    {
        private ClassClass _Class;
        private IQueryFilter _Filter;

        private int SearchCount;
        private int RecCount;
        private int DataRecIndex;
        private int[] SearchIds;

        /// <summary>
        /// Class must derive from ClassClass or the cast throws, and Filter must not be null, since
        /// its Type is read at once.
        /// </summary>
        internal FeatureCursorClass(IFeatureClass Class, IQueryFilter Filter)
        {
            _Class = (ClassClass)Class;
            _Filter = Filter;

            VCToNetUpgrade.ActivateMap(_Class.map);
            VCToNetUpgrade.ActivateLayer(_Class.layer);

            // A filter of any other type, or a spatial geometry other than a point or polygon,
            // leaves SearchCount at 0, so Next returns null straight away.
            if (Filter.Type == FilterType.QueryFilter)
            {
                // With no where clause nothing is searched: RecCount gets the layer's record count
                // and positions 0 to RecCount-1 are used as record indexes directly, so SearchIds
                // stays null.
                if (Filter.WhereClause == null || Filter.WhereClause.ToString() == "")
                {
                    VC.GetFeatureLayerRecordCount(ref RecCount);
                    SearchCount = RecCount;
                }
                else
                {
                    // The count from SearchBySQL is then replaced by GetSearchResultCount, and the
                    // ids are copied by position, e.g. 3 results fill SearchIds[0] to
                    // SearchIds[2].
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
                ISpatialFilter SFilter = (ISpatialFilter)Filter;
                switch (SFilter.Geometry.Type)
                {
                    case GeometryType.GeoPoint:
                        IPoint pt = (IPoint)SFilter.Geometry;
                        POINTD point = new POINTD();
                        point.X = pt.X;
                        point.Y = pt.Y;
                        // Pixel queries pass the buffer converted to an int, and Convert.ToInt32
                        // rounds half to even, so 2.5 becomes 2; other query types pass the double
                        // unchanged to SearchByPointD.
                        if (SFilter.QType == QueryType.Pixel)
                        {
                            VC.SearchByPoint(point, System.Convert.ToInt32(SFilter.Buffer), SFilter.WhereClause, ref SearchCount);
                            SearchIds = new int[SearchCount];
                            for (int i = 0; i < SearchCount; i++)
                            {
                                VC.GetSearchResult(i, ref SearchIds[i]);
                            }
                        }
                        else
                        {
                            VC.SearchByPointD(point, SFilter.Buffer, SFilter.WhereClause, ref SearchCount);
                            SearchIds = new int[SearchCount];
                            for (int i = 0; i < SearchCount; i++)
                            {
                                VC.GetSearchResult(i, ref SearchIds[i]);
                            }
                        }
                        break;
                    case GeometryType.GeoPolygon:
                        IPolygon poly = (IPolygon)SFilter.Geometry;
                        // The polygon's vertices are copied into a POINTD array, which is passed
                        // as a ref to its first element along with the count; a polygon with no
                        // points makes Points[0] throw.
                        POINTD[] Points = new POINTD[poly.PointCount];
                        for (int i = 0; i < poly.PointCount; i++)
                        {
                            Points[i].X = poly.GetPoint(i).X;
                            Points[i].Y = poly.GetPoint(i).Y;
                        }
                        VC.SearchByPolygon(ref Points[0], poly.PointCount, SFilter.WhereClause, ref SearchCount);
                        SearchIds = new int[SearchCount];
                        for (int i = 0; i < SearchCount; i++)
                        {
                            VC.GetSearchResult(i, ref SearchIds[i]);
                        }
                        break;
                }
            }
            // Reading starts from the last result, e.g. SearchCount 4 gives positions 3, 2, 1, 0;
            // with no results this is -1.
            DataRecIndex = SearchCount - 1;
        }

        #region IFeatureCursor 成员

        IFeature IFeatureCursor.Next()
        {
            IFeature feature = null;
            if (DataRecIndex >= 0)
            {
                int Index = -1; 
                // RecCount is set only on the unfiltered path, so a positive value means the
                // position itself is the record index, and otherwise the position looks up a
                // search id. An empty unfiltered layer never gets here, because DataRecIndex
                // starts at -1.
                if (RecCount > 0)
                {
                    Index = DataRecIndex;
                }
                else
                {
                    Index = SearchIds[DataRecIndex];
                } 
                // Each call builds a new FeatureClass for the index; once position 0 has been
                // returned, further calls give null until Flush.
                feature = new FeatureClass((IFeatureClass)_Class, Index);
                DataRecIndex--;
            }
            return feature;
        }

        void IFeatureCursor.Flush()
        {
            // No engine call is made; the stored results are replayed from the last one again.
            DataRecIndex = SearchCount - 1;
        }
        #endregion
    }
}
