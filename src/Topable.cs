/*
 * Scores points and pushes a comment tag the first time a collider tagged ground enters this
 * object's trigger; later contacts add nothing.
 */
using UnityEngine;

public class Topable : MonoBehaviour
{
    private bool topped = false;
    public int pointsForTopped = 1000;
    public string commentsTag;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("ground"))
            if (!topped)
            {
                topped = true;
                GameController.main_controller.AddPoints(pointsForTopped);
                GameController.main_controller.pushTag(commentsTag);
            }
    }
}
