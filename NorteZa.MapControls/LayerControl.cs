/*
 * Shows the layers of the map held by an assigned MapControl as a checkbox tree, and keeps layer
 * visibility in step with the check boxes. The tree has one root node tagged "Layers" for the map
 * and one child per layer tagged "Layer". Children are added in layer order, so a child's Index
 * equals the layer's index in the map, and the handlers rely on this to look layers up. Assigning
 * Map subscribes to the control's MapChanged and the map's LayerChanged, and either event rebuilds
 * the tree through SetLayer. Checking a node sets layer visibility and refreshes the map;
 * selecting a node raises LayerAfterSelect.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NorteZa.Style;
using NorteZa.Carto;
using NorteZa.Geometry;

namespace NorteZa.MapControls
{
	/// <summary>
	/// Summary description for LayerControl.
	/// </summary>
	public class LayerControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView treeLayer;
		/// <summary>
		/// List the tree draws its icons from: index 0 is the map root icon and index 1 the layer
		/// icon.
		/// </summary>
		private System.Windows.Forms.ImageList img; 
		/// <summary>
		/// Holds the two base icons, which SetChNode copies back into img on every call.
		/// </summary>
		private System.Windows.Forms.ImageList imgOld;
	
		private MapControl _Map;  
		/// <summary>
		/// Set to false when a layer check turns its root on, so the root's own AfterCheck does not
		/// push the root state down to every layer; the root handler sets it back to true.
		/// </summary>
		private bool NodeRef = true;  
		public event TreeViewEventHandler LayerAfterSelect; 
		/// <summary>
		/// Layer node expanded last; it is collapsed when another layer node is expanded.
		/// </summary>
		private TreeNode oldNode = null;
    
        /// <summary>
        /// 类的构造函数
        /// </summary>
		public LayerControl()
		{
			InitializeComponent();
			
			_Map = null;
			oldNode = null;
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 控件初始化
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayerControl));
			this.treeLayer = new System.Windows.Forms.TreeView();
			this.img = new System.Windows.Forms.ImageList();
			this.imgOld = new System.Windows.Forms.ImageList();
			this.SuspendLayout();
			// 
			// treeLayer
			// 
			this.treeLayer.CheckBoxes = true;
			this.treeLayer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeLayer.ImageIndex = 0;
			this.treeLayer.ImageList = this.img;
			this.treeLayer.Location = new System.Drawing.Point(0, 0);
			this.treeLayer.Name = "treeLayer";
			this.treeLayer.SelectedImageIndex = 0;
			this.treeLayer.Size = new System.Drawing.Size(150, 251);
			this.treeLayer.TabIndex = 0;
			this.treeLayer.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeLayer_AfterCheck);
			this.treeLayer.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeLayer_AfterSelect);
			this.treeLayer.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeLayer_AfterExpand);
			// 
			// img
			// 
			this.img.Images.Clear();
			this.img.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.img.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			// 
			// imgOld
			// 
			this.imgOld.Images.Clear();
			this.imgOld.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			this.imgOld.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
			// 
			// LayerControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.treeLayer);
			this.Name = "LayerControl";
			this.Size = new System.Drawing.Size(150, 251);
			this.ResumeLayout(false);
		}
		#endregion
   
		#region Layer操作
        /// <summary>
        /// Layer发生改变时激发该事件
        /// </summary>
        /// <param name="sender">事件的源对象</param>
        /// <param name="e">事件的参数</param>
		private void OnLayerChanged(object sender, System.EventArgs e)
		{     
			// Selection is dropped, then the tree is rebuilt from the map's current layers.
			treeLayer.SelectedNode = null;
		
			SetLayer(); 
		}

        /// <summary>
        /// Map发生改变时激发该事件
        /// </summary>
        /// <param name="sender">事件的源对象</param>
        /// <param name="e">事件的参数</param>
		private void OnMapChanged(object sender, System.EventArgs e)
		{ 
			treeLayer.SelectedNode = null;
			SetLayer();
		}
       
		/// <summary>
        /// 获取或设置切换控件的地图控件
		/// </summary>
		public MapControl Map
		{
			get
			{
				return _Map;
			}
			set
			{
				// The old control and its map stop reporting here before the new one is taken.
				if (_Map != null)
				{
					_Map.MapChanged -= new EventHandler(OnMapChanged);
					if (_Map.Map != null)
						_Map.Map.LayerChanged -= new EventHandler(OnLayerChanged);
				}
				_Map = value;
				// The tree is rebuilt before subscribing, and LayerChanged is attached only to the
				// map the control holds at assignment time.
				SetLayer(); 
				if (_Map != null && _Map.Map != null)
				{
					_Map.Map.LayerChanged += new EventHandler(OnLayerChanged);
				}
				if (_Map != null)
				{
					_Map.MapChanged += new EventHandler(OnMapChanged);
				}
			}
		}

        /// <summary>
        /// 样式发生变化的时候激发的事件
        /// </summary>
        /// <param name="sender">事件的源对象</param>
        /// <param name="e">事件的参数</param>
		private void OnStyleChanged(object sender , EventArgs e)
		{       
		}

        /// <summary>
        /// 根据Map中的图层信息，制作图层控制,初始化TreeView树
        /// </summary>
		private void SetLayer()
		{  
			Map map = this.Map == null ? null : this.Map.Map;
  
			if (map == null)
			{
				return;
			}
			// Every rebuild starts from an empty tree, so child nodes added by expansion are
			// discarded as well.
			treeLayer.Nodes.Clear();
			TreeNode MapNode = new TreeNode(map.MapName);
			MapNode.Tag = "Layers";
			MapNode.ImageIndex = 0;
			MapNode.SelectedImageIndex = 0;
			MapNode.Checked = true;
			treeLayer.Nodes.Add(MapNode);

			int i;
			TreeNode node;

			for (i = 0; i < map.LayerCount; i++)
			{
				node = new TreeNode();
				ILayer lyr = map.GetLayer(i);
				node.Text = lyr.Caption; 

				node.Tag = "Layer";
				node.ImageIndex = 1;
				node.SelectedImageIndex = 1;  
				// The check state mirrors the layer's visibility at build time.
				if (lyr.Visible)
				{
					node.Checked = true;
				}
				else
				{
					node.Checked = false;
				}

				SetChNode(node, lyr);

				MapNode.Nodes.Add(node);
			}   
		}
        
        /// <summary>
        /// 初始化不同类型的图层在TreeView树中的图标
        /// </summary>
        /// <param name="Node">TreeNode节点</param>
        /// <param name="lyr">TreeNode节点对应的图层</param>
		private void SetChNode(TreeNode Node ,ILayer lyr)
		{     
			// The tree's icon list is reset to the two base icons on each call, so ImageIndex
			// values 0 and 1 stay valid.
			img.Images.Clear();
			img.Images.Add(imgOld.Images[0]);
			img.Images.Add(imgOld.Images[1]); 

			switch (lyr.Type)
			{
				case LayerType.FeatureLayer:
					IFeatureLayer FeaLayer = (IFeatureLayer)lyr;
					break;
			}
		}

        /// <summary>
        /// TreeView的节点CheckedState属性变化时激发该事件
        /// </summary>
        /// <param name="sender">事件的源对象</param>
        /// <param name="e">事件的参数</param>
		private void treeLayer_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{       
			Map map = this.Map.Map;  

			switch(e.Node.Tag.ToString())
			{
				case "Layer":
					map.GetLayer(e.Node.Index).Visible = e.Node.Checked;
					Map.MapRefresh();
					// Turning a layer on also turns the root on, with NodeRef false so the root
					// does not then force every layer on.
					if (e.Node.Checked)
					{ 
						NodeRef = false;
						e.Node.Parent.Checked = true;
					}
				break;
				case "Layers":
					// A direct check or uncheck of the root copies its state to each layer node,
					// and each of those raises its own AfterCheck, which sets that layer's
					// visibility.
					if (NodeRef)
					{		 
						for(int i = 0; i < map.LayerCount; i++)
						{
							e.Node.Nodes[i].Checked = e.Node.Checked;
						}
					}
					// Set back to true so the next root change cascades again.
					NodeRef =true;
				break;
			}	
		}

		/// <summary>
		/// 当TreeView节点改变时的响应事件
		/// </summary>
		/// <param name="sender">事件源对象</param>
		/// <param name="e">包含事件数据的参数数据</param>
		private void treeLayer_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{	
			if (treeLayer.SelectedNode != null)
			{
				GetLayer();   
				if (LayerAfterSelect != null)
				{
					// Subscribers receive the tree view as sender and the original event
					// arguments.
					LayerAfterSelect(sender,e);
				}
				OpenStyle(e.Node);
 			}
		}

        /// <summary>
        /// 打开某节点对应图层的样式
        /// </summary>
        /// <param name="node">TreeNode节点</param>
		private void OpenStyle(TreeNode node)
		{
			Map map = this.Map.Map;
			switch (node.Tag.ToString())
			{
				case "Color": 
					IFeatureLayer FeaLayer = (IFeatureLayer)map.GetLayer(node.Parent.Index);  
					break;
			}
		}

        /// <summary>
        /// 返回节点对应的图标
        /// </summary>
        /// <param name="Node">TreeNode节点</param>
        /// <returns>图片</returns>
		protected internal Image GetNodeImage(TreeNode Node)
		{
			// The root node yields image 0 and layer nodes yield image 1, as set in SetLayer.
			return img.Images[Node.ImageIndex];
		}
 
        /// <summary>
        /// 返回TreeView的当前选择的图层，不是图层返回为空。
        /// </summary>
        /// <returns>图层</returns>
		public ILayer GetLayer()
		{
			Map map = this.Map.Map;
			ILayer lyr = null;
            
			// Returns null when nothing is selected or when the selection is the root node.
			if (treeLayer.SelectedNode != null && treeLayer.SelectedNode.Tag.ToString() == "Layer")
			{
				lyr = map.GetLayer(treeLayer.SelectedNode.Index);  
			} 
			return lyr;
		}

        /// <summary>
        /// TreeView的节点被展开时激发该事件
        /// </summary>
        /// <param name="sender">事件的源对象</param>
        /// <param name="e">事件的参数</param>
		private void treeLayer_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (e.Node != null && e.Node.Tag.ToString() == "Layer")
			{
				if (oldNode != null)
				{
					oldNode.Collapse();
				}

				// The node's children are dropped and rebuilt through SetChNode each time it is
				// expanded.
				e.Node.Nodes.Clear(); 

			 
				ILayer lyr = Map.Map.GetLayer(e.Node.Index);
				
				
				SetChNode(e.Node,lyr);
				oldNode = e.Node;
			}

		}
		#endregion
	}
}
