/*
 * Point-like geometry that also implements IGeometryCollection. It stores its own X, Y, Z and M,
 * and keeps a list of geometries that starts with the multipoint itself. Setting X or Y collapses
 * the envelope onto that coordinate, so the envelope reflects only the multipoint's own
 * coordinates.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace NorteZa.Geometry
{ 
    public class MultiPointClass:GeometryClass, IMultiPoint
    {
        /// <summary>
        /// Member geometries. Index 0 holds this instance from construction, so GeometryCount
        /// starts at 1.
        /// </summary>
        private List<IGeometry> geoList;
        protected internal double _X;
        protected internal double _Y;
        protected internal double _Z;
        protected internal double _M; 
       public MultiPointClass()
        {
            // The type tag is set to Point here, so IGeometry.Type reports Point for a multipoint.
            this._Type = GeometryType.Point;
            this._X = 0;
            this._Y = 0;
            this._Z = 0;
            this._M = 0;
            this._Envelope = new EnvelopeClass();
            geoList = new List<IGeometry>();
            geoList.Add(this ); 
        }
       double  IMultiPoint.X
       {
            get
            {
                return _X;
            }
            set
            {
                // Both envelope bounds receive the same value, so X = 5 leaves MinX = MaxX = 5.
                this._X = value;
                this._Envelope.MinX =value ;
                this._Envelope.MaxX =value;
            }
        }
       double IMultiPoint.Y
        {
            get
            {
                return _Y;
            }
            set
            {
                this._Y = value;
                this._Envelope.MinY = value;
                this._Envelope.MaxY = value;
            }
        }
       double IMultiPoint.Z
        {
            get
            {
                return _Z;
            }
            set
            {
                this._Z = value;
            }
        }
       double IMultiPoint.M
        {
            get
            {
                return _M;
            }
            set
            {
                this._M = value;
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
            // Removing index 0 drops the self-entry. List.RemoveRange throws if Index or Count
            // runs outside the list.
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
