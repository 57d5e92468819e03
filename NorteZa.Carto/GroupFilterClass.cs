/*
 * A query filter whose constructor sets its _Type to FilterType.GroupFilter and inherits
 * everything else from QueryFilterClass.
 */
using NorteZa.Base;
using NorteZa.Geometry;
using NorteZa.CoordinateSystem;

namespace NorteZa.Carto
{
    public class GroupFilterClass : QueryFilterClass
    {
        public GroupFilterClass()
        {
            this._Type = FilterType.GroupFilter;
        }

    }
}
