/*
 * Declares a class with no state and a constructor that does nothing.
 */
using UnityEngine;

using BrireFen.WebApi;

public class HeaderModel {
	public HeaderModel() {
	}
}
