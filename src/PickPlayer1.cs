/*
 * At scene start, moves the assigned player to the spawn point MissionAI uses for Mission2.
 */
using UnityEngine;

public class PickPlayer1 : MonoBehaviour
{
    public GameObject  Player1;
    void Start()
    {
        Player1.transform.position = new Vector3(-17.7f, 1.0f, 3.46f);

    }
}
