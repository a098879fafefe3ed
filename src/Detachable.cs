/*
 * Lets the object fall under physics the first time a Player-tagged collider enters its trigger,
 * scoring points and pushing a comment tag that one time.
 */
using UnityEngine;

public class Detachable : MonoBehaviour
{
    private bool detached = false;
    public int pointsForTopped = 1000;
    public string commentsTag;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
            if (!detached)
            {
                // Set first, so later entries are ignored.
                detached = true;
                GetComponent<Rigidbody>().isKinematic = false;
                GameController.main_controller.AddPoints(pointsForTopped);
                GameController.main_controller.pushTag(commentsTag);
            }
    }
}
