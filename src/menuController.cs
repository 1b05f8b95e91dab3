using UnityEngine;

/// <summary>
/// Main menu. Dialogs stay active so GameObject.Find sees them; they are shown and hidden through
/// their Canvas.
/// </summary>
public class menuController : MonoBehaviour
{

    public void dialogToggle(GameObject dialog)
    {
        Canvas canvas = dialog.GetComponent<Canvas>();
        canvas.enabled = !canvas.enabled;
    }
}
