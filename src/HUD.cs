using UnityEngine;

public class HUD : MonoBehaviour {

    public Vector3 coords;

	// Use this for initialization
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {

        coords = transform.localPosition;
	
	}

    void OnGUI()
    {
        // The box is drawn first so the label text appears over it.
        GUI.Box(new Rect(0, 250, 210, 25), string.Empty);
        GUI.Label(new Rect(0, 250, 210, 25), "Coordinates: " + coords);
    }
}
