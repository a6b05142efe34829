/*
 * Runs the car shop in the main menu. Cash is the running distance total stored in PlayerPrefs.
 * The prev and next buttons step currentItem through items and mirror it into
 * GameSettings.selectedCar. Each step shows only that item's model, plus either its price and buy
 * button or, once owned, showControlsButton. Buying deducts the price and writes the new cash back
 * under the same key.
 */
using UnityEngine;

public class ShopController : MonoBehaviour
{
    public static ShopController Instance;

    public int currentItem;
    public GameObject mainMenuContainer;
    public GameObject shopContainer;
    public GameObject prevButton;
    public GameObject nextButton;
    public GameObject buyButton;
    public GameObject itemPriceContainer;
    public GameObject showControlsButton;
    public GameObject itemObjects;

    public UILabel userCashLabel;
    public UILabel itemPriceLabel;
    
    public ShopItem[] items;
    public int userCash;
    
    GameSettings gameSettings;

    void Awake()
    {
        Instance = this;
        // Set in Awake so it is stored before ShopItem.Start reads ownership, keeping item 0
        // owned.
        PlayerPrefs.SetInt("shopitem_0", 1); // Базовая машина
    }

    void Start()
    {
        if (GameSettings.Instance)
        {
            gameSettings = GameSettings.Instance;
            // This key holds the distance total that GameController.SaveRecords accumulates across
            // runs.
            userCash = PlayerPrefs.GetInt(GameSettings.Instance.currentDistancePrefName);

            currentItem = 0;
            gameSettings.selectedCar = currentItem;
        }

        prevButton.SetActive(false);
        UpdateUserCashLabel();
        ShowNewItem();
    }

    void Update()
    {
    
    }

    public void OpenShop()
    {
        mainMenuContainer.SetActive(false);
        shopContainer.SetActive(true);
        GameSettings.Instance.ShowInterstitialBanner();
        CheckItemAvailable();
    }

    public void CloseShop()
    {
        mainMenuContainer.SetActive(true);
        shopContainer.SetActive(false);
        itemPriceContainer.SetActive(false);
        buyButton.SetActive(false);
    }

    public void BuyItem()
    {
        // Cash of 250 and a price of 100 leaves 150; exactly the price is enough, and anything
        // less does nothing.
        if (userCash - items[currentItem].price >= 0)
        {
            items[currentItem].BuyItem();
            userCash -= items[currentItem].price;
            UpdateUserCashLabel();
            itemPriceContainer.SetActive(false);
            buyButton.SetActive(false);
            showControlsButton.SetActive(true);
            
            PlayerPrefs.SetInt(gameSettings.currentDistancePrefName, userCash);
        }
    }


    public void PrevItem()
    {
        currentItem -= 1;
        // Hiding prev at index 0, and next at the last index, is what keeps currentItem inside
        // items.
        if (currentItem == 0)
        {
            currentItem = 0;
            prevButton.SetActive(false);
        }
        if (!nextButton.activeSelf)
        {
            nextButton.SetActive(true);
        }
        
        CheckItemAvailable();
        GameSettings.Instance.ReloadNormalBanner();
        
        // The car shown here is the model GameController activates in the game scene.
        gameSettings.selectedCar = currentItem;
    }

    public void NextItem()
    {
        currentItem += 1;
        if (currentItem == items.Length-1)
        {
            currentItem = items.Length-1;
            nextButton.SetActive(false);
        }
        if (!prevButton.activeSelf)
        {
            prevButton.SetActive(true);
        }
        
        CheckItemAvailable();
        GameSettings.Instance.ReloadNormalBanner();
        
        gameSettings.selectedCar = currentItem;
    }
    
    void CheckItemAvailable()
    {
        // Unowned items show their price and buy button; owned ones swap these for
        // showControlsButton.
        if (!items[currentItem].available)
        {
            UpdateShopItemPrice();
            buyButton.SetActive(true);
            itemPriceContainer.SetActive(true);
            showControlsButton.SetActive(false);
        }
        else
        {
            buyButton.SetActive(false);
            itemPriceContainer.SetActive(false);
            showControlsButton.SetActive(true);
        }
        
        ShowNewItem();
    }
    
    void ShowNewItem()
    {
        // Every model is hidden first so that only the current one stays visible.
        foreach (var item in items)
        {
            item.itemObject.SetActive(false);
        }
        items[currentItem].itemObject.SetActive(true);
    }

    void UpdateUserCashLabel()
    {
        userCashLabel.text = userCash.ToString();
    }

    void UpdateShopItemPrice()
    {
        itemPriceLabel.text = items[currentItem].price.ToString();
    }
    
    public void ItemsOff()
    {
        itemObjects.SetActive(false);
    }
}
