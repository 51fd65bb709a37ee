using UnityEngine;

/// <summary>
/// GUI is laid out for one design resolution and scaled to the screen.
/// </summary>
public static class ScaleController
{
    const float designWidth = 800f;
    const float designHeight = 480f;

    public static void setGUIScale()
    {
        GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / designWidth, Screen.height / designHeight, 1f));
    }
}
