/*
 * Marks every square a piece can reach along the four diagonals of the 8×8 board, reading
 * occupancy from ChessManager's shared piece array.
 */
using UnityEngine;

public class Bitshop : Chessman {
    /// <summary>
    /// Scratch reference reused by every ray for the piece on the square being inspected; it holds
    /// nothing meaningful between calls.
    /// </summary>
    private Chessman c;
    /// <summary>
    /// Walks four rays, each restarting from CurrentX, CurrentY: a ray marks each empty square,
    /// marks the first occupied square only if its piece has the other colour, then stops there or
    /// at the edge. The start square is never marked. From (2,0) the up-right ray marks up to (7,5)
    /// and stops when x reaches 8.
    /// </summary>
    public override bool[,] BoardIsMove() {
        bool[,] mapMove = new bool[8, 8];
        int x, y;
        x = CurrentX; y = CurrentY;
        while (true) {
            x++;
            y++;
            if (x > 7 || y > 7) {
                break;
            }
            c = ChessManager.Instance.chessMans[x, y];
            if (c == null) {
                mapMove[x, y] = true;
            }
            else {
                if (c.isWhite != isWhite) {
                    mapMove[x, y] = true;
                }
                break;
            }
        }
        x = CurrentX; y = CurrentY;
        while (true) {
            x--;
            y++;
            if (x < 0 || y > 7) {
                break;
            }
            c = ChessManager.Instance.chessMans[x, y];
            if (c == null) {
                mapMove[x, y] = true;
            }
            else {
                if (c.isWhite != isWhite) {
                    mapMove[x, y] = true;
                }
                break;
            }
        }
        x = CurrentX; y = CurrentY;
        while (true) {
            x++;
            y--;
            if (x > 7 || y < 0) {
                break;
            }
            c = ChessManager.Instance.chessMans[x, y];
            if (c == null) {
                mapMove[x, y] = true;
            }
            else {
                if (c.isWhite != isWhite) {
                    mapMove[x, y] = true;
                }
                break;
            }
        }
        x = CurrentX; y = CurrentY;
        while (true) {
            x--;
            y--;
            if (x < 0 || y < 0) {
                break;
            }
            c = ChessManager.Instance.chessMans[x, y];
            if (c == null) {
                mapMove[x, y] = true;
            }
            else {
                if (c.isWhite != isWhite) {
                    mapMove[x, y] = true;
                }
                break;
            }
        }
        return mapMove;
    }
}
