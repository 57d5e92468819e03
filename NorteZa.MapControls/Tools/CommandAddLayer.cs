/*
 * Asks the user for a shapefile, opens it through a ShapeDataFactory rooted at its folder, adds it
 * as a feature layer to the map behind Map, and redraws.
 */
using System;


using NorteZa.Geometry;
using NorteZa.Style;
using NorteZa.Carto;
using NorteZa.Driver;
using NorteZa.Driver.Shape;

using System.Windows.Forms;

namespace NorteZa.MapControls.Tools
{
    public class CommandAddLayer : CommandClass
    {
        protected internal override void OnClick()
        {
            OpenFileDialog fileDialog1=new OpenFileDialog();
            fileDialog1.Filter = "shp files (*.shp)|*.shp";
            if(fileDialog1.ShowDialog()==DialogResult.OK)
            {
                // Index just after the last '\\'. The folder part keeps its trailing separator;
                // for example "C:\\d\\a.shp" splits into "C:\\d\\" and "a.shp". Mono's dialog
                // gives '/' separators, which become '\\' first.
                string fileName = fileDialog1.FileName.Replace('/', '\\');
                int pos=fileName.LastIndexOf("\\")+1;
                IDataFactory df;
                // The filter list has one entry, so case 1 handles every file chosen with OK; any
                // other index adds nothing.
                switch (fileDialog1.FilterIndex)
                {
                    case 1:
                        df = new ShapeDataFactory(fileName.Substring(0, pos));
                        IFeatureLayer fpl = new
                            FeatureLayerClass((IFeatureClass)(df.Open(fileName.Substring(pos, fileName.Length - pos))));


                        // The layer is added to the shown map, and MapRefresh then draws it into
                        // the picture box.
                        Map.Map.AddLayer(fpl);                        
                        Map.MapRefresh();

                        break;
                    default:
                        break;
                }
            }
            // Runs whether or not the dialog returned OK, so the dialog is always released.
            fileDialog1.Dispose();
        }
    }
}
