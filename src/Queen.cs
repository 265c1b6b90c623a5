/*
 * Builds the queen's move grid by walking eight rays from its square: four diagonals with while
 * loops and four straight lines. Each ray marks empty squares and stops at the first occupied
 * square. That square is marked only if it holds an opposing piece, so the queen never passes
 * through pieces.
 */
using UnityEngine;

public class Queen : Chessman
{

    /// <summary>
    /// A scratch field reused by every ray to hold the piece on the square being tested.
    /// </summary>
    Chessman c;
    #region 棋子的行棋规则
    public override bool[,] BoardIsMove()
    {
        bool[,] mapMove = new bool[8,8];


        //I
        int x = CurrentX;
        int y = CurrentY;
        // The step happens before the bounds check, so the queen's own square is never tested;
        // this ray goes toward +x, +y.
        while(true)
        {


            x++;
            y++;
            if (x > 7 || y > 7) break;

            c =ChessManager.Instance.chessMans [x, y];
            if (c == null)
                mapMove [x, y] = true;
            else
                {
                // At a blocking piece, the square counts as a capture only for the opposite
                // colour, and the ray ends either way.
                if (c.isWhite != isWhite)
                        mapMove [x, y] = true;
                break;
                }
            
            
        }
        
        x = CurrentX;
        y = CurrentY;

        // Ray toward -x, +y; for example, from (3,5) it visits (2,6) and (1,7), then stops when y
        // reaches 8.
        while( true)
        {
            x--;
            y++;
            if (x < 0 || y > 7) break;

            c =ChessManager.Instance.chessMans [x, y];
            if (c == null)
                mapMove [x, y] = true;
            else
            {
                if (c.isWhite != isWhite)
                    mapMove [x, y] = true;
                break;
            }
          }
        

        x = CurrentX;
        y = CurrentY;

        while(true)
        {
            x++;
            y--;
            if (x > 7 || y < 0) break;

            c =ChessManager.Instance.chessMans [x, y];
            if (c == null)
                mapMove [x, y] = true;
            else
            {
                if (c.isWhite != isWhite)
                    mapMove [x, y] = true;
                break;
            }
        }

        x = CurrentX;
        y = CurrentY;

        while(true)
        {
            x--;
            y--;
            if (x < 0 || y < 0) break;

            c =ChessManager.Instance.chessMans [x, y];
            if (c == null)
                mapMove [x, y] = true;
            else
            {
                if (c.isWhite != isWhite)
                    mapMove [x, y] = true;
                break;
            }
        }




        // y is preset to CurrentY-1 here for the later downward column walk, which starts from it
        // without resetting.
        x = CurrentX - 1;
        y = CurrentY - 1;

        for(; x >= 0; x--)
        {
            c =ChessManager.Instance.chessMans [x, CurrentY];
            if (c == null)
                mapMove [x, CurrentY] = true;
            else
            {
                if (c.isWhite != isWhite)
                    mapMove [x, CurrentY] = true;
                    break;
            }
        }
        // Walks right along the row, starting from the square next to the queen.
        x = CurrentX + 1;
        for(; x <= 7; x++)
        {
            c =ChessManager.Instance.chessMans [x, CurrentY];
            if (c == null)
                mapMove [x, CurrentY] = true;
            else
            {
                if (c.isWhite != isWhite)
                    mapMove [x, CurrentY] = true;
                    break;
            }
        }
        // Walks down the column from CurrentY-1 to 0, using the y set before the row walks.
        for(; y >= 0; y--)
        {
            c =ChessManager.Instance.chessMans [CurrentX, y];
            if (c == null)
                mapMove [CurrentX,y] = true;
            else
            {
                if (c.isWhite != isWhite)
                    mapMove [CurrentX , y] = true;
                    break;
            }
        }

        // Walks up the column toward row 7, stopping at the first piece.
        y = CurrentY + 1;
        for(; y <= 7; y++)
        {
            c =ChessManager.Instance.chessMans [CurrentX, y];
            if (c == null)
                mapMove [CurrentX,y] = true;
            else
            {
                if (c.isWhite != isWhite)
                    mapMove [CurrentX,y] = true;
                break;
            }
        }
        



        return mapMove;
        }
    #endregion


    }
