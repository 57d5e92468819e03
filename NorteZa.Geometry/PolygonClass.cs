/*
 * Polygon that keeps two lists: its own ring vertices through IPointCollection, and a list of
 * parts through IGeometryCollection that begins with the polygon itself. Area walks the parts,
 * reads each part's vertices as X/Y pairs, passes them to the native area routine in VC and adds
 * up the results.
 */
using System;
using System.Collections.Generic; 
using System.Runtime.InteropServices;  
namespace NorteZa.Geometry
{
    public class PolygonClass : GeometryClass, IPolygon
    {
        private List<IGeometry> geoList;
        private List<IPoint> ptList; 
        public PolygonClass()
        {
            this._Type = GeometryType.Polygon;
            geoList = new List<IGeometry>();
            ptList = new List<IPoint>();
            // Placing this at index 0 is what makes Area include the polygon's own ring in the
            // sum.
            geoList.Add(this);
            this._Envelope = new EnvelopeClass();
        }   
        double IPolygon.Area
        {
            get 
            {
                double Area = 0;
                double a = 0;
               for (int i = 0; i < this.geoList.Count; i++)
                {
                    // Each part must implement IPointCollection, or the cast throws
                    // InvalidCastException; adding any other geometry as a part makes Area throw.
                    IPointCollection pts= (IPointCollection )geoList[i];
                    // Copies the vertices into the blittable POINTD layout that the native call
                    // expects; Z and M are dropped.
                    POINTD[] ps = new POINTD[pts.PointCount ];
                    for (int j = 0; j < pts.PointCount; j++)
                    {
                        ps[j] = new POINTD();
                        ps[j].X = pts.GetPoint(j).X;
                        ps[j].Y = pts.GetPoint(j).Y;
                    }
                    // The native call writes the part's area into a, so parts with areas 10 and 4
                    // give a total of 14.
                    VC.GetArea(ps, pts.PointCount, ref a); 
                    Area = Area + a;
                }
                return Area;
            
            }
        } 
        void IPointCollection.AddPoint(IPoint Geo)
        {
            // Stores the reference, so later changes to that point object show up in this polygon.
            ptList.Add(Geo);
        }
        void IPointCollection.SetPoint(int Index, IPoint NewGeo)
        {
            this.ptList[Index] = NewGeo;
        }
        void IPointCollection.InsertPoint(int Index, IPoint Geo)
        {
            this.ptList.Insert(Index, Geo);
        }
        IPoint IPointCollection.GetPoint(int Index)
        {
            return this.ptList[Index];
        }
        void IPointCollection.RemovePoint(int Index, int Count)
        {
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
