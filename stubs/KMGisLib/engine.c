/*
 * Stand-in for KMGisLib (see kmgislib.c): maps, layers, records, search, render styles and the
 * view, kept in memory. Most calls act on the selected map and its selected layer; the style
 * calls act on the style last selected by a Select...Style call or NewFeatureStyle.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <unistd.h>
#include <math.h>
#include "kmgislib.h"

static Map **maps;
static int nmaps, selmap = -1;
static Style *cur_style, newstyle;
static char **newvals;
static int nnewvals, *results, nresults;
static Geom newgeom;

Map *cur_map(void) { return selmap >= 0 && selmap < nmaps ? maps[selmap] : NULL; }

static Layer *cur_layer(void)
{
    Map *m = cur_map();
    return m && m->sel >= 0 && m->sel < m->nl ? m->l[m->sel] : NULL;
}

static Rec *cur_rec(void)
{
    Layer *l = cur_layer();
    return l && l->cur >= 0 && l->cur < l->nrec ? &l->r[l->cur] : NULL;
}

/* Output strings go into StringBuilders of 255 or more. */
static void out_str(char *dst, const char *s) { snprintf(dst, 255, "%s", s ? s : ""); }

static void style_init(Style *s)
{
    memset(s, 0, sizeof *s);
    s->lwidth = s->nsym = s->swidth[0] = 1;
    s->lcolor = s->scolor[0] = (int)0xFF000000u;
}

/* '\' turned into '/', repeated '/' joined, ".shp" dropped, made absolute. */
char *norm_path(const char *s)
{
    char cwd[4096] = "", *r, *p, *q;
    size_t n;
    if (s[0] != '/' && s[0] != '\\' && !getcwd(cwd, sizeof cwd))
        cwd[0] = 0;
    r = malloc(strlen(cwd) + strlen(s) + 2);
    sprintf(r, "%s/%s", cwd, s);
    for (p = q = r; *p; p++) {
        char c = *p == '\\' ? '/' : *p;
        if (c != '/' || q == r || q[-1] != '/')
            *q++ = c;
    }
    *q = 0;
    n = strlen(r);
    if (n > 4 && !strcasecmp(r + n - 4, ".shp"))
        r[n - 4] = 0;
    return r;
}

/* ---------------------------------------------------------------- geometry and records */

void geom_set(Geom *g, int nparts, const int *parts, int npts, const double *x, const double *y)
{
    free(g->parts);
    free(g->x);
    free(g->y);
    if (npts <= 0)
        nparts = npts = 0;
    else if (nparts <= 0 || !parts)
        nparts = 1, parts = NULL;
    g->nparts = nparts;
    g->npts = npts;
    g->parts = calloc(nparts + 1, sizeof(int));
    g->x = malloc((npts + 1) * sizeof(double));
    g->y = malloc((npts + 1) * sizeof(double));
    if (parts)
        memcpy(g->parts, parts, nparts * sizeof(int));
    if (npts) {
        memcpy(g->x, x, npts * sizeof(double));
        memcpy(g->y, y, npts * sizeof(double));
    }
}

static void rec_free(Layer *l, Rec *r)
{
    int i;
    for (i = 0; i < l->nfld; i++)
        free(r->v[i]);
    free(r->v);
    free(r->g.parts);
    free(r->g.x);
    free(r->g.y);
}

Rec *rec_add(Layer *l)
{
    Rec *r;
    int i;
    l->r = realloc(l->r, (l->nrec + 1) * sizeof(Rec));
    r = &l->r[l->nrec++];
    memset(r, 0, sizeof *r);
    r->v = calloc(l->nfld + 1, sizeof(char *));
    for (i = 0; i < l->nfld; i++)
        r->v[i] = strdup("");
    return r;
}

static void layer_changed(Layer *l)
{
    if (l->kind == SHP)
        save_shp(l);
}

static BOOL values_from_new(Layer *l, Rec *r)
{
    int i;
    for (i = 0; i < l->nfld && i < nnewvals; i++) {
        free(r->v[i]);
        r->v[i] = strdup(newvals[i] ? newvals[i] : "");
    }
    return 1;
}

BOOL NewRecord(void)
{
    Layer *l = cur_layer();
    int i;
    if (!l)
        return 0;
    for (i = 0; i < nnewvals; i++)
        free(newvals[i]);
    free(newvals);
    nnewvals = l->nfld;
    newvals = calloc(nnewvals + 1, sizeof(char *));
    geom_set(&newgeom, 0, NULL, 0, NULL, NULL);
    return 1;
}

BOOL SetNewRecordValue(int field, char *value)
{
    if (field < 0 || field >= nnewvals)
        return 0;
    free(newvals[field]);
    newvals[field] = strdup(value ? value : "");
    return 1;
}

BOOL AddGeometry(int type, int partcount, int *partoff, int pointcount, double *px, double *py)
{
    geom_set(&newgeom, partcount, partoff, pointcount, px, py);
    return 1;
}

/* Appends the new record (values and the geometry of AddGeometry) to the selected layer. */
BOOL AddNewRecordIntoLayer(void)
{
    Layer *l = cur_layer();
    Rec *r;
    if (!l || l->kind == RASTER)
        return 0;
    r = rec_add(l);
    values_from_new(l, r);
    geom_set(&r->g, newgeom.nparts, newgeom.parts, newgeom.npts, newgeom.x, newgeom.y);
    layer_changed(l);
    return 1;
}

/* Replaces the attribute values of record recindex (not its geometry). */
BOOL UpdateRecordByNewRecord(int recindex)
{
    Layer *l = cur_layer();
    if (!l || recindex < 0 || recindex >= l->nrec)
        return 0;
    values_from_new(l, &l->r[recindex]);
    layer_changed(l);
    return 1;
}

BOOL UpdateGeometry(int recindex, int type, int partcount, int *partoff, int pointcount, double *px, double *py)
{
    Layer *l = cur_layer();
    if (!l || recindex < 0 || recindex >= l->nrec)
        return 0;
    geom_set(&l->r[recindex].g, partcount, partoff, pointcount, px, py);
    layer_changed(l);
    return 1;
}

/* Removes the record; the records after it move down one index. */
BOOL DeleteRecord(int recindex)
{
    Layer *l = cur_layer();
    if (!l || recindex < 0 || recindex >= l->nrec)
        return 0;
    rec_free(l, &l->r[recindex]);
    memmove(&l->r[recindex], &l->r[recindex + 1], (l->nrec - recindex - 1) * sizeof(Rec));
    l->nrec--;
    l->cur = -1;
    layer_changed(l);
    return 1;
}

BOOL SelectRecord(int recindex)
{
    Layer *l = cur_layer();
    if (!l || recindex < 0 || recindex >= l->nrec)
        return 0;
    l->cur = recindex;
    return 1;
}

BOOL GetValueAsString(int fldindex, char *value)
{
    Rec *r = cur_rec();
    if (!r || fldindex < 0 || fldindex >= cur_layer()->nfld)
        return 0;
    out_str(value, r->v[fldindex]);
    return 1;
}

BOOL GetGeometryPartCount(int *count)
{
    Rec *r = cur_rec();
    if (!r)
        return 0;
    *count = r->g.nparts;
    return 1;
}

BOOL GetGeometryPointCount(int part, int *count)
{
    Rec *r = cur_rec();
    if (!r || part < 0 || part >= r->g.nparts)
        return 0;
    *count = (part + 1 < r->g.nparts ? r->g.parts[part + 1] : r->g.npts) - r->g.parts[part];
    return 1;
}

BOOL GetGeometryPoint(int part, int point, POINTD *pt)
{
    Rec *r = cur_rec();
    int n = 0, i;
    if (!GetGeometryPointCount(part, &n) || point < 0 || point >= n)
        return 0;
    i = r->g.parts[part] + point;
    pt->X = r->g.x[i];
    pt->Y = r->g.y[i];
    return 1;
}

/* ---------------------------------------------------------------- fields */

BOOL GetFieldCount(int *count)
{
    Layer *l = cur_layer();
    if (!l)
        return 0;
    *count = l->nfld;
    return 1;
}

/* FieldType codes of Carto: 1 Int, 3 Double, 4 String, 5 Date. */
BOOL GetFieldType(int fldindex, int *type)
{
    Layer *l = cur_layer();
    Field *f;
    if (!l || fldindex < 0 || fldindex >= l->nfld)
        return 0;
    f = &l->f[fldindex];
    *type = f->type == 'N' || f->type == 'F' ? (f->dec > 0 ? 3 : 1) : f->type == 'D' ? 5 : 4;
    return 1;
}

BOOL GetFieldName(int fldindex, char *fldname)
{
    Layer *l = cur_layer();
    if (!l || fldindex < 0 || fldindex >= l->nfld)
        return 0;
    out_str(fldname, l->f[fldindex].name);
    return 1;
}

static int field_index(Layer *l, const char *name, size_t n)
{
    int i;
    for (i = 0; i < l->nfld; i++)
        if (strlen(l->f[i].name) == n && !strncasecmp(l->f[i].name, name, n))
            return i;
    return -1;
}

BOOL GetFiledIndex(char *fldname, int *fldindex)
{
    Layer *l = cur_layer();
    *fldindex = l && fldname ? field_index(l, fldname, strlen(fldname)) : -1;
    return *fldindex >= 0;
}

/* ---------------------------------------------------------------- maps */

static void layer_free(Layer *l)
{
    int i;
    for (i = 0; i < l->nrec; i++)
        rec_free(l, &l->r[i]);
    for (i = 0; i < l->ngroups; i++) {
        free(l->groups[i]->value);
        free(l->groups[i]);
    }
    for (i = 0; i < l->nbands; i++)
        free(l->bands[i].file);
    free(l->r);
    free(l->f);
    free(l->groups);
    free(l->bands);
    free(l->name);
    free(l->caption);
    free(l);
    cur_style = NULL;
}

/* A map of a name that exists already is emptied and reset. */
BOOL CreateMap(char *mapname, int *mapindex)
{
    Map *m;
    int i;
    for (i = 0; i < nmaps && strcmp(maps[i]->name, mapname); i++)
        ;
    if (i == nmaps) {
        maps = realloc(maps, (nmaps + 1) * sizeof(Map *));
        maps[nmaps++] = calloc(1, sizeof(Map));
        maps[i]->name = strdup(mapname);
    }
    m = maps[i];
    while (m->nl)
        layer_free(m->l[--m->nl]);
    m->sel = -1;
    m->cx = m->cy = 0;
    m->scale = 1;
    m->angle = m->proj = m->viewset = 0;
    *mapindex = i;
    return 1;
}

BOOL GetMapIndex(char *mapname, int *mapindex)
{
    int i;
    for (i = 0; i < nmaps; i++)
        if (mapname && !strcmp(maps[i]->name, mapname)) {
            *mapindex = i;
            return 1;
        }
    return 0;
}

BOOL SelectMap(int mapindex)
{
    if (mapindex < 0 || mapindex >= nmaps)
        return 0;
    selmap = mapindex;
    return 1;
}

/* ---------------------------------------------------------------- the view */

#define FW(m) ((m)->w > 0 ? (m)->w : 1)
#define FH(m) ((m)->h > 0 ? (m)->h : 1)

static void fit(Map *m, double x0, double y0, double x1, double y1)
{
    double s = fmax((x1 - x0) / FW(m), (y1 - y0) / FH(m));
    m->cx = (x0 + x1) / 2;
    m->cy = (y0 + y1) / 2;
    if (s > 0)
        m->scale = s;
}

/* Union of the feature layers' points; 0 when they have none. */
static int full_bound(Map *m, double b[4])
{
    int i, j, k, any = 0;
    for (i = 0; i < m->nl; i++)
        for (j = 0; j < m->l[i]->nrec; j++) {
            Geom *g = &m->l[i]->r[j].g;
            for (k = 0; k < g->npts; k++, any = 1) {
                if (!any || g->x[k] < b[0]) b[0] = g->x[k];
                if (!any || g->y[k] < b[1]) b[1] = g->y[k];
                if (!any || g->x[k] > b[2]) b[2] = g->x[k];
                if (!any || g->y[k] > b[3]) b[3] = g->y[k];
            }
        }
    return any;
}

void fit_full(Map *m)
{
    double b[4];
    if (full_bound(m, b))
        fit(m, b[0], b[1], b[2], b[3]);
}

void map_to_frame(Map *m, double x, double y, double *px, double *py)
{
    *px = (x - m->cx) / m->scale + FW(m) / 2.0;
    *py = FH(m) / 2.0 - (y - m->cy) / m->scale;
}

/* While no view was set, the view follows the full bound of the data. */
BOOL SetFrameBound(int width, int height)
{
    Map *m = cur_map();
    if (!m)
        return 0;
    m->w = width;
    m->h = height;
    if (!m->viewset)
        fit_full(m);
    return 1;
}

/* The whole bound becomes visible around its centre, so the bound read back has the frame's
   proportions. */
BOOL SetMapBound(double minx, double miny, double maxx, double maxy)
{
    Map *m = cur_map();
    if (!m)
        return 0;
    fit(m, minx, miny, maxx, maxy);
    m->viewset = 1;
    return 1;
}

BOOL GetMapBound(double *minx, double *miny, double *maxx, double *maxy)
{
    Map *m = cur_map();
    if (!m)
        return 0;
    *minx = m->cx - m->scale * FW(m) / 2;
    *maxx = m->cx + m->scale * FW(m) / 2;
    *miny = m->cy - m->scale * FH(m) / 2;
    *maxy = m->cy + m->scale * FH(m) / 2;
    return 1;
}

BOOL GetFullMapBound(double *minx, double *miny, double *maxx, double *maxy)
{
    Map *m = cur_map();
    double b[4];
    if (!m)
        return 0;
    if (!full_bound(m, b))
        return GetMapBound(minx, miny, maxx, maxy);
    *minx = b[0], *miny = b[1], *maxx = b[2], *maxy = b[3];
    return 1;
}

/* The scale is map units per pixel. */
BOOL SetMapScale(double scale)
{
    Map *m = cur_map();
    if (!m || !(scale > 0))
        return 0;
    m->scale = scale;
    m->viewset = 1;
    return 1;
}

BOOL GetMapScale(double *scale)
{
    Map *m = cur_map();
    if (!m)
        return 0;
    *scale = m->scale;
    return 1;
}

BOOL SetMapCenter(POINTD p)
{
    Map *m = cur_map();
    if (!m)
        return 0;
    m->cx = p.X;
    m->cy = p.Y;
    m->viewset = 1;
    return 1;
}

BOOL GetMapCenter(POINTD *p)
{
    Map *m = cur_map();
    if (!m)
        return 0;
    p->X = m->cx;
    p->Y = m->cy;
    return 1;
}

BOOL GetMapPoint(POINTI pt, POINTD *p)
{
    Map *m = cur_map();
    if (!m)
        return 0;
    p->X = m->cx + (pt.X - FW(m) / 2.0) * m->scale;
    p->Y = m->cy - (pt.Y - FH(m) / 2.0) * m->scale;
    return 1;
}

BOOL GetFramePoint(POINTD pt, POINTI *p)
{
    Map *m = cur_map();
    double x, y;
    if (!m)
        return 0;
    map_to_frame(m, pt.X, pt.Y, &x, &y);
    p->X = (int)lround(x);
    p->Y = (int)lround(y);
    return 1;
}

BOOL SetMapAngle(int a) { Map *m = cur_map(); if (!m) return 0; m->angle = a; return 1; }
BOOL GetMapAngle(int *a) { Map *m = cur_map(); if (!m) return 0; *a = m->angle; return 1; }
BOOL SetMapProjection(int p) { Map *m = cur_map(); if (!m) return 0; m->proj = p; return 1; }
int GetMapProjection(void) { Map *m = cur_map(); return m ? m->proj : 0; }

/* Metres through KWG_TRANSFORM_PROJECTION when a system and projection are given (points in
   degrees, handed on in radians), else the plane distance in map units. */
static double distance(int cs, int proj, POINTD a, POINTD b)
{
    double ax, ay, bx, by;
    if (cs && proj && KWG_TRANSFORM_PROJECTION(a.X * DEG, a.Y * DEG, cs, proj, &ax, &ay) &&
        KWG_TRANSFORM_PROJECTION(b.X * DEG, b.Y * DEG, cs, proj, &bx, &by))
        return hypot(bx - ax, by - ay);
    return hypot(b.X - a.X, b.Y - a.Y);
}

/* The map's projection handle, when set, is read as a projection of WGS84 degrees. */
BOOL GetDistance(POINTD pt1, POINTD pt2, double *d)
{
    Map *m = cur_map();
    *d = distance(m && m->proj ? 3 : 0, m ? m->proj : 0, pt1, pt2);
    return 1;
}

BOOL GetDistance1(int cs, int proj, POINTD pt1, POINTD pt2, double *d)
{
    *d = distance(cs, proj, pt1, pt2);
    return 1;
}

/* Distance (as GetDistance) covered by one pixel at the centre of the view. */
BOOL GetMapDistanceScale(double *scale)
{
    Map *m = cur_map();
    POINTD a, b;
    if (!m)
        return 0;
    a.X = m->cx, a.Y = b.Y = m->cy, b.X = m->cx + m->scale;
    return GetDistance(a, b, scale);
}

/* ---------------------------------------------------------------- layers */

Layer *layer_new(int kind, const char *name, const char *caption)
{
    Layer *l = calloc(1, sizeof(Layer));
    l->kind = kind;
    l->name = strdup(name);
    l->caption = strdup(caption ? caption : name);
    l->visible = 1;
    l->cur = l->labindex = l->gfield = -1;
    l->labfont = 9;
    style_init(&l->simple);
    style_init(&l->gdefault);
    return l;
}

static int map_add(Map *m, Layer *l)
{
    m->l = realloc(m->l, (m->nl + 1) * sizeof(Layer *));
    m->l[m->nl] = l;
    m->sel = m->nl++;
    if (!m->viewset)
        fit_full(m);
    return m->sel;
}

/* Index of a layer by the name it was added under; shapefile paths compare after norm_path. */
static int find_layer(Map *m, const char *name)
{
    char *key = norm_path(name);
    int i;
    for (i = 0; i < m->nl && strcmp(m->l[i]->name, m->l[i]->kind == SHP ? key : name); i++)
        ;
    free(key);
    return i < m->nl ? i : -1;
}

/* A shapefile already in the map is not opened again: its index is returned. */
int add_shp(Map *m, const char *path, const char *caption)
{
    char *key = norm_path(path);
    int i = find_layer(m, path);
    Layer *l;
    if (i < 0 && (l = load_shp(key, caption)))
        i = map_add(m, l);
    else if (i >= 0)
        m->sel = i;
    free(key);
    return i;
}

BOOL AddFeatureLayer(char *shpname, char *caption, int *lyrindex)
{
    Map *m = cur_map();
    int i = m && shpname ? add_shp(m, shpname, caption) : -1;
    if (i < 0)
        return 0;
    *lyrindex = i;
    return 1;
}

BOOL AddFeatureLayer1(char *shpname, char *caption, int *lyrindex)
{
    return AddFeatureLayer(shpname, caption, lyrindex);
}

/* fldtypes has one letter a field (N int, F float, D double, C string); fldnames are joined by
   commas. A name already in the map gives that layer back. */
BOOL AddMemLayer(char *name, char *caption, int maxrecs, int geotype, int flds, char *fldtypes,
                 int *fldsizes, int *flddecimals, char *fldnames, int *lyrindex)
{
    Map *m = cur_map();
    Layer *l;
    char *names, *tok, *save = NULL;
    int i;
    if (!m || !name)
        return 0;
    if ((i = find_layer(m, name)) >= 0) {
        *lyrindex = m->sel = i;
        return 1;
    }
    l = layer_new(MEM, name, caption);
    l->type = geotype;
    l->nfld = flds > 0 ? flds : 0;
    l->f = calloc(l->nfld + 1, sizeof(Field));
    names = strdup(fldnames ? fldnames : "");
    for (i = 0, tok = strtok_r(names, ",", &save); i < l->nfld; i++, tok = strtok_r(NULL, ",", &save)) {
        char t = fldtypes && i < (int)strlen(fldtypes) ? fldtypes[i] : 'C';
        snprintf(l->f[i].name, sizeof l->f[i].name, "%s", tok ? tok : "");
        l->f[i].type = t == 'D' ? 'F' : t;
        l->f[i].width = fldsizes[i];
        l->f[i].dec = flddecimals[i];
    }
    free(names);
    *lyrindex = map_add(m, l);
    return 1;
}

BOOL AddRasterBand(char *tifname, double minscale, double maxscale);

BOOL AddRasterLayer(char *name, char *caption, char *tifname, double minscale, double maxscale, int *lyrindex)
{
    Map *m = cur_map();
    int i;
    if (!m || !name)
        return 0;
    if ((i = find_layer(m, name)) >= 0) {
        *lyrindex = m->sel = i;
        return 1;
    }
    i = map_add(m, layer_new(RASTER, name, caption));
    m->l[i]->minscale = minscale;
    m->l[i]->maxscale = maxscale;
    *lyrindex = i;
    return AddRasterBand(tifname, minscale, maxscale);
}

/* Adds a band to the selected raster layer; rasters are kept, not drawn. */
BOOL AddRasterBand(char *tifname, double minscale, double maxscale)
{
    Layer *l = cur_layer();
    Band *b;
    if (!l || l->kind != RASTER)
        return 0;
    l->bands = realloc(l->bands, (l->nbands + 1) * sizeof(Band));
    b = &l->bands[l->nbands++];
    b->file = strdup(tifname ? tifname : "");
    b->minscale = minscale;
    b->maxscale = maxscale;
    return 1;
}

BOOL RemoveFeatureLayer(int lyrindex)
{
    Map *m = cur_map();
    if (!m || lyrindex < 0 || lyrindex >= m->nl)
        return 0;
    layer_free(m->l[lyrindex]);
    memmove(&m->l[lyrindex], &m->l[lyrindex + 1], (m->nl - lyrindex - 1) * sizeof(Layer *));
    m->nl--;
    m->sel = m->sel == lyrindex ? -1 : m->sel > lyrindex ? m->sel - 1 : m->sel;
    return 1;
}

BOOL GetLayerCount(int *count)
{
    Map *m = cur_map();
    if (!m)
        return 0;
    *count = m->nl;
    return 1;
}

BOOL GetFeatureLayerIndex(char *lyrname, int *lyrindex)
{
    Map *m = cur_map();
    *lyrindex = m && lyrname ? find_layer(m, lyrname) : -1;
    return *lyrindex >= 0;
}

BOOL SelecteFeatureLayer(int lyrindex)
{
    Map *m = cur_map();
    if (!m || lyrindex < 0 || lyrindex >= m->nl)
        return 0;
    m->sel = lyrindex;
    return 1;
}

/* A shapefile layer's name is its full path without extension, with '\' separators. */
BOOL GetFeatureLayerName(char *name)
{
    Layer *l = cur_layer();
    char *p;
    if (!l)
        return 0;
    out_str(name, l->name);
    for (p = name; l->kind == SHP && *p; p++)
        if (*p == '/')
            *p = '\\';
    return 1;
}

BOOL GetFeatureLayerCaption(char *caption)
{
    Layer *l = cur_layer();
    if (!l)
        return 0;
    out_str(caption, l->caption);
    return 1;
}

BOOL GetFeatureLayerType(int *type)
{
    Layer *l = cur_layer();
    if (!l || l->kind == RASTER)
        return 0;
    *type = l->type;
    return 1;
}

BOOL GetFeatureLayerRecordCount(int *count)
{
    Layer *l = cur_layer();
    if (!l)
        return 0;
    *count = l->nrec;
    return 1;
}

#define LAYER_SET(set, T, field) \
    BOOL set(T v) { Layer *l = cur_layer(); if (!l) return 0; l->field = v; return 1; }
#define LAYER_GET(get, T, field) \
    BOOL get(T *v) { Layer *l = cur_layer(); if (!l) return 0; *v = l->field; return 1; }
#define LAYER_PROP(set, get, T, field) LAYER_SET(set, T, field) LAYER_GET(get, T, field)
LAYER_PROP(SetFeatureLayerVisible, GetFeatureLayerVisible, BOOL, visible)
LAYER_PROP(SetFeatureLayerMinScale, GetFeatureLayerMinScale, double, minscale)
LAYER_PROP(SetFeatureLayerMaxScale, GetFeatureLayerMaxScale, double, maxscale)
LAYER_PROP(SetFeatureLayerLabelIndex, GetFeatureLayerLabelIndex, int, labindex)
LAYER_PROP(SetFeatureLayerLabelMinScale, GetFeatureLayerLabelMinScale, double, labmin)
LAYER_PROP(SetFeatureLayerLabelMaxScale, GetFeatureLayerLabelMaxScale, double, labmax)
LAYER_PROP(SetFeatureLayerSingleLabel, GetFeatureLayerSingleLabel, BOOL, single)
LAYER_PROP(SetFeatureLayerLabelArrangementType, GetFeatureLayerLabelArrangementType, int, arrange)
LAYER_PROP(SetFeatureLayerLabelLevel, GetFeatureLayerLabelLevel, int, level)
LAYER_PROP(SetFeatureLayerLabelFontSize, GetFeatureLayerLabelFontSize, int, labfont)
LAYER_PROP(SetFeatureLayerAuto, GetFeatureLayerAuto, BOOL, autolab)
LAYER_PROP(SetFeatureLayerIsAllowSameLabel, GetFeatureLayerIsAllowSameLabel, BOOL, samelab)
LAYER_SET(SetFeatureLayerCoordinateSystem, int, cs)
LAYER_SET(SetFeatureLayerProjection, int, proj)
LAYER_GET(GetFeatureLayerGroupRenderField, int, gfield)
LAYER_GET(GetFeatureLayerRenderType, int, render)

int GetFeatureLayerCoordinateSystem(void) { Layer *l = cur_layer(); return l ? l->cs : 0; }
int GetFeatureLayerProjection(void) { Layer *l = cur_layer(); return l ? l->proj : 0; }

/* ---------------------------------------------------------------- render and styles */

BOOL SetFeatureLayerSimpleRender(void)
{
    Layer *l = cur_layer();
    if (!l)
        return 0;
    l->render = 0;
    return 1;
}

/* Group render on a field; the groups of an earlier group render are dropped. */
BOOL SetFeatureLayerGroupRender(int field)
{
    Layer *l = cur_layer();
    if (!l || field < 0 || field >= l->nfld)
        return 0;
    while (l->ngroups) {
        free(l->groups[--l->ngroups]->value);
        free(l->groups[l->ngroups]);
    }
    cur_style = NULL;
    l->render = 1;
    l->gfield = field;
    return 1;
}

BOOL SelectFeatureLayerSimpleRenderStyle(void)
{
    Layer *l = cur_layer();
    cur_style = l ? &l->simple : NULL;
    return l != NULL;
}

BOOL SelectFeatureLayerGroupRenderDefaultStyle(void)
{
    Layer *l = cur_layer();
    cur_style = l ? &l->gdefault : NULL;
    return l != NULL;
}

static Group *find_group(Layer *l, const char *value)
{
    int i;
    for (i = 0; value && i < l->ngroups; i++)
        if (!strcmp(l->groups[i]->value, value))
            return l->groups[i];
    return NULL;
}

BOOL SelectFeatureLayerGroupRenderStyle(char *value)
{
    Layer *l = cur_layer();
    Group *g = l ? find_group(l, value) : NULL;
    cur_style = g ? &g->st : NULL;
    return g != NULL;
}

/* Starts a fresh style and selects it; AddNewStyleToGroupRender takes it. */
BOOL NewFeatureStyle(void)
{
    style_init(&newstyle);
    cur_style = &newstyle;
    return 1;
}

/* Adds a group for value with the new style (see NewFeatureStyle); an existing value stays. */
BOOL AddNewStyleToGroupRender(char *value)
{
    Layer *l = cur_layer();
    Group *g;
    if (!l || !value)
        return 0;
    if (!newstyle.nsym)
        style_init(&newstyle);
    if (!find_group(l, value)) {
        l->groups = realloc(l->groups, (l->ngroups + 1) * sizeof(Group *));
        g = l->groups[l->ngroups++] = malloc(sizeof(Group));
        g->value = strdup(value);
        g->st = newstyle;
    }
    if (cur_style == &newstyle)
        cur_style = NULL;
    style_init(&newstyle);
    return 1;
}

/* One record index for each distinct value of field, the first that holds it. */
BOOL GetGroupRecords(int field, int *count, int *ids)
{
    Layer *l = cur_layer();
    int i, j;
    if (!l || field < 0 || field >= l->nfld)
        return 0;
    for (*count = 0, i = 0; i < l->nrec; i++) {
        for (j = 0; j < i && strcmp(l->r[j].v[field], l->r[i].v[field]); j++)
            ;
        if (j == i)
            ids[(*count)++] = i;
    }
    return 1;
}

/* The style a record is drawn with. */
Style *rec_style(Layer *l, Rec *r)
{
    Group *g;
    if (l->render != 1 || l->gfield < 0 || l->gfield >= l->nfld)
        return &l->simple;
    g = find_group(l, r->v[l->gfield]);
    return g ? &g->st : &l->gdefault;
}

#define STYLE_SET(set, field) BOOL set(int v) { if (!cur_style) return 0; cur_style->field = v; return 1; }
#define STYLE_PROP(set, get, field) STYLE_SET(set, field) \
    BOOL get(int *v) { if (!cur_style) return 0; *v = cur_style->field; return 1; }
STYLE_PROP(SetFeatureStyleLineWidth, GetFeatureStyleLineWidth, lwidth)
STYLE_PROP(SetFeatureStyleLineColor, GetFeatureStyleLineColor, lcolor)
STYLE_PROP(SetFeatureStyleFillColor, GetFeatureStyleFillColor, fcolor)
STYLE_SET(SetFeatureStylePointSystemStyle, point_sys)
STYLE_SET(SetFeatureStyleLineSystemStyle, line_sys)

BOOL GetFeatureStyleLineStyleSymbolCount(int *count)
{
    if (!cur_style)
        return 0;
    *count = cur_style->nsym;
    return 1;
}

/* Setting symbol n makes the style have at least n + 1 symbols. */
static int *symbol(int n, int *arr, int set)
{
    if (!cur_style || n < 0 || n >= NSYM || (!set && n >= cur_style->nsym))
        return NULL;
    while (cur_style->nsym <= n) {
        cur_style->swidth[cur_style->nsym] = 1;
        cur_style->scolor[cur_style->nsym++] = (int)0xFF000000u;
    }
    return arr + n;
}

#define SYMBOL_PROP(set, get, arr) \
    BOOL set(int n, int v) { int *p = cur_style ? symbol(n, cur_style->arr, 1) : NULL; if (!p) return 0; *p = v; return 1; } \
    BOOL get(int n, int *v) { int *p = cur_style ? symbol(n, cur_style->arr, 0) : NULL; if (!p) return 0; *v = *p; return 1; }
SYMBOL_PROP(SetFeatureStyleLineStyleSymbolWidth, GetFeatureStyleLineStyleSymbolWidth, swidth)
SYMBOL_PROP(SetFeatureStyleLineStyleSymbolColor, GetFeatureStyleLineStyleSymbolColor, scolor)

/* ---------------------------------------------------------------- search */

typedef struct { double x, y, tol; const POINTD *poly; int n, cs, proj; } Probe;

/* Point probe: a vertex (points), a segment (lines, outlines) within tol, or inside a polygon. */
static int hit_point(int type, const Geom *g, const Probe *q)
{
    int p, i, c = type % 10;
    for (p = 0; p < g->nparts; p++) {
        int s = g->parts[p], e = p + 1 < g->nparts ? g->parts[p + 1] : g->npts;
        for (i = s; i < e; i++) {
            int j = i + 1 < e ? i + 1 : c == 5 ? s : i;
            if (hypot(g->x[i] - q->x, g->y[i] - q->y) <= q->tol ||
                ((c == 3 || c == 5) && seg_dist(q->x, q->y, g->x[i], g->y[i], g->x[j], g->y[j]) <= q->tol))
                return 1;
        }
    }
    return c == 5 && in_rings(q->x, q->y, g);
}

/* Point probe in metres: the record's points, in degrees, projected as
   KWG_TRANSFORM_PROJECTION(cs, proj). */
static int hit_point_m(int type, const Geom *g, const Probe *q)
{
    Geom pg = *g;
    int i, k;
    pg.x = malloc((g->npts + 1) * sizeof(double));
    pg.y = malloc((g->npts + 1) * sizeof(double));
    for (i = 0; i < g->npts; i++)
        KWG_TRANSFORM_PROJECTION(g->x[i] * DEG, g->y[i] * DEG, q->cs, q->proj, &pg.x[i], &pg.y[i]);
    k = hit_point(type, &pg, q);
    free(pg.x);
    free(pg.y);
    return k;
}

/* Polygon probe: a vertex inside it, an edge crossing it, or (polygons) holding its first point. */
static int hit_polygon(int type, const Geom *g, const Probe *q)
{
    Geom pg;
    int zero = 0, p, i, k, c = type % 10;
    pg.nparts = 1, pg.npts = q->n, pg.parts = &zero;
    pg.x = malloc(q->n * sizeof(double)), pg.y = malloc(q->n * sizeof(double));
    for (k = 0; k < q->n; k++)
        pg.x[k] = q->poly[k].X, pg.y[k] = q->poly[k].Y;
    for (p = 0, k = 0; p < g->nparts && !k; p++) {
        int s = g->parts[p], e = p + 1 < g->nparts ? g->parts[p + 1] : g->npts;
        for (i = s; i < e && !k; i++) {
            int j = i + 1 < e ? i + 1 : c == 5 ? s : i, m;
            k = in_rings(g->x[i], g->y[i], &pg);
            for (m = 0; m < q->n && !k && (c == 3 || c == 5) && j != i; m++)
                k = segs_cross(g->x[i], g->y[i], g->x[j], g->y[j], pg.x[m], pg.y[m],
                               pg.x[(m + 1) % q->n], pg.y[(m + 1) % q->n]);
        }
    }
    if (!k && c == 5 && q->n)
        k = in_rings(pg.x[0], pg.y[0], g);
    free(pg.x);
    free(pg.y);
    return k;
}

static int same_value(const Field *f, const char *a, const char *b)
{
    char *ea, *eb;
    double x = strtod(a, &ea), y = strtod(b, &eb);
    if ((f->type == 'N' || f->type == 'F') && ea != a && eb != b && !*ea && !*eb)
        return x == y;
    return !strcmp(a, b);
}

/* Keeps the records that pass the where clause (empty or NULL: all; else `Field = value`, the
   field name in any case, the value bare or in quotes) and the probe, if any. */
static BOOL search(const char *sql, int (*hit)(int, const Geom *, const Probe *), const Probe *q, int *count)
{
    Layer *l = cur_layer();
    char val[256] = "";
    const char *eq = NULL, *a;
    size_t n;
    int fld = -1, i;
    nresults = 0;
    *count = 0;
    if (!l)
        return 0;
    while (sql && isspace((unsigned char)*sql))
        sql++;
    if (sql && *sql) {
        if (!(eq = strchr(sql, '=')))
            return 0;
        for (n = eq - sql; n && isspace((unsigned char)sql[n - 1]); n--)
            ;
        if ((fld = field_index(l, sql, n)) < 0)
            return 0;
        for (a = eq + 1; isspace((unsigned char)*a); a++)
            ;
        snprintf(val, sizeof val, "%s", a);
        for (n = strlen(val); n && isspace((unsigned char)val[n - 1]); n--)
            val[n - 1] = 0;
        if (n >= 2 && (val[0] == '\'' || val[0] == '"') && val[n - 1] == val[0]) {
            memmove(val, val + 1, n - 2);
            val[n - 2] = 0;
        }
    }
    results = realloc(results, (l->nrec + 1) * sizeof(int));
    for (i = 0; i < l->nrec; i++)
        if ((fld < 0 || same_value(&l->f[fld], l->r[i].v[fld], val)) && (!hit || hit(l->type, &l->r[i].g, q)))
            results[nresults++] = i;
    *count = nresults;
    return 1;
}

BOOL SearchBySQL(char *psql, int *count)
{
    return search(psql, NULL, NULL, count);
}

/* Within per pixels of pt. */
BOOL SearchByPoint(POINTD pt, int per, char *psql, int *count)
{
    Map *m = cur_map();
    Probe q = { pt.X, pt.Y, m ? per * m->scale : 0, NULL, 0 };
    return search(psql, hit_point, &q, count);
}

/* Within distance metres of pt: points in degrees projected with the system and projection
   given, or with WGS84 and the map's projection; with neither, distance is in map units. */
BOOL SearchByPointD(int cs, int proj, POINTD pt, double distance, char *psql, int *count)
{
    Map *m = cur_map();
    Probe q = { pt.X, pt.Y, distance, NULL, 0, cs, proj };
    if (!cs || !proj)
        q.cs = m && m->proj ? 3 : 0, q.proj = m ? m->proj : 0;
    if (q.cs && q.proj && KWG_TRANSFORM_PROJECTION(pt.X * DEG, pt.Y * DEG, q.cs, q.proj, &q.x, &q.y))
        return search(psql, hit_point_m, &q, count);
    return search(psql, hit_point, &q, count);
}

BOOL SearchByPolygon(POINTD *pts, int ptscount, char *psql, int *count)
{
    Probe q = { 0, 0, 0, pts, ptscount };
    return search(psql, hit_polygon, &q, count);
}

BOOL GetSearchResultCount(int *count)
{
    *count = nresults;
    return 1;
}

BOOL GetSearchResult(int rstindex, int *recindex)
{
    if (rstindex < 0 || rstindex >= nresults)
        return 0;
    *recindex = results[rstindex];
    return 1;
}
