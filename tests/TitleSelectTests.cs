/*
 * Tests of Title and Select seed PlayerPrefs, click and tap from Title, and check which scene's
 * Main exists, the header text, the Lock objects shown and the popups.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleSelectTests : Play
{
    [Fact]
    public void StartWithoutSaveOpensSelectWithTheNextStageUnlocked()
    {
        PlayerPrefs.SetInt("ClearStage", 1);
        Do("click Start");
        Assert.Equal("ステージセレクト", Get<Text>("Header").text);
        // ClearStage 1 unlocks Stage1 and Stage2 for play but, in gallery mode in the next test,
        // only Stage1.
        Assert.Equal(new[] { false, false, true, true }, Shown("Lock", 4));
    }

    [Fact]
    public void GalleryOpensSelectWithOnlyClearedStagesUnlocked()
    {
        PlayerPrefs.SetInt("ClearStage", 1);
        Do("click Gallery");
        Assert.Equal("ギャラリーセレクト", Get<Text>("Header").text);
        Assert.Equal(new[] { false, true, true, true }, Shown("Lock", 4));
    }

    [Fact]
    public void ResumePopupHoldsTheTitleUntilCancelledThenContinueResumes()
    {
        PlayerPrefs.SetInt("NowStage", 2);
        PlayerPrefs.SetInt("Mode", 3);
        PlayerPrefs.SetInt("Stella", 1);
        Do("click Start");
        // With a saved NowStage, Start opens LoadPopup; while it is open Gallery does nothing, and
        // after Cancel the Continue button inside the hidden popup does nothing either.
        Assert.True(Get<Canvas>("LoadPopup").enabled);
        Do("click Gallery");
        Assert.NotNull(Get<titleMain>("Main"));
        Do("click Cancel");
        Do("click Continue");
        Assert.False(Get<Canvas>("LoadPopup").enabled);
        Assert.NotNull(Get<titleMain>("Main"));
        Do("click Start");
        Do("click Continue");
        Assert.Equal((2, 3, 1, 40), (pazuMain.Stage, pazuMain.Mode, pazuMain.Stella, Get<pazuMain>("Main").PazKazu));
        // Default -1 tells a missing key from a stored 0, so NowStage is expected to be kept but
        // zeroed once resumed; 40 pieces matches mode 3 in PuzzleTests.
        Assert.Equal(0, PlayerPrefs.GetInt("NowStage", -1));
    }

    [Fact]
    public void NewGameDropsTheSavedGameAndOpensSelect()
    {
        PlayerPrefs.SetInt("NowStage", 2);
        Do("click Start");
        Do("click NewGame");
        Assert.Equal("ステージセレクト", Get<Text>("Header").text);
        PlayerPrefs.Path = PlayerPrefs.Path;
        Assert.Equal(0, PlayerPrefs.GetInt("NowStage", -1));
    }

    [Fact]
    public void OpenStageOffersItsDifficultiesAndOneOpensThePuzzle()
    {
        PlayerPrefs.SetInt("ClearStage", 1);
        Do("click Start");
        Do("tap Stage3");
        // Stage3 is locked, so its tap opens nothing.
        Assert.False(Get<Canvas>("Canvas2").enabled);
        Do("tap Stage1");
        Do("tap Stage2");
        Assert.True(Get<Canvas>("Canvas2").enabled);
        // The buttons shown match Stage1's Mod {true, true, false, false} from Scenes, so the
        // Stage2 tap made while the popup is open is expected to change nothing; MdBtn1 stays
        // closed without a ClearNan1 record.
        Assert.Equal(new[] { true, true, false, false }, new[] { Obj("MdBtn0").activeSelf, Obj("MdBtn1").activeSelf, Obj("MdBtn2").activeSelf, Obj("MdBtn3").activeSelf });
        Assert.Equal((true, false), (Get<Button>("MdBtn0").interactable, Get<Button>("MdBtn1").interactable));
        Do("click Cancel");
        Assert.False(Get<Canvas>("Canvas2").enabled);
        Do("tap Stage2");
        Do("click MdBtn0");
        Assert.Equal((2, 2, 24), (pazuMain.Stage, pazuMain.Mode, Get<pazuMain>("Main").PazKazu));
    }

    [Fact]
    public void BackReturnsToTitle()
    {
        Do("click Start");
        Do("click Back");
        Assert.NotNull(Get<titleMain>("Main"));
    }

    [Fact]
    public void GalleryModeOpensTheGalleryOfAClearedStageOnly()
    {
        PlayerPrefs.SetInt("ClearStage", 1);
        Do("click Gallery");
        // Stage2 is not cleared, so the gallery tap stays in Select.
        Do("tap Stage2");
        Assert.NotNull(Get<selectMain>("Main"));
        Do("tap Stage1");
        Assert.NotNull(Get<galMain>("Main"));
        Assert.Equal((1, 2), (galMain.Stage, galMain.MaxMode));
    }
}
