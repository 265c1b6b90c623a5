/*
 * Builds the rook's move grid by walking four straight lines from its square: left and right along
 * its row, then down and up its column. Each walk marks empty squares and the first opposing
 * piece, and stops at the first piece of either colour.
 */
using UnityEngine;

public class Rook : Chessman {

    #region 棋子的行棋规则
    public override bool[,] BoardIsMove()
    {
        bool[,] mapMove = new bool[8, 8];

        int x = CurrentX - 1;
        // Preset for the downward column walk, which starts from this value after the row walks.
        int y = CurrentY - 1;
        Chessman pz;
        // From x=3, for example, the left walk visits columns 2, 1 and 0 unless a piece stops it
        // sooner.
        for (; x >= 0; x--)
        {
            pz = ChessManager.Instance.chessMans[x, CurrentY];
            if (pz == null)
                mapMove[x, CurrentY] = true;
            else {
                // An opposing blocker is a capture square, while a same-colour blocker is not
                // marked; the walk ends in both cases.
                if (pz.isWhite != isWhite)
                    mapMove[x, CurrentY] = true;
                break;
            }
        }
        x = CurrentX + 1;
        for (; x <= 7; x++)
        {
            pz = ChessManager.Instance.chessMans[x, CurrentY];
            if (pz == null)
                mapMove[x, CurrentY] = true;
            else
            {
                if (pz.isWhite != isWhite)
                    mapMove[x, CurrentY] = true;
                break;
            }
        }
        for (; y >= 0; y--)
        {
            pz = ChessManager.Instance.chessMans[CurrentX, y];
            if (pz == null)
                mapMove[CurrentX, y] = true;
            else
            {
                if (pz.isWhite != isWhite)
                    mapMove[CurrentX, y] = true;
                break;
            }
        }
        y = CurrentY + 1;
        // The upward walk starts one square above the rook and runs up to row 7.
        for (; y <= 7; y++)
        {
            pz = ChessManager.Instance.chessMans[CurrentX, y];
            if (pz == null)
                mapMove[CurrentX, y] = true;
            else
            {
                if (pz.isWhite != isWhite)
                    mapMove[CurrentX, y] = true;
                break;
            }
        }
        


        return mapMove;
    }
    #endregion
}
