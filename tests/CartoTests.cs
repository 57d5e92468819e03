/*
 * Exercises the map engine without the forms. Each test builds its own named map with in-memory
 * layers, then saves, queries, renders, redraws or moves the view and checks the result. Separate
 * map names keep one test's layers out of another's. Helpers build fields, layers, points,
 * envelopes and filters. Ids turns a query result into a sorted id list, so assertions do not
 * depend on cursor order.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using NorteZa.Carto;
using NorteZa.Carto.Render;
using NorteZa.Geometry;
using NorteZa.Style;
using Xunit;

namespace Collect.Tests
{
    public class CartoTests
    {
        static MemoryFeatureClassField Field(string name, MemoryFeatureClassFieldType type, int length)
        {
            // Every field gets zero decimals, the only value these tests use.
            MemoryFeatureClassField fd = new MemoryFeatureClassField();
            fd.FieldName = name;
            fd.FieldType = type;
            fd.FieldLength = length;
            fd.FieldDecimals = 0;
            return fd;
        }

        // Built as Commonality.CreateAutoPointLayer / CreateAutoLineLayer build theirs.
        static IFeatureLayer AddMemLayer(Map map, string name, GeometryType type, params MemoryFeatureClassField[] fields)
        {
            IFeatureClass fc = new MemoryFeatureClassClass(name, 10, type, new List<MemoryFeatureClassField>(fields));
            IFeatureLayer lay = new FeatureLayerClass(fc);
            // Adding each layer to the map as it is built gives layers indexes in creation order,
            // so the first layer built is map[0].
            map.AddLayer(lay);
            return lay;
        }

        // A map with a 200×100 frame showing 0..20 × 0..10: ten pixels a map unit.
        static Map NewMap(string name)
        {
            Map map = new Map(name);
            map.SetFrameBound(200, 100);
            map.Envelope = Env(0, 0, 20, 10);
            return map;
        }

        static IEnvelope Env(double minX, double minY, double maxX, double maxY)
        {
            IEnvelope env = new EnvelopeClass();
            env.MinX = minX;
            env.MinY = minY;
            env.MaxX = maxX;
            env.MaxY = maxY;
            return env;
        }

        static IPoint Pt(double x, double y)
        {
            IPoint p = new PointClass();
            p.X = x;
            p.Y = y;
            return p;
        }

        // Id, Name points (1,1) "a", (3,2) "b", (5,4) "c", saved as FrmDrawPoint saves a new point.
        static IFeatureClass PointsLayer(Map map)
        {
            IFeatureLayer lay = AddMemLayer(map, "Points", GeometryType.Point,
                Field("Id", MemoryFeatureClassFieldType.Int, 4), Field("Name", MemoryFeatureClassFieldType.String, 50));
            IFeatureClass fc = (IFeatureClass)lay.Class;
            double[,] xy = { { 1, 1 }, { 3, 2 }, { 5, 4 } };
            for (int i = 0; i < 3; i++)
            {
                IFeature f = fc.CreateFeature();
                f.Shape = Pt(xy[i, 0], xy[i, 1]);
                // Id is passed as a long for an Int field; i runs from 0 to 2, giving ids 1, 2, 3
                // and names "a", "b", "c" from 'a' + i.
                f.SetValue(0, (long)(i + 1));
                f.SetValue(1, ((char)('a' + i)).ToString());
                f.Save();
            }
            return fc;
        }

        static IQueryFilter Where(string clause)
        {
            IQueryFilter q = new QueryFilterClass();
            q.WhereClause = new StringBuilder(clause);
            return q;
        }

        static List<IFeature> All(IFeatureClass fc, IQueryFilter filter)
        {
            List<IFeature> list = new List<IFeature>();
            IFeatureCursor cur = fc.Search(filter);
            // Next returns null once the cursor is exhausted, which ends the loop.
            for (IFeature f = cur.Next(); f != null; f = cur.Next())
            {
                list.Add(f);
            }
            return list;
        }

        static string Ids(IFeatureClass fc, IQueryFilter filter)
        {
            List<string> ids = new List<string>();
            foreach (IFeature f in All(fc, filter))
            {
                ids.Add(f.GetValue(0).ToString());
            }
            // Ids are sorted as strings, which keeps single digits in order; with ids 2 and 10 the
            // result would be "10,2".
            ids.Sort();
            return string.Join(",", ids.ToArray());
        }

        static ISpatialFilter Near(IGeometry geo, double buffer, QueryType type)
        {
            ISpatialFilter sf = new SpatialFilterClass();
            sf.Geometry = geo;
            sf.Buffer = buffer;
            sf.QType = type;
            return sf;
        }

        [Fact]
        public void FeaturesAreSavedReadBackUpdatedAndDeleted()
        {
            Map map = NewMap("CartoTests.Features");
            IFeatureClass fc = PointsLayer(map);
            // map[0] is the Points layer, the only layer added so far.
            Assert.Equal(GeometryType.Point, ((IFeatureLayer)map[0]).GeometryType);
            Assert.Equal("1,2,3", Ids(fc, Where("")));

            IFeature b = All(fc, Where("Id = 2"))[0];
            Assert.Equal("b", b.GetValue(1));
            Assert.Equal(3, ((IPoint)b.Shape).X, 9);
            Assert.Equal(2, ((IPoint)b.Shape).Y, 9);
            IEnvelope full = map.FullEnvelope;
            // The full envelope is the bound of the three points, (1,1) to (5,4), not the 0..20 ×
            // 0..10 view set by NewMap.
            Assert.Equal(new double[] { 1, 1, 5, 4 }, new double[] { full.MinX, full.MinY, full.MaxX, full.MaxY });

            b.SetValue(1, "bb");
            b.Shape = Pt(6, 7);
            // Saving a feature read back from a query updates its record: the next query for Id 2
            // sees the new name and position.
            b.Save();
            b = All(fc, Where("Id = 2"))[0];
            Assert.Equal("bb", b.GetValue(1));
            Assert.Equal(6, ((IPoint)b.Shape).X, 9);
            Assert.Equal(7, ((IPoint)b.Shape).Y, 9);

            // DeleteFeature takes a feature object, found here by a query on Id 1.
            fc.DeleteFeature(All(fc, Where("Id = 1"))[0]);
            Assert.Empty(All(fc, Where("Id = 1")));
            List<IFeature> rest = All(fc, Where(""));
            Assert.Equal("2,3", Ids(fc, Where("")));
            // The surviving feature "c" keeps both its name and its x of 5 after the delete.
            Assert.Contains(rest, f => "c".Equals(f.GetValue(1)) && ((IPoint)f.Shape).X == 5);

            // A new line saved, changed and saved again stays one record.
            IFeatureClass lines = (IFeatureClass)AddMemLayer(map, "Lines", GeometryType.Polyline,
                Field("Id", MemoryFeatureClassFieldType.Int, 4), Field("Name", MemoryFeatureClassFieldType.String, 50)).Class;
            IPolyline shape = new PolylineClass();
            shape.AddPoint(Pt(0, 0));
            shape.AddPoint(Pt(2, 2));
            IFeature line = lines.CreateFeature();
            line.Shape = shape;
            line.SetValue(0, 9L);
            line.SetValue(1, "l");
            line.Save();
            line.SetValue(1, "ll");
            line.Save();
            Assert.Equal("ll", Assert.Single(All(lines, Where(""))).GetValue(1));
        }

        [Fact]
        public void SearchByPointWithinAndOutsideBufferAndByPolygon()
        {
            Map map = NewMap("CartoTests.Search");
            IFeatureClass fc = PointsLayer(map);

            // 5 pixels = 0.5 map units in this view; (1.2, 1.1) is 2.2 px from (1, 1).
            Assert.Equal("1", Ids(fc, Near(Pt(1.2, 1.1), 5, QueryType.Pixel)));
            // (2, 1.5) is about 1.12 map units, or 11.2 px, from both (1, 1) and (3, 2), which is
            // beyond the 5 px buffer.
            Assert.Equal("", Ids(fc, Near(Pt(2, 1.5), 5, QueryType.Pixel)));
            // With QueryType.Meter the 0.5 buffer is matched here in map units: (3.2, 2.1) is
            // about 0.22 from (3, 2).
            Assert.Equal("2", Ids(fc, Near(Pt(3.2, 2.1), 0.5, QueryType.Meter)));
            // (4, 3) lies about 1.41 from both (3, 2) and (5, 4), outside the 0.5 buffer.
            Assert.Equal("", Ids(fc, Near(Pt(4, 3), 0.5, QueryType.Meter)));

            IPolygon square = new PolygonClass();
            square.AddPoint(Pt(0, 0));
            square.AddPoint(Pt(4, 0));
            square.AddPoint(Pt(4, 3));
            square.AddPoint(Pt(0, 3));
            // The four corners are given without repeating the first; (1,1) and (3,2) fall inside
            // the 4 × 3 square, while (5,4) does not.
            ISpatialFilter inSquare = Near(square, 0, QueryType.Pixel);
            Assert.Equal("1,2", Ids(fc, inSquare));
            // The where clause is applied on top of the polygon, narrowing the result to Id 2.
            inSquare.WhereClause = new StringBuilder("Id = 2");
            Assert.Equal("2", Ids(fc, inSquare));
        }

        [Fact]
        public void GroupRenderWithTwoValuesAndTheirPointStyles()
        {
            Map map = NewMap("CartoTests.Group");
            IFeatureLayer lay = AddMemLayer(map, "MyLocate", GeometryType.Point,
                Field("No", MemoryFeatureClassFieldType.Int, 4), Field("Name", MemoryFeatureClassFieldType.Int, 4),
                Field("Tel", MemoryFeatureClassFieldType.String, 50));
            // A new layer starts with a simple render.
            Assert.Equal(FeatureLayerRenderType.SimpleLayerRender, lay.Render.RenderType);

            Assert.True(lay.Render.ToGroupRender("name"));
            // lay.Render is read again after the switch and is now a group render.
            IFeatureLayerGroupRender group = (IFeatureLayerGroupRender)lay.Render;
            Assert.Equal(FeatureLayerRenderType.GroupLayerRender, group.RenderType);
            // ToGroupRender was given "name", but FieldName reports "Name", the field as it was
            // defined.
            Assert.Equal("Name", group.FieldName);
            group.AddGroupValue(new StringBuilder("1"));
            group.AddGroupValue(new StringBuilder("2"));
            // Each group value has its own point style, fetched with a builder holding the same
            // text as the one added.
            Assert.True(group.GetPointStyle(new StringBuilder("1")).FromSystemStyle(107));
            Assert.True(group.GetPointStyle(new StringBuilder("2")).FromSystemStyle(106));
        }

        [Fact]
        public void SimpleRenderLineSymbolColourAndWidth()
        {
            Map map = NewMap("CartoTests.Simple");
            IFeatureLayer lay = AddMemLayer(map, "Track", GeometryType.Polyline,
                Field("id", MemoryFeatureClassFieldType.Int, 4), Field("name", MemoryFeatureClassFieldType.String, 50));
            Assert.Equal(GeometryType.Polyline, lay.GeometryType);
            IFeatureLayerSimpleRender simple = (IFeatureLayerSimpleRender)lay.Render;
            simple.PolylineStyle.SetLineSymbolColor(0, Color.Salmon);
            simple.PolylineStyle.SetLineSymbolWidth(0, 2);

            // The render is fetched from the layer again, so the checks below see what was stored
            // and not only the earlier wrapper object.
            simple = (IFeatureLayerSimpleRender)lay.Render;
            Assert.True(simple.PolylineStyle.LineSymbolCount >= 1);
            Assert.Equal(Color.Salmon.ToArgb(), simple.PolylineStyle.GetLineSymbolColor(0).ToArgb());
            Assert.Equal(2, simple.PolylineStyle.GetLineSymbolWidth(0));

            // The style of a layer taken off the map no longer reaches the layer the engine has
            // selected.
            IFeatureLayer other = AddMemLayer(map, "Other", GeometryType.Polyline, Field("id", MemoryFeatureClassFieldType.Int, 4));
            IPolylineStyle otherStyle = ((IFeatureLayerSimpleRender)other.Render).PolylineStyle;
            map.RemoveAtLayer(lay);
            int before = otherStyle.GetLineSymbolColor(0).ToArgb();
            // simple still belongs to lay, the layer just removed.
            simple.PolylineStyle.SetLineSymbolColor(0, Color.Teal);
            Assert.Equal(before, otherStyle.GetLineSymbolColor(0).ToArgb());
        }

        [Fact]
        public void ViewCentreScaleBoundRoundTripAndFrameMapConversion()
        {
            Map map = NewMap("CartoTests.View");
            IEnvelope env = map.Envelope;
            Assert.Equal(new double[] { 0, 0, 20, 10 }, new double[] { env.MinX, env.MinY, env.MaxX, env.MaxY });
            // The centre is the middle of 0..20 × 0..10.
            Assert.Equal(10, map.CenterAt.X, 9);
            Assert.Equal(5, map.CenterAt.Y, 9);

            // y runs up on the map and down on the screen.
            IPoint topLeft = map.PointToMapPoint(0, 0);
            Assert.Equal(0, topLeft.X, 6);
            Assert.Equal(10, topLeft.Y, 6);
            // x = 150 / 10 = 15; y = 10 − 75 / 10 = 2.5, because screen y counts down from the top
            // edge.
            IPoint p = map.PointToMapPoint(150, 75);
            Assert.Equal(15, p.X, 6);
            Assert.Equal(2.5, p.Y, 6);
            // MapToScreen inverts the conversion and gives back the same pixel.
            Assert.Equal(new Point(150, 75), map.MapToScreen(15, 2.5));

            map.CenterAt = Pt(30, 40);
            Assert.Equal(30, map.CenterAt.X, 9);
            Assert.Equal(40, map.CenterAt.Y, 9);
            // Moving the centre keeps the 20 × 10 extent: minX = 30 − 10 = 20 and maxY = 40 + 5 =
            // 45.
            Assert.Equal(20, map.Envelope.MinX, 6);
            Assert.Equal(45, map.Envelope.MaxY, 6);

            double scale = map.MapScale * 2;
            map.MapScale = scale;
            Assert.Equal(scale, map.MapScale, 9);
            Assert.Equal(30, map.CenterAt.X, 9);
            Assert.Equal(40, map.CenterAt.Y, 9);
            // After the scale change the centre still maps to the middle of the 200 × 100 frame.
            Assert.Equal(new Point(100, 50), map.MapToScreen(30, 40));
        }

        [Fact]
        public void ReDrawGivesBitmapOfFrameSize()
        {
            Map map = NewMap("CartoTests.ReDraw");
            PointsLayer(map);
            Bitmap bmp = map.ReDraw();
            Assert.Equal(200, bmp.Width);
            Assert.Equal(100, bmp.Height);
            // (5, 4) maps to (50, 60): x = 5 × 10 and y = (10 − 4) × 10.
            Point at = map.MapToScreen(5, 4);
            // Pixel (190, 5) is map point (19, 9.5), away from every point, and serves as the
            // background to compare against.
            Assert.NotEqual(bmp.GetPixel(190, 5).ToArgb(), bmp.GetPixel(at.X, at.Y).ToArgb());
        }

        [Fact]
        public void RasterLayerWithBandIsAdded()
        {
            Map map = NewMap("CartoTests.Raster");
            IFeatureLayer points = AddMemLayer(map, "Points", GeometryType.Point, Field("Id", MemoryFeatureClassFieldType.Int, 4));
            IRasterLayer raster = new RasterLayerClass("Image", "影像", new RasterBandClass("Map\\image.tif", 0, 1e6));
            map.AddLayer(raster);
            // A second band can be added after the layer is on the map; the layer count stays at
            // 2.
            raster.AddRasterBand(new RasterBandClass("Map\\image2.tif", 0, 1e5));
            Assert.Equal(2, map.LayerCount);
            // The raster was added second, so it is at index 1.
            Assert.Same(raster, map[1]);

            // Each layer is found again in the engine by its own name.
            raster.MaxVisibleScale = 5000;
            points.MaxVisibleScale = 100;
            Assert.Equal(5000, raster.MaxVisibleScale);
            Assert.Equal(100, points.MaxVisibleScale);

            map.RemoveAtLayer(raster);
            Assert.Equal(1, map.LayerCount);
            // Removing the raster leaves the points layer alone at index 0.
            Assert.Same(points, map[0]);
        }
    }
}
