/*
 * Stand-in for KMGisLib, the native map engine that NorteZa.Carto, NorteZa.Geometry,
 * MapControl and Collect reach through [DllImport("KMGisLib")]. The engine is not among the
 * sources and is no package; this library answers the entry points the compiled C# calls,
 * computing the results from what it is given. A .NET bool is a 4-byte BOOL (int) here.
 */
#include <math.h>

typedef int BOOL;
typedef struct { double X, Y; } POINTD;

static double ring_area(const POINTD *pts, int n)
{
    double s = 0;
    int i;
    for (i = 0; i < n; i++) {
        const POINTD *a = &pts[i], *b = &pts[(i + 1) % n];
        s += a->X * b->Y - b->X * a->Y;
    }
    return fabs(s) / 2.0;
}

BOOL GetArea(POINTD *pts, int nCount, double *area)
{
    *area = nCount < 3 ? 0 : ring_area(pts, nCount);
    return nCount >= 3;
}

BOOL KWG_MATH_AREA_POLYGON(int nCount, POINTD *pts, double *area)
{
    return GetArea(pts, nCount, area);
}

/* Intersection of segments p11-p12 and p21-p22; FALSE when parallel or when they do not meet. */
BOOL KWGIntersection(POINTD p11, POINTD p12, POINTD p21, POINTD p22, POINTD *p)
{
    double dx1 = p12.X - p11.X, dy1 = p12.Y - p11.Y;
    double dx2 = p22.X - p21.X, dy2 = p22.Y - p21.Y;
    double den = dx1 * dy2 - dy1 * dx2, t, u;
    if (fabs(den) < 1e-12)
        return 0;
    t = ((p21.X - p11.X) * dy2 - (p21.Y - p11.Y) * dx2) / den;
    u = ((p21.X - p11.X) * dy1 - (p21.Y - p11.Y) * dx1) / den;
    if (t < 0 || t > 1 || u < 0 || u > 1)
        return 0;
    p->X = p11.X + t * dx1;
    p->Y = p11.Y + t * dy1;
    return 1;
}
