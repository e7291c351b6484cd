/// <summary>
/// Where a GUI text goes on the screen, and the text.
/// </summary>
public class GUISizer
{
	public enum PositionDef
	{
		topMiddle
	}

	public class GUIParams
	{
		public PositionDef position;
		public string text;

		public GUIParams (PositionDef position, string text)
		{
			this.position = position;
			this.text = text;
		}
	}
}
