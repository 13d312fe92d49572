/*
 * Checks the front end by loading the scene with Program.Start, driving it with command strings
 * through Do, and reading components back by hierarchy path. Each test begins with nothing saved,
 * because the SceneTest constructor runs first. A test that calls Program.Start again inside
 * itself keeps its saved preferences, so the second load shows what the first one stored. The
 * audio and item properties look objects up again on every access, so after a reload they find the
 * new scene's objects.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of the front end, through the scene that example/ builds.
/// </summary>
public class JobTests : SceneTest
{
    /// <summary>
    /// Shop names the StoryPanel path, and Game and Menu are the other two full-screen panels.
    /// </summary>
    const string Menu = "Canvas/MainPanel", Game = "Canvas/GamePanel", Shop = "Canvas/StoryPanel";
    /// <summary>
    /// Music is a whole click command ready for Do, while Icon is a plain path to the button's
    /// image.
    /// </summary>
    const string Music = "click Canvas/MainPanel/Buttons/ButtonSource", Icon = "Canvas/MainPanel/Buttons/ButtonSource/Icon";

    static AudioSource Bgm => At<AudioSource>("BGM_m");
    static AudioSource Clicks => At<AudioSource>("ClickAudio");
    /// <summary>
    /// The scroll content that holds the story items, each of which keeps its image as child 0.
    /// </summary>
    static Transform Items => Host.At(Shop + "/Scroll/Parent").transform;

    [Fact]
    public void MenuFadesItsMusicAndTitleInAndShowsTheSavedMusicIcon()
    {
        Program.Start();
        // Records the starting values before the wait so the asserts can compare the fades against
        // them.
        float volume = Bgm.volume, title = At<Image>(Menu + "/Title/Title").color.a, light = At<Image>(Menu + "/Light").color.a;
        Do("wait 60");
        Assert.Equal("main", Bgm.clip.name);
        Assert.True(Bgm.isPlaying);
        // Music must start almost silent, at most 0.002, and rise by more than 0.05 during the
        // wait.
        Assert.InRange(volume, 0, 0.002f);
        Assert.True(Bgm.volume > volume + 0.05f);
        Assert.True(At<Image>(Menu + "/Title/Title").color.a < title);
        Assert.True(At<Image>(Menu + "/Light").color.a > light);
        Assert.Equal("musicOn", At<Image>(Icon).sprite.name);

        Do(Music);
        // Reloading after the toggle shows that the music setting was saved and is read back at
        // start.
        Program.Start();
        Assert.Equal("musicOff", At<Image>(Icon).sprite.name);
    }

    [Fact]
    public void StartShowsTheGamePanelWithTheGameMusic()
    {
        Program.Start();
        Do("click Canvas/MainPanel/ButtonStart");
        Assert.True(Shown(Game));
        Assert.False(Shown(Menu));
        Assert.True(GameManager.Instance.IsGameStarted);
        Assert.Equal("game", Bgm.clip.name);
        // The game music plays at a fixed low volume between 0.1 and 0.102 rather than fading.
        Assert.InRange(Bgm.volume, 0.1f, 0.102f);
        // Exactly one click sound plays, from the start button alone.
        Assert.Equal("buttonClip", Assert.Single(Clicks.oneShots).name);
    }

    [Fact]
    public void MusicToggleSwapsTheIconSavesAndMutesMusicAndClicks()
    {
        Program.Start();
        Do(Music);
        Assert.Equal("musicOff", At<Image>(Icon).sprite.name);
        Assert.False(GameManager.Instance.GetIsMusicOn());
        Assert.True(Bgm.mute && Clicks.mute);

        Do(Music);
        Assert.Equal("musicOn", At<Image>(Icon).sprite.name);
        Assert.True(GameManager.Instance.GetIsMusicOn());
        Assert.False(Bgm.mute || Clicks.mute);
    }

    [Fact]
    public void ScoreAndDiamondTextsFollowTheirBroadcasts()
    {
        Program.Start();
        Do("click Canvas/MainPanel/ButtonStart");
        // The broadcast integers appear unformatted, so 12 reads as "12".
        EventCenter.Broadcast(EventDefine.UpdateScoreText, 12);
        EventCenter.Broadcast(EventDefine.UpdateDiamongText, 3);
        Assert.Equal("12", At<Text>(Game + "/GameCount").text);
        Assert.Equal("3", At<Text>(Game + "/DiamondCount").text);
    }

    [Fact]
    public void PauseStopsTimeAndPlayResumesIt()
    {
        Program.Start();
        // Do runs its commands in order, so the pause click only happens once the game panel is
        // showing.
        Do("click Canvas/MainPanel/ButtonStart", "click Canvas/GamePanel/ButtonPause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameManager.Instance.IsPaused);
        Assert.True(Shown(Game + "/ButtonPlay"));
        Assert.False(Shown(Game + "/ButtonPause"));

        Do("click Canvas/GamePanel/ButtonPlay");
        Assert.Equal(1, Time.timeScale);
        Assert.False(GameManager.Instance.IsPaused);
        Assert.False(Shown(Game + "/ButtonPlay"));
        Assert.True(Shown(Game + "/ButtonPause"));
    }

    [Fact]
    public void GameOverHidesTheGamePanelAfterTwoSeconds()
    {
        Program.Start();
        Do("click Canvas/MainPanel/ButtonStart");
        // The flag is set directly rather than through play, so the panel's own delay is what
        // hides it.
        GameManager.Instance.IsGameOvered = true;
        Do("wait 110");
        // The panel is still up after 110 waited steps and gone 15 steps later, so the delay ends
        // between the two.
        Assert.True(Shown(Game));
        Do("wait 15");
        Assert.False(Shown(Game));
    }

    [Fact]
    public void RankPanelOpensFromExplainBlinksAndClosesOnItsBackground()
    {
        Program.Start();
        Do("click Canvas/MainPanel/ButtonExplain");
        Assert.True(Shown("Canvas/RankPanel"));
        float alpha = At<Text>("Canvas/RankPanel/Text").color.a;
        Do("wait 10");
        // A changed alpha after a short wait shows that the text blinks.
        Assert.NotEqual(alpha, At<Text>("Canvas/RankPanel/Text").color.a);

        Do("click Canvas/RankPanel/ButtonBg");
        Assert.False(Shown("Canvas/RankPanel"));
        // Two click sounds, one from opening the panel and one from closing it.
        Assert.Equal(2, Clicks.oneShots.Count);
    }

    [Fact]
    public void StoryShopListsTheStoriesAndSnapsTheDragToTheNearest()
    {
        Program.Start();
        GameManager.Instance.SetAllDiamond(150);
        Do("click Canvas/MainPanel/Buttons/ButtonStory");
        Assert.False(Shown(Menu));
        Assert.Equal(4, Items.childCount);
        // Story 0 is unlocked from the start and keeps its own colour, while the locked story 3 is
        // drawn gray.
        Assert.Equal(new Color(62f / 255f, 13f / 255f, 34f / 255f, 1), Items.GetChild(0).GetChild(0).GetComponent<Image>().color);
        Assert.Equal(Color.gray, Items.GetChild(3).GetChild(0).GetComponent<Image>().color);
        Assert.Equal("150", At<Text>(Shop + "/DiamondCount/Text").text);
        Assert.True(Shown(Shop + "/ButtonUse"));
        Assert.False(Shown(Shop + "/ButtonBuy"));

        // The test positions imply that items sit 160 apart, so a drag of -300 snaps to -320 and
        // selects story 2.
        Do("drag -300", "wait 180");
        Assert.Equal(-320, Items.localPosition.x);
        // Both the selected item and its inner child grow past 1.25, while the items away from the
        // centre shrink below 0.85.
        Assert.True(Items.GetChild(2).GetChild(0).localScale.x > 1.25f);
        Assert.True(Items.GetChild(2).GetChild(0).GetChild(0).localScale.x > 1.25f);
        Assert.True(Items.GetChild(0).GetChild(0).localScale.x < 0.85f);
        // Story 2 is locked, so Buy shows its price of 200 in place of Use.
        Assert.Equal("200", At<Text>(Shop + "/ButtonBuy/Text").text);
        Assert.False(Shown(Shop + "/ButtonUse"));
    }

    [Fact]
    public void BuyingNeedsTheDiamondsAndThePreviousStory()
    {
        Program.Start();
        GameManager manager = GameManager.Instance;
        manager.SetAllDiamond(90);
        Do("click Canvas/MainPanel/Buttons/ButtonStory", "drag -160", "click Canvas/StoryPanel/ButtonBuy");
        // With 90 diamonds the buy fails and nothing is taken.
        Assert.Equal(90, manager.GetAllDiamond());
        // SetAllDiamond adds to the total, so 90 plus 400 gives 490.
        manager.SetAllDiamond(400);
        Do("drag -320", "click Canvas/StoryPanel/ButtonBuy");
        Assert.False(manager.GetStoryUnlocked(2));
        // Story 2 stays locked even with enough diamonds, because story 1 has not been bought yet.
        Assert.Equal(490, manager.GetAllDiamond());

        Do("drag -160", "click Canvas/StoryPanel/ButtonBuy");
        // Buying story 1 takes 100 diamonds, from 490 down to 390.
        Assert.Equal(390, manager.GetAllDiamond());
        Assert.True(manager.GetStoryUnlocked(1));
        Assert.NotEqual(Color.gray, Items.GetChild(1).GetChild(0).GetComponent<Image>().color);
        Assert.True(Shown(Shop + "/ButtonUse"));
    }

    [Fact]
    public void UseShowsTheStoryPictureAndBackReturnsToTheShop()
    {
        Program.Start();
        GameManager.Instance.SetStoryUnlocked(1);
        // Unlocking story 1 beforehand makes Use available without buying.
        Do("click Canvas/MainPanel/Buttons/ButtonStory", "drag -160", "click Canvas/StoryPanel/ButtonUse");
        Assert.False(Shown(Shop));
        Transform picture = Host.At("Canvas/Story/Story").transform;
        Assert.Equal("story1", picture.GetChild(0).GetComponent<Image>().sprite.name);
        Assert.Equal("story", Bgm.clip.name);

        Do("click Canvas/Story/ButtonBack");
        Assert.False(Shown("Canvas/Story"));
        // Going back removes the picture that was added under the Story object.
        Assert.Equal(0, picture.childCount);
        Assert.True(Shown(Shop));
    }

    [Fact]
    public void BackAndResetReloadTheSceneAndResetClearsTheData()
    {
        Program.Start();
        GameManager.Instance.SetAllDiamond(100);
        // Keeps the first scene's click source, since Clicks finds the new one after a reload.
        AudioSource firstClicks = Clicks;
        Do("click Canvas/MainPanel/Buttons/ButtonStory", "click Canvas/StoryPanel/ButtonBack");
        Assert.True(Shown(Menu));
        Assert.False(Shown(Shop));
        Assert.Equal(100, GameManager.Instance.GetAllDiamond());

        Do("click Canvas/MainPanel/ButtonReset");
        Assert.Equal(0, GameManager.Instance.GetAllDiamond());
        Do("click Canvas/MainPanel/ButtonStart");
        Assert.Single(Clicks.oneShots);
        // The old source keeps its two clicks, while the reloaded scene counts only the start
        // click.
        Assert.Equal(2, firstClicks.oneShots.Count);
    }

    [Fact]
    public void BackgroundThemeFollowsTheUnlockedStories()
    {
        // Unlocks build up across the loop because saved data survives each Program.Start; with
        // unlocked at 2, stories 0 to 2 are open and the theme is bgTheme2.
        for (int unlocked = 0; unlocked < 4; unlocked++)
        {
            if (unlocked > 0) GameManager.Instance.SetStoryUnlocked(unlocked);
            Program.Start();
            Assert.Equal("bgTheme" + unlocked, At<SpriteRenderer>("Background").sprite.name);
        }
    }

    [Fact]
    public void RetryShowsTheGamePanelAtOnce()
    {
        // The retry flag is set before loading, and the SceneTest constructor clears it again for
        // the next test.
        GameData.IsRetry = true;
        Program.Start();
        Assert.True(Shown(Game));
        Assert.False(Shown(Menu));
        Assert.Equal("game", Bgm.clip.name);
    }

    [Fact]
    public void IsSameOrSubclassOfTakesTheTypeAndItsSubclasses()
    {
        // The check holds for the type itself and for its base types, but not the other way round.
        Assert.True(typeof(MainPanel).IsSameOrSubclassOf(typeof(MainPanel)));
        Assert.True(typeof(MainPanel).IsSameOrSubclassOf(typeof(MonoBehaviour)));
        Assert.False(typeof(MonoBehaviour).IsSameOrSubclassOf(typeof(MainPanel)));
    }
}
