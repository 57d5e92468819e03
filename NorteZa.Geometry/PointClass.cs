/*
 * Single point with X, Y, Z and M behind IPoint. Its envelope is a zero-size box that the setters
 * keep at the point's X and Y.
 */
using System.Runtime.InteropServices;
namespace NorteZa.Geometry
{ 
    public class PointClass : GeometryClass, IPoint
    {
        protected internal double _X;
        protected internal double _Y;
        protected internal double _Z;
        protected internal double _M;  
        public PointClass()
        {
            this._Type = GeometryType.Point;
            this._X = 0;
            this._Y = 0;
            this._Z =0;
            this._M = 0;
            // A fresh envelope at 0,0 matches the zeroed coordinates above.
            this._Envelope = new EnvelopeClass();
        }
        double IPoint.X
        {
            get
            {
                return _X;
            }
            set
            {
                // Min and max get the same value, so the envelope is degenerate: X = 3 gives MinX
                // = MaxX = 3.
                this._X = value;
                this._Envelope.MinX =value ;
                this._Envelope.MaxX =value;
            }
        }
        double IPoint.Y
        {
            get
            {
                return _Y;
            }
            set
            {
                this._Y = value;
                this._Envelope.MinY =value;
                this._Envelope.MaxY = value;
            }
        }
        double IPoint.Z
        {
            get
            {
                return _Z;
            }
            set
            {
                // Z and M leave the envelope alone, since the envelope is planar.
                this._Z = value;
            }
        }
        double IPoint.M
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
    }
}
