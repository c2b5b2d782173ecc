/*
 * Gallery tests seed clear records in PlayerPrefs, play from Title with text commands, and read
 * sprite names, texts and button states; the last test checks the camera rect AspectKeeper sets
 * for other screen sizes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GalleryTests : Play
{
    [Fact]
    public void GalleryShowsEachClearedDifficultyWithItsStars()
    {
        PlayerPrefs.SetInt("ClearStage", 2);
        PlayerPrefs.SetInt("ClearNan2", 3);
        PlayerPrefs.SetInt("ClearStella2_2", 3);
        PlayerPrefs.SetInt("ClearStella2_3", 1);
        Do("click Gallery");
        Do("tap Stage2");
        Assert.Equal(("stage2/motoe2", "簡単", "star_on"), (Sprite("Motoe"), Get<Text>("ModeName").text, Sprite("Stella3")));
        // With ClearNan2 at 3 the test expects modes 2 and 3 open and Button3 (mode 4) closed, so
        // clicking it leaves the picture as it was.
        Assert.Equal((true, true, false), (Get<Button>("Button1").interactable, Get<Button>("Button2").interactable, Get<Button>("Button3").interactable));
        Do("click Button3");
        Assert.Equal("stage2/motoe2", Sprite("Motoe"));
        Do("click Button2");
        Assert.Equal(("stage2/motoe3", "普通", "star_on", "star_off"), (Sprite("Motoe"), Get<Text>("ModeName").text, Sprite("Stella1"), Sprite("Stella2")));
    }

    [Fact]
    public void GalleryHidesButtonsPastTheStagesDifficultiesAndBackReturnsToGallerySelect()
    {
        PlayerPrefs.SetInt("ClearStage", 1);
        Do("click Gallery");
        Do("tap Stage1");
        Assert.Equal(new[] { true, true, false }, Shown("Button", 3));
        Do("click Back");
        Assert.Equal("ギャラリーセレクト", Get<Text>("Header").text);
    }

    [Fact]
    public void AspectKeeperPillarboxesAWideScreenAndLetterboxesATallOne()
    {
        // At 1920x720 a 16:9 view is 1280 wide, 1280/1920 = 0.66667, centred at x 0.16667; at
        // 1280x1280 it is 720 high, 720/1280 = 0.5625, centred at y 0.21875.
        Do("screen 1920 720");
        Rect wide = Camera.main.rect;
        Do("screen 1280 1280");
        Rect tall = Camera.main.rect;
        Do("screen 1280 720");
        Assert.Equal("0.16667 0 0.66667 1", Show(wide));
        Assert.Equal("0 0.21875 1 0.5625", Show(tall));
    }

    static string Show(Rect r)
    {
        // Invariant culture with up to five decimals turns 2/3 into 0.66667 and 0 into "0".
        return FormattableString.Invariant($"{r.x:0.#####} {r.y:0.#####} {r.width:0.#####} {r.height:0.#####}");
    }
}
