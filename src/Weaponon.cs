/*
 * Activates the assigned gun object when this component starts.
 */
using UnityEngine;

public class Weaponon : MonoBehaviour
{
    public GameObject gun;
    void Start()
    {
        gun.SetActive(true);   
    }

}
