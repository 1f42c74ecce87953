/*
 * Drives the game through the Game helpers as a player would, then checks what it printed, what
 * Game.Screen shows, what PlayerPrefs holds and the state of scene objects. Every fact begins with
 * Game.Launch or Game.Round, which reset the shared static world, and steps on with Game.Then,
 * which returns only its own commands' output so one step's prints can be checked alone. Relaunch
 * resets but keeps stored settings. A few checks reach past the menus: writing PlayerPrefs,
 * setting a field, or reading a private field by reflection.
 */
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each of the game's jobs, played as the example plays it.
/// </summary>
public class JobTests
{
    [Fact]
    public void StartAndMainMenu()
    {
        string launch = Game.Launch();

        // Compares first positions in the launch output: the banner's loaded event must print
        // before the banner is shown.
        Assert.True(launch.IndexOf("HandleAdLoaded event received.") < launch.IndexOf("ad: banner shown"));
        Assert.Equal(1, PlayerPrefs.GetInt("CityTruck_Music"));
        Assert.Equal(1, PlayerPrefs.GetInt("CityTruck_Sound"));
        Assert.True(Game.Find<RawImage>("M_on_img").enabled && Game.Find<RawImage>("S_on_img").enabled);
        Assert.True(Game.Find<AudioSource>("backgrnd").isPlaying);
        // Screen reads as the scene, then the visible panel with its controls; this is the splash
        // main menu.
        Assert.Equal("scene: splash\nmain: background=shown button=button", Game.Screen);

        Game.Then("click play", "click back");
        // Going to the level menu and back must not leave a second copy: Assert.Single fails on
        // none or two, and the one found must be the static Instance.
        Assert.Equal(BGSound.Instance, Assert.Single(Object.FindObjectsOfType<BGSound>()));
        Assert.Equal(GoogleMobileAdsDemoScript.Instance, Assert.Single(Object.FindObjectsOfType<GoogleMobileAdsDemoScript>()));
    }

    [Fact]
    public void SettingsPanel()
    {
        Game.Launch("click setting");
        Assert.Equal("scene: splash\noption: M_on_img=shown S_on_img=shown m_on=on s_on=on", Game.Screen);

        Game.Then("click settingclose");
        Assert.Equal("scene: splash\nmain: background=shown button=button", Game.Screen);
    }

    [Fact]
    public void MusicOffAndOn()
    {
        Game.Launch("click setting", "click MusicOffClick");
        Assert.Contains("M_on_img=hidden S_on_img=shown m_on=off", Game.Screen);
        Assert.Equal(0, PlayerPrefs.GetInt("CityTruck_Music"));
        Assert.False(Game.Find<AudioSource>("backgrnd").isPlaying);

        // The choice holds after a new launch, on the menu shown again and in play: no menu
        // music, no round music.
        string later = Game.Relaunch("click setting");
        Assert.Contains("M_on_img=hidden", Game.Screen);
        // later gathers several steps' output, so the checks below cover the relaunch, a menu
        // round trip and the start of a round.
        later += Game.Then("click settingclose", "click play", "click back", "click setting");
        Assert.Contains("M_on_img=hidden", Game.Screen);
        later += Game.Then("click settingclose", "click play", "click mode1", "wait 0.1");
        // backgrnd is the menu music and playArea the round music; neither may print a play line
        // while music is off.
        Assert.DoesNotContain("sound: backgrnd", later);
        Assert.DoesNotContain("sound: playArea", later);

        string on = Game.Then("click home", "click setting", "click MusicOnClick");
        Assert.Contains("sound: backgrnd", on);
        Assert.Contains("M_on_img=shown S_on_img=shown m_on=on", Game.Screen);
        Assert.Equal(1, PlayerPrefs.GetInt("CityTruck_Music"));
    }

    [Fact]
    public void SoundOffAndOn()
    {
        Game.Launch("click setting", "click SoundOffClick");
        Assert.Contains("S_on_img=hidden m_on=on s_on=off", Game.Screen);
        Assert.Equal(0, PlayerPrefs.GetInt("CityTruck_Sound"));

        // With sound off a tap still counts, but no taxi sound plays.
        string silent = Game.Then("click play", "click mode1", "wait 1", "tap Enemy1");
        // aaa=1 shows the tap counted even though no sound played.
        Assert.Contains("aaa=1", Game.Screen);
        Assert.DoesNotContain("sound: texi2", silent);

        Game.Then("click home", "click setting", "click SoundOnClick");
        Assert.Contains("S_on_img=shown m_on=on s_on=on", Game.Screen);
        Assert.Equal(1, PlayerPrefs.GetInt("CityTruck_Sound"));
        Assert.Contains("sound: texi2", Game.Then("click play", "click mode1", "wait 1", "tap Enemy1"));
    }

    [Fact]
    public void Links()
    {
        // The three menu links print in click order; Lines keeps only the lines that start with
        // open:.
        string menu = Game.Launch("click moregames", "click rateus", "click PrivacyPolicyClick");
        Assert.Equal(new[]
        {
            "open: https://play.google.com/store/apps/developer?id=Example+Games",
            "open: https://play.google.com/store/apps/details?id=com.example.crossroadgame",
            "open: http://games.example/privacy_policy.php"
        }, Game.Lines(menu, "open:"));

        string round = Game.Then("click play", "click mode1", "wait 0.1", "click moregames");
        // In a round only moregames is clicked, so exactly one open line is expected, the same
        // developer page as from the menu.
        Assert.Equal("open: https://play.google.com/store/apps/developer?id=Example+Games", Assert.Single(Game.Lines(round, "open:")));
    }

    [Fact]
    public void Exit()
    {
        // The interstitial loaded at launch is used on the way back from the level menu.
        string exit = Game.Launch("click play", "click back", "wait 1.5", "click exit");
        // The two lines must be adjacent: the used interstitial is replaced before anything else
        // prints.
        Assert.Contains("ad: interstitial destroyed\nad: interstitial created", exit);
        Assert.EndsWith("quit", exit.Trim());
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LevelMenu()
    {
        Game.Launch("click play", "click mode2");
        // A first launch has no crossings, so mode2 is locked: clicking it leaves the level menu
        // with every lock shown.
        Assert.Equal("scene: mode\nlevels: coin=0 lock2=shown lock3=shown lock4=shown", Game.Screen);

        // One tap in mode 1 gives coin=1 once aaaaa leads back to the level menu; mode3 stays
        // locked.
        Game.Then("click mode1", "wait 1", "tap Enemy1", "click aaaaa", "click mode3");
        Assert.Equal("scene: mode\nlevels: coin=1 lock2=shown lock3=shown lock4=shown", Game.Screen);

        // Fifty crossings, as a round that reached them leaves the count, open the modes.
        PlayerPrefs.SetInt("cc", 49);
        // At 49, one short of 50, the locks stay and mode4 does nothing; each wait lets frames run
        // so the menu shows the new count.
        Game.Then("wait 0.1", "click mode4");
        Assert.Equal("scene: mode\nlevels: coin=49 lock2=shown lock3=shown lock4=shown", Game.Screen);
        PlayerPrefs.SetInt("cc", 50);
        Game.Then("wait 0.1");
        Assert.Equal("scene: mode\nlevels: coin=50 lock2=hidden lock3=hidden lock4=hidden", Game.Screen);
        Game.Then("click mode4");
        Assert.Equal("scene: loading\nloading: scrollbar=0", Game.Screen);

        // A later round of one crossing lowers the count; after a new launch they stay open.
        Game.Then("wait 0.1", "click aaaaa", "click mode1", "wait 1", "tap Enemy1");
        // Mode2 still opens after the count drops and the game restarts, so the opening is kept by
        // something other than cc.
        Game.Relaunch("click play", "click mode2");
        Assert.Equal("scene: loading\nloading: scrollbar=0", Game.Screen);
    }

    [Fact]
    public void ChoosingMode()
    {
        Game.Launch("click play", "click mode1");
        // The scrollbar reads 0, then 0.5 after one 0.02 step, and the play scene by the second;
        // the round's panel needs one more step.
        Assert.Equal("scene: loading\nloading: scrollbar=0", Game.Screen);
        Game.Then("wait 0.02");
        Assert.Equal("scene: loading\nloading: scrollbar=0.5", Game.Screen);
        Game.Then("wait 0.02");
        Assert.StartsWith("scene: play", Game.Screen);
        Game.Then("wait 0.02");
        Assert.Equal("scene: play\nmain: aaa=0 time=00:00", Game.Screen);
        Assert.Equal(1, PlayerPrefs.GetInt("mode"));
        Assert.Equal(new Vector3(33, 47.843f, 160), Game.Position("Enemy1"));
    }

    [Fact]
    public void BackFromLevelMenu()
    {
        string back = Game.Launch("click play", "click back");
        Assert.Equal("scene: splash\nmain: background=shown button=button", Game.Screen);
        Assert.Contains("ad: interstitial shown", Game.Then("wait 1.5"));
    }

    [Fact]
    public void RoundStarts()
    {
        string start = Game.Round(1, "wait 0.1");
        Assert.Contains("ad: banner hidden", start);
        Assert.Contains("sound: playArea", start);
        Assert.False(Game.Find<AudioSource>("backgrnd").isPlaying);
        foreach (string tag in new[] { "Enemy1", "Enemy2", "forward1", "left1", "right1", "mode1girl" })
            Assert.NotNull(GameObject.FindWithTag(tag));
        Assert.Equal(Quaternion.Euler(0, 90, 0), GameObject.FindWithTag("left1").transform.rotation);

        // Two early taps keep the crossing clear until the walker comes, at 15 seconds.
        Game.Then("wait 1", "tap Enemy1", "tap Enemy2", "wait 13.8");
        // The waits so far total 14.95 seconds, part of them spent loading, with no walker yet;
        // 0.1 more brings mode1man at x 35.28.
        Assert.Null(GameObject.FindWithTag("mode1man"));
        Game.Then("wait 0.1");
        Assert.Equal(35.28f, Game.Position("mode1man").x);
    }

    [Fact]
    public void Timer()
    {
        Game.Round(1, "wait 3.1");
        Assert.Equal("scene: play\nmain: aaa=0 time=00:03", Game.Screen);
        // The test expects 125 in a to show as 02:05 after one step: 2 × 60 + 5 = 125.
        Game.Find<timer>("Main Camera").a = 125;
        Game.Then("wait 0.02");
        Assert.Contains("time=02:05", Game.Screen);
    }

    [Fact]
    public void TappingVehicle()
    {
        Game.Round(1, "wait 1");
        float before = Game.Speed("Enemy1");
        string tap = Game.Then("tap Enemy1");
        // The one tap plays texi2, raises aaa to 1, stores 1 under cc and starts Enemy1's
        // particles.
        Assert.Contains("sound: texi2", tap);
        Assert.Equal("scene: play\nmain: aaa=1 time=00:01", Game.Screen);
        Assert.Equal(1, PlayerPrefs.GetInt("cc"));
        Assert.True(Game.Tagged<ParticleSystem>("Enemy1").isPlaying);
        Game.Then("wait 0.5");
        Assert.True(Game.Speed("Enemy1") > 2 * before);

        // Holding the up key speeds the other bodies too, the untapped ones included.
        float enemy2 = Game.Speed("Enemy2"), right1 = Game.Speed("right1");
        // hold up 0.5 keeps the up key down for half a second; both speeds must rise by more than
        // half.
        Game.Then("hold up 0.5");
        Assert.True(Game.Speed("Enemy2") > 1.5f * enemy2 && Game.Speed("right1") > 1.5f * right1);

        // A tap by a second finger, while the first rests on the screen, counts as well.
        foreach (var (mode, wait, tag) in new[] { (2, "wait 1", "toontruck180"), (2, "wait 1", "cartoon-90"), (2, "wait 10.1", "toontruck90"), (4, "wait 1", "m4car180"), (4, "wait 1", "m4car2180"), (4, "wait 1", "m4car90") })
        {
            // Each case is a mode, a wait and a vehicle tag; toontruck90 is tapped only after 10.1
            // seconds. Modes 2 and 4 open because Round stores 50 under cc.
            Game.Round(mode, wait);
            Game.SecondFingerTap(tag);
            Assert.Contains("aaa=1", Game.Screen);
        }
    }

    [Fact]
    public void VehiclesLoop()
    {
        string loop = Game.Round(1, "wait 1", "tap Enemy1", "wait 2");
        // Two seconds after the tap Enemy1 has played texi1 and is below z 165 again, having
        // started at 160, with its particles stopped and speed under 1.5.
        Assert.Contains("sound: texi1", loop);
        Assert.True(Game.Position("Enemy1").z < 165);
        Assert.Equal(0, Game.Tagged<mode1_0>("Enemy1").p);
        Assert.False(Game.Tagged<ParticleSystem>("Enemy1").isPlaying);
        Assert.True(Game.Speed("Enemy1") < 1.5f);

        // Back at its start, the vehicle can be tapped again.
        Game.Then("tap Enemy1");
        Assert.Contains("aaa=2", Game.Screen);
    }

    [Fact]
    public void Crash()
    {
        Game.Round(1, "wait 11");
        // Left alone for 11 seconds, mode 1 ends on Gameover with 1000 as score and high score,
        // timeScale 0 and highScore stored as 1000.
        Assert.Equal("scene: play\nGameover: yourscore=1000 highscore=1000 ads=button", Game.Screen);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1000, PlayerPrefs.GetFloat("highScore"));
    }

    [Fact]
    public void Walkers()
    {
        string hurry = Game.Round(4, "tap mode4girl");
        Wandergirl2 girl = Game.Tagged<Wandergirl2>("mode4girl");
        Assert.Contains("sound: girlvoice", hurry);
        Assert.Equal(1.4f, girl.speed);
        Assert.True(girl.GetComponent<Animation>().IsPlaying("Take 002"));

        // Two taps clear the crossing for her; past z 175 she starts again, walking.
        Game.Then("wait 1", "tap m4car180", "tap m4car2180", "wait 12");
        // 12 seconds on she is past z 170; 3 more and she is back under z 160, at speed 0.5 with
        // Take 001 playing.
        Assert.True(Game.Position("mode4girl").z > 170);
        Game.Then("wait 3");
        Assert.True(Game.Position("mode4girl").z < 160);
        Assert.Equal(0.5f, girl.speed);
        Assert.True(girl.GetComponent<Animation>().IsPlaying("Take 001"));
    }

    [Fact]
    public void VehicleHitsWalker()
    {
        Game.Round(1, "wait 1", "tap mode1girl", "wait 9");
        // Hurrying mode1girl and waiting 9 seconds ends on the killman panel, 800 as score and
        // high score, with time stopped.
        Assert.Equal("scene: play\nkillman: manyourscore=800 manhighscore=800 ads2=button", Game.Screen);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseAndResume()
    {
        Game.Round(1, "wait 2", "click pausebtn");
        Vector3 held = Game.Position("Enemy1");
        Game.Then("wait 3");
        Assert.Equal("scene: play\npause:", Game.Screen);
        Assert.Equal("00:02", Game.Find<Text>("time").text);
        Assert.Equal(held, Game.Position("Enemy1"));

        Game.Then("click resume", "wait 1");
        // One second after resume the clock reads 00:03: the 3 paused seconds do not count.
        Assert.Equal("scene: play\nmain: aaa=0 time=00:03", Game.Screen);
        Assert.True(Game.Position("Enemy1").z > held.z);
    }

    [Fact]
    public void RoundButtons()
    {
        Game.Round(1, "wait 11", "click reload");
        Assert.Equal("scene: play\nmain: aaa=0 time=00:00", Game.Screen);
        Assert.Equal(1, Time.timeScale);

        string ad = Game.Then("click add", "wait 1.5");
        Assert.Contains("ad: interstitial shown", ad);
        Assert.False(Game.Find<Button>("ads").interactable || Game.Find<Button>("ads2").interactable);

        Game.Then("click aaaaa");
        Assert.StartsWith("scene: mode", Game.Screen);

        string home = Game.Then("click mode1", "wait 0.1", "click home", "wait 1.5");
        Assert.Contains("ad: interstitial shown", home);
        Assert.Equal("scene: splash\nmain: background=shown button=button", Game.Screen);
    }

    [Fact]
    public void Ads()
    {
        // The interstitial loaded at launch is kept when asked for: a tapped car runs into the one
        // ahead of it, before the crossing, and the round goes on.
        Game.Round(1);
        // Reads the kept ad script's private interstitial field by reflection, to hook that ad's
        // AdOpened event.
        var ad = (InterstitialAd)typeof(GoogleMobileAdsDemoScript).GetField("interstitial", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(GoogleMobileAdsDemoScript.Instance);
        float whileOpen = -1;
        // whileOpen starts at -1, so the check of 0 below proves the handler ran while the volume
        // was 0.
        ad.AdOpened += (sender, args) => whileOpen = AudioListener.volume;
        string bump = Game.Then("wait 1", "tap Enemy2", "wait 1");
        Assert.DoesNotContain("ad: interstitial destroyed", bump);
        Assert.DoesNotContain("ad: interstitial shown", bump);
        Assert.StartsWith("scene: play\nmain:", Game.Screen);

        // 1.5 seconds after it is asked for it shows: muted while open, sound back once it closes.
        string shown = Game.Then("wait 1");
        // Two seconds after the tap, past the 1.5-second delay, shown, opened, closing and closed
        // print as one run in this step.
        Assert.Contains("ad: interstitial shown\nHandleInterstitialOpened event received\nHandleInterstitialClosing event received\nHandleInterstitialClosed event received", shown);
        Assert.Equal(0, whileOpen);
        Assert.Equal(1, AudioListener.volume);

        // The next ask replaces the used one, and shows the new one when loaded.
        string again = Game.Then("click aaaaa", "click back", "wait 1.5");
        // The replacement's lines print in one run: destroyed, created, requested, loaded, then
        // the loaded event.
        Assert.Contains("ad: interstitial destroyed\nad: interstitial created for unexpected_platform\nad: interstitial requested\nad: interstitial loaded\nHandleInterstitialLoaded event received.", again);
        Assert.Contains("ad: interstitial shown", again);
    }

    [Fact]
    public void ScreenFit()
    {
        Game.Launch();
        var canvas = Game.Find<RectTransform>("main");
        // At 2064 by 900 the background fills the canvas and the button takes the full height at
        // the 1032:600 shape: 900 × 1032 / 600 = 1548 wide.
        canvas.sizeDelta = new Vector2(2064, 900);
        Game.Then("wait 0.02");
        Assert.Equal(new Vector2(2064, 900), Game.Find<RectTransform>("background").sizeDelta);
        Assert.Equal(new Vector2(1548, 900), Game.Find<RectTransform>("button").sizeDelta);

        // At 516 by 600 the width limits instead: 516 × 600 / 1032 = 300 high.
        canvas.sizeDelta = new Vector2(516, 600);
        Game.Then("wait 0.02");
        Assert.Equal(new Vector2(516, 300), Game.Find<RectTransform>("button").sizeDelta);
    }

    [Fact]
    public void Wheels()
    {
        Game.Round(1, "wait 0.02");
        // Each wheel's forward direction: wheel must be turned, and wheel180 mirrors it in y while
        // matching it in z, to three decimal places.
        Vector3 turned = Game.Find<Transform>("wheel").rotation * Vector3.forward;
        Vector3 back = Game.Find<Transform>("wheel180").rotation * Vector3.forward;
        Assert.NotEqual(Vector3.forward, turned);
        Assert.Equal(turned.y, -back.y, 3);
        Assert.Equal(turned.z, back.z, 3);
    }
}
