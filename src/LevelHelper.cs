using UnityEngine;

/// <summary>
/// Added to the chosen car; as a GoOnStart it is removed in level 0 and moved to togo elsewhere.
/// </summary>
public class LevelHelper : GoOnStart {

}
