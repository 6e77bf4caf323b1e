/// <summary>
/// Camera control switch: set while an animated interaction has its own camera on.
/// </summary>
public class CamControl
{
	public static bool DisabledAll;
}
