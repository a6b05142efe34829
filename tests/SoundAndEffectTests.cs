/*
 * Plays sounds and effects and checks what is printed, which sources play, and how objects move,
 * fade or disappear after Levels.Play advances the scene. Tests that need the game level open it
 * with Scene.Open, while the AudioController test builds its own object.
 */
using UnityEngine;
using Xunit;

public class SoundAndEffectTests
{
    [Fact]
    public void SFXPlaysByNameOrClipLoopsUntilStoppedAndMutes()
    {
        Scene.Open("game");
        SFXScript sfx = Levels.sfx;

        Assert.Contains("Sound: fuel", Scene.Printed(() => sfx.PlaySound("fuel")));
        Assert.True(sfx.oneShotSoundsSource.isPlaying);
        // An unknown name prints an error instead of playing, and a clip passed directly is named
        // in the output.
        Assert.Contains("Can't find audioclip with name : horn", Scene.Printed(() => sfx.PlaySound("horn")));
        Levels.Play(0.5f);
        Assert.Contains("Sound: engine_start", Scene.Printed(() => sfx.PlaySound(Levels.game.startEngine)));

        sfx.PlayLoopSound(Levels.game.fuelSound);
        Levels.Play(2f);
        Assert.True(sfx.loopSoundSource.isPlaying);
        sfx.StopLoopSound();
        Assert.False(sfx.loopSoundSource.isPlaying);

        // Muting must reach every source in the sources list, not only the one-shot source.
        sfx.MuteSounds(true);
        Assert.All(sfx.sources, source => Assert.True(source.mute));
    }

    [Fact]
    public void AudioControllerPlaysAClipFromResourcesAudio()
    {
        var controller = new GameObject("Audio").AddComponent<AudioController>();

        controller.PlaySound("click");

        Assert.True(controller.audio.isPlaying);
    }

    [Fact]
    public void EffectsDriftFadeExpireSpinAndTurnTheWheel()
    {
        Scene.Open("game");
        var score = new GameObject("ScoreText").AddComponent<UILabel>();
        score.gameObject.AddComponent<ScoreTextScript>();
        var shortLived = new GameObject("Effect").AddComponent<LifetimeDestroyer>();
        // A 0.3 second lifetime is shorter than the 0.5 seconds played next, so the object is
        // already destroyed at the first check.
        shortLived.lifeTime = 0.3f;
        Levels.game.carDummy.transform.localRotation = Quaternion.Euler(0f, 10f, 0f);
        Fuel jerrycan = ((Fuel[])Object.FindObjectsOfType(typeof(Fuel)))[0];

        Levels.Play(0.5f);
        // Halfway through, the score text is about half faded and has moved up; after 1.1 seconds
        // in all it has destroyed itself.
        Assert.InRange(score.alpha, 0.4f, 0.6f);
        Assert.True(score.transform.position.y > 0f);
        Assert.False(shortLived);
        Assert.True(jerrycan.transform.rotation.eulerAngles.y > 40f);
        Assert.InRange(Levels.rudder.rudder.transform.rotation.eulerAngles.z, -20f, -15f);
        Levels.Play(0.6f);
        Assert.False(score);
    }
}
