using UnityEngine;

public class GameTips : MonoBehaviour
{
	
	public string[] tips;
	
	public string GetRandomGameTip()
	{
		// An empty tips array returns an empty string instead of throwing on the index.
		if(tips.Length > 0)
		    return tips[Random.Range(0, tips.Length)];
		
		//sending blank if none exist
		return string.Empty;
	}
}
