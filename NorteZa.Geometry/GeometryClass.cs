/*
 * Shared base where each subclass constructor sets the type tag and envelope that IGeometry.Type
 * reads back.
 */
using System;
using System.Runtime.InteropServices; 
namespace NorteZa.Geometry
{
    public abstract class GeometryClass : IGeometry
    {
        protected internal GeometryType _Type;
        protected internal IEnvelope _Envelope;
        GeometryType IGeometry.Type
        {
            get { return this._Type; }
        } 
    } 
    
}
