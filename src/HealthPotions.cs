using UnityEngine;

[AddComponentMenu("Lurk/Add to Players Health on Trigger")]
public class HealthPotions : MonoBehaviour {
    public int potionStrength = 1; //How much health do we add to player?
    public bool isRandomStrength = true; //Bool to know if we need to randomize the strength or use potionStrength
    public int randomMin = 1;   //Lowest random strength amount
    public int randomMax = 25;  //Highest random strength amount

    // Player picks up the potion
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player") {
            // The potion is destroyed on the first player contact, so it can be picked up only
            // once.
            Destroy(this.gameObject);
            SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.PotionHealthSounds.ToString()));
        }
    }

    // Determines how much the player's health should increase
    private int CalculatePotionStrength()
    {
        if (isRandomStrength)
        {
            //Make sure the randomMin isn't bigger than randomMax. If so, adjust automatically.
            if (randomMin > randomMax)
            {
                // When min exceeds max, min becomes max minus one. For example, 30 and 25 become
                // 24 and 25.
                randomMin = randomMax - 1;
            }

            // Integer Random.Range excludes randomMax, so 1 and 25 yield values from 1 to 24.
            int randomValue = Random.Range(randomMin, randomMax);
            return randomValue;
        }
        else
        {
            //Set the value to the class variable.
            return potionStrength;
        }
    }
}
