namespace NorteZa.MapControls.Tools
{
	/// <summary>
	/// Steps back to the previous view in the map control's history.
	/// </summary>
	public class CommandBeforeView : CommandClass
	{
		protected internal override void OnClick()
		{
			Map.BeforeView();
		}
	}
}
