using UnityEngine;
using BrireFen;

/// <summary>
/// Plain holder for one banner's settings; nothing in these properties validates or converts
/// values.
/// </summary>
public class BannerParameterComponent : MonoBehaviour {

	/// <summery>
	/// バナーID
	/// </summery>
	public int bannerId{
		set;
		get;
	}


	/// <summery>
	/// アセット名
	/// </summery>
	public string assetName{
		set;
		get;
	}


	/// <summery>
	/// アセットパス
	/// </summery>
	public string assetPath{
		set;
		get;
	}


	/// <summery>
	/// 順序
	/// </summery>
	public int orderNum{
		// Position of the banner in display order.
		set;
		get;
	}

	/// <summery>
	/// 表示秒数
	/// </summery>
	public int displaySeconds{
		// Whole seconds the banner stays on screen.
		set;
		get;
	}

	/// <summery>
	/// 遷移種類
	/// </summery>
	public int moveType{
		set;
		get;
	}


	/// <summery>
	/// 遷移値
	/// </summery>
	public string moveValue{
		set;
		get;
	}


	/// <summery>
	/// 有効開始日
	/// </summery>
	public string startDate{
		// Dates are kept as strings; parsing is left to the reader.
		set;
		get;
	}


	/// <summery>
	/// 有効終了日
	/// </summery>
	public string endDate{
		set;
		get;
	}
}
