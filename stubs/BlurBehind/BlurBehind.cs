// BlurBehind stand-in (the full-screen blur image effect is an asset that is not rebuilt): a
// behaviour that registers itself as the instance while it exists; nothing is drawn.
using UnityEngine;

public class BlurBehind : MonoBehaviour
{
    public static BlurBehind Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }
}
