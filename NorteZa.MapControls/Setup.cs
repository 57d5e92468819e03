namespace NorteZa.MapControls
{
	/// <summary>
	/// Texts of the controls and forms, looked up by key in the Language-English resources.
	/// </summary>
	public class Setup
	{
		public static string GetInfo(string key)
		{
			return ResourceFile.Language_English.ResourceManager.GetString(key, ResourceFile.Language_English.Culture);
		}
	}
}
