using UnityEngine;

public class QuitOnEscape : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Application.Quit does nothing while running inside the Unity editor.
            Application.Quit();
        }
    }
}
