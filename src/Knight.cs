/*
 * Marks the up to eight L-shaped jump targets that stay on the board and are empty or hold an
 * opposing piece.
 */
using UnityEngine;

public class Knight : Chessman {

    /// <summary>
    /// The offset tables are paired, so entry i gives the jump (dx[i], dy[i]); for example, i=4 is
    /// (1, 2).
    /// </summary>
    int[] dx = { 2, 2, -2, -2, 1, 1, -1, -1 };
    int[] dy = { 1, -1, 1, -1, 2, -2, 2, -2 };

    #region 棋子的行棋规则
    public override bool[,] BoardIsMove()
    {
        bool[,] mapMove = new bool[8, 8];
        for (int i = 0; i < 8; i++)
        {
            int x, y;
            x = dx[i] + CurrentX;
            y = dy[i] + CurrentY;

            if (x >= 0 && y >= 0 && x <= 7 & y <= 7)
            {
                Chessman pz = ChessManager.Instance.chessMans[x, y];
                if (pz == null || pz.isWhite != isWhite)
                    mapMove[x, y] = true;
            }
        }

        return mapMove;
    }
}
#endregion
