/*
 * Places pieces on a fresh ChessManager board by algebraic square and checks each piece's
 * BoardIsMove map, written as a sorted list of square names. The constructor rebuilds the scene
 * and the board before every test. Within a test, later Put calls change the board that earlier
 * pieces see.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state (the Instance fields, Chessman.dem and dem1): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PieceRuleTests {

    public PieceRuleTests() {
        Player.NewScene();
        new GameObject("Board").AddComponent<ChessManager>();
    }

    /// <summary>
    /// Maps a square name to indices, e.g. "d4" gives x 3 and y 3. Pieces default to not white, and
    /// any piece already in that cell is overwritten.
    /// </summary>
    static T Put<T>(string square, bool isWhite = false) where T : Chessman, new() {
        T c = new GameObject(typeof(T).Name).AddComponent<T>();
        c.isWhite = isWhite;
        c.CurrentX = square[0] - 'a';
        c.CurrentY = square[1] - '1';
        ChessManager.Instance.chessMans[c.CurrentX, c.CurrentY] = c;
        return c;
    }

    static string Marks(Chessman c) {
        bool[,] map = c.BoardIsMove();
        List<string> squares = new List<string>();
        for (int y = 0; y < 8; y++) {
            for (int x = 0; x < 8; x++) {
                if (map[x, y]) squares.Add("" + (char)('a' + x) + (y + 1));
            }
        }
        // Sorting by name makes the result independent of the scan order.
        return string.Join(" ", squares.OrderBy(s => s));
    }

    [Fact]
    public void RookRaysStopAtOwnPieceAndTakeTheOther() {
        Rook rook = Put<Rook>("d4");
        Put<Pawn>("d6");
        Put<Pawn>("f4", true);
        Assert.Equal("a4 b4 c4 d1 d2 d3 d5 e4 f4", Marks(rook));
    }

    [Fact]
    public void BitshopRaysStopAtEdgesAndPieces() {
        Bitshop bitshop = Put<Bitshop>("c1");
        Put<Pawn>("d2");
        Put<Pawn>("a3", true);
        Assert.Equal("a3 b2", Marks(bitshop));
    }

    [Fact]
    public void QueenJoinsDiagonalAndStraightRays() {
        Queen queen = Put<Queen>("d4");
        Put<Pawn>("b4");
        Put<Pawn>("f6");
        Put<Pawn>("d2", true);
        Assert.Equal("a1 a7 b2 b6 c3 c4 c5 d2 d3 d5 d6 d7 d8 e3 e4 e5 f2 f4 g1 g4 h4", Marks(queen));
    }

    [Fact]
    public void KnightJumpsInsideTheBoardOntoEmptyOrOtherSquares() {
        Knight knight = Put<Knight>("a1");
        Put<Pawn>("c2");
        Put<Pawn>("b3", true);
        Assert.Equal("b3", Marks(knight));
    }

    [Fact]
    public void PawnStepsDoubleStepsAndTakesDiagonally() {
        Pawn pawn = Put<Pawn>("e2");
        Put<Pawn>("d3", true);
        Put<Pawn>("f3");
        // As these expectations show, the default non-white pawn moves toward higher ranks and the
        // white one toward lower ranks.
        Assert.Equal("d3 e3 e4", Marks(pawn));

        Pawn other = Put<Pawn>("h7", true);
        Assert.Equal("h5 h6", Marks(other));

        // A piece on h6 blocks both the single step and the double step.
        Put<Knight>("h6");
        Assert.Equal("", Marks(other));

        // A non-white pawn on the last rank gets no squares.
        Assert.Equal("", Marks(Put<Pawn>("a8")));
    }

    [Fact]
    public void KingStepsAndCastlesOnlyPastEmptySquaresToAnUnmovedRook() {
        King king = Put<King>("e1");
        Put<Rook>("a1");
        Rook right = Put<Rook>("h1");
        Assert.Equal("c1 d1 d2 e2 f1 f2 g1", Marks(king));

        // Blocking b1 removes c1, and marking the right rook as moved removes g1.
        Put<Knight>("b1");
        right.ismove = true;
        Assert.Equal("d1 d2 e2 f1 f2", Marks(king));

        // Both castling paths are clear again, but a moved king still gets no castling squares.
        king.ismove = true;
        ChessManager.Instance.chessMans[1, 0] = null;
        right.ismove = false;
        Assert.Equal("d1 d2 e2 f1 f2", Marks(king));
    }
}
