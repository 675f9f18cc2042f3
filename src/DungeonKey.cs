using UnityEngine;

[System.Serializable()]
public class DungeonKey
{
    //DungeonKey class that will be used with unlock ID's 
   public int keyID;
   public string message = string.Empty;
   public string messageLocale = string.Empty;

   // DungeonKey Constructor
   public DungeonKey( int keyID, string messageLocale )
    {
        this.keyID = keyID;
        // The locale argument is stored into message, so messageLocale keeps its empty default.
        this.message = messageLocale;
    } 
}
