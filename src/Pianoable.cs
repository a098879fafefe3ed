/*
 * Plays a random sound each time a Player-tagged collider enters the trigger and pushes the
 * comment tag every time, but awards points only on the first entry.
 */
using UnityEngine;

[RequireComponent(typeof(SoundRandomizer))]
public class Pianoable : MonoBehaviour
{
    public int pointsForPlayed = 1000;
    private bool pointsApplied = false;
    public string commentsTag;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (!pointsApplied)
            {
                pointsApplied = true;
                GameController.main_controller.AddPoints(pointsForPlayed);
            }

            GameController.main_controller.pushTag(commentsTag);
            GetComponent<SoundRandomizer>().Play();
        }
    }
}
