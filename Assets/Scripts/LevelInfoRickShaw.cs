using System;
using UnityEngine;

/// <summary>
/// One entry per TruckGamePlay level; the index in TruckGamePlay.Levels is the level number stored
/// under "SelectedLevel".
/// </summary>
[Serializable]
public class LevelInfoRickShaw
{
    public GameObject RickShawPosition;
    public string LevelHelpText;
    public string ObjectiveText;
    public bool isObjectCollection;
    public bool isPhotoCaptured;
    public bool isCheckpoint;
    // Seconds of an object-collection level's countdown.
    public int LTime;
    // Which cargo group under the vehicle's first child the level uses.
    public int selectedAssetsIndex;
}
