/*
 * Axis-aligned bounding box holding min and max X and Y behind IEnvelope; the point, multipoint,
 * polygon and polyline classes each own one, and point setters write into it. CenterAt builds a
 * new point from the current bounds.
 */
using System.Runtime.InteropServices;
namespace NorteZa.Geometry
{
    public class EnvelopeClass : GeometryClass, IEnvelope
    {
        protected internal double _MinX;
        protected internal double _MaxX;
        protected internal double _MinY;
        protected internal double _MaxY;
       public EnvelopeClass()
        {
            this._Type = GeometryType.Envelope;
            this._MinX = 0;
            this._MaxX = 0;
            this._MinY = 0;
            this._MaxY = 0;
            // Self-reference, so the inherited _Envelope of an envelope is the envelope itself
            // rather than null.
            this._Envelope = this;
        }
        double IEnvelope.MinX
        {
            get
            {
                return _MinX;
            }
            set
            {
                this._MinX =value;
            }
        }
        double IEnvelope.MaxX
        {
            get
            {
                return _MaxX;
            }
            set
            {
                this._MaxX =value;
            }
        }
        double IEnvelope.MinY
        {
            get
            {
                return _MinY;
            }
            set
            {
                this._MinY =value;
            }
        }
        double IEnvelope.MaxY
        {
            get
            {
                return _MaxY;
            }
            set
            {
                this._MaxY =value;
            }
        }
        IPoint IEnvelope.CenterAt
        { 
            get
            {
                // Midpoint of the bounds: MinX 2, MaxX 6, MinY -1, MaxY 3 gives (4, 1). Z and M
                // stay 0, and the new point's own envelope collapses onto this center through its
                // setters.
                IPoint Pt = new PointClass();
                Pt.X = (this._MaxX + this._MinX) / 2.0;
                Pt.Y = (this._MaxY + this._MinY) / 2.0;
                return Pt;
            }
        }
    }
}
