/*
 * Passes segment-intersection and polygon-area requests straight to VC routines and returns their
 * results.
 */
namespace NorteZa.Geometry
{
    public class GeometryMath
    {
        public static bool Intersection(POINTD p11, POINTD p12, POINTD p21, POINTD p22, ref POINTD p)
        {
            return VC.KWGIntersection(p11, p12, p21, p22, ref p);
        }

        public double AreaOfPolygon(POINTD[] pts)
        {
            double area = 0;
            // The point count is taken from pts.Length, so a null array throws here; area starts
            // at zero and is passed by reference.
            VC.KWG_MATH_AREA_POLYGON(pts.Length, pts, ref area);
            return area;
        }
    }
}
