using UnityEngine;

namespace Exploder.Demo
{
    public class ThrowObject : MonoBehaviour
    {
        float destroyTimer = 0;

        // Use this for initialization
        void Start()
        {
            destroyTimer = 10f;
        }

        // Update is called once per frame
        void Update()
        {
            destroyTimer -= Time.deltaTime;

            // The check is strict, so removal happens on the first frame after ten seconds have
            // passed.
            if (destroyTimer < 0)
                Destroy(gameObject);
        }
    }
}
