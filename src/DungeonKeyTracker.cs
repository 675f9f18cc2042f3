using UnityEngine;

/// <summary>
/// Serializable so that its fields show and save in the Unity inspector.
/// </summary>
[System.Serializable]
public class DungeonKeyTracker
{
    public string dungeonKeyNumber;
    public string description;
    public GameObject keyUnlocks; //This is the complementary key/door to one another
    public GameObject keyLocation; //This is the key pickup item
    public GameObject[] otherAffectedGameObjects;
}
