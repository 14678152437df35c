/// <summary>
/// The layers objects are put on; Unity's default layer is 0.
/// </summary>
public enum LAYER
{
	Default = 0,
}
