/*
 * Swaps this rigidbody object for a broken prefab when a collision is strong enough, handing its
 * velocities on to the pieces and scoring points and a comment tag.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class BreakableObject : MonoBehaviour
{
    [SerializeField] private float breakForce;
    [SerializeField] private GameObject brokenObject;

    [SerializeField] private int pointForBreak = 1000;
    [SerializeField]  private string  comments_tag;
    Rigidbody rigidbody;
    bool broken;

    void Awake()
    {
        rigidbody = GetComponent<Rigidbody>();
    }

    public void Break()
    {
        broken = true;
        GameObject brokenCopy = Instantiate(brokenObject, transform.position, transform.rotation);
        // Only direct children of the prefab get the velocities, and each of them must have a
        // Rigidbody.
        for (int i = 0; i < brokenCopy.transform.childCount; i++)
        {
            Rigidbody rb = brokenCopy.transform.GetChild(i).GetComponent<Rigidbody>();
            rb.velocity = rigidbody.velocity;
            rb.angularVelocity = rigidbody.angularVelocity;
        }

        Destroy(gameObject);
        ApplyPoints();
    }
    private void ApplyPoints()
    {
        GameController.main_controller.AddPoints(pointForBreak);
        GameController.main_controller.pushTag(comments_tag);
    }

    private void OnCollisionEnter(Collision col)
    {
        // Impulse divided by the fixed step gives the average contact force: an impulse of 5 over
        // a 0.02 s step gives 250, which breaks the object when breakForce is 250 or less.
        Vector3 force = col.impulse / Time.fixedDeltaTime;
        if (!broken && force.magnitude >= breakForce)
        {
            Debug.Log(force.magnitude);
            Debug.Log("break");
            Break();
        }
    }
}
