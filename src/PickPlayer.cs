/*
 * At scene start, moves the assigned player to the spawn point MissionAI uses for Mission1.
 */
using UnityEngine;

public class PickPlayer : MonoBehaviour
{
    public GameObject Player;
    void Start()
    {
        Player.transform.position = new Vector3(-114.1f, 1.2f, 9.75f); 

    }
}
