/*
 * Drives the menu through the same methods its buttons call and checks labels, active objects and
 * PlayerPrefs. Each test seeds PlayerPrefs, then opens a level with Scene.Open, which drops any
 * GameSettings left from an earlier test. Reloading with Application.LoadLevel and Levels.Play
 * instead keeps the current GameSettings, so a purchase or a control choice can be checked after a
 * scene change.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void BestScoreShowsTheSavedRecord()
    {
        PlayerPrefs.SetInt("TotalDistance", 345);
        Scene.Open("menu");

        Assert.Equal("345", Levels.best.bestScore.text);
    }

    [Fact]
    public void ShopBuysACarWithTheCashAndKeepsItBought()
    {
        // Cash comes from CurrentDistance: with 250 and a price of 200 for item 1, buying leaves
        // 250 - 200 = 50, both on the label and in PlayerPrefs.
        PlayerPrefs.SetInt("CurrentDistance", 250);
        // Sets the saved state of item 1 to 0 before the scene reads it, so the buy button is
        // expected to show.
        PlayerPrefs.SetInt("shopitem_1", 0);
        Scene.Open("menu");
        ShopController shop = Levels.shop;

        shop.OpenShop();
        Assert.False(shop.mainMenuContainer.activeSelf);
        Assert.True(shop.shopContainer.activeSelf);
        shop.NextItem();
        Assert.Equal(1, GameSettings.Instance.selectedCar);
        Assert.True(shop.items[1].itemObject.activeSelf);
        Assert.Equal("200", shop.itemPriceLabel.text);
        Assert.True(shop.buyButton.activeSelf);

        shop.BuyItem();
        Assert.Equal("50", shop.userCashLabel.text);
        Assert.Equal(50, PlayerPrefs.GetInt("CurrentDistance"));
        Assert.True(shop.showControlsButton.activeSelf);
        shop.CloseShop();
        Assert.True(shop.mainMenuContainer.activeSelf);

        // Reloading without Scene.Open keeps the existing GameSettings, and the controls button
        // still showing for item 1 proves the purchase was saved.
        Application.LoadLevel("menu");
        Levels.Play(0f);
        Levels.shop.OpenShop();
        Levels.shop.NextItem();
        Assert.True(Levels.shop.showControlsButton.activeSelf);
    }

    [Fact]
    public void BrowsingStopsAtTheEndsAndTooLittleCashBuysNothing()
    {
        // 399 cash is not enough for item 2, so BuyItem must leave it unavailable and the cash
        // label unchanged.
        PlayerPrefs.SetInt("CurrentDistance", 399);
        PlayerPrefs.SetInt("shopitem_2", 0);
        Scene.Open("menu");
        ShopController shop = Levels.shop;
        shop.OpenShop();
        Assert.False(shop.prevButton.activeSelf);

        // Two steps from item 0 reach item 2, the last one, where the next button hides; two steps
        // back return to item 0 and hide the previous button.
        shop.NextItem();
        shop.NextItem();
        Assert.False(shop.nextButton.activeSelf);
        shop.BuyItem();
        Assert.False(shop.items[2].available);
        Assert.Equal("399", shop.userCashLabel.text);

        shop.PrevItem();
        shop.PrevItem();
        Assert.False(shop.prevButton.activeSelf);
        Assert.Equal(0, GameSettings.Instance.selectedCar);
    }

    [Fact]
    public void ChosenControlsReachTheGameLevel()
    {
        Scene.Open("menu");
        GameSettings settings = GameSettings.Instance;
        Levels.chooser.OpenControlsChooser();
        Assert.True(Levels.chooser.controlsContainer.activeSelf);
        Levels.chooser.CloseControlsChooser();
        Assert.False(Levels.chooser.controlsContainer.activeSelf);

        Levels.chooser.SelectSimpleControls();
        Levels.Play(0f);
        Assert.Equal("game", Application.loadedLevelName);
        Assert.True(Levels.ui.simpleControls.activeSelf);
        Assert.False(Levels.ui.accelerometerControls.activeSelf);
        // The settings object survives the load into the game level as the one and only instance.
        Assert.Same(settings, GameSettings.Instance);
        Assert.Single(Object.FindObjectsOfType(typeof(GameSettings)));

        Application.LoadLevel("menu");
        Levels.Play(0f);
        Levels.chooser.SelectAcceleration();
        Levels.Play(0f);
        Assert.False(Levels.ui.simpleControls.activeSelf);
        Assert.True(Levels.ui.accelerometerControls.activeSelf);
    }

    [Fact]
    public void StorePageOpensItsAddressOnClick()
    {
        Scene.Open("menu");

        string printed = Scene.Printed(() => Levels.site.gameObject.SendMessage("OnClick"));

        Assert.Contains(Levels.site.andoidURL, printed);
    }

    [Fact]
    public void AspectRatioTurnsOnTheHDOrTheTabletCamera()
    {
        Screen.width = 1024;
        Screen.height = 768;
        Scene.Open("menu");
        Assert.True(Levels.aspect.CameraTablet.activeSelf);
        Assert.False(Levels.aspect.CameraHD.activeSelf);

        Screen.width = 1280;
        Screen.height = 720;
        Scene.Open("menu");
        Assert.True(Levels.aspect.CameraHD.activeSelf);
        Assert.False(Levels.aspect.CameraTablet.activeSelf);
    }
}
