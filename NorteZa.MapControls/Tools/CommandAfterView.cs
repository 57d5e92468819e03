namespace NorteZa.MapControls.Tools
{
	/// <summary>
	/// Steps forward to the next view in the map control's history.
	/// </summary>
	public class CommandAfterView : CommandClass
	{
		protected internal override void OnClick()
		{
			Map.AfterView();
		}
	}
}
