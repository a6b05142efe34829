/*
 * Plays the game from the command line. Main loads the menu level, then treats each argument as a
 * press. It looks the press up in Menu or Game, by the loaded level, and runs the matching handler
 * only while the objects that would carry that button are active. After each press, Levels.Play
 * advances a frame so Start and Update can react, and Show prints one status line. The word wait
 * instead plays the following number of seconds.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Starts the game in level "menu", routes the presses named on the command line to what the scene's NGUI buttons
// call, and prints after each press what the screen shows.
public static class Example
{
    public static void Main(string[] presses)
    {
        // LoadLevel only records the name; the frame played next is what makes Levels build the
        // menu.
        Application.LoadLevel("menu");
        Levels.Play(0f);
        Show("start");
        for (int i = 0; i < presses.Length; i++)
        {
            // A trailing wait has no number, so it falls through to the lookup and is reported as
            // skipped.
            if (presses[i] == "wait" && i + 1 < presses.Length)
            {
                Levels.Play(float.Parse(presses[++i], CultureInfo.InvariantCulture));
                // Rewritten so Show labels the line as, e.g., wait 1.5 rather than the bare
                // number.
                presses[i] = "wait " + presses[i];
            }
            else if (!(Application.loadedLevelName == "menu" ? Menu(presses[i]) : Game(presses[i])))
            {
                Console.WriteLine(presses[i] + ": not on the screen, skipped");
            }
            // The extra frame lets a press's effects appear first; e.g. menu unloads the game, and
            // the menu is built before Show reads it.
            Levels.Play(0f);
            Show(presses[i]);
        }
    }

    /// <summary>
    /// Each press needs every panel its button lives on to be active; e.g. next needs the shop
    /// panel and the next button. An unknown press returns false.
    /// </summary>
    static bool Menu(string press)
    {
        ShopController shop = Levels.shop;
        ControlsChooser chooser = Levels.chooser;
        switch (press)
        {
            case "shop": return Click(shop.OpenShop, Shown(shop.mainMenuContainer));
            case "close": return Click(shop.CloseShop, Shown(shop.shopContainer));
            case "next": return Click(shop.NextItem, Shown(shop.shopContainer, shop.nextButton));
            case "prev": return Click(shop.PrevItem, Shown(shop.shopContainer, shop.prevButton));
            case "buy": return Click(shop.BuyItem, Shown(shop.shopContainer, shop.buyButton));
            case "controls": return Click(chooser.OpenControlsChooser, Shown(shop.shopContainer, shop.showControlsButton));
            case "back": return Click(chooser.CloseControlsChooser, Shown(chooser.controlsContainer));
            case "simple": return Click(chooser.SelectSimpleControls, Shown(chooser.controlsContainer));
            case "tilt": return Click(chooser.SelectAcceleration, Shown(chooser.controlsContainer));
            case "site": return Click(() => Levels.site.gameObject.SendMessage("OnClick"), Shown(shop.mainMenuContainer));
        }
        return false;
    }

    static bool Game(string press)
    {
        GameController game = Levels.game;
        // Once the end-game panel shows, engine and pedal presses are refused; the pedals also
        // need the simple-controls panel.
        bool driving = !game.endGame.activeSelf;
        bool pedals = driving && Shown(Levels.ui.simpleControls);
        switch (press)
        {
            case "engine": return Click(game.Engine, driving);
            case "gas": return Click(() => Levels.gas.gameObject.SendMessage("OnPress", true), pedals);
            case "brake": return Click(() => Levels.brake.gameObject.SendMessage("OnPress", true), pedals);
            case "release": return Click(() => { Levels.gas.gameObject.SendMessage("OnPress", false); Levels.brake.gameObject.SendMessage("OnPress", false); }, pedals);
            case "fuel": return Click(PickUpJerrycan, Shown(game.carDummy));
            case "banner": return Click(game.ShowBanner, true);
            case "mute": return Click(() => Levels.sfx.MuteSounds(true), true);
            case "unmute": return Click(() => Levels.sfx.MuteSounds(false), true);
            case "menu": return Click(() => Application.LoadLevel("menu"), Shown(game.endGame));
        }
        return false;
    }

    static bool Click(Action action, bool shown)
    {
        if (shown)
        {
            action();
        }
        return shown;
    }

    static bool Shown(params GameObject[] parts)
    {
        return parts.All(part => part.activeSelf);
    }

    // The car's collider reaches the nearest jerrycan.
    static void PickUpJerrycan()
    {
        // Nearest is measured by x only. On a tie OrderBy keeps scene order, and with none active
        // FirstOrDefault gives null, which the Object truth test rejects.
        var jerrycans = (Fuel[])UnityEngine.Object.FindObjectsOfType(typeof(Fuel));
        Fuel nearest = jerrycans.OrderBy(fuel => Math.Abs(fuel.transform.position.x - Levels.player.transform.position.x)).FirstOrDefault();
        if (nearest)
        {
            nearest.gameObject.SendMessage("OnTriggerEnter", Levels.player);
        }
    }

    static void Show(string press)
    {
        if (Application.loadedLevelName == "menu")
        {
            ShopController shop = Levels.shop;
            ShopItem car = shop.items[shop.currentItem];
            string panel = Levels.chooser.controlsContainer.activeSelf ? "controls chooser" : shop.shopContainer.activeSelf ? "shop" : "main menu";
            Console.WriteLine("{0,-8} | menu | best {1} | cash {2} | {3} | car {4}: {5}", press, Levels.best.bestScore.text, shop.userCashLabel.text, panel, shop.currentItem, car.available ? "had" : "price " + car.price);
        }
        else
        {
            GameController game = Levels.game;
            GameUIController ui = Levels.ui;
            // The needle angle prints rounded to whole degrees and the fuel to two decimals, so
            // 0.3 shows as 0.30; the press is padded to eight characters.
            Console.WriteLine("{0,-8} | game | distance {1} | {2} | gear {3} | speedometer {4:0} | fuel {5:0.00}{6}", press, ui.distanceLabel.text, game.score.text, ui.gearLabel.text, ui.speedometerSprite.localRotation.eulerAngles.z, game.fuel, game.endGame.activeSelf ? " | game over" : "");
        }
    }
}
