using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

/// <summary>
/// インスペクタから編集不可にするアトリビュート
/// </summary>
public class ReadOnlyAttribute : PropertyAttribute {}
