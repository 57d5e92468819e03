/*
 * Checks polygon area and two GeometryMath helpers on small shapes whose answers can be worked by
 * hand; Pt and P build the two point types those APIs take, IPoint objects for polygons and POINTD
 * values for the math routines.
 */
using NorteZa.Geometry;
using Xunit;

namespace Collect.Tests
{
    public class GeometryTests
    {
        static IPoint Pt(double x, double y)
        {
            IPoint p = new PointClass();
            p.X = x;
            p.Y = y;
            return p;
        }

        /// <summary>
        /// Adds the four corners counter-clockwise from (x, y), without repeating the first point
        /// to close the ring.
        /// </summary>
        static IPolygon Square(double x, double y, double side)
        {
            IPolygon poly = new PolygonClass();
            poly.AddPoint(Pt(x, y));
            poly.AddPoint(Pt(x + side, y));
            poly.AddPoint(Pt(x + side, y + side));
            poly.AddPoint(Pt(x, y + side));
            return poly;
        }

        [Fact]
        public void PolygonAreaSumsItsOwnRingAndAddedParts()
        {
            IPolygon poly = Square(0, 0, 4);
            Assert.Equal(16, poly.Area, 6);
            poly.AddGeometry(Square(10, 10, 2));
            // A 4×4 square gives 16, and adding a separate 2×2 square adds 4, for 20.
            Assert.Equal(20, poly.Area, 6);
        }

        static POINTD P(double x, double y)
        {
            POINTD p = new POINTD();
            p.X = x;
            p.Y = y;
            return p;
        }

        [Fact]
        public void IntersectionOfCrossingAndParallelSegments()
        {
            POINTD at = new POINTD();
            // The diagonals of a 4×4 square cross at its centre, (2, 2).
            Assert.True(GeometryMath.Intersection(P(0, 0), P(4, 4), P(0, 4), P(4, 0), ref at));
            Assert.Equal(2, at.X, 9);
            Assert.Equal(2, at.Y, 9);
            // Two horizontal segments one unit apart never meet, so the call returns false.
            Assert.False(GeometryMath.Intersection(P(0, 0), P(4, 0), P(0, 1), P(4, 1), ref at));
        }

        [Fact]
        public void AreaOfPolygonFromPoints()
        {
            POINTD[] tri = { P(0, 0), P(6, 0), P(0, 3) };
            // A right triangle with legs 6 and 3 has area 6 × 3 / 2 = 9.
            Assert.Equal(9, new GeometryMath().AreaOfPolygon(tri), 9);
        }
    }
}
