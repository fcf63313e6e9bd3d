/*
 * Plays the parachute's open animation once, when a downward ray from this object finds ground
 * tagged environment within the deployment height.
 */
using UnityEngine;

public class Parachuite : MonoBehaviour
{
    public GameObject parachuite;
    public float parachuiteEffectiveness;
    public float diployementHight;
    public Animation anim;

    public bool deployed;
    void Start()
    {
        anim.GetComponent<Animation>();
    }

    void Update()
    {
        RaycastHit hit;
        Ray ray = new Ray(transform.position, Vector3.down);
        // The deployed flag skips the raycast after the first deployment, so the animation is not
        // restarted every frame.
        if (!deployed && Physics.Raycast(ray, out hit, diployementHight))
        {
            if (hit.collider.tag == "environment")
            {
                DeployParachuite();
            }
        }
    }
    void DeployParachuite()
    {
        deployed = true;
        anim.Play("open");
    }
    private void OnCollisionEnter()
    {
    }
}
