/*
 * Puzzle tests open a stage's puzzle from Title and check the layout per difficulty, dragging and
 * snapping, turning by tap, clearing and its records, the star cost of AllRotate and Hint, the
 * quit popup, and saving then resuming after a new start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PuzzleTests : Play
{
    [Theory]
    [InlineData(2, 24, 4, "parts2(Clone)")]
    [InlineData(3, 40, 5, "parts4_2(Clone)")]
    [InlineData(4, 54, 6, "parts1(Clone)")]
    [InlineData(5, 77, 7, "parts5_2(Clone)")]
    public void SetUpLaysOutThePiecesOfTheDifficulty(int mode, int count, int wide, string lastPrefab)
    {
        // ClearStage 2 and ClearNan3 5 open Stage3 with every difficulty; MdBtn(mode - 2) picks
        // the mode.
        PlayerPrefs.SetInt("ClearStage", 2);
        PlayerPrefs.SetInt("ClearNan3", 5);
        Do("click Start");
        Do("tap Stage3");
        Do("click MdBtn" + (mode - 2));
        parts[] pieces = Pieces();
        Assert.Equal((count, wide), (pieces.Length, Get<pazuMain>("Main").Yoko));
        Assert.Equal(lastPrefab, pieces.Last().gameObject.name);
        // Sprite names end in mode and piece number, e.g. "stage3/parts2_24" for the last piece of
        // mode 2.
        Assert.Equal("stage3/parts" + mode + "_" + count, pieces.Last().spriteRenderer.sprite.name);
        Assert.All(pieces, p => Assert.InRange(p.Kakudo, 0, 359));
        Assert.All(pieces, p => Assert.InRange(p.transform.position.x, -2.57f, 2.49f));
        Assert.Equal("stage3/waku" + mode, Sprite("Waku"));
        Assert.Equal("star_on", Sprite("Stella3"));
    }

    [Fact]
    public void DraggedPieceComesToTheFrontSnapsOnlyNearItsSlotAndStaysOnTheBoard()
    {
        pazuMain main = OpenFirst();
        // AllRotate first turns every piece upright, so snapping here depends on position alone.
        Do("click AllRotate");
        parts piece = Pieces()[0];
        Vector3 slot = Slot(main, 1);
        // 0.25 off the slot does not snap, yet the dragged piece is drawn at sortingOrder 24; 0.15
        // off on both axes, about 0.21 away, snaps exactly onto the slot; a drop at (9, -9) ends
        // at (5, -5) and unplaces it.
        Drag(piece, slot.x + 0.25f, slot.y);
        Assert.Equal((0, 24), (piece.OkFlg, piece.spriteRenderer.sortingOrder));
        Assert.Equal(slot.x + 0.25f, piece.transform.position.x, 3);
        Drag(piece, slot.x + 0.15f, slot.y - 0.15f);
        Assert.Equal((1, slot.x, slot.y), (piece.OkFlg, piece.transform.position.x, piece.transform.position.y));
        Drag(piece, 9f, -9f);
        Assert.Equal((0, 5f, -5f), (piece.OkFlg, piece.transform.position.x, piece.transform.position.y));
    }

    [Fact]
    public void TapSquaresThenTurnsAQuarterAndAnUprightPieceInItsSlotIsPlaced()
    {
        pazuMain main = OpenFirst();
        parts piece = Pieces()[0];
        // From 100 one tap is expected to reach 180 both in Kakudo and in the tweened rotation;
        // from 270 in its slot a tap reaches 0 and places it.
        piece.Kakudo = 100;
        Do("tap " + Index(piece));
        Assert.Equal(180, piece.Kakudo);
        Assert.Equal(180f, piece.transform.rotation.eulerAngles.z, 3);
        Assert.Equal(0, piece.OkFlg);
        piece.transform.position = Slot(main, 1);
        piece.Kakudo = 270;
        Do("tap " + Index(piece));
        Assert.Equal((0, 1), (piece.Kakudo, piece.OkFlg));
    }

    [Fact]
    public void PlacingTheLastPieceClearsAndRaisesOnlyHigherRecords()
    {
        // AllRotate costs a star, so the clear earns 2 and the stored 3 must stay.
        PlayerPrefs.SetInt("ClearStella1_2", 3);
        pazuMain main = OpenFirst();
        Do("click AllRotate");
        foreach (parts piece in Pieces())
        {
            Vector3 slot = Slot(main, piece.No);
            // The text stays empty before every drop, so only the last piece clears.
            Assert.Equal("", Get<Text>("ClearText").text);
            Drag(piece, slot.x, slot.y);
        }
        Assert.Equal("Clear!", Get<Text>("ClearText").text);
        Assert.Equal("stage1/motoe2", Sprite("Motoe2"));
        PlayerPrefs.Path = PlayerPrefs.Path;
        Assert.Equal((1, 2, 3), (PlayerPrefs.GetInt("ClearStage"), PlayerPrefs.GetInt("ClearNan1"), PlayerPrefs.GetInt("ClearStella1_2")));
        // After the clear a tap leaves the piece at 0 and Hint shows nothing; End then returns to
        // Select with Stage2 unlocked.
        Do("tap " + Index(Pieces()[0]));
        Do("click Hint");
        Assert.Equal((0, false), (Pieces()[0].Kakudo, Obj("Motoe").activeSelf));
        Do("click End");
        Assert.Equal(new[] { false, false, true, true }, Shown("Lock", 4));
    }

    [Fact]
    public void AllRotateTurnsEveryPieceUprightForOneStarOnce()
    {
        OpenFirst();
        // Stella starts at 3; the first click lowers it to 2, turning Stella3 off, and a second
        // click costs nothing more.
        Do("click AllRotate");
        Assert.All(Pieces(), p => Assert.Equal((0, 0f), (p.Kakudo, p.transform.rotation.eulerAngles.z)));
        Assert.Equal("star_off", Sprite("Stella3"));
        Do("click AllRotate");
        Assert.Equal(2, pazuMain.Stella);
    }

    [Fact]
    public void HintShowsAndHidesThePictureForOneStarOnce()
    {
        OpenFirst();
        Do("click Hint");
        Assert.Equal((true, "stage1/motoe2", 2), (Obj("Motoe").activeSelf, Sprite("Motoe"), pazuMain.Stella));
        Do("click Hint");
        Assert.Equal((false, 2), (Obj("Motoe").activeSelf, pazuMain.Stella));
    }

    [Fact]
    public void QuitPopupHoldsThePlayUntilCancelled()
    {
        OpenFirst();
        parts piece = Pieces()[0];
        int angle = piece.Kakudo;
        Do("click End");
        Assert.True(Get<Canvas>("QuitPopup").enabled);
        // While the popup is open the tap, AllRotate and Hint change nothing, so the angle and 3
        // stars stay.
        Do("tap " + Index(piece));
        Do("click AllRotate");
        Do("click Hint");
        Assert.Equal((angle, false, 3), (piece.Kakudo, Obj("Motoe").activeSelf, pazuMain.Stella));
        Do("click Cancel");
        Assert.False(Get<Canvas>("QuitPopup").enabled);
        Do("click Hint");
        Assert.True(Obj("Motoe").activeSelf);
    }

    [Fact]
    public void SavedGameComesBackAfterTheProgramStartsAgain()
    {
        pazuMain main = OpenFirst();
        Do("click AllRotate");
        Drag(Pieces()[0], Slot(main, 1).x, Slot(main, 1).y);
        Drag(Pieces()[1], 1f, -1f);
        // Saved records position, angle, draw order and OkFlg of every piece in No order; the
        // statics are set to 3 before Program.Start so the resume must overwrite them from the
        // save.
        var before = Saved();
        Do("click End");
        Do("click Save");
        Assert.NotNull(Get<titleMain>("Main"));
        PlayerPrefs.Path = PlayerPrefs.Path;
        pazuMain.Stage = pazuMain.Mode = pazuMain.Stella = 3;
        Program.Start();
        Do("click Start");
        Do("click Continue");
        Assert.Equal(before, Saved());
        Assert.Equal((1, 2, 2), (pazuMain.Stage, pazuMain.Mode, pazuMain.Stella));
    }

    static (float, float, int, int, int)[] Saved()
    {
        return Pieces().Select(p => (p.transform.position.x, p.transform.position.y, p.Kakudo, p.spriteRenderer.sortingOrder, p.OkFlg)).ToArray();
    }

    [Fact]
    public void QuitGoesToSelectWithoutSaving()
    {
        OpenFirst();
        Do("click End");
        Do("click Quit");
        Assert.NotNull(Get<selectMain>("Main"));
        PlayerPrefs.Path = PlayerPrefs.Path;
        // The test expects NowStage to read 0 after quitting.
        Assert.Equal(0, PlayerPrefs.GetInt("NowStage"));
    }
}
