/*
 * Saves a map's shapefile layers to an XML project file and rebuilds a map, its centre point and
 * its scale from such a file. Save writes a declaration node and then a MapDoc root whose children
 * each describe one layer: eight property elements in a fixed order followed by a Style element.
 * Open reads those children by position rather than by name, through SetFeatureLayerProperty and
 * getStyle. Any change to the order of elements written in SetFeatureLayerToXML must therefore be
 * matched on the reading side.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Windows.Forms;

using NorteZa.Geometry;
using NorteZa.Style;
using NorteZa.Carto;
using NorteZa.Driver;

namespace NorteZa.MapControls
{
	//返回打开作业的结构
	struct mapInfo
	{
		/// <summary>
		/// Centre point for the view, built from the root's centeratx and centeraty attributes.
		/// </summary>
		public IPoint pt;
		/// <summary>
		/// Map scale taken from the root's mapscale attribute.
		/// </summary>
		public double Scale;
		public Map map;
	}
	/// <summary>
	/// MapDoc 的摘要说明。
	/// </summary>
	class MapDoc
	{


		/// <summary>
		/// 打开工程
		/// </summary>
		/// <param name="File"></param>
		/// <returns></returns>
		public static mapInfo Open(string File)
		{
			// Builds the result struct field by field once all layers have loaded, so any parse
			// failure throws before a partial result is returned.
			mapInfo minfo = new mapInfo();
			
		    XmlDocument doc = new XmlDocument();
            doc.Load(File);
			// ChildNodes[1] is taken as the root element because Save writes the XML declaration
			// as child 0; a file without a declaration puts the root at index 0 instead.
			Map map=new Map(doc.ChildNodes[1].Attributes["name"].Value.ToString());
			for(int i=0;i<doc.ChildNodes[1].ChildNodes.Count;i++)
			{
				XmlNode node = doc.ChildNodes[1].ChildNodes[i];
                // Only the "shp" type is handled; layers of any other type fall through the switch
                // and are skipped without error.
                string v_shapefiletype = (string)node.Attributes["type"].Value.ToString();
                switch (v_shapefiletype)
                {
                    case "shp": //shape文件


                        // The stored name gets ".shp" appended before the shape factory opens it
                        // in the stored datasource folder.
                        map.AddLayer(GetShpLayer(node.Attributes["datasource"].Value.ToString(), node.Attributes["name"].Value.ToString() + ".shp"));

                        // Treats the layer at index LayerCount - 1 as the one just added, so this
                        // relies on AddLayer appending to the end.
                        SetFeatureLayerProperty((IFeatureLayer)map.GetLayer(map.LayerCount - 1) , node);
                        
                        break;
                }
			}
			// The view settings are read only after all layers have loaded, from the same root
			// attributes that Save writes.
			double scale=System.Convert.ToDouble(doc.ChildNodes[1].Attributes["mapscale"].Value);
			IPoint pt=new PointClass();
			pt.X=System.Convert.ToDouble(doc.ChildNodes[1].Attributes["centeratx"].Value);
			pt.Y=System.Convert.ToDouble(doc.ChildNodes[1].Attributes["centeraty"].Value);
			minfo.map=map;
			minfo.Scale=scale;
			minfo.pt=pt;
			return minfo;

		}

		/// <summary>
		/// 保存工程
		/// </summary>
		/// <param name="Map"></param>
		/// <param name="file"></param>
        public static void Save(Map Map, string file)
        {
            //使用XmlDocument保存为XML
            XmlDocument doc = new XmlDocument();
            // The declaration is appended before the root element, which keeps the root at
            // ChildNodes[1] where Open looks for it.
            XmlNode root = doc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            doc.AppendChild(root);
            XmlElement eroot = doc.CreateElement("MapDoc");
            eroot.SetAttribute("name", "", Map.MapName);
            // The centre of the current envelope is saved rather than the full extent, and Open
            // restores it as the view centre.
            eroot.SetAttribute("centeratx", "", Map.Envelope.CenterAt.X.ToString());
            eroot.SetAttribute("centeraty", "", Map.Envelope.CenterAt.Y.ToString());
            eroot.SetAttribute("mapscale", "", Map.MapScale.ToString());
            doc.AppendChild(eroot);

            //遍历地图中的层，加入到xml文档结构中。
            for (int i = 0; i < Map.LayerCount; i++)
            {
                // Layers of other types produce no element, so they are lost on a save and load
                // round trip.
                switch (Map.GetLayer(i).Type)
                {
                    case LayerType.MBFeatureLayer:      //MapBasic文件
                        break;
                    case LayerType.ShpFeatureLayer:     //shape文件
                        // The map index goes into the element name, so a skipped layer leaves a
                        // gap such as Layer0 followed by Layer2; Open ignores these names and
                        // walks the children in order.
                        eroot.AppendChild( SetFeatureLayerToXML(doc ,(IFeatureLayer)Map.GetLayer(i),i));
                        break;
                    default:
                        break;
                }
            }

            doc.Save(file);


        }


		/// <summary>
		/// 根据类型返回相应的地图数据层
		/// </summary>
		/// <param name="datasource"></param>
		/// <param name="name"></param>
		/// <returns></returns>

		private static IFeatureLayer GetShpLayer(string datasource, string name)
		{
			// The factory is tied to one datasource folder, and the feature class inside it is
			// opened by file name.
			IDataFactory IDF=new NorteZa.Driver.Shape.ShapeDataFactory(datasource);
			IFeatureLayer player;
			player= new FeatureLayerClass((IFeatureClass)IDF.Open(name));
			return player;
		}

        /// <summary>
        /// 按照图层序列号，生成相应的XML节点
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="lyr"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private static XmlElement SetFeatureLayerToXML(XmlDocument doc,IFeatureLayer lyr, int index)
        {
            
            XmlElement rootele, ele, node;

            IFeatureClass fclass=(IFeatureClass)lyr.Class;

            // Element names carry the layer index only as a label; the type, name and datasource
            // attributes below are what Open uses to reopen the data.
            rootele = doc.CreateElement("Layer" + index.ToString());
            rootele.SetAttribute("datasource", "", lyr.Class.DataSource);
            rootele.SetAttribute("name", "", lyr.Class.Name);
            rootele.SetAttribute("type", "", fclass.FileType);
            // The enum name is lowercased, for example Polyline becomes "polyline"; the reader
            // uppercases it again before comparing.
            rootele.SetAttribute("geometrytype", "", ((GeometryType)fclass.GeometryType).ToString().ToLower());

            // The next eight property elements are read back by position as ChildNodes[0] to [7]
            // (caption, visible, maxvisiblescale, minvisiblescale, lablefieldindex,
            // maxlabelvisiblescale, minlabelvisiblescale, splitlabel), so neither their order nor
            // their count may change.
            ele = doc.CreateElement("property");
            ele.SetAttribute("caption", "", lyr.Caption);
            rootele.AppendChild(ele);
            ele = doc.CreateElement("property");
            // Writes "true" or "false"; Convert.ToBoolean on the reading side ignores case, so
            // either form parses.
            ele.SetAttribute("visible", "", lyr.Visible.ToString().ToLower());
            rootele.AppendChild(ele);


            ele = doc.CreateElement("property");
            ele.SetAttribute("maxvisiblescale", "", lyr.MaxVisibleScale.ToString());
            rootele.AppendChild(ele);
            ele = doc.CreateElement("property");
            ele.SetAttribute("minvisiblescale", "", lyr.MinVisibleScale.ToString());
            rootele.AppendChild(ele);

            ele = doc.CreateElement("property");
            ele.SetAttribute("lablefieldindex", "", lyr.LableFieldIndex.ToString());
            rootele.AppendChild(ele);

            ele = doc.CreateElement("property");
            ele.SetAttribute("maxlabelvisiblescale", "", lyr.MaxLabelVisibleScale.ToString());
            rootele.AppendChild(ele);
            ele = doc.CreateElement("property");
            ele.SetAttribute("minlabelvisiblescale", "", lyr.MinLabelVisibleScale.ToString());
            rootele.AppendChild(ele);

            ele = doc.CreateElement("property");
            ele.SetAttribute("splitlabel", "", lyr.SplitLabel.ToString());
            rootele.AppendChild(ele);


            // The Style element becomes child 8; its first attribute must be rendertype because
            // the reader takes Attributes[0].
            ele = doc.CreateElement("Style");

            ele.SetAttribute("rendertype", "", ((RenderType)lyr.Style.RenderType).ToString().ToLower());

            // The fieldstring property is always child 0 of Style, and style entries start at
            // child 1, one per style index.
            node = doc.CreateElement("property");
            node.SetAttribute("fieldstring", "", lyr.Style.FieldString);
            ele.AppendChild(node);
            for (int i = 0; i < lyr.Style.StyleCount; i++)
            {
                switch ((GeometryType)fclass.GeometryType)
                {
                    //点要素
                    case GeometryType.Point:
                        IPointStyle pstyle = (IPointStyle)lyr.Style.GetStyle(i);
                        node = doc.CreateElement("property");
                        node.SetAttribute("value", "", lyr.Style.GetFieldValue(i));
                        // Colours are stored as "R,G,B" without alpha, so a colour of 255,0,0
                        // comes back from getStyle as opaque red whatever its original alpha was.
                        node.SetAttribute("color", "", pstyle.Color.R.ToString() + "," + pstyle.Color.G.ToString() + "," + pstyle.Color.B.ToString());
                        node.SetAttribute("systemstyle", "", ((int)pstyle.SystemStyle).ToString());
                        ele.AppendChild(node);
                        break;
                    //多点要素
                    case GeometryType.MultiPoint:
                        IPointStyle pstyle2 = (IPointStyle)lyr.Style.GetStyle(i);
                        node = doc.CreateElement("property");
                        node.SetAttribute("value", "", lyr.Style.GetFieldValue(i));
                        node.SetAttribute("color", "", pstyle2.Color.R.ToString() + "," + pstyle2.Color.G.ToString() + "," + pstyle2.Color.B.ToString());
                        node.SetAttribute("systemstyle", "", ((int)pstyle2.SystemStyle).ToString());
                        ele.AppendChild(node);
                        break;

                    //线状要素
                    case GeometryType.Polyline:
                        IPolylineStyle polylinestyle = (IPolylineStyle)lyr.Style.GetStyle(i);
                        node = doc.CreateElement("property");
                        node.SetAttribute("value", "", lyr.Style.GetFieldValue(i));
                        node.SetAttribute("color", "", polylinestyle.Color.R.ToString() + "," + polylinestyle.Color.G.ToString() + "," + polylinestyle.Color.B.ToString());
                        node.SetAttribute("linewidth", "", ((int)polylinestyle.LineWidth).ToString());
                        ele.AppendChild(node);
                        break;
                    // Polygons also record their outline width and colour, which getStyle applies
                    // to the polygon's LineStyle.
                    case GeometryType.Polygon:
                        IPolygonStyle pstyle1;
                        pstyle1 = (IPolygonStyle)lyr.Style.GetStyle(i);
                        node = doc.CreateElement("property");
                        node.SetAttribute("value", "", lyr.Style.GetFieldValue(i));
                        node.SetAttribute("color", "", pstyle1.Color.R.ToString() + "," + pstyle1.Color.G.ToString() + "," + pstyle1.Color.B.ToString());
                        node.SetAttribute("linewidth", "", ((int)pstyle1.LineStyle.LineWidth).ToString());
                        node.SetAttribute("linecolor", "", pstyle1.LineStyle.Color.R.ToString() + "," + pstyle1.LineStyle.Color.G.ToString() + "," + pstyle1.LineStyle.Color.B.ToString());
                        
                        ele.AppendChild(node);

                        break;

                        
                    // Other geometry types write no style entries, leaving Style with only its
                    // fieldstring child.
                    default:

                        break;
                }

            }
            rootele.AppendChild(ele);
            return rootele;

        }

		/// <summary>
		/// 根据XML文件返回相应的地图数据层属性
		/// </summary>
		/// <param name="layer"></param>
		/// <param name="node"></param>

		private static void SetFeatureLayerProperty(IFeatureLayer layer,XmlNode node)
		{
			IStyle style=null;
			// Indices 0 to 8 follow the fixed order written by SetFeatureLayerToXML; a missing or
			// reordered element makes these lookups fail or read the wrong attribute.
			layer.Caption=node.ChildNodes[0].Attributes["caption"].Value.ToString();
			layer.Visible=Convert.ToBoolean(node.ChildNodes[1].Attributes["visible"].Value);
			layer.MaxVisibleScale=Convert.ToDouble(node.ChildNodes[2].Attributes["maxvisiblescale"].Value);
			layer.MinVisibleScale=Convert.ToDouble(node.ChildNodes[3].Attributes["minvisiblescale"].Value);
			layer.MaxLabelVisibleScale=Convert.ToDouble(node.ChildNodes[5].Attributes["maxlabelvisiblescale"].Value);
			layer.MinLabelVisibleScale=Convert.ToDouble(node.ChildNodes[6].Attributes["minlabelvisiblescale"].Value);
			layer.SplitLabel=Convert.ToBoolean(node.ChildNodes[7].Attributes["splitlabel"].Value);
			XmlNode snode=node.ChildNodes[8];
            // A stored index of -1 is treated as "no label field", and the layer keeps whatever
            // label index it already had.
            if (Convert.ToInt32(node.ChildNodes[4].Attributes["lablefieldindex"].Value) != -1)
            {
                layer.LableFieldIndex = Convert.ToInt32(node.ChildNodes[4].Attributes["lablefieldindex"].Value);
            }

            string gType = node.Attributes["geometrytype"].Value.ToString().ToUpper();

			// Any render type other than "simple" is loaded as unique-value rendering.
			if(snode.Attributes[0].Value.ToString().ToUpper()=="SIMPLE")
			{
				layer.Style.RenderType=RenderType.Simple;
                // In simple mode only child 1 is read, and it is stored under an empty field
                // value.
                style = getStyle(snode, 1, gType);
				layer.Style.SetStyle("",style);
			}
			else
			{
				layer.Style.RenderType=RenderType.UniqVal;
				layer.Style.FieldString=snode.ChildNodes[0].Attributes["fieldstring"].Value;
				// Starts at 1 because child 0 holds fieldstring; each later child supplies both a
				// style and the field value it applies to.
				for(int i=1;i<snode.ChildNodes.Count;i++)
				{
                    style = getStyle(snode, i, gType);
                    layer.Style.SetStyle(snode.ChildNodes[i].Attributes["value"].Value, style);
				}
			}

		}



        private static IStyle getStyle(XmlNode node,int index, string geometryGype)
        {
            IStyle structStyle = null;
            // The colour string is split on commas, so "0,128,255" gives the components 0, 128 and
            // 255; fewer than three parts throws an index error.
            string scolor = node.ChildNodes[index].Attributes["color"].Value;
            string[] iscolor = scolor.Split(',');
            Color clr = Color.FromArgb(Convert.ToInt32(iscolor[0]), Convert.ToInt32(iscolor[1]), Convert.ToInt32(iscolor[2]));
            // Point and MultiPoint entries are parsed the same way, from systemstyle and color.
            switch (geometryGype.ToUpper())
            {
                case "POINT":
                    PointStyleClass pPointStyle = new PointStyleClass();
                    pPointStyle.SystemStyle = Convert.ToInt32(node.ChildNodes[index].Attributes["systemstyle"].Value);
                    pPointStyle.Color = clr;
                    structStyle = pPointStyle;
                    break;

                case "MULTIPOINT":
                    PointStyleClass pPointStyle2 = new PointStyleClass();
                    pPointStyle2.SystemStyle = Convert.ToInt32(node.ChildNodes[index].Attributes["systemstyle"].Value);
                    pPointStyle2.Color = clr;
                    structStyle = pPointStyle2;
                    break;
                case "POLYLINE":
                    PolylineStyleClass pPolylineStyle = new PolylineStyleClass();
                    pPolylineStyle.LineWidth = Convert.ToInt32(node.ChildNodes[index].Attributes["linewidth"].Value);
                    pPolylineStyle.Color = clr;
                    structStyle = pPolylineStyle;
                    break;
                // The polygon outline colour is parsed from linecolor in the same "R,G,B" form as
                // the fill colour.
                case "POLYGON":
                    PolygonStyleClass pPolygonStyle = new PolygonStyleClass();
                    pPolygonStyle.Color = clr;
                    pPolygonStyle.LineStyle.LineWidth = Convert.ToInt32(node.ChildNodes[index].Attributes["linewidth"].Value);
                    string slinecolor = node.ChildNodes[index].Attributes["linecolor"].Value;
                    string[] islinecolor = slinecolor.Split(',');
                    Color lineclr = Color.FromArgb(Convert.ToInt32(islinecolor[0]), Convert.ToInt32(islinecolor[1]), Convert.ToInt32(islinecolor[2]));
                    pPolygonStyle.LineStyle.Color = lineclr;
                    structStyle = pPolygonStyle;
                    break;
            }

                // Returns null for any geometry type not matched above, and the caller passes that
                // null on to SetStyle.
                return structStyle;
        }

    }
}
