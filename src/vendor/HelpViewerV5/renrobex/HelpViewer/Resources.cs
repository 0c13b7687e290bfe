namespace App.HelpViewer
{
	/// <summary>
	/// Resources: its assembly and namespace hold the embedded resources
	/// </summary>
	public class Resources
	{
	}
}
