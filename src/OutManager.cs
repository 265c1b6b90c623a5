/*
 * Lays captured pieces out in two side areas. Each colour has a cursor that starts at its anchor
 * transform and moves one unit per piece. When the cursor passes the other colour's anchor z, it
 * wraps to a new column.
 */
using UnityEngine;

//阵亡棋子存放区
public class OutManager : MonoBehaviour {
	

 
	public Transform poswhite;
	public Transform posblack;

	Vector3 curwhite;
	Vector3 curblack;
	// Use this for initialization
	void Start () {

		curblack = posblack.position;
		curwhite = poswhite.position;
	}
	

	public void putout (Chessman c, bool raw = false)
	{
		// Every captured piece is added to ChessManager's inactive list before it is placed.
		ChessManager.Instance.listUnActiveChess.Add (c.gameObject);
		if (c.isWhite) {
			
			// raw picks between putChessman, called with a 0.01 argument, and a direct SetPosition
			// call.
			if (!raw) {
				c.putChessman ((int)curwhite.x, (int)curwhite.z, 0.01f);
			}else{
				c.SetPosition((int)curwhite.x, (int)curwhite.z, false, true);
			}

			curwhite = curwhite + Vector3.forward;
			// White fills toward posblack's z; once past it, the cursor steps right and restarts
			// at poswhite's z.
			if (curwhite.z > posblack.position.z) {
				curwhite = curwhite + Vector3.right;
				curwhite.z = poswhite.position.z;

			}


		} else {

			if (!raw) {
				c.putChessman ((int)curblack.x, (int)curblack.z, 0.01f);
			}else{
				c.SetPosition((int)curblack.x, (int)curblack.z, false, true);
			}
			// Black fills in the opposite direction, and on wrapping it steps left and restarts at
			// posblack's z.
			curblack = curblack - Vector3.forward;
			if (curblack.z < poswhite.position.z) {
				curblack = curblack + Vector3.left;
				curblack.z = posblack.position.z;
				
			}

		}
	}
}
