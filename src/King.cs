/*
 * Computes the king's candidate destinations as an 8x8 flag grid read from ChessManager's board
 * array. It marks the adjacent squares that are empty or hold an opposing piece. While the king's
 * ismove is false, it also marks column 2 or column 6 of its row when the squares toward that
 * corner are empty and the corner piece exists and has not moved.
 */
using UnityEngine;

public class King : Chessman
{

    #region 棋子的行棋规则
    public override bool[,] BoardIsMove()
    {
        Chessman p;

        bool[,] mapMove = new bool[8, 8];

        for (int i = -1; i < 2; i++) { 
            for (int j = -1; j < 2; j++) {
                if (i == 0 && j == 0) continue;  //自己的位置
                //边界检查
                int x = CurrentX + i;
                int y = CurrentY + j;
                // Neighbours off the board are skipped; for example, a king at x=0 never looks at
                // x=-1.
                if (x < 0 || x > 7 || y < 0 || y > 7) continue;
                p = ChessManager.Instance.chessMans[CurrentX + i, CurrentY + j];
                if (p == null || p.isWhite != isWhite)
                    mapMove[CurrentX + i, CurrentY + j] = true;
            }
        }

        bool f = true;
        if (!ismove)
        {

            // Columns 1 through CurrentX-1 must all be empty; for example, a king at x=4 checks
            // columns 1, 2 and 3, and any piece there clears f.
            for (int i = 1; i < CurrentX; i++)
            {
                p = ChessManager.Instance.chessMans[i, CurrentY];
                if (p != null) f = false;
            }
            if (f && ChessManager.Instance.chessMans[0, CurrentY] != null && !ChessManager.Instance.chessMans[0, CurrentY].ismove)
                mapMove[2, CurrentY] = true;

            f = true;
            // Same emptiness test toward the other corner, covering columns CurrentX+1 up to 6.
            for (int i = CurrentX+1; i < 7; i++)
            {
                p = ChessManager.Instance.chessMans[i, CurrentY];
                if (p != null) f = false;
            }
            if (f && ChessManager.Instance.chessMans[7, CurrentY] != null && !ChessManager.Instance.chessMans[7, CurrentY].ismove)
                mapMove[6, CurrentY] = true;
            

        }

        
        return mapMove;

    }
    #endregion
}
