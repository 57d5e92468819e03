/*
 * Tests the shapefile driver and map-document loading against a throwaway copy of the shipped
 * Collect/Map data. CopyMap gives each test its own temporary folder. AddShape opens a shapefile
 * from that folder as a feature layer on a map, and Search and LayerNames read back the features
 * and the layer order. OpenDoc builds a control with an empty named map and loads a saved document
 * into it, so a save followed by a load can be checked against the same layer names and feature
 * counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NorteZa.Carto;
using NorteZa.Driver;
using NorteZa.Driver.Shape;
using NorteZa.Geometry;
using NorteZa.MapControls;
using Xunit;

namespace Collect.Tests
{
    public class DriverTests
    {
        /// <summary>
        /// Layer names in the order the shipped ShenYang.xml document is expected to list them.
        /// </summary>
        static readonly string[] ShenYangLayers = { "ShenYangPolygonLayer", "ShenYangPolylineLayer", "ShenYangPointLayer", "StationS" };

        // A fresh copy of the shipped Collect/Map folder, so edits never touch the data.
        static string CopyMap()
        {
            // Climbs four levels from the test output folder to the repository's Collect/Map
            // folder, so the path depends on that folder layout.
            string src = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../Collect/Map"));
            // The GUID in "N" form has no hyphens and gives each call its own folder, so no test
            // sees another test's edits.
            string dir = Path.Combine(Path.GetTempPath(), "DriverTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Only top-level files are copied; subfolders are not.
            foreach (string f in Directory.GetFiles(src))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            return dir;
        }

        // Opens a shapefile the way CommandAddLayer and MapControl.FromKmd do.
        static IFeatureLayer AddShape(Map map, string dir, string file)
        {
            // The factory is rooted at the folder, and Open takes a file name within it.
            IDataFactory df = new ShapeDataFactory(dir);
            IFeatureLayer layer = new FeatureLayerClass((IFeatureClass)df.Open(file));
            map.AddLayer(layer);
            return layer;
        }

        /// <summary>
        /// Returns every feature that matches the where clause; an empty clause matches all, which
        /// the feature-counting tests rely on.
        /// </summary>
        static List<IFeature> Search(IFeatureLayer layer, string where)
        {
            IQueryFilter filter = new QueryFilterClass();
            filter.WhereClause = new StringBuilder(where);
            IFeatureCursor cursor = ((IFeatureClass)layer.Class).Search(filter);
            List<IFeature> found = new List<IFeature>();
            // The cursor signals its end by returning null.
            for (IFeature f = cursor.Next(); f != null; f = cursor.Next())
                found.Add(f);
            return found;
        }

        static string[] LayerNames(Map map)
        {
            string[] names = new string[map.LayerCount];
            for (int i = 0; i < names.Length; i++)
                names[i] = map.GetLayer(i).Name;
            return names;
        }

        static MapControl OpenDoc(string mapName, string file)
        {
            MapControl mc = new MapControl();
            // The map is named before loading; FromKmd then fills this map with the document's
            // layers.
            mc.Map = new Map(mapName);
            mc.FromKmd(file);
            return mc;
        }

        [Fact]
        public void ShapefileAddedToMapGivesItsFeaturesBack()
        {
            IFeatureLayer layer = AddShape(new Map("DriverOpen"), CopyMap(), "StationS.shp");
            Assert.Equal("StationS", layer.Name);
            Assert.Equal(GeometryType.Point, ((IFeatureClass)layer.Class).GeometryType);
            List<IFeature> all = Search(layer, "");
            // The shipped StationS file holds six points, and Id 5 is one with a known name and
            // location.
            Assert.Equal(6, all.Count);
            IFeature nanhu = Search(layer, "Id = 5")[0];
            // Field 1 holds the station name.
            Assert.Equal("南湖站", nanhu.GetValue(1).ToString());
            IPoint at = (IPoint)nanhu.Shape;
            Assert.Equal(123.4065, at.X, 6);
            Assert.Equal(41.8167, at.Y, 6);
        }

        [Fact]
        public void FeatureSavedIntoShapefileIsThereAfterReopening()
        {
            string dir = CopyMap();
            Map map = new Map("DriverSave");
            IFeatureLayer layer = AddShape(map, dir, "ShenYangPointLayer.shp");
            IPoint pt = new PointClass();
            pt.X = 123.4;
            pt.Y = 41.818;
            IFeature feature = ((IFeatureClass)layer.Class).CreateFeature();
            feature.Shape = pt;
            // Field 0 is the Id that is queried after reopening, so it is set as a long; field 1
            // is the name.
            feature.SetValue(0, 101L);
            feature.SetValue(1, "新点");
            feature.Save();
            // The layer is removed before the file is reopened through a new factory, so the
            // checks read what was written to the file rather than the open layer.
            map.RemoveAtLayer(layer);

            IFeatureLayer again = AddShape(new Map("DriverSaveAgain"), dir, "ShenYangPointLayer.shp");
            List<IFeature> found = Search(again, "Id = 101");
            Assert.Single(found);
            Assert.Equal("新点", found[0].GetValue(1).ToString());
            Assert.Equal(123.4, ((IPoint)found[0].Shape).X, 6);
            // The total of four includes the saved feature.
            Assert.Equal(4, Search(again, "").Count);
        }

        [Fact]
        public void DocumentSavedWithSaveKmdLoadsAgainWithFromKmd()
        {
            string dir = CopyMap();
            MapControl mc = new MapControl();
            mc.Map = new Map("DriverKmdSave");
            AddShape(mc.Map, dir, "ShenYangPolygonLayer.shp");
            AddShape(mc.Map, dir, "StationS.shp");
            string doc = Path.Combine(dir, "Saved.xml");
            Assert.True(mc.SaveKmd(doc));
            // Saving into a folder that does not exist returns false instead of throwing.
            Assert.False(mc.SaveKmd(Path.Combine(dir, "missing", "Saved.xml")));

            MapControl loaded = OpenDoc("DriverKmdLoad", doc);
            Assert.Equal(new[] { "ShenYangPolygonLayer", "StationS" }, LayerNames(loaded.Map));
            // Layer 1 is StationS, so its six features show that the loaded document points at the
            // same shapefile.
            Assert.Equal(6, Search((IFeatureLayer)loaded.Map.GetLayer(1), "").Count);
        }

        [Fact]
        public void ShenYangDocumentLoadsItsFourLayers()
        {
            MapControl mc = OpenDoc("DriverShenYang", CopyMap() + "\\ShenYang.xml");
            Assert.Equal(ShenYangLayers, LayerNames(mc.Map));
        }
    }
}
