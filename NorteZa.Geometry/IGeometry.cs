/*
 * COM-visible geometry contracts: a type enum, a base interface that reports it, and interfaces
 * for envelopes, points, multipoints, indexed geometry and point collections, polylines and
 * polygons. Dual interfaces with fixed GUIDs let COM clients bind by identity, so the GUIDs and
 * member order should stay stable.
 */
using System;
using System.Runtime.InteropServices; 
namespace NorteZa.Geometry
{
    [ComVisible(true)]
    public enum GeometryType {NotGeometry,Point,MultiPoint,Polyline,Polygon,Envelope}
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("2016FCC8-6654-48d4-863C-B4B3D180A96C")]
    public interface IGeometry
    {
        GeometryType Type { get; }

    }
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("E78D7880-DD46-4f54-9120-1179CB59E0F1")]
    public interface IEnvelope : IGeometry
    { 
        double MinX { get; set; }
        double MaxX { get; set; }
        double MinY { get; set; }
        double MaxY { get; set; }
        IPoint CenterAt { get; }
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("494628EE-85C8-423b-97C5-95297D88DCA9")]
    public interface IGeometryCollection
    {
        /// <summary>
        /// Index-based list operations. RemoveGeometry deletes Count consecutive entries starting
        /// at Index.
        /// </summary>
        void AddGeometry(IGeometry Geo);
        void SetGeometry(int Index, IGeometry NewGeo);
        void InsertGeometry(int Index, IGeometry Geo);
        IGeometry GetGeometry(int Index);
        void RemoveGeometry(int Index,int Count );
        int GeometryCount { get;  }
        
    }
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("C829BBE6-5D84-46db-BD6A-306D18CA3652")]
    public interface IPoint : IGeometry
    { 
        /// <summary>
        /// Z and M are carried values; the implementations in this library update the envelope only
        /// from X and Y.
        /// </summary>
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
        double M { get; set; }
    }
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("41F4B842-E555-4ac2-9D29-75FB5D25916D")]
    public interface IMultiPoint : IGeometry,IGeometryCollection 
    {
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
        double M { get; set; }
    }
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("A496E852-33B5-4709-BC9D-FF176940298E")]
    public interface IPointCollection : IGeometry
    {
        /// <summary>
        /// Points are kept apart from geometry parts, so a class implementing both interfaces has
        /// two independent indexed lists.
        /// </summary>
        void AddPoint(IPoint Geo);
        void SetPoint(int Index, IPoint NewGeo);
        void InsertPoint(int Index, IPoint Geo);
        IPoint GetPoint(int Index);
        void RemovePoint(int Index, int Count);
        int PointCount { get; }

    }
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("7B2E4F1A-3C8D-4E5F-9A6B-1D2C3E4F5A6B")]
    public interface IPolyline : IPointCollection, IGeometry, IGeometryCollection
    {
    }
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("F5DFB194-F998-4cf5-A55D-C3C1079F49CC")]
    public interface IPolygon : IPointCollection ,IGeometry ,IGeometryCollection 
    {
        /// <summary>
        /// Summed over every part of the polygon, including the polygon itself; see PolygonClass.
        /// </summary>
        double Area { get; }
    }
    
}
