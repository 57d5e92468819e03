using System;
using System.Windows.Forms;
namespace NorteZa.MapControls.Tools
{
	/// <summary>
	/// Interface ICommand
	/// </summary>
	public interface ICommand
	{
        /// <summary>
        /// Create interface use the map control
        /// </summary>
        /// <param name="Map">map control</param>
		void OnCreate(MapControl Map);

        /// <summary>
        /// Event for mouse click
        /// </summary>
		void OnClick();
	}
    
	/// <summary>
	/// Interface ITool
	/// </summary>
	public interface ITool
	{
        /// <summary>
        /// Create interface use the map control
        /// </summary>
        /// <param name="Map">map control</param>
		void OnCreate(MapControl Map);

        /// <summary>
        /// Event for mouse DoubleClick
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">parameter</param>
		void OnDoubleClick(object sender , EventArgs e);

        /// <summary>
        /// Event for mouse down
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">parameter</param>
		void OnMouseDown(object sender , MouseEventArgs e);

        /// <summary>
        /// Event for mouse move
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">parameter</param>
		void OnMouseMove(object sender , MouseEventArgs e);

        /// <summary>
        /// Event for mouse up
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">parameter</param>
		void OnMouseUp(object sender , MouseEventArgs e);

        /// <summary>
        /// Event for tool update
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">parameter</param>
		void OnToolUpdated(object sender, EventArgs e);
        
	}
}
