/*
 * Tracks whether one shop item is owned, stored in PlayerPrefs as 1 under shopitem_ plus
 * itemIndex; Start loads the flag and BuyItem sets it.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour
{
    public bool available;
    public int itemIndex;
    public GameObject itemObject;
    public int price = 100;
    
	void Start ()
    {
        available = PlayerPrefs.GetInt("shopitem_" + itemIndex) == 1;
	}

	void Update () 
    {
	
	}

    public void BuyItem()
    {
        available = true;
        PlayerPrefs.SetInt("shopitem_"+itemIndex, 1);
    }
}
