/*
 * Stand-in for KMGisLib (see kmgislib.c): shapefiles through shapelib, the map document
 * (FromKmd/SaveKmd: <Map Projection="1"><Layer File="x.shp" Caption="..."/>...</Map>, File
 * relative to the document's folder or absolute) and the map image drawn plainly with cairo,
 * with each layer's labels.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <math.h>
#include <shapefil.h>
#include <cairo.h>
#include <cairo-ft.h>
#include "kmgislib.h"

static char *trimmed(const char *s)
{
    size_t n;
    while (*s == ' ')
        s++;
    for (n = strlen(s); n && s[n - 1] == ' '; n--)
        ;
    return strndup(s, n);
}

static char *with_ext(const char *key, const char *ext)
{
    char *r = malloc(strlen(key) + 5);
    sprintf(r, "%s%s", key, ext);
    return r;
}

/* Opens key.shp and key.dbf; records marked deleted in the .dbf are skipped. Multipoints are
   kept as one part a point, as Carto reads them. */
Layer *load_shp(const char *key, const char *caption)
{
    char *fs = with_ext(key, ".shp"), *fd = with_ext(key, ".dbf");
    SHPHandle h = SHPOpen(fs, "rb");
    DBFHandle d = DBFOpen(fd, "rb");
    const char *base = strrchr(key, '/');
    Layer *l = NULL;
    int n, type, i, j, nd;
    free(fs);
    free(fd);
    if (h && d) {
        SHPGetInfo(h, &n, &type, NULL, NULL);
        nd = DBFGetRecordCount(d);
        l = layer_new(SHP, key, caption ? caption : base ? base + 1 : key);
        l->type = type;
        l->nfld = DBFGetFieldCount(d);
        l->f = calloc(l->nfld + 1, sizeof(Field));
        for (j = 0; j < l->nfld; j++) {
            l->f[j].type = DBFGetNativeFieldType(d, j);
            DBFGetFieldInfo(d, j, l->f[j].name, &l->f[j].width, &l->f[j].dec);
        }
        for (i = 0; i < n; i++) {
            SHPObject *o;
            Rec *r;
            if (i < nd && DBFIsRecordDeleted(d, i))
                continue;
            r = rec_add(l);
            for (j = 0; j < l->nfld && i < nd; j++) {
                free(r->v[j]);
                r->v[j] = trimmed(DBFIsAttributeNULL(d, i, j) ? "" : DBFReadStringAttribute(d, i, j));
            }
            if (!(o = SHPReadObject(h, i)))
                continue;
            if (type % 10 == 8) {
                int *parts = malloc((o->nVertices + 1) * sizeof(int));
                for (j = 0; j < o->nVertices; j++)
                    parts[j] = j;
                geom_set(&r->g, o->nVertices, parts, o->nVertices, o->padfX, o->padfY);
                free(parts);
            } else
                geom_set(&r->g, o->nParts, o->panPartStart, o->nVertices, o->padfX, o->padfY);
            SHPDestroyObject(o);
        }
    }
    if (h)
        SHPClose(h);
    if (d)
        DBFClose(d);
    return l;
}

/* Writes the layer's records over its .shp/.shx/.dbf. */
void save_shp(Layer *l)
{
    char *fs = with_ext(l->name, ".shp"), *fd = with_ext(l->name, ".dbf");
    SHPHandle h = SHPCreate(fs, l->type);
    DBFHandle d = DBFCreate(fd);
    int i, j, c = l->type % 10;
    free(fs);
    free(fd);
    for (j = 0; h && d && j < l->nfld; j++)
        DBFAddNativeFieldType(d, l->f[j].name, l->f[j].type, l->f[j].width, l->f[j].dec);
    for (i = 0; h && d && i < l->nrec; i++) {
        Geom *g = &l->r[i].g;
        SHPObject *o;
        if (!g->npts)
            o = SHPCreateSimpleObject(SHPT_NULL, 0, NULL, NULL, NULL);
        else if (c == 1 || c == 8)
            o = SHPCreateSimpleObject(l->type, c == 1 ? 1 : g->npts, g->x, g->y, NULL);
        else
            o = SHPCreateObject(l->type, -1, g->nparts, g->parts, NULL, g->npts, g->x, g->y, NULL, NULL);
        if (c == 5)
            SHPRewindObject(h, o);
        SHPWriteObject(h, -1, o);
        SHPDestroyObject(o);
        for (j = 0; j < l->nfld; j++) {
            const char *v = l->r[i].v[j];
            char t = l->f[j].type;
            if (!*v)
                DBFWriteNULLAttribute(d, i, j);
            else if (t == 'N' || t == 'F')
                DBFWriteDoubleAttribute(d, i, j, atof(v));
            else if (t == 'C')
                DBFWriteStringAttribute(d, i, j, v);
            else
                DBFWriteAttributeDirectly(d, i, j, (void *)v);
        }
    }
    if (h)
        SHPClose(h);
    if (d)
        DBFClose(d);
}

/* ---------------------------------------------------------------- the map image */

static unsigned char *png;
static size_t npng, cappng;

static cairo_status_t png_write(void *closure, const unsigned char *data, unsigned int len)
{
    if (npng + len > cappng)
        png = realloc(png, cappng = (npng + len) * 2);
    memcpy(png + npng, data, len);
    npng += len;
    return CAIRO_STATUS_SUCCESS;
}

static void set_color(cairo_t *cr, int c)
{
    cairo_set_source_rgba(cr, (c >> 16 & 255) / 255.0, (c >> 8 & 255) / 255.0, (c & 255) / 255.0,
                          ((unsigned)c >> 24) / 255.0);
}

/* Points as dots in the line colour; lines in line symbol 0; polygons filled in the fill colour
   and outlined in the line colour and width. */
static void draw_rec(cairo_t *cr, Map *m, Layer *l, Rec *r)
{
    Style *st = rec_style(l, r);
    Geom *g = &r->g;
    int c = l->type % 10, p, i;
    double x, y;
    for (p = 0; p < g->nparts; p++) {
        int s = g->parts[p], e = p + 1 < g->nparts ? g->parts[p + 1] : g->npts;
        for (i = s; i < e; i++) {
            map_to_frame(m, g->x[i], g->y[i], &x, &y);
            if (c != 3 && c != 5) {
                cairo_new_sub_path(cr);
                cairo_arc(cr, x, y, 3, 0, 2 * M_PI);
            } else if (i == s)
                cairo_move_to(cr, x, y);
            else
                cairo_line_to(cr, x, y);
        }
        if (c == 5)
            cairo_close_path(cr);
    }
    if (c == 5 && st->fcolor >> 24) {
        set_color(cr, st->fcolor);
        cairo_set_fill_rule(cr, CAIRO_FILL_RULE_EVEN_ODD);
        cairo_fill_preserve(cr);
    }
    if (c == 3 || c == 5) {
        set_color(cr, c == 3 ? st->scolor[0] : st->lcolor);
        cairo_set_line_width(cr, fmax(1, c == 3 ? st->swidth[0] : st->lwidth));
        cairo_stroke(cr);
    } else {
        set_color(cr, st->lcolor);
        cairo_fill(cr);
    }
}

/* The layer's label field of each record, beside its first point, in a sans-serif face that
   fontconfig chooses for Chinese text. */
static void draw_labels(cairo_t *cr, Map *m, Layer *l)
{
    static cairo_font_face_t *face;
    double x, y;
    int i;
    if (!face) {
        FcPattern *p = FcNameParse((const FcChar8 *)"sans-serif:lang=zh-cn");
        face = cairo_ft_font_face_create_for_pattern(p);
        FcPatternDestroy(p);
    }
    cairo_set_font_face(cr, face);
    cairo_set_font_size(cr, 12);
    cairo_set_source_rgb(cr, 0, 0, 0);
    for (i = 0; i < l->nrec; i++)
        if (l->r[i].g.npts) {
            map_to_frame(m, l->r[i].g.x[0], l->r[i].g.y[0], &x, &y);
            cairo_move_to(cr, x + 5, y - 5);
            cairo_show_text(cr, l->r[i].v[l->labindex]);
        }
}

/* Draws the selected map's visible feature layers, bottom first, then their labels, into a PNG
   kept for GetMapImageSize/GetMapImage. */
BOOL MapReDraw(void)
{
    Map *m = cur_map();
    cairo_surface_t *s;
    cairo_t *cr;
    int i, j;
    if (!m)
        return 0;
    s = cairo_image_surface_create(CAIRO_FORMAT_RGB24, m->w > 0 ? m->w : 1, m->h > 0 ? m->h : 1);
    cr = cairo_create(s);
    cairo_set_source_rgb(cr, 1, 1, 1);
    cairo_paint(cr);
    for (i = 0; i < m->nl; i++)
        for (j = 0; m->l[i]->visible && m->l[i]->kind != RASTER && j < m->l[i]->nrec; j++)
            draw_rec(cr, m, m->l[i], &m->l[i]->r[j]);
    for (i = 0; i < m->nl; i++)
        if (m->l[i]->visible && m->l[i]->kind != RASTER && m->l[i]->labindex >= 0 && m->l[i]->labindex < m->l[i]->nfld)
            draw_labels(cr, m, m->l[i]);
    cairo_destroy(cr);
    npng = 0;
    i = cairo_surface_write_to_png_stream(s, png_write, NULL) == CAIRO_STATUS_SUCCESS;
    cairo_surface_destroy(s);
    return i;
}

BOOL GetMapImageSize(int *size)
{
    *size = (int)npng;
    return npng > 0;
}

BOOL GetMapImage(unsigned char *bits)
{
    if (npng)
        memcpy(bits, png, npng);
    return npng > 0;
}

/* ---------------------------------------------------------------- the map document */

static char *slashed(const char *s)
{
    char *r = strdup(s), *p;
    for (p = r; *p; p++)
        if (*p == '\\')
            *p = '/';
    return r;
}

/* The value of attribute name in the tag [p, e), entities decoded; NULL when absent. */
static char *xml_attr(const char *p, const char *e, const char *name)
{
    static const char *ent[][2] = { { "&amp;", "&" }, { "&lt;", "<" }, { "&gt;", ">" }, { "&quot;", "\"" }, { "&apos;", "'" } };
    size_t n = strlen(name);
    char *r, *q, *v;
    unsigned k;
    for (; p < e; p++)
        if ((p[-1] == ' ' || p[-1] == '\t' || p[-1] == '\n' || p[-1] == '\r') && !strncmp(p, name, n) && p[n] == '=' &&
            (p[n + 1] == '"' || p[n + 1] == '\''))
            break;
    if (p >= e || !(v = strchr(p + n + 2, p[n + 1])) || v > e)
        return NULL;
    r = strndup(p + n + 2, v - (p + n + 2));
    for (q = v = r; *v;) {
        for (k = 0; k < 5 && strncmp(v, ent[k][0], strlen(ent[k][0])); k++)
            ;
        if (k < 5)
            *q++ = ent[k][1][0], v += strlen(ent[k][0]);
        else
            *q++ = *v++;
    }
    *q = 0;
    return r;
}

/* Adds the document's layers (bottom first) to the selected map and shows their full bound.
   File is taken relative to the document's folder unless absolute. Projection, when given, is the
   map's projection handle (data in WGS84 degrees, distances then in metres). */
BOOL FromKmd(char *file)
{
    Map *m = cur_map();
    char *path, *doc, *p, *slash;
    FILE *f;
    long n;
    if (!m || !file)
        return 0;
    path = slashed(file);
    f = fopen(path, "rb");
    if (!f) {
        free(path);
        return 0;
    }
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    rewind(f);
    doc = calloc(n + 1, 1);
    n = (long)fread(doc, 1, n, f);
    fclose(f);
    slash = strrchr(path, '/');
    if (slash)
        slash[1] = 0;
    if ((p = strstr(doc, "<Map")) && strchr(p, '>')) {
        char *pr = xml_attr(p + 1, strchr(p, '>'), "Projection");
        if (pr)
            m->proj = atoi(pr);
        free(pr);
    }
    for (p = strstr(doc, "<Map") ? doc : NULL; p && (p = strstr(p, "<Layer")); p++) {
        char *e = strchr(p, '>'), *fa, *cap, *full;
        if (!e)
            break;
        if (!(fa = xml_attr(p + 1, e, "File")))
            continue;
        cap = xml_attr(p + 1, e, "Caption");
        full = malloc(strlen(path) + strlen(fa) + 2);
        sprintf(full, "%s%s", fa[0] == '/' || fa[0] == '\\' || !slash ? "" : path, fa);
        add_shp(m, full, cap);
        free(full);
        free(fa);
        free(cap);
    }
    n = strstr(doc, "<Map") != NULL;
    free(doc);
    free(path);
    fit_full(m);
    return n;
}

static void xml_put(FILE *f, const char *s)
{
    for (; *s; s++)
        fputs(*s == '&' ? "&amp;" : *s == '<' ? "&lt;" : *s == '>' ? "&gt;" : *s == '"' ? "&quot;" : (char[2]){ *s, 0 }, f);
}

/* Lists the selected map's shapefile layers, bottom first, with absolute paths. */
BOOL SaveKmd(char *file)
{
    Map *m = cur_map();
    char *path;
    FILE *f;
    int i;
    if (!m || !file)
        return 0;
    path = slashed(file);
    f = fopen(path, "w");
    free(path);
    if (!f)
        return 0;
    fprintf(f, m->proj ? "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Map Projection=\"%d\">\n"
                       : "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Map>\n", m->proj);
    for (i = 0; i < m->nl; i++)
        if (m->l[i]->kind == SHP) {
            fputs("  <Layer File=\"", f);
            xml_put(f, m->l[i]->name);
            fputs(".shp\" Caption=\"", f);
            xml_put(f, m->l[i]->caption);
            fputs("\"/>\n", f);
        }
    fputs("</Map>\n", f);
    return fclose(f) == 0;
}
