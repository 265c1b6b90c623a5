/*
 * Builds the pawn's move grid. Black advances toward higher y and white toward lower y. A pawn
 * gets a two-square step from its starting row, a one-square step onto an empty square, and
 * diagonal moves only onto opposing pieces.
 */
using UnityEngine;

public class Pawn : Chessman {

    #region 棋子的行棋规则
    public override bool[,] BoardIsMove()
    {
        bool[,] mapMove = new bool[8, 8];

        Chessman ca;
        // direction is +1 for black and -1 for white; for example, a white pawn at y=6 looks at
        // y=5 and y=4.
        int direction = 1;
        if (isWhite)
        {
            direction = -1;
        }

        //首次起动，能走二个格
        if (direction == 1 && CurrentY == 1)
        {
            ca = ChessManager.Instance.chessMans[CurrentX, CurrentY + (2 * direction)];
            // The double step requires both the target square and the square it passes over to be
            // empty.
            if (ca == null && ChessManager.Instance.chessMans[CurrentX, CurrentY + direction] == null)
                mapMove[CurrentX, CurrentY + (2 * direction)] = true;
        }
        if(direction == -1 && CurrentY == 6) 
        {
            ca = ChessManager.Instance.chessMans[CurrentX, CurrentY + (2 * direction)];
            if (ca == null && ChessManager.Instance.chessMans[CurrentX, CurrentY + direction] == null)
                mapMove[CurrentX, CurrentY + (2 * direction)] = true;
        }

        // Guards the board edge: a black pawn at y=7 would index row 8, so no forward or capture
        // square is added.
        if (CurrentY + direction >= 0 && CurrentY + direction < 8)
        {

            //升子之后，还是只能行一个格
            ca = ChessManager.Instance.chessMans[CurrentX, CurrentY + direction];
            if (ca == null)
                mapMove[CurrentX, CurrentY + direction] = true;

            //最右边不用检查
            if (CurrentX != 7)
            {
                // A diagonal square is marked only when it is occupied by the other colour; an
                // empty diagonal is never marked.
                ca = ChessManager.Instance.chessMans[CurrentX + 1, CurrentY + direction];
                if (ca != null && ca.isWhite != isWhite)
                    mapMove[CurrentX + 1, CurrentY + direction] = true;
            }

            //最左边不用检查
            if (CurrentX != 0)
            {
                ca = ChessManager.Instance.chessMans[CurrentX - 1, CurrentY + direction];
                if (ca != null && ca.isWhite != isWhite)
                    mapMove[CurrentX - 1, CurrentY + direction] = true;
            }



        }

        return mapMove;

    }
}
#endregion
