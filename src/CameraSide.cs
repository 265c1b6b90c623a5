/*
 * Swings the camera around the board centre (4, 0.5, 4), then settles it on one of two preset
 * viewpoints.
 */
using UnityEngine;
using System.Collections;

public class CameraSide : MonoBehaviour {
	public static CameraSide Instance;
    public Transform transform1;
    public Transform transform2;
	public bool iswhite;
    private Vector3 origin = new Vector3(4, 0.5f, 4);

    void Start() {
        Instance = this;
    }
    public void SetSide(bool iswhite) {
		
        this.iswhite = iswhite;
        StartCoroutine(CameraS(iswhite == false ? transform1 : transform2));
    }
    /// <summary>
    /// Each frame rotates the starting offset by 8 more degrees and moves halfway toward it; yR
    /// ends at 192 after 24 frames, then the camera snaps to des facing the centre.
    /// </summary>
    IEnumerator CameraS(Transform des) {
        float yR = 0;
        Vector3 dis = transform.position - origin;
        while (yR <= 188) {
            yR += 8;
            Quaternion a = Quaternion.Euler(0, yR, 0);
            transform.position = Vector3.Lerp(transform.position, a * dis + origin, 0.5f);
            transform.LookAt(origin);
            yield return null;
        }
        transform.position = des.position;
        transform.rotation = Quaternion.LookRotation(origin - des.position);
        yield return null;
    }
}
