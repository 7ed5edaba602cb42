/*
 * Base for usable demo objects: Use plays UseClip once through the object's AudioSource when both
 * exist, and the editor draws UseRadius as a yellow wire sphere.
 */
using UnityEngine;

namespace Exploder.Demo
{
    public abstract class UseObject : MonoBehaviour
    {
        public AudioClip UseClip;
        public float UseRadius = 5;
        public string HelperText = string.Empty;

        public virtual void Use()
        {
            AudioSource source = GetComponent<AudioSource>();
            if (source && UseClip)
                source.PlayOneShot(UseClip);
        }

        void OnDrawGizmos()
        {           
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireSphere(transform.position, UseRadius);
        }
    }

}
