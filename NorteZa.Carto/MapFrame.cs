/*
 * Declares MapFrame, a NorteZaPtrClass subclass with a width-and-height constructor and a
 * finalizer.
 */
using NorteZa.Base;
using NorteZa.CoordinateSystem;
using NorteZa.Geometry;

namespace NorteZa.Carto
{
    public class MapFrame : NorteZaPtrClass
    {
        public MapFrame(int width, int height)
        {

        }

        ~MapFrame()
        {

        }
    }
}
