using UnityEngine;

public class CameraDisabler : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Turns off only the first camera found here or below; throws if none exists.
        GetComponentInChildren<Camera>().enabled = false;
    }

}
