/*
 * Builds a horizontal strip of clickable images inside panMain, one per registered tool or
 * command, and shows only as many as fit at 24 pixels each. Callers register items with AddTool,
 * then call ShowTools. Each picture's name carries its list index, and item i sits at
 * panMain.Controls[Count-1-i]. The arrow images slide the visible window one item at a time by
 * switching picture widths between 24 and 0, tracked by leftIndex and rightIndex. Clicking a
 * picture either runs a command once or makes a tool the map's current tool.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NorteZa.MapControls.Tools;

namespace NorteZa.MapControls
{
    public partial class ToolboxControl : UserControl
    {
        /// <summary>
        /// Type is "Tool" or "Command" and decides which interface PicClick casts Cmd to.
        /// </summary>
        struct ToolItem
        {
            public object Cmd;
            public string Caption;
            public System.Drawing.Image Img;
            public System.Drawing.Image SelectedImg;
            public string Type;
        }

        private MapControl _Map;
        /// <summary>
        /// 保存当前选择的工具按钮控件
        /// </summary>
        private PictureBox picSelected;
        /// <summary>
        /// 保存控件的初始化宽度，用于展开时恢复
        /// </summary>
        private int width;
        /// <summary>
        /// When true, the control is set to its captured full width; when false, it shrinks to 16
        /// pixels.
        /// </summary>
        private bool _Collapse;
        /// <summary>
        /// 当前显示范围左侧的下标
        /// </summary>
        private int leftIndex = -1;
        /// <summary>
        /// 当前显示范围右侧的下标
        /// </summary>
        private int rightIndex = -1;
        /// <summary>
        /// 保存一次显示的图片数量
        /// </summary>
        private int PicShowCount = -1;
        /// <summary>
        /// 保存命令实体的集合
        /// </summary>
        private List<ToolItem> listTool;

        public ToolboxControl()
        {
            InitializeComponent();
            listTool = new List<ToolItem>();
            picSelected = null;
            _Collapse = false;
            width = 0;
        }

        /// <summary>
        /// Both overloads only queue the item; no picture exists until ShowTools runs.
        /// </summary>
        public void AddTool(ITool Cmd, string Caption, System.Drawing.Image Img,System.Drawing.Image SelectedImg)
        {
            ToolItem tl;
            tl.Cmd = Cmd;
            tl.Caption = Caption;
            tl.Img = Img;
            tl.SelectedImg = SelectedImg;
            tl.Type = "Tool";
            listTool.Add(tl);
        }

        public void AddTool(ICommand Cmd, string Caption, System.Drawing.Image Img, System.Drawing.Image SelectedImg)
        {
            ToolItem tl;
            tl.Cmd = Cmd; ;
            tl.Caption = Caption;
            tl.Img = Img;
            tl.SelectedImg = SelectedImg;
            tl.Type = "Command";
            listTool.Add(tl);
        }

        /// <summary>
        /// 通过工具栏命令对象创建PictureBox
        /// </summary>
        /// <param name="tl"></param>
        private void CreatePic(ToolItem tl,int Index)
        {
            //如果PicShowCount没有初始化，就根据Panel的宽度来计算
            if (PicShowCount == -1)
            {
                // Computed once, from the panel width on the first call; e.g. a 100-pixel panel
                // gives 4, and a panel under 24 pixels gives 0, so every picture stays hidden and
                // rightIndex stays -1.
                this.PicShowCount = panMain.Width / 24;

            }
            PictureBox picture = new PictureBox();
            // PicClick recovers the list index from this name by skipping the three-character
            // prefix.
            picture.Name = "pic" + Index.ToString();
            picture.Dock = DockStyle.Left;
            // ShowTools creates items from the highest index down, so rightIndex ends one past the
            // last visible item; e.g. 4 slots and 6 tools show items 0..3 with rightIndex 4.
            if (PicShowCount > Index)
            {
                picture.Width = 24;
                //初始化rightIndex
                if (rightIndex == -1)
                {
                    rightIndex = Index + 1;
                }
            }
            else
            {
                picture.Width = 0;
            }
            picture.SizeMode = PictureBoxSizeMode.StretchImage;
            picture.Visible = true;
            picture.Click += new EventHandler(PicClick);
            picture.Image = tl.Img;
            panMain.Controls.Add(picture);
        }

        private void PicClick(object sender, EventArgs e)
        {
            PictureBox sd = (PictureBox)sender;

            ToolItem tool = listTool[Convert.ToInt32(sd.Name.Substring(3))];
            //选择状态颜色置闪后再复原
            sd.Image = tool.SelectedImg;
            sd.Refresh();

            // A command runs once and gets its normal image back at once, so it never stays
            // selected.
            if (tool.Type == "Command")  //命令的操作
            {
                ICommand c = (ICommand)tool.Cmd;
                c.OnCreate(this.Map);
                c.OnClick();
                sd.Image = tool.Img;
                sd.Refresh();
            }
            else
            {
                //放弃之前工具的选择
                if (picSelected != null && picSelected != sd)
                {
                    // Restores the previous tool's normal image, so only the newly chosen tool
                    // shows its selected image.
                    ToolItem t = listTool[Convert.ToInt32(picSelected.Name.Substring(3))];
                    picSelected.Image = t.Img;
                    sd.Refresh();
                }

                ITool t1 = (ITool)tool.Cmd;
                t1.OnCreate(this.Map);
                this.Map.CurTool = t1;
                picSelected = sd;
            }
        }

        public MapControl Map
        {
            get { return _Map; }
            set { _Map = value; }
        }

        /// <summary>
        /// 使用左右按钮变更显示的命令范围
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picLeft_Click(object sender, EventArgs e)
        {
            // While Collapse is false, the first click only restores the full width; scrolling
            // needs the wide state.
            if (Collapse)
            {
                if (leftIndex != -1)
                {
                    // e.g. leftIndex 0 with 4 slots shows item 0, sets rightIndex 4, leaves
                    // leftIndex at -1 and hides item 4.
                    panMain.Controls[(listTool.Count - 1) - leftIndex].Width = 24;
                    //初始化rightIndex的位置
                    rightIndex = leftIndex + PicShowCount;
                    //下标移动1位
                    leftIndex--;
                    //这个一直多余显示的一个按钮是将要移动范围的宽带，宽度设置为0，无影响
                    panMain.Controls[(listTool.Count - 1) - rightIndex].Width = 0;
                }
            }
            else
            {
                Collapse = true;
            }
        }

        private void picRight_Click(object sender, EventArgs e)
        {
            //如果照显示的个数超过了总点个数就，点击无效
            if (rightIndex < listTool.Count && rightIndex != -1)
            {
                // e.g. rightIndex 4 with 4 slots shows item 4, sets leftIndex 0 and hides item 0,
                // leaving items 1..4 with rightIndex 5.
                panMain.Controls[(listTool.Count - 1) - rightIndex].Width = 24;
                //初始化rightIndex的位置
                leftIndex = rightIndex - PicShowCount;
                //下标移动1位
                rightIndex++;
                //这个一直多余显示的一个按钮是将要移动范围的宽带，宽度设置为0，无影响
                panMain.Controls[(listTool.Count - 1) - leftIndex].Width = 0;
            }
        }

        public void ShowTools()
        {
            //实例化工具栏单击事件
            for (int i = 0; i < listTool.Count; i++)
            {
                // Adding in reverse puts item i at Controls[Count-1-i], the position the arrow
                // handlers index.
                CreatePic(listTool[listTool.Count - 1 - i], listTool.Count - 1 - i);
            }
        }

        public bool Collapse
        {
            get { return _Collapse; }
            set {
                //初始化宽度
                if (this.width == 0)
                {
                    // The first assignment captures the current width as the full width, and later
                    // sets reuse it.
                    this.width = this.Width;
                }
                this._Collapse = value;
                if (Collapse)
                {
                    this.Width = width;
                }
                else
                {
                    //跟格子的宽度
                    this.Width = 16;
                }
            }
        }

        private void picVisible_Click(object sender, EventArgs e)
        {
            // Shrinks the control to 16 pixels; picLeft_Click restores it.
            Collapse = false;
        }
    }
}
