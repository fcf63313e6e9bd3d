/*
 * Ends the game when an object tagged Player enters this trigger.
 */
using UnityEngine;
public class GameOver : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        
        if(other.tag == "Player")
        {
            GameManager.instance.GameOver(); //Game over
        }
    }
}
