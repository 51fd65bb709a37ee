using UnityEngine;

public class GUIManager : MonoBehaviour {
    //variable definition
    bool exitpopupflag = false;

    void PopUp_Exit()
    {
		Debug.Log("PopUp_Exit");
        GUI.Box(new Rect(250, 140, 300, 200), "Exit the game?");
        if (GUI.Button(new Rect(280, 260, 100, 50), "Yes"))
        {
            Application.Quit();
        }
        if (GUI.Button(new Rect(420, 260, 100, 50), "No"))
        {
            exitpopupflag = false;
        }
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape))//if back button is pressed
        {
            exitpopupflag = true;
        }
    }
    /// <summary>
    /// On GUI for the scale handling.
    /// </summary>
    void OnGUI()
    {
        ScaleController.setGUIScale();
        if (exitpopupflag == true)
        {
            // The state's controls are disabled while the popup is up. They are re-enabled before
            // the popup draws, so the popup itself stays usable.
            GUI.enabled = false;
        }
        if (GameStates._currentState != null)
        {
            GameStates._currentState();
        }
        if (exitpopupflag == true)
        {
            GUI.enabled = true;
            this.PopUp_Exit();
        }
    }
}
