/*
 * Button handler that hides the player selection dialog and shows the loading object.
 */
using UnityEngine;

public class PlayerSelection : MonoBehaviour
{
    public GameObject dailPlayerSelection;

    public GameObject loading;
    public void  PressPlayer(int playerNo)
    {
        dailPlayerSelection.SetActive(false);
        loading.SetActive(true);
    }
}
