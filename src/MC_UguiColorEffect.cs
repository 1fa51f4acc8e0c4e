/*
 * Two passes over the mesh: the first finds the smallest and largest coordinate on the chosen
 * axis, the second gives each vertex a color between start and end by its place in that span.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// uGUI の文字や画像に2色のグラデーションをかける (縦は上から下、横は左から右)
/// </summary>
public class MC_UguiColorEffect : BaseMeshEffect
{
	public enum E_DIRECTION
	{
		VERTICAL,
		HORIZONTAL,
	}

	private E_DIRECTION eDirection = E_DIRECTION.VERTICAL;
	// 始まり (上か左) と終わり (下か右) の色
	private Color colorStart = Color.white;
	private Color colorEnd = Color.white;

	public void setGradationDir(E_DIRECTION eDir)
	{
		eDirection = eDir;
	}

	public void setGradationColor(Color colStart, Color colEnd)
	{
		colorStart = colStart;
		colorEnd = colEnd;
	}

	public override void ModifyMesh(VertexHelper vh)
	{
		if (!enabled || 0 == vh.currentVertCount)
		{
			return;
		}
		UIVertex vertex = new UIVertex();
		float fMin = float.MaxValue;
		float fMax = float.MinValue;
		for (int i = 0; i < vh.currentVertCount; i++)
		{
			vh.PopulateUIVertex(ref vertex, i);
			fMin = Mathf.Min(fMin, _axis(vertex.position));
			fMax = Mathf.Max(fMax, _axis(vertex.position));
		}
		for (int i = 0; i < vh.currentVertCount; i++)
		{
			vh.PopulateUIVertex(ref vertex, i);
			// With no extent every rate is 0, so horizontal uses the start color and vertical,
			// after the flip, the end color.
			float fRate = fMax <= fMin ? 0f : (_axis(vertex.position) - fMin) / (fMax - fMin);
			// 縦は上 (y の大きい方) が始まりの色
			if (E_DIRECTION.VERTICAL == eDirection)
			{
				fRate = 1f - fRate;
			}
			// Multiplying by the vertex's own color keeps the Text or Image color and alpha; white
			// to white leaves it unchanged.
			vertex.color = (colorStart + (colorEnd - colorStart) * fRate) * (Color)vertex.color;
			vh.SetUIVertex(vertex, i);
		}
	}

	private float _axis(Vector3 vecPos)
	{
		return E_DIRECTION.VERTICAL == eDirection ? vecPos.y : vecPos.x;
	}
}
