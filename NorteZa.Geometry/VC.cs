/*
 * Interop bindings to a native geometry library, with POINTD as the marshalled point type.
 */
using System.Runtime.InteropServices;  
namespace NorteZa.Geometry
{
    /// <summary>
    /// The sequential 16-byte layout of two 8-byte doubles must match the native point struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential,Size=16, CharSet = CharSet.Ansi)]
    public struct POINTD
    {
        public double  X;
        public double Y;
    }
    class VC
    {
        [DllImport("KMGisLib", EntryPoint = "GetArea")]
        public static extern bool GetArea(POINTD[] pts, int nCount,  ref   double   area);
        [DllImport("KMGisLib", EntryPoint = "KWGIntersection")]
        public static extern bool KWGIntersection(POINTD p11, POINTD p12, POINTD p21, POINTD p22, ref POINTD p);
        [DllImport("KMGisLib", EntryPoint = "KWG_MATH_AREA_POLYGON")]
        public static extern bool KWG_MATH_AREA_POLYGON(int nCount, POINTD[] pts, ref double area);

    }
}
