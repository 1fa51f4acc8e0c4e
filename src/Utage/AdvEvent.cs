/*
 * Serializable UnityEvent carrying an AdvEngine, so handlers can be assigned in the inspector.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
namespace Utage
{
	[Serializable]
	public class AdvEvent : UnityEvent<AdvEngine>
	{
	}
}
