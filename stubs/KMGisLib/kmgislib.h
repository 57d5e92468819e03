/*
 * Stand-in for the native map engine KMGisLib: what its files share (see kmgislib.c).
 */
#include <stddef.h>

typedef int BOOL;
typedef struct { double X, Y; } POINTD;
typedef struct { int X, Y; } POINTI;

/* Geometry of a record: parts start at parts[i] in x/y; no points is a null shape. */
typedef struct { int nparts, npts; int *parts; double *x, *y; } Geom;
typedef struct { char **v; Geom g; } Rec;
/* type is the dBase letter: C string, N/F number, D date, L logical. */
typedef struct { char name[32]; char type; int width, dec; } Field;

#define NSYM 8
typedef struct {
    int point_sys, line_sys, lwidth, lcolor, fcolor, nsym, swidth[NSYM], scolor[NSYM];
} Style;
typedef struct { char *value; Style st; } Group;
typedef struct { char *file; double minscale, maxscale; } Band;

enum { MEM, SHP, RASTER };
/* A layer: memory layers and rasters are named as added; a shapefile layer's name is its absolute
   path with '/' and no ".shp". type is the shapefile shape type (1 point, 3 line, 5 polygon, 8
   multipoint, +10/+20 Z/M). render 0 simple, 1 group by field gfield. */
typedef struct {
    char *name, *caption;
    int kind, type, nfld, nrec, cur;
    Field *f;
    Rec *r;
    int visible, labindex, labfont, single, arrange, level, autolab, samelab, cs, proj;
    double minscale, maxscale, labmin, labmax;
    int render, gfield, ngroups, nbands;
    Style simple, gdefault;
    Group **groups;
    Band *bands;
} Layer;

/* A map: layers bottom to top, one selected; the view is centre + scale (map units per pixel). */
typedef struct {
    char *name;
    int nl, sel, w, h, angle, proj, viewset;
    Layer **l;
    double cx, cy, scale;
} Map;

/* kmgislib.c: plain geometry and PROJ */
double seg_dist(double px, double py, double ax, double ay, double bx, double by);
int in_rings(double px, double py, const Geom *g);
int segs_cross(double ax, double ay, double bx, double by, double cx, double cy, double dx, double dy);
BOOL KWG_TRANSFORM_PROJECTION(double lon, double lat, int sys, int projection, double *x, double *y);
#define DEG (M_PI / 180) /* radians in a degree */

/* engine.c */
Map *cur_map(void);
Layer *layer_new(int kind, const char *name, const char *caption);
Rec *rec_add(Layer *l);
void geom_set(Geom *g, int nparts, const int *parts, int npts, const double *x, const double *y);
Style *rec_style(Layer *l, Rec *r);
char *norm_path(const char *s);
int add_shp(Map *m, const char *path, const char *caption);
void fit_full(Map *m);
void map_to_frame(Map *m, double x, double y, double *px, double *py);

/* files.c */
Layer *load_shp(const char *key, const char *caption);
void save_shp(Layer *l);
