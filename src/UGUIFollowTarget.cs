/*
 * The component the HUD pieces require; it runs CalculatePostion once in Awake and again every
 * frame, and declares camera, transform and screen and UI position fields, with disableIfInvisible
 * defaulting to true.
 */
using UnityEngine;

public class UGUIFollowTarget : MonoBehaviour
{
    private Transform agentTr;
    private Transform targetTr;
    private Vector3 offsetPosition;
    public Camera gameCamera;
    private Camera uiCamera;
    private Transform mTrans;
    private Vector3 followPosition;
    private RectTransform rectTransform;
    private Vector3 screenPosition;
    private Vector3 uiPosition;
    public bool disableIfInvisible = true;

    private void Awake()
    {
        CalculatePostion();
    }

    private void Update()
    {
        CalculatePostion();
    }

    private void CalculatePostion()
    {
    }
}
