using UnityEngine;

public class DieOnTimeout : MonoBehaviour
{
    public float timeout = 1.0f;
    float finishTime;

    // Start is called before the first frame update
    void Start()
    {
        // The deadline is fixed at Start, so changing timeout later has no effect.
        finishTime = Time.time + timeout;
    }

    // Update is called once per frame
    void Update()
    {
        // Strictly greater, so the object lives at least timeout seconds.
        if (Time.time > finishTime)
        {
            Destroy(this.gameObject);
        }
    }
}
