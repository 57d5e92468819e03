/*
 * Shows a Map in a user control: the map draws itself into an image, and a picture box displays
 * it. MapRefresh keeps a back and forward history of view envelopes in listEnvelope, with
 * GoToIndex marking the current one, and redraws. BeforeView and AfterView move through that
 * history without adding to it. FromKmd and SaveKmd use the native KMGisLib library and select the
 * engine's map by the map's name before acting. Map must be set before any of these calls. Setting
 * CurTool moves the control's mouse event subscriptions from the old tool to the new one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using NorteZa.Geometry;
using NorteZa.Style;
using NorteZa.Carto;
using NorteZa.MapControls.Tools;

using NorteZa.Driver;
using NorteZa.Driver.Shape;

using System.Runtime.InteropServices;

namespace NorteZa.MapControls
{
    /// <summary>
    /// 地图显示控件
    /// </summary>
    public partial class MapControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 地图作品控件
        /// </summary>
       
        private NorteZa.Carto.Map _Map;
        /// <summary>
        /// Tool whose handlers are attached to this control's events; change it only through
        /// CurTool, so the subscriptions stay in step.
        /// </summary>
        private ITool _CurTool;
        /// <summary>
        /// Position of the current view in listEnvelope, from 0 to Count - 1 when the list is not
        /// empty.
        /// </summary>
        internal int GoToIndex = 0;
        /// <summary>
        /// View history. MapRefresh seeds it with the current envelope on first use and appends a
        /// new view whenever the map reports an envelope update.
        /// </summary>
        internal List<IEnvelope> listEnvelope = new List<IEnvelope>();
        /// <summary>
        /// Screen position of the last mouse press, written by the picture box's mouse-down
        /// handler.
        /// </summary>
        private Point StaPt;
        /// <summary>
        /// True only while MapRefresh is running; reset on both its success and failure paths.
        /// </summary>
        private bool _IsMapRefresh = false;
        
        #region KMGisLib

        /// <summary>
        /// 获得指定地图，返回索引
        /// </summary>
        /// <param name="mapname">地图名称</param>
        /// <param name="mapindex">返回地图索引</param>
        /// <returns>成功：true；失败：false</returns>
        [DllImport("KMGisLib")]
        public static extern bool GetMapIndex(StringBuilder mapname, ref int mapindex);

        /// <summary>
        /// 选择某地图
        /// </summary>
        /// <param name="mapindex">地图索引</param>
        /// <returns>成功：true；失败：false</returns>
        [DllImport("KMGisLib")]
        public static extern bool SelectMap(int mapindex);

        /// <summary>
        /// Makes layer number lyrindex current; the two functions below read the name and caption
        /// of that current layer.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool SelecteFeatureLayer(int lyrindex);

        /// <summary>
        /// Fills the buffer with the current layer's name; FromKmd treats it as a path without the
        /// .shp extension and passes a buffer with capacity 256.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerName(StringBuilder name);

        [DllImport("KMGisLib")]
        public static extern bool GetFeatureLayerCaption(StringBuilder caption);

        /// <summary>
        /// Count of layers in the selected map; FromKmd uses it as the bound for
        /// SelecteFeatureLayer.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool GetLayerCount(ref int count);
        
        /// <summary>
        /// Loads a map document into the engine's selected map; FromKmd then rebuilds the layers on
        /// the managed side.
        /// </summary>
        [DllImport("KMGisLib")]
        public static extern bool FromKmd(StringBuilder file);

        [DllImport("KMGisLib")]
        public static extern bool SaveKmd(StringBuilder file);
        #endregion

        #region  Event

        /// <summary>
        /// Backing delegate for ToolUpdated; CreateToolEvent and ClearToolEvent add and remove each
        /// tool's OnToolUpdated here.
        /// </summary>
        private EventHandler ToolUpdatedEvent;
        public event EventHandler ToolUpdated
        {
            add
            {
                this.ToolUpdatedEvent += value;
            }
            remove
            {
                this.ToolUpdatedEvent -= value;
            }
        }

        /// <summary>
        /// Backing delegate for MapChanged, invoked directly by the Map setter with the new map as
        /// sender.
        /// </summary>
        private EventHandler MapChangedEvent;
        public event EventHandler MapChanged
        {
            add
            {
                this.MapChangedEvent += value;
            }
            remove
            {
                this.MapChangedEvent -= value;
            }
        }

        #endregion

        /// <summary>
        /// Direct access to the picture box's image, which MapRefresh, BeforeView, AfterView and
        /// the flash timer replace.
        /// </summary>
        public System.Drawing.Image MapImage
        {
            get
            {
                return this.picMap.Image;
            }
            set
            {
                this.picMap.Image = value;
            }
        }

        public bool IsMapRefresh
        {
            get
            {
                return this._IsMapRefresh;
            }
        }
        public MapControl()
        {
            // Creates picMap and the flash timer; nothing else in the control can touch them
            // before this call.
            InitializeComponent();
            this._Map = null;
            this._CurTool = null;
            listEnvelope = new List<IEnvelope>();
            GoToIndex = 0;

            StaPt = new Point();
            this._IsMapRefresh = false;

            // Subscribing the empty handler keeps MapChangedEvent non-null, so the Map setter can
            // invoke it without a null check.
            this.MapChanged += new EventHandler(this.OnMapChanged);
        }

        #region IMapControl Members

        private void OnMapChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns true only when the engine finds a map with this map's name and then selects it.
        /// map must not be null, because its MapName is read.
        /// </summary>
        private bool ActivateMap(Map map)
        {
            bool b = true;

            int index = -1;

            if (MapControl.GetMapIndex(new StringBuilder(map.MapName), ref index))
            {
                if (MapControl.SelectMap(index))
                {
                    b = true;
                }
                else
                {
                    b = false;
                }
            }
            else
            {
                b = false;
            }


            return b;
        }

        public void MapRefresh()
        {

                try
                {
                    this._IsMapRefresh = true;

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    
                    if (this.listEnvelope.Count == 0)
                    {
                        this.listEnvelope.Add(Map.Envelope);
                    }

                    if (Map.EnvelopeUpdate)
                    {
                        // If a new view arrives after stepping back, the forward entries are
                        // dropped, so back from it leads to the view it was reached from.
                        if (this.GoToIndex != this.listEnvelope.Count - 1)
                        {
                            // Example: with views [A,B,C] and GoToIndex 1, the range from index 2
                            // with length 3-1-1=1 is removed, leaving [A,B], then D is appended,
                            // giving [A,B,D] with GoToIndex 2.
                            this.listEnvelope.RemoveRange(this.GoToIndex + 1, this.listEnvelope.Count - this.GoToIndex - 1);
                        }
                        this.listEnvelope.Add(Map.Envelope);
                        this.GoToIndex = this.listEnvelope.Count - 1;

                        // Clearing the flag means later refreshes with an unchanged view redraw
                        // without adding to the history.
                        Map.EnvelopeUpdate = false;
                    }

                    this.picMap.Image = Map.ReDraw();
                    Cursor.Current = Cursors.Default;

                    this._IsMapRefresh = false;
                }
                catch
                {
                    // A map that could not be drawn leaves no wait cursor or refresh flag behind,
                    // and the caller learns of it.
                    this._IsMapRefresh = false;
                    Cursor.Current = Cursors.Default;
                    throw;
                }
            
        }
        
        /// <summary>
        /// Return values of ActivateMap, SelecteFeatureLayer and GetFeatureLayerName are not
        /// checked. The new layers are added to _Map but are not drawn until MapRefresh is called.
        /// </summary>
        public void FromKmd(string file)
        {
            this.ActivateMap(_Map);
            if (MapControl.FromKmd(new StringBuilder(file)))
            {
                int count=0;
                if (MapControl.GetLayerCount(ref count))
                {
                    for(int i=0;i<count;++i)
                    {
                        MapControl.SelecteFeatureLayer(i);
                        StringBuilder name=new StringBuilder(256);
                        MapControl.GetFeatureLayerName(name);
                        String layerPath=name.ToString();
                        // Example: "D:\data\roads" splits into folder "D:\data" and file
                        // "roads.shp". The name must contain a backslash; with none, index is -1
                        // and Substring throws.
                        int index=layerPath.LastIndexOf('\\');
                        String filePath = layerPath.Substring(0,index);
                        String fileName = layerPath.Substring(index+1,layerPath.Length-index-1)+".shp";
                        IDataFactory df=new ShapeDataFactory(filePath);
                        IFeatureLayer fpl = new FeatureLayerClass((IFeatureClass)(df.Open(fileName)));
                        _Map.AddLayer(fpl);                        
                    }
                }
            }
        }
        /// <summary>
        /// False when this map is not found in the engine or the document could not be written.
        /// </summary>
        public bool SaveKmd(string file)
        {
            // The engine must hold this map as its selected map before the document is written.
            if (!this.ActivateMap(_Map)) return false;
            return MapControl.SaveKmd(new StringBuilder(file));
        }
        public Map Map
        {
            get
            {
                return this._Map;
            }
            set
            {
                this._Map = value;
                // Sizes the map's drawing frame to the control's current width and height. A null
                // value throws here, before MapChanged is raised. The history is not reset.
                this._Map.SetFrameBound(this.Width,this.Height);
                this.MapChangedEvent(value, null);
            }
        }

        /// <summary>
        /// Steps back one view, or stays at index 0 and redraws that view. Needs a non-empty
        /// history; with none, the list index throws.
        /// </summary>
        internal void BeforeView()
        {
            if (this.GoToIndex > 0)
            {
                this.GoToIndex--;
            }
            Map.Envelope = this.listEnvelope[this.GoToIndex];
            picMap.Image = Map.ReDraw();
            picMap.Refresh();
        }

        internal void AfterView()
        {
            // Moves forward only when a later view exists; for example, with 3 entries and
            // GoToIndex 1, it goes to 2, and at 2 it does nothing.
            if (this.GoToIndex + 1 <= this.listEnvelope.Count - 1)
            {
                this.GoToIndex++;
                Map.Envelope = this.listEnvelope[this.GoToIndex];
                picMap.Image = Map.ReDraw();
                picMap.Refresh();
            }
        }


        public double MapScale
        {
            get
            {
                return this.Map.MapScale;
            }
        }

        public bool IsMapPointInEnvelope(double x, double y)
        {
            // Comparisons are strict, so a point lying exactly on the envelope's edge counts as
            // outside.
            if (x > this.Map.Envelope.MinX && x < this.Map.Envelope.MaxX && y > this.Map.Envelope.MinY && y < this.Map.Envelope.MaxY)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region  Tools existing method

        public ITool CurTool
        {
            get
            {
                return this._CurTool;
            }
            set
            {
                // The outgoing tool gets a final OnToolUpdated call, then all its handlers are
                // unsubscribed. Setting the same tool again unhooks it and hooks it once, so
                // handlers are not doubled.
                if (_CurTool != null)
                {
                    this._CurTool.OnToolUpdated(_CurTool, null);
                    this.ClearToolEvent(_CurTool);
                }

                this._CurTool = value;
                if (_CurTool != null)
                {
                    this.CreateToolEvent(_CurTool);
                }
            }
        }

        /// <summary>
        /// Subscribes to the control's own events, which the picture box handlers raise, so tools
        /// receive the picture box's mouse input.
        /// </summary>
        private void CreateToolEvent(ITool obj)
        {
            this.DoubleClick += new System.EventHandler(obj.OnDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(obj.OnMouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(obj.OnMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(obj.OnMouseUp);
            this.ToolUpdated += new EventHandler(obj.OnToolUpdated);
        }

        /// <summary>
        /// Removal matches the same tool and method, so it undoes exactly what CreateToolEvent
        /// added.
        /// </summary>
        private void ClearToolEvent(NorteZa.MapControls.Tools.ITool obj)
        {
            this.DoubleClick -= new System.EventHandler(obj.OnDoubleClick);
            this.MouseDown -= new System.Windows.Forms.MouseEventHandler(obj.OnMouseDown);
            this.MouseMove -= new System.Windows.Forms.MouseEventHandler(obj.OnMouseMove);
            this.MouseUp -= new System.Windows.Forms.MouseEventHandler(obj.OnMouseUp);
            this.ToolUpdated -= new EventHandler(obj.OnToolUpdated);
        }
        #endregion
    }
}
