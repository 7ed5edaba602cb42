/*
 * Circles the object in the XZ plane around its start position, facing its direction of travel,
 * and replays its Animation every frame.
 */
using UnityEngine;

namespace Exploder.Demo
{

    class RobotScript : MonoBehaviour
    {
        public float radius = 4.0f;
        public float velocity = 1.0f;

        private float angle = 0;
        private Vector3 center = Vector3.zero;
        private Vector3 lastPos;


        // Use this for initialization
        void Start()
        {
            center = gameObject.transform.position;
        }

        // Update is called once per frame
        void Update()
        {
            GetComponent<Animation>().Play();
        }

        private void FixedUpdate()
        {
            Vector3 pos = gameObject.transform.position;
            pos.x = center.x + Mathf.Sin(angle) * radius;
            pos.z = center.z + Mathf.Cos(angle) * radius;

            gameObject.transform.position = pos;
            // Facing uses the step since the previous tick; on the first tick lastPos is still
            // zero, so it faces away from the origin.
            gameObject.transform.forward = pos - lastPos;
            lastPos = pos;

            angle = angle + Time.deltaTime * velocity;
        }
    }
}
