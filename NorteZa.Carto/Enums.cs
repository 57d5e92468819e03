/*
 * Two enums, for data source kinds and layer kinds. NotType comes first in each, so it is the
 * value 0 that an unassigned field of either enum holds.
 */
using System;
using System.IO;

using NorteZa.Geometry;
using NorteZa.CoordinateSystem;
using NorteZa.Style;

namespace NorteZa.Carto
{
    /// <summary>
    /// 数据源类型
    /// </summary>
    public enum DataIndexType
    {
        NotType,
        File,
        Memory
    }

    /// <summary>
    /// 要素类型
    /// </summary>
    public enum FeatureClassType
    {
        NotType,
        ShapeLayer,
        MemoryLayer,
        ShapeGroupLayer
    }    
}
