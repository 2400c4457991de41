/*
 * Checks the example scenes end to end through Program's builders and the stub Engine clock: what
 * the menu shows, which ads and analytics events are recorded, where the capture marker goes, and
 * when scenes switch. Every test opens scene 0 afresh through Program. The constructor clears the
 * shared event and ad lists, so counts start at zero. Engine.time is never reset and keeps running
 * across tests, so every time is taken relative to its value at the start.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static AppodealAds.Unity.Api.Appodeal;
using static Program;

public class GameTests {
    static System.Collections.Generic.List<string> Events = GoogleAnalytics.instance.events;
    static void At(float time) => Engine.Until(() => Engine.time >= time);
    /// <summary>
    /// Digits are the panel, then Text1 to Text4, with 1 for active; "11100" means the panel, Text1
    /// and Text2 are showing.
    /// </summary>
    static string Shown() => string.Concat(Texts.Select(t => t.gameObject).Prepend(Panel).Select(o => o.activeSelf ? 1 : 0));

    public GameTests() { Events.Clear(); shown.Clear(); }

    [Fact]
    public void MenuOpensHiddenAndPlayRevealsTextsThenOpensScene1() {
        Open();
        Assert.Equal(("00000", "Menu/Menu"), (Shown(), Events.Single()));
        float t = Engine.time;
        Menu.OnClick();
        Assert.Equal("PressedPlayButton/PressedPlayButton", Events.Last());
        // Offsets from the click. At 8 seconds the fourth text appears in the same frame that
        // scene 1 opens.
        foreach (var (time, state) in new[] { (0, "11100 0"), (5 - Engine.dt, "11100 0"), (8 - Engine.dt, "11110 0"), (8, "11111 1") }) {
            At(t + time);
            Assert.Equal(state, Shown() + " " + Engine.scene);
        }
    }

    [Fact]
    public void PlaySceneStartsAdsAndAnalytics() {
        Play();
        Assert.Equal((Game.appKey, INTERSTITIAL | BANNER), (appKey, adTypes));
        Assert.Equal(new[] { BANNER_BOTTOM }, shown);
        Assert.Equal("GameStarted/GameStarted", Events.Last());
    }

    [Fact]
    public void LoadingTextCycles() {
        Play();
        float t = Engine.time;
        foreach (var dots in new[] { ".", "..", "...", "." }) {
            Assert.Equal("Loading" + dots, LoadText.text);
            // The text is checked at t, t+1, t+2 and t+3; after three dots it cycles back to one.
            At(t += 1);
        }
    }

    [Fact]
    public void ClickMovesMarkerToItsWorldPoint() {
        Play();
        Vector3 at = default;
        // The first click, at the screen centre, lands at world (0, 1); the second lands at (2.5,
        // -0.8). In both, z is dropped to 0.
        foreach (var click in new[] { new Vector3(400, 300, 0), new Vector3(650, 120, 0) }) {
            Input.Click(click);
            Engine.Frame();
            var world = Camera.main.ScreenToWorldPoint(click);
            Assert.Equal(at = new Vector3(world.x, world.y, 0), Capture.transform.position);
        }
        // A frame with no new click leaves the marker in place, because GetKeyDown is true only on
        // the frame right after Click.
        Engine.Frame();
        Assert.Equal(at, Capture.transform.position);
        Assert.Equal(new[] { CamSnap, CamSnap }, OneShotAudioSource.played);
        Assert.Equal(2, Events.Count(e => e == "Capture/Capture"));
    }

    [Fact]
    public void ReturnsToMenuAfterCrushDelayPlusOne() {
        Play();
        // One frame short of crushDelay + 1 seconds, scene 1 is still open; the next frame loads
        // scene 0.
        At(Engine.time + Game.crushDelay + 1 - Engine.dt);
        Assert.Equal(1, Engine.scene);
        Engine.Frame();
        Assert.Equal(0, Engine.scene);
    }

    [Fact]
    public void InterstitialEveryAppodealDelay() {
        Play();
        float t = Engine.time, delay = Game.appodealDelay;
        // None are shown one frame before appodealDelay, the first at appodealDelay, and the
        // second at twice that.
        foreach (var (time, count) in new[] { (delay - Engine.dt, 0), (delay, 1), (2 * delay, 2) }) {
            At(t + time);
            Assert.Equal(count, shown.Count(ad => ad == INTERSTITIAL));
        }
    }
}
