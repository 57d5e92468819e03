/*
 * Polyline with the same two-list layout as PolygonClass but no area: vertices sit in an IPoint
 * list, and parts sit in an IGeometry list seeded with the polyline itself. All members are
 * explicit interface implementations that forward straight to List<T>, so index rules and
 * exceptions are those of List<T>.
 */
using System;
using System.Collections.Generic; 
using System.Runtime.InteropServices;
namespace NorteZa.Geometry
{
    public class PolylineClass : GeometryClass, IPolyline
    {
        private List<IGeometry> geoList;
        private List<IPoint> ptList; 
        public PolylineClass()
        {
            this._Type = GeometryType.Polyline;
            geoList = new List<IGeometry>();
            ptList = new List<IPoint>(); 
            // Self-entry at index 0, so a new polyline has a GeometryCount of 1 and GetGeometry(0)
            // returns this instance.
            geoList.Add(this);
            this._Envelope = new EnvelopeClass();
        }
        void IPointCollection.AddPoint(IPoint Geo)
        {
            ptList.Add(Geo);
        }
        void IPointCollection.SetPoint(int Index, IPoint NewGeo)
        {
            this.ptList[Index] = NewGeo;
        }
        void IPointCollection.InsertPoint(int Index, IPoint Geo)
        {
            // Index may equal PointCount to append; larger values throw
            // ArgumentOutOfRangeException.
            this.ptList.Insert(Index, Geo);
        }
        IPoint IPointCollection.GetPoint(int Index)
        {
            return this.ptList[Index];
        }
        void IPointCollection.RemovePoint(int Index, int Count)
        {
            // Removes Count vertices starting at Index: Index 1 with Count 2 on five points leaves
            // three.
            this.ptList.RemoveRange(Index, Count);
        }
        int IPointCollection.PointCount
        {
            get
            {
                return this.ptList.Count;
            }
        }
        void IGeometryCollection.AddGeometry(IGeometry Geo)
        {
            geoList.Add(Geo);
        }
        void IGeometryCollection.SetGeometry(int Index, IGeometry NewGeo)
        {
            this.geoList[Index] = NewGeo;
        }
        void IGeometryCollection.InsertGeometry(int Index, IGeometry Geo)
        {
            this.geoList.Insert(Index, Geo);
        }
        IGeometry IGeometryCollection.GetGeometry(int Index)
        {
            return this.geoList[Index];
        }
        void IGeometryCollection.RemoveGeometry(int Index, int Count)
        {
            this.geoList.RemoveRange(Index, Count);
        }
        int IGeometryCollection.GeometryCount
        {
            get
            {
                return this.geoList.Count;
            }
        }

    }
}
