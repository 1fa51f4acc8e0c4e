using UnityEngine;

/// <summary>
/// カード属性保持コンポーネント
/// </summary>
public class CardAttributeTypeComponent : MonoBehaviour
{
	/// <summary>
	/// カード属性
	/// </summary>
	public MC_CardList.CardAttribute OwnCardAttributeType;
}
