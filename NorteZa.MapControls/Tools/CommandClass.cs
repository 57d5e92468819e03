namespace NorteZa.MapControls.Tools
{
	/// <summary>
	/// Base of the map commands. OnCreate binds the map control; OnClick runs the command once.
	/// </summary>
	public class CommandClass : ICommand
	{
		protected MapControl Map;

		public void OnCreate(MapControl Map)
		{
			this.Map = Map;
		}

		void ICommand.OnClick() { OnClick(); }

		protected internal virtual void OnClick() { }
	}
}
