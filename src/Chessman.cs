/*
 * Base for board pieces holding colour and logical square; moves animate one at a time through a
 * ticket queue shared by every piece.
 */
using UnityEngine;
using System.Collections;

public abstract class Chessman : MonoBehaviour {
    public bool isWhite;
    public bool ismove;
    public int CurrentX {
        set; get;
    }
    public int CurrentY {
        set; get;
    }
    public void SetPosition(int x, int y,bool isChoose=false,bool init=true) {
        transform.position = new Vector3(x+0.5f , 0f, y+0.5f);
        if (isChoose) {
            CurrentX = x;
            CurrentY = y;
        }
        if (!init){
			ismove =true;
		}
    }

    public void SetPositionAnimation(Vector3 pos){
        transform.position = Vector3.Lerp(transform.position, pos, 0.3f);
    }
    public void SetPosition(Vector3 pos) {
        transform.position = pos;
    }
	/// <summary>
	/// dem hands out tickets; dem1 is the ticket now allowed to move.
	/// </summary>
	public static int dem=0;
	public static int dem1=0;
	
	public void putChessman(int x, int y,float time=0.01f){
		ismove = true;
		StartCoroutine(PutChessMan(x,y,time));
	}
    /// <summary>
    /// Takes ticket t and polls every 0.5 s until dem1 equals it, so moves play in call order and
    /// CurrentX, CurrentY keep the old square while waiting. It then closes 30% of the gap per step
    /// until within 0.1, snaps to the square centre and advances dem1.
    /// </summary>
    public IEnumerator PutChessMan(int x, int y,float time)
	{
		int t=dem++;
		while(t!=dem1){
			yield return new WaitForSeconds(0.5f);
		}
		CurrentX = x;
		CurrentY = y;
		while (Vector3.Distance (transform.position, new Vector3 (x+0.5f , 0f, y+0.5f)) > 0.1) {
			SetPositionAnimation (new Vector3 (x+0.5f, 0f, y+0.5f));
			yield return new WaitForSeconds (time);
		}
		transform.position = new Vector3 (x+0.5f , 0f, y+0.5f);
		dem1++;
	}
    public virtual bool[,] BoardIsMove() {
        return new bool[8, 8];
    }
}
