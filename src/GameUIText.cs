using UnityEngine;

/// <summary>
/// Game UI text.
/// Must add this to scene to work, otherwise will generate error.
/// Advised to add as a child of Main_Menu
/// </summary>
public class GameUIText : MonoBehaviour
{
    public string[] emptyChestMessages; //"Empty!", "All Cleaned Out!", "Nothing Left"
	public string[] itemPostfixMessages; //"It's Been Moved to your Inventory";
    public string foundPrefix_Money = string.Empty; //"You Found:"
    public string foundPostfix_Money = string.Empty; //"Coins!";
    public string foundPrefix_Item = string.Empty; //"You Found A"

    // Random empty chest message
    public string GetEmptyChestMessage()
    {
        // Integer Random.Range excludes the upper bound, so every entry can be picked. An empty
        // array makes this index throw.
        return emptyChestMessages[Random.Range(0, emptyChestMessages.Length)];
    }

    // Post fix message
    public string GetItemPostFixMessage()
    {
        // Same rule as the empty chest messages: the array must not be empty.
        return itemPostfixMessages[Random.Range(0, itemPostfixMessages.Length)];
    }
}
