/*
 * setPos_origin and setup configure the shake, shake starts it, and Update moves the object
 * randomly around vecOrigin until fShakeTime passes. fTime of -1 means not shaking.
 */
using UnityEngine;

/// <summary>
/// オブジェクトを元の位置の周りで揺らす. 揺れ幅は時間とともに小さくなり, 終わると元の位置に戻る.
/// </summary>
public class MC_ShakeObject : MonoBehaviour
{
	public enum E_SHAKE_TYPE
	{
		VERTICAL = 0,
		HORIZONTAL = 1,
		ALL = 2,
	}

	/// <summary>
	/// Defaults to zero, so it must be set before shaking or the object snaps to the local origin
	/// when the shake ends.
	/// </summary>
	private Vector3 vecOrigin;
	private float fShakeTime;
	private float fPower;
	private E_SHAKE_TYPE eType;
	private float fTime = -1f;

	public void setPos_origin(Vector3 vecPos)
	{
		vecOrigin = vecPos;
	}

	/// <param name="fShakeTime">揺れる秒数</param>
	/// <param name="fPower">最初の揺れ幅</param>
	public void setup(float fShakeTime, float fPower, E_SHAKE_TYPE eType)
	{
		this.fShakeTime = fShakeTime;
		this.fPower = fPower;
		this.eType = eType;
	}

	public void shake()
	{
		fTime = 0f;
	}

	public bool isShake()
	{
		return 0f <= fTime;
	}

	private void Update()
	{
		if (!isShake())
		{
			return;
		}
		fTime += Time.deltaTime;
		if (fShakeTime <= fTime)
		{
			fTime = -1f;
			transform.localPosition = vecOrigin;
			return;
		}
		// Range falls linearly to zero: power 10 over 1 second gives 7.5 at 0.25 seconds.
		float fRange = fPower * (1f - fTime / fShakeTime);
		// VERTICAL moves only y, HORIZONTAL only x, ALL both.
		float fX = eType == E_SHAKE_TYPE.VERTICAL ? 0f : Random.Range(-fRange, fRange);
		float fY = eType == E_SHAKE_TYPE.HORIZONTAL ? 0f : Random.Range(-fRange, fRange);
		transform.localPosition = vecOrigin + new Vector3(fX, fY, 0f);
	}
}
