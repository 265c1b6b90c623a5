using UnityEngine;
using Xunit;

// Each test builds the scene with the example's own code and plays as the example does.
public class GameTests {

    readonly string opening;

    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts from a freshly built scene.
    /// </summary>
    public GameTests() {
        Scene.Build();
        Scene.Settle();
        opening = Scene.Board();
    }

    static string Play(params string[] squares) {
        foreach (string square in squares) {
            Scene.Click(square);
            Scene.Settle();
        }
        return Scene.Board();
    }

    static void Run(float seconds) {
        for (float t = 0; t < seconds; t += Scene.Frame) Player.RunFrame(Scene.Frame);
    }

    [Fact]
    public void ClickOnOwnPieceMarksItsSquares() {
        // g8 holds a piece of the other side, so clicking it changes nothing.
        Assert.Equal(opening, Play("g8"));
        string board = Play("e2");
        Assert.Contains("4 . . . . * . . .", board);
        Assert.Contains("3 . . . . * . . .", board);
    }

    [Fact]
    public void LegalMoveIsPlayedAndTheComputerReplies() {
        string board = Play("e2", "e4");
        Assert.Contains("4 . . . . P . . .", board);
        Assert.Contains("6 n . . . . . . .", board);
        Assert.Equal("\n1. e2  e4\n2. b8  a6", ChessManager.Instance.textHistory.text);
        Assert.False(ChessManager.Instance.isWhiteTurn);
    }

    [Fact]
    public void RefusedMoveBlinksAndSendsThePieceBack() {
        Play("e2");
        Scene.Click("e5");
        Assert.Contains("5 . . . . * . . .", Scene.Board());
        // Within half a second the refusal marker is hidden; three seconds more and the piece is
        // back.
        Run(0.5f);
        Assert.False(HighlightBoard.Instance.planeUnpossible.activeSelf);
        Run(3f);
        Assert.Equal(opening, Scene.Board());
        Assert.False(ChessManager.Instance.isWhiteTurn);
    }

    [Fact]
    public void CaptureSendsTheTakenPieceOffTheBoard() {
        string board = Play("b2", "b4", "b4", "b5", "b5", "a6");
        Assert.Contains("6 p . . . . . . .", board);
        // Index 9 after the split is the taken line: eight ranks at 0 to 7, then the file letters
        // at 8.
        Assert.Contains("n", board.Split('\n')[9]);
        Assert.Contains("P", board.Split('\n')[9]);

        // Put out without its move, a piece still stands in its colour's next slot.
        ChessManager chess = ChessManager.Instance;
        // chessMans[x, y]: [0, 0] is a1 and [7, 7] is h8.
        Chessman rook = chess.chessMans[0, 0], other = chess.chessMans[7, 7];
        chess.GetComponent<OutManager>().putout(rook, true);
        chess.GetComponent<OutManager>().putout(other, true);
        Assert.Equal(chess.listUnActiveChess[1].transform.position - Vector3.forward, rook.transform.position);
        Assert.Equal(chess.listUnActiveChess[0].transform.position + Vector3.forward, other.transform.position);
    }

    [Fact]
    public void CastlingMovesTheRookToo() {
        string board = Play("g1", "f3", "e2", "e3", "f1", "e2", "e1", "g1");
        Assert.Contains("1 R N B Q . R K .", board);

        // Two players at one board.
        Scene.Build();
        ChessManager.Instance.vscom = false;
        // The other side's knight goes b8 to c6 and back to fill its turns.
        board = Play("g1", "f3", "b8", "c6", "e2", "e3", "c6", "b8", "f1", "e2", "b8", "c6", "e1", "g1");
        Assert.Contains("1 R N B Q . R K .", board);
    }

    [Fact]
    public void PawnOnTheLastRowStandsAsAQueenASecondLater() {
        Play("b2", "b4", "c2", "c4", "c4", "c5", "c5", "c6", "d1", "b3", "c6", "b7", "b7");
        Scene.Click("a8");
        // Under one second, so the pawn still stands as P on a8.
        Run(0.9f);
        Assert.StartsWith("8 P ", Scene.Board());
        Scene.Settle();
        Assert.Contains("8 Q . . q k b n r", Scene.Board());

        // The game goes on after the rebuild.
        Assert.Contains("4 . . . . P . . .", Play("e2", "e4"));
    }

    [Fact]
    public void UndoTakesBackBothHalfMoves() {
        // The undo button shows the interstitial one time in two.
        GameManager.Instance.random(1);
        Play("e2", "e4");
        ChessManager.Instance.Undo();
        Scene.Settle();
        Assert.Equal(opening, Scene.Board());
        Assert.Equal(1, ChessManager.Instance.count);
        Assert.Equal("", ChessManager.Instance.textHistory.text);
        Assert.Contains("6 n . . . . . . .", Play("e2", "e4"));
    }

    [Fact]
    public void SetSideBringsTheCameraToTheChosenSide() {
        CameraSide.Instance.SetSide(true);
        Scene.Settle();
        Assert.Equal(CameraSide.Instance.transform2.position, Camera.main.transform.position);
        CameraSide.Instance.SetSide(false);
        Scene.Settle();
        Assert.Equal(CameraSide.Instance.transform1.position, Camera.main.transform.position);
    }

    [Fact]
    public void RawPlayMirrorsAMoveWithoutPassingTheTurn() {
        // The board below shows e2 to e4; both indexes fit (8 - rank) * 8 + file, e.g. 6 * 8 + 4 =
        // 52.
        ChessManager.Instance.RawPlay(52, 36);
        Scene.Settle();
        Assert.Contains("4 . . . . P . . .", Scene.Board());
        Assert.Equal("\n1. e2  e4", ChessManager.Instance.textHistory.text);
        Assert.False(ChessManager.Instance.isWhiteTurn);
    }
}
