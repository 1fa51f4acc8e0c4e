/// <summary>
/// シーンインフォ: the switches of the scene info shown over the game and of its FPS line, set from the debug scene.
/// </summary>
public static class OutputSceneInfo
{
	public static bool _show;
	public static bool _showFPS;
}
