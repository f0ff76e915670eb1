/*
 * Tells whether a destination is a dirt-load or dirt-unload objective.
 */
using UnityEngine;

[System.Serializable]
public enum DestinationPointType
{
	ObjectiveTypeDirtLoad,
	ObjectiveTypeDirtUnload
}
