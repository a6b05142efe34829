/*
 * Checks the game level and its hand-over to the menu. Each test opens a level through Scene, acts
 * through the handlers and presses the example uses, plays frames with Levels.Play, and checks
 * labels, PlayerPrefs values and which objects are active. PlayerPrefs keeps its values in a file
 * across runs, so the tests that read it set their keys first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    static Fuel[] Jerrycans()
    {
        return (Fuel[])Object.FindObjectsOfType(typeof(Fuel));
    }

    [Fact]
    public void EngineSoundPlaysThenTheChosenCarGoes()
    {
        Scene.Open("menu");
        // Item 1 chosen in the shop must be the model the game shows.
        Levels.shop.NextItem();
        Application.LoadLevel("game");
        Levels.Play(0f);
        GameController game = Levels.game;
        Assert.True(game.carModels[1].activeSelf);
        Assert.False(game.carModels[0].activeSelf);
        // At start one jerrycan stands at each spawn point, compared by x in ascending order: 100,
        // 250, 400, 550.
        Assert.Equal(game.spawnPoints.Select(point => point.position.x), Jerrycans().Select(fuel => fuel.transform.position.x).OrderBy(x => x));

        game.Engine();
        Assert.True(Levels.sfx.oneShotSoundsSource.isPlaying);
        // Timeline: the car is still hidden 45 frames (0.9 s) after the first Engine call and
        // active after 55 (1.1 s), with the second call falling in between.
        Levels.Play(0.5f);
        game.Engine();
        Levels.Play(0.4f);
        Assert.False(game.carDummy.activeSelf);
        Levels.Play(0.2f);
        Assert.True(game.carDummy.activeSelf);
    }

    [Fact]
    public void PedalsDriveTheSharedAxisAndReturnToItsCentre()
    {
        Scene.Open("game");
        CrossPlatformInput.VirtualAxis axis = CrossPlatformInput.VirtualAxisReference("Horizontal");

        Levels.gas.gameObject.SendMessage("OnPress", true);
        Levels.Play(2f);
        // 100 frames of pressing push the shared Horizontal axis past 0.9; after release, 50
        // frames bring it to exactly 0.
        Assert.True(axis.GetValue > 0.9f);
        Levels.gas.gameObject.SendMessage("OnPress", false);
        Levels.Play(1f);
        Assert.Equal(0f, axis.GetValue);
        Levels.brake.gameObject.SendMessage("OnPress", true);
        Levels.Play(2f);
        Assert.True(axis.GetValue < -0.9f);
    }

    [Fact]
    public void DrivingShowsDistanceScoreSpeedometerAndGear()
    {
        Scene.Open("game");
        GameUIController ui = Levels.ui;
        Levels.game.Engine();
        Levels.Play(1.1f);
        // With no pedal pressed the car stays at speed 0, and the needle reads 132.
        Assert.Equal(132f, ui.speedometerSprite.localRotation.eulerAngles.z);
        Levels.gas.gameObject.SendMessage("OnPress", true);
        Levels.Play(3f);

        Transform car = Levels.game.carDummy.transform;
        Assert.True(int.Parse(ui.distanceLabel.text) > 10);
        Assert.Equal("Score: " + ui.distanceLabel.text, Levels.game.score.text);
        Assert.InRange(ui.speedometerSprite.localRotation.eulerAngles.z, -131f, 131f);
        // The car accelerates at 5 per second, so after 3 s its speed is at most 15 of the top 30.
        // Gear index 2 covers speeds from 12 to under 18 and shows as 3.
        Assert.Equal("3", ui.gearLabel.text);
        Assert.Equal(car.position.x + Levels.view.horizontalOffset, Levels.view.transform.position.x);
        Assert.True(Levels.game.fuelFill.fillAmount < 1f);
    }

    [Fact]
    public void GearLabelShowsParkReverseOrTheGear()
    {
        Scene.Open("game");
        GameUIController ui = Levels.ui;

        ui.UpdateGearLabel(0, 0.2f);
        Assert.Equal("P", ui.gearLabel.text);
        ui.UpdateGearLabel(0, -3f);
        Assert.Equal("R", ui.gearLabel.text);
        ui.UpdateGearLabel(2, 3f);
        Assert.Equal("3", ui.gearLabel.text);
    }

    [Fact]
    public void PlayerPicksUpAJerrycanForFuelUpToAFullTank()
    {
        Scene.Open("game");
        GameController game = Levels.game;
        Levels.Play(0f);
        game.fuel = 0.2f;
        Fuel jerrycan = Jerrycans()[0];

        // The gas pedal's object is untagged, so its collider neither takes the jerrycan nor adds
        // fuel; the car's object carries the PlayerCol tag.
        jerrycan.gameObject.SendMessage("OnTriggerEnter", Levels.gas.gameObject.AddComponent<Collider>());
        Assert.True(jerrycan);
        Assert.Equal(0.2f, game.fuel);

        jerrycan.gameObject.SendMessage("OnTriggerEnter", Levels.player);
        Assert.False(jerrycan);
        Assert.InRange(game.fuel, 0.39f, 0.61f);
        Assert.True(Levels.sfx.oneShotSoundsSource.isPlaying);

        game.fuel = 0.9f;
        Jerrycans()[0].gameObject.SendMessage("OnTriggerEnter", Levels.player);
        // 0.9 plus a 0.3 jerrycan would overfill, so the tank stops at 1.
        Assert.Equal(1f, game.fuel);
    }

    [Fact]
    public void NewJerrycanComesOnlyAtAFreeSpawnPoint()
    {
        Scene.Open("game");
        Levels.game.Engine();
        // 10050 frames at a 5 s spawn delay still leave exactly four jerrycans, one per point.
        Levels.Play(201f);
        Assert.Equal(4, Jerrycans().Length);

        Fuel taken = Jerrycans().First(fuel => fuel.transform.position.x == Levels.game.spawnPoints[2].position.x);
        // Taking the one at point 2 (x 400) frees that point alone, so the replacement must appear
        // there within 50 frames.
        taken.gameObject.SendMessage("OnTriggerEnter", Levels.player);
        Levels.Play(1f);
        Assert.Equal(4, Jerrycans().Length);
        Assert.Contains(Jerrycans(), fuel => fuel.transform.position.x == Levels.game.spawnPoints[2].position.x);
    }

    [Fact]
    public void EmptyTankEndsTheRunSavesTheRecordAndBanksTheDistance()
    {
        // TotalDistance is the record and CurrentDistance the banked cash, as the menu labels read
        // back. A run over 10 replaces the record, and the cash becomes 40 plus the run.
        PlayerPrefs.SetInt("TotalDistance", 10);
        PlayerPrefs.SetInt("CurrentDistance", 40);
        Scene.Open("game");
        GameController game = Levels.game;
        game.fuel = 0.1f;
        game.Engine();
        Levels.gas.gameObject.SendMessage("OnPress", true);
        Levels.Play(12f);

        int distance = (int)game.currentDistance;
        Assert.True(distance > 10);
        Assert.False(game.carDummy.activeSelf);
        Assert.True(game.endGame.activeSelf);
        Assert.Equal(distance, PlayerPrefs.GetInt("TotalDistance"));
        Application.LoadLevel("menu");
        Levels.Play(0f);
        Assert.Equal(distance.ToString(), Levels.best.bestScore.text);
        Assert.Equal((40 + distance).ToString(), Levels.shop.userCashLabel.text);
    }

    [Fact]
    public void UnbeatenRecordStaysButTheRunIsBanked()
    {
        // The run of 75 can't beat a record of 100000, yet it is still banked onto the 0.
        PlayerPrefs.SetInt("TotalDistance", 100000);
        PlayerPrefs.SetInt("CurrentDistance", 0);
        Scene.Open("game");
        Levels.game.currentDistance = 75f;

        Levels.game.GameOver();

        Assert.Equal(100000, PlayerPrefs.GetInt("TotalDistance"));
        Assert.Equal(75, PlayerPrefs.GetInt("CurrentDistance"));
    }

    [Fact]
    public void BannerAsksAdMobForAnInterstitial()
    {
        Scene.Open("game");

        // The AdMob class prints a line instead of showing an ad.
        Assert.Contains("interstitial", Scene.Printed(Levels.game.ShowBanner));
    }
}
