/*
 * Keeps an 8×8 array of piece components mirroring the 3D board and turns mouse clicks into moves.
 * A first click on a piece of the side to move selects it and shows its move map; a second click
 * asks LuxChess2D to accept the move before the array, animation, captures and history text
 * change. Engine moves arrive as square numbers through ComputerPlay or RawPlay, and Refresh and
 * Undo rebuild all pieces from the engine, so the array must stay in step with it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DigitalRubyShared;
public class ChessManager : MonoBehaviour {

	public static ChessManager Instance;
    public List<GameObject> listChessPrefabs;
    public List<GameObject> listActiveChess;
    public List<GameObject> listUnActiveChess;
    /// <summary>
    /// Indexed [column, row]; null marks an empty square.
    /// </summary>
    public Chessman[,] chessMans;
	public Chessman SeletedChessman;
	public bool[,] boardposmove;
	public bool isWhiteTurn;//false
	public bool vscom=true;
	public Text textHistory;
	public int count=1;
	public bool phonghau;
	void Awake() {
        chessMans = new Chessman[8, 8];
		Instance = this;
        isWhiteTurn = false;
	}

	void Start() {
		SpawAllChess();
	}

	void Update() {

        // Input is ignored while the 3D game is inactive and, when vscom is set, on turns where
        // isWhiteTurn is true.
        if(!GameManager.Instance.playing3D ||(isWhiteTurn==true&& vscom==true)){
			 return;
		}
        MouseMove();
        
	}
    private void ChoosePos(int x, int y)
    {
        if (Input.GetMouseButtonDown(0))
        {
            seletechessman(x, y);
        }
    }

    /// <summary>
    /// init:true leaves the new piece's ismove false; it is registered in both the array and
    /// listActiveChess.
    /// </summary>
    public Chessman SpawChess(int x, int y, int index) {
		GameObject chess = Instantiate(listChessPrefabs[index]);
		Chessman cs = chess.GetComponent<Chessman>();
		cs.SetPosition(x,y,isChoose:true,init:true);
        chess.transform.SetParent(transform);
        chessMans[x, y] = cs;
        listActiveChess.Add(chess);
        return cs;
	}
    void SpawAllChess() {
        for (int i = 0; i < 8; i++) {
            SpawChess(i, 1, 0);
            SpawChess(i, 6, 6);
        }
        SpawChess(0, 0, 1);
        SpawChess(0, 7, 7);
        SpawChess(7, 0, 1);
        SpawChess(7, 7, 7);
        SpawChess(1, 0, 2);
        SpawChess(1, 7, 8);
        SpawChess(6, 0, 2);
        SpawChess(6, 7, 8);
        SpawChess(2, 0, 3);
        SpawChess(2, 7, 9);
        SpawChess(5, 0, 3);
        SpawChess(5, 7, 9);
        SpawChess(3, 0, 4);
        SpawChess(3, 7, 10);
        SpawChess(4, 0, 5);
        SpawChess(4, 7, 11);

    }
  
    /// <summary>
    /// A first click picks a piece only if its isWhite matches isWhiteTurn; a second click proposes
    /// a move to (x, y), and either way the selection and highlights are then cleared.
    /// </summary>
    private void seletechessman(int x, int y) {
        if (SeletedChessman == null)
        {
            if (chessMans[x, y] != null)
            {
                if (chessMans[x, y].isWhite == isWhiteTurn) {
                    SeletedChessman = chessMans[x, y];
                    boardposmove = SeletedChessman.BoardIsMove();
                    HighlightBoard.Instance.VisibleHightlight(boardposmove);
                }
            }
        }
        else {
            
            int x1 = SeletedChessman.CurrentX;
            int y1 = SeletedChessman.CurrentY;
            // LuxChess2D numbers squares from the top row down: (x, y) becomes x + (7 − y) × 8, so
            // (4, 1) is 52.
            if (LuxChess2D.instance.TryToMove(x1 + (7 - y1) * 8, x + (7 - y) * 8))
            {
                    SaveHistory(x1,y1,x,y);
					if(phonghau){
						phonghau=false;
						Invoke("Refresh",1f);
						}
            	if(vscom){
            		LuxChess2D.instance.UpdateBoard();
            		}
					// Nhapthanh reads the moving piece from chessMans[x1, y1], so it must run
					// before that entry is cleared.
					Nhapthanh(x1,y1,x,y);
            	chessMans[x1, y1] = null;
                SeletedChessman.putChessman(x, y,0.01f);
                
                // A piece on the target is handed to OutManager before its array entry is
                // overwritten.
                if (chessMans[x, y] != null)
                {
                    GetComponent<OutManager>().putout(chessMans[x, y]);
                }
                chessMans[x, y] = SeletedChessman;
                isWhiteTurn = !isWhiteTurn;
               
            }
            else {
                StartCoroutine(HighlightBoard.Instance.ErrorHightlight(x, y));
                // The selected piece has been following the cursor, so it is sent back to its own
                // square.
                SeletedChessman.putChessman(SeletedChessman.CurrentX,SeletedChessman.CurrentY,0.001f);
            }
            SeletedChessman = null;
            HighlightBoard.Instance.UnVisible();
           
        }
    }

    /// <summary>
    /// Destroys all pieces on the board and in listUnActiveChess, empties both lists and resets
    /// isWhiteTurn to false.
    /// </summary>
    private void EraseAllChessMan() {
        for (int i = 0; i < 8; i ++) {
            for (int j = 0; j < 8; j ++) {
                if (chessMans[i, j]) Destroy(chessMans[i, j].gameObject);
                chessMans[i, j] = null;
            }
        }
        listActiveChess.Clear();
        for (int i = 0; i < listUnActiveChess.Count; i++) Destroy(listUnActiveChess[i].gameObject);
        listUnActiveChess.Clear();
        // The destroyed pieces' queued moves never finish, so their tickets are let go.
        Chessman.dem1 = Chessman.dem;
        isWhiteTurn = false;
    }

    /// <summary>
    /// Engine square i + j × 8 maps to column i, row 7 − j; each engine piece code picks one
    /// prefab, and any other code leaves the square empty.
    /// </summary>
    public void Refresh() {
    	EraseAllChessMan();
        for (int i = 0; i < 8; i ++) {
            for (int j = 0; j < 8; j ++) {
                switch (LuxChess2D.instance.GetPieceAt(i + j*8)) {
                    case 9:
                        SpawChess(i, 7 - j, 9);
                        break;
                    case 12:
                        SpawChess(i, 7 - j, 11);
                        break;
                    case 8:
                        SpawChess(i, 7 - j, 8);
                        break;
                    case 7:
                        SpawChess(i, 7 - j, 6);
                        break;
                    case 11:
                        SpawChess(i, 7 - j, 10);
                        break;
                    case 10:
                        SpawChess(i, 7 - j, 7);
                        break;
                    case 3:
                        SpawChess(i, 7 - j, 3);
                        break;
                    case 6:
                        SpawChess(i, 7 - j, 5);
                        break;
                    case 2:
                        SpawChess(i, 7 - j, 2);
                        break;
                    case 1:
                        SpawChess(i, 7 - j, 0);
                        break;
                    case 5:
                        SpawChess(i, 7 - j, 4);
                        break;
                    case 4:
                        SpawChess(i, 7 - j, 1);
                        break;
                    default:
                        chessMans[i, 7 - j] = null;
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Takes back two engine half-moves, lowers count by two but not below 1, and redraws from the
    /// engine.
    /// </summary>
    public void Undo() {
		GameManager.Instance.random(2);
        LuxChess2D.instance.Undo();
        LuxChess2D.instance.Undo();
		count-=2;
		if(count<=0){count=1;}
		// Drops up to the last two history lines, those of the two half-moves taken back.
		if(textHistory.text.LastIndexOf('\n')>=0){textHistory.text=textHistory.text.Remove(textHistory.text.LastIndexOf('\n'));
			if(textHistory.text.LastIndexOf('\n')>=0)textHistory.text=textHistory.text.Remove(textHistory.text.LastIndexOf('\n'));}
		Refresh();
    }
	/// <summary>
	/// Column 0–7 becomes 'a'–'h' via char code 97 and the row is shown plus one, so (4, 1) to (4,
	/// 3) writes "e2  e4".
	/// </summary>
	public void SaveHistory(int x,int y,int x1,int y1){
		string s,s1;
		s=((char)(x+97))+(y+1).ToString();
		s1=((char)(x1+97))+(y1+1).ToString();
		textHistory.text+= "\n"+count+". "+s+"  "+s1;
		count+=1;
	}
    /// <summary>
    /// Squares span one unit, so truncating the hit's x and z gives the square; a selected piece
    /// eases toward a point one unit above the hit.
    /// </summary>
    private void MouseMove()
    {
        RaycastHit rayCast = new RaycastHit();
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out rayCast, 100, LayerMask.GetMask("PlaneChess"))) {
        	ChoosePos((int)rayCast.point.x, (int) rayCast.point.z);
            if (SeletedChessman != null) {
                SeletedChessman.SetPositionAnimation(rayCast.point + Vector3.up);
            }
        }
        
    }

	
	// move a from pos 'from' to pos 'to'
	// pos in Unity have different from with code input (x,y)
    public void ComputerPlay(int from, int to) {
		// Inverse of the numbering in seletechessman: 52 gives column 52 % 8 = 4, row 7 − 52 / 8 =
		// 1. The turn flips even when the source square is empty.
		int x1 = from % 8;
		int y1 = 7 - from / 8;
		int x2 = to % 8;
		int y2 = 7 - to / 8 ;
		if (chessMans[x1, y1])
		{
			Nhapthanh(x1,y1,x2,y2);
			SaveHistory(x1,y1,x2,y2);
			chessMans[x1, y1].putChessman(x2, y2, 0.001f);
			if (chessMans[x2, y2] != null)
			{
				GetComponent<OutManager>().putout(chessMans[x2, y2]);
			}
			chessMans[x2, y2] = chessMans[x1, y1];
			chessMans[x1, y1] = null;
		}
		isWhiteTurn = !isWhiteTurn;
	   
    }
	/// <summary>
	/// Moves like ComputerPlay, without the empty-square check and without flipping isWhiteTurn.
	/// </summary>
	public void RawPlay(int from, int to) {
		int x1 = from % 8; // col
		int y1 = 7 - from / 8; // row
		int x2 = to % 8; // col
		int y2 = 7 - to / 8 ; // row
		Nhapthanh(x1,y1,x2,y2);
		SaveHistory(x1,y1,x2,y2);
		chessMans[x1, y1].putChessman(x2, y2, 0.01f);
		if (chessMans[x2, y2] != null)
		{
			GetComponent<OutManager>().putout(chessMans[x2, y2]);
		}
		chessMans[x2, y2] = chessMans[x1, y1];
		chessMans[x1, y1] = null;
	}
	/// <summary>
	/// If the moving piece's name contains "vua" and it shifts two columns right, the piece in
	/// column 7 of its row moves to column 5; two columns left moves column 0's piece to column 3.
	/// </summary>
	private void Nhapthanh(int x1,int y1,int x2,int y2){
		if(chessMans[x1,y1].name.Contains("vua")){
			switch(x2-x1){
				case 2:chessMans[7,chessMans[x1,y1].CurrentY].putChessman(5, chessMans[x1,y1].CurrentY, 0.001f);
						chessMans[5,chessMans[x1,y1].CurrentY]=chessMans[7,chessMans[x1,y1].CurrentY];
						chessMans[7,chessMans[x1,y1].CurrentY]=null;
					break;
				case -2:chessMans[0,chessMans[x1,y1].CurrentY].putChessman(3, chessMans[x1,y1].CurrentY, 0.001f);
						chessMans[3,chessMans[x1,y1].CurrentY]=chessMans[0,chessMans[x1,y1].CurrentY];
						chessMans[0,chessMans[x1,y1].CurrentY]=null;
					break;
			}
		}
	}
}
