/*
 * Shows the squares a selected piece may move to by spawning a marker on each, and flashes a
 * separate marker on a rejected square.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class HighlightBoard : MonoBehaviour {
    public static HighlightBoard Instance;
    public GameObject planePossible;
    public GameObject planeUnpossible;
    public List<GameObject> posPossible;

    void Start() {
        Instance = this;
    }
    

    void Update() {

    }

    /// <summary>
    /// Markers are appended to posPossible without clearing it, so a second call before UnVisible
    /// leaves both sets shown.
    /// </summary>
    public void VisibleHightlight(bool[,] map)
    {
        for (int i = 0; i < 8; i ++)
        {
            for (int j = 0; j < 8; j ++)
            {
                if (map[i, j])
                {
                    GameObject obj = Instantiate(planePossible, new Vector3(i + 0.5f, 0f, j + 0.5f), Quaternion.identity);
                    posPossible.Add(obj);
                }
            }
        }
    }
    public void UnVisible(){
		foreach (GameObject obj in posPossible) {
			Destroy(obj);
		}
		posPossible.Clear();
	}
    /// <summary>
    /// Six toggles half a second apart show the marker on the 1st, 3rd and 5th, about three seconds
    /// in all, and it ends hidden.
    /// </summary>
    public IEnumerator ErrorHightlight(int x, int y) {
        bool visible = false;
        planeUnpossible.transform.position = new Vector3(x + 0.5f, 0f, y + 0.5f);
        int time = 0;
        while (time < 6) {
            time++;
            visible = !visible;
            planeUnpossible.SetActive(visible);
            yield return new WaitForSeconds(0.5f);
        }
        planeUnpossible.SetActive(false);
    }
}
