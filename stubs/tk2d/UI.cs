// Stand-in for tk2d's camera and UI: the UI manager's camera, and a UI item that the host taps.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
}

public class tk2dUIManager : MonoBehaviour
{
    public Camera UICamera;
}

public class tk2dUIItem : MonoBehaviour
{
    public GameObject target;
    public string pressMessage;
    public string releaseMessage;
    public string clickMessage;

    // A tap: press, release and click sent in that order to the target, with this item as argument.
    public void Tap()
    {
        Send(pressMessage);
        Send(releaseMessage);
        Send(clickMessage);
    }

    private void Send(string message)
    {
        if (target != null && !string.IsNullOrEmpty(message))
            target.SendMessage(message, this);
    }
}
