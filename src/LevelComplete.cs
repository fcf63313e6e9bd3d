/*
 * Acts as a finish trigger: when the Player-tagged object enters, it disables the parent's
 * Animator, hides its mesh and reports level completion.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            transform.GetComponentInParent<Animator>().enabled = false;
            transform.GetComponentInParent<MeshRenderer>().enabled = false;
            GameManager.instance.LevelComplete();//Level Complete
        }
    }
}
