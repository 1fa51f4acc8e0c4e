/// <summary>
/// アプリの定数
/// </summary>
public static class AppConst
{
	/// <summary>
	/// シェーダーを付け直すときのレイヤー (MC_Master.setMaterial_Shader): 演出のパーティクルは 9
	/// </summary>
	public static class E_Shader
	{
		public const int PARTICLE = 9;
	}
}
