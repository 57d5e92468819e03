/*
 * Dialog that asks for an X and a Y number, with captions and error text looked up by key through
 * Setup.GetInfo. The Goto button parses both boxes, stores the values in X and Y and closes the
 * form; on bad input it shows the error text and stays open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NorteZa.Carto;
using NorteZa.Geometry;
namespace NorteZa.MapControls.Tools.Frm
{
	/// <summary>
	/// After the dialog closes, the caller reads X and Y; they stay 0 if it closes any way other
	/// than the Goto button.
	/// </summary>
	internal class FrmXY : Form
	{
		public double X;
		public double Y;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox TxtX;
		private System.Windows.Forms.TextBox TxtY;
		private System.Windows.Forms.Button BtnGoto;
		private System.ComponentModel.IContainer components;
		private string FrmXYMessage1;
		private string FrmXYCaption;
		private string FrmXYXValue;
		private string FrmXYYValue;
		private string FrmXYPosition;
      
		#region 窗体设计
		public FrmXY()
		{
			InitializeComponent();
			// The language-file texts must be loaded before they replace the designer's default
			// captions.
			getText();
			this.Text = FrmXYCaption;
			label1.Text = FrmXYXValue;
			label2.Text = FrmXYYValue;
			BtnGoto.Text = FrmXYPosition;
		}
    
        /// <summary>
        /// 获取语言文件信息
        /// </summary>
		private void getText()
		{
			// Each text is kept in a field; FrmXYMessage1 is shown only when parsing fails.
			FrmXYMessage1 = Setup.GetInfo("FrmXYMessage1");
			FrmXYCaption = Setup.GetInfo("FrmXYCaption");
			FrmXYXValue = Setup.GetInfo("FrmXYXValue");
			FrmXYYValue = Setup.GetInfo("FrmXYYValue");
			FrmXYPosition = Setup.GetInfo("FrmXYPosition");
		}
		#endregion

		private void BtnGoto_Click(object sender, System.EventArgs e)
		{	
			double x, y;
			// The || stops at the first failure, so Y is parsed only once X is valid; TryParse
			// follows the current culture's decimal separator.
			if (!double.TryParse(TxtX.Text, out x) || !double.TryParse(TxtY.Text, out y))
			{
                MessageBox.Show(FrmXYMessage1);
				return;
			}
			// X and Y are set together and only after both parse, so a failed attempt changes
			// neither.
			X = x;
			Y = y;
			
			this.Close();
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


		#region 窗体初始化
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.TxtX = new System.Windows.Forms.TextBox();
			this.TxtY = new System.Windows.Forms.TextBox();
			this.BtnGoto = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 20);
			this.label1.Text = "X Value:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(7, 59);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.Text = "Y Value:";
			// 
			// TxtX
			// 
			this.TxtX.Location = new System.Drawing.Point(60, 31);
			this.TxtX.Name = "TxtX";
			this.TxtX.Size = new System.Drawing.Size(157, 21);
			this.TxtX.TabIndex = 3;
			// 
			// TxtY
			// 
			this.TxtY.Location = new System.Drawing.Point(60, 58);
			this.TxtY.Name = "TxtY";
			this.TxtY.Size = new System.Drawing.Size(157, 21);
			this.TxtY.TabIndex = 4;
			// 
			// BtnGoto
			// 
			this.BtnGoto.Location = new System.Drawing.Point(145, 85);
			this.BtnGoto.Name = "BtnGoto";
			this.BtnGoto.Size = new System.Drawing.Size(72, 20);
			this.BtnGoto.TabIndex = 5;
			this.BtnGoto.Text = "Position";
			this.BtnGoto.Click += new System.EventHandler(this.BtnGoto_Click);
			// 
			// FrmXY
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.BtnGoto);
			this.Controls.Add(this.TxtY);
			this.Controls.Add(this.TxtX);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "FrmXY";
			this.Text = "Point Position";
			this.ResumeLayout(false);
		}
		#endregion
    
	}
}
