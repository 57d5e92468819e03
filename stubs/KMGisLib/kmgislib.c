/*
 * Stand-in for KMGisLib, the native map engine that NorteZa.Carto, NorteZa.Geometry,
 * MapControl and Collect reach through [DllImport("KMGisLib")]. The engine is not among the
 * sources and is no package; this library answers the entry points the compiled C# calls,
 * computing the results from what it is given. A .NET bool is a 4-byte BOOL (int) here.
 * This file: plane geometry, projection (PROJ) and angle; engine.c: maps, layers, records, search,
 * styles and the view, in memory; files.c: shapefiles (shapelib), map documents, drawing (cairo).
 */
#include <math.h>
#include <stdio.h>
#include <string.h>
#include <proj.h>
#include "kmgislib.h"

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

double seg_dist(double px, double py, double ax, double ay, double bx, double by)
{
    double dx = bx - ax, dy = by - ay, l = dx * dx + dy * dy;
    double t = l > 0 ? ((px - ax) * dx + (py - ay) * dy) / l : 0;
    t = t < 0 ? 0 : t > 1 ? 1 : t;
    return hypot(px - ax - t * dx, py - ay - t * dy);
}

/* Even-odd test over all rings of g. */
int in_rings(double px, double py, const Geom *g)
{
    int p, i, in = 0;
    for (p = 0; p < g->nparts; p++) {
        int s = g->parts[p], e = p + 1 < g->nparts ? g->parts[p + 1] : g->npts;
        for (i = s; i < e; i++) {
            int j = i + 1 < e ? i + 1 : s;
            if ((g->y[i] > py) != (g->y[j] > py) &&
                px < g->x[i] + (py - g->y[i]) * (g->x[j] - g->x[i]) / (g->y[j] - g->y[i]))
                in = !in;
        }
    }
    return in;
}

int segs_cross(double ax, double ay, double bx, double by, double cx, double cy, double dx, double dy)
{
    POINTD a = { ax, ay }, b = { bx, by }, c = { cx, cy }, d = { dx, dy }, p;
    return KWGIntersection(a, b, c, d, &p);
}

/* Longitude/latitude in radians to projected metres, x east and y north: system 1 Beijing 1954,
   2 Xi'an 1980, 3 WGS84; projection 1 Gauss-Krüger, 2 UTM, in the 6-degree zone of lon (false
   easting 500000, no zone prefix). */
BOOL KWG_TRANSFORM_PROJECTION(double lon, double lat, int sys, int projection, double *x, double *y)
{
    static const char *ellps[] = { "", "+ellps=krass", "+a=6378140 +rf=298.257", "+ellps=WGS84" };
    static char last[160];
    static PJ *pj;
    char def[160];
    int zone = (int)floor((proj_todeg(lon) + 180) / 6) + 1;
    PJ_COORD c;
    if (sys < 1 || sys > 3 || projection < 1 || projection > 2)
        return 0;
    if (projection == 1)
        snprintf(def, sizeof def, "+proj=tmerc +lon_0=%d +k=1 +x_0=500000 +y_0=0 %s", zone * 6 - 183, ellps[sys]);
    else
        snprintf(def, sizeof def, "+proj=utm +zone=%d %s %s", zone, lat < 0 ? "+south" : "", ellps[sys]);
    if (!pj || strcmp(def, last)) {
        proj_destroy(pj);
        strcpy(last, def);
        if (!(pj = proj_create(PJ_DEFAULT_CTX, def)))
            return 0;
    }
    c = proj_trans(pj, PJ_FWD, proj_coord(lon, lat, 0, 0));
    if (c.xy.x == HUGE_VAL)
        return 0;
    *x = c.xy.x;
    *y = c.xy.y;
    return 1;
}

/* Angle at (ox,oy) turning from the segment to (sx,sy) to the one to (ex,ey), degrees in
   -180..180, counter-clockwise (y up) positive. */
BOOL KWG_MATH_TWO_SEGMENT_ANGLE(double ox, double oy, double sx, double sy, double ex, double ey, double *angle)
{
    double ax = sx - ox, ay = sy - oy, bx = ex - ox, by = ey - oy;
    if ((ax == 0 && ay == 0) || (bx == 0 && by == 0))
        return 0;
    *angle = atan2(ax * by - ay * bx, ax * bx + ay * by) * 180 / M_PI;
    return 1;
}
