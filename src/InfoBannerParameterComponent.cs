/*
 * Holds one information banner's parameters on its GameObject; WalkThroughSceneController reads
 * moveType and moveValue from the clicked banner to decide where it leads.
 */
using UnityEngine;

/// <summary>
/// 広告バナーから利用するパラメータを持つコンポーネント
/// </summary>
public class InfoBannerParameterComponent : MonoBehaviour {
	public int informationId { get; set; }

	public int informationType { get; set; }

	public string assetName { get; set; }

	public string assetPath { get; set; }

	public int orderNum { get; set; }

	public int moveType { get; set; }

	public string moveValue { get; set; }

	public string startDate { get; set; }

	public string endDate { get; set; }
}
