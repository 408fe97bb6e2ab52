/// <summary>
/// Activable types besides the panels' 0 and 99.
/// </summary>
public enum Tips {
	Camera = 1
}
