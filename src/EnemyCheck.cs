/*
 * Each frame, completes the level once this object has no child objects left.
 */
using UnityEngine;

public class EnemyCheck : MonoBehaviour
{
    void Update()
    {
        if(this.gameObject.transform.childCount <= 0)
        {
            GameManager.instance.LevelComplete();
        }
    }
}
