/*
 * Every two seconds, rebuilds two oriented rectangles on the horizontal plane from two transforms
 * and logs whether they overlap. SetOBB takes each transform's world z and x as the centre, half
 * its z and x scale as the half-extents, and its y rotation as the angle. OrientedBox.Intersects
 * then runs a separating-axis test over the edge directions of both rectangles. The timer starts
 * at zero, so the first check runs on the first frame.
 */
using UnityEngine;
using App;
using UnityEngine.UI;

public class CalculateController : MonoBehaviour {

	public Transform objATr;
	public Transform objBTr;
	OrientedBox obbA;
	OrientedBox obbB;
    /// <summary>
    /// Countdown in seconds to the next check; Update resets it to 2 after each check.
    /// </summary>
    float time;
    bool isCollision;
    void Start () {
        SetOBB();        
}
    void SetOBB()
    {
        if (null==objATr || null==objBTr)
        {
            Debug.LogError(Localization.StringTable.ibb());
            return;
        }
        float angleA = objATr.rotation.eulerAngles.y;
        obbA = new OrientedBox(new Vector2(objATr.position.z, objATr.position.x),
            objATr.localScale.z * 0.5f, objATr.localScale.x * 0.5f, angleA);
        float angleB = objBTr.rotation.eulerAngles.y;
        obbB = new OrientedBox(new Vector2(objBTr.position.z, objBTr.position.x),
            objBTr.localScale.z * 0.5f, objBTr.localScale.x * 0.5f, angleB);
    }
    void Update () {
        time -= Time.deltaTime;
        if (time > 0)
            return;
        SetOBB();
        time = 2f;
        bool flag = obbA.Intersects(obbB);
        isCollision = flag;

        string s = isCollision ? Localization.StringTable.ibc() : Localization.StringTable.ibd();
        Debug.LogError(Localization.StringTable.ibe() + s);
    }
}
namespace App
{
    public class OrientedBox
    {
        private Vector2 _centPoint;
        private float _xdadius;
        private float _yradius;
        private Vector2 _xUnitVector;
        private Vector2 _yUnitVector;
        public OrientedBox(Vector2 cInPoint, float xRadius, float yRadius, float aInAngle)
        {
            SetRotation(aInAngle);
            _xdadius = xRadius;
            _yradius = yRadius;
            _centPoint = cInPoint;
        }
        /// <summary>
        /// Half-length of this box projected onto axis. The absolute dot products keep both terms
        /// non-negative at any rotation.
        /// </summary>
        public float GetRadiusOnAxis(Vector2 axis)
        {
            float xTemp = DotProduct(axis, _xUnitVector);
            float yTemp = DotProduct(axis, _yUnitVector);
            return _xdadius * xTemp + _yradius * yTemp;
        }
        public bool Intersects(OrientedBox inotherOBB)
        {
            Vector2 distOfCenter = this._centPoint - inotherOBB._centPoint;
            Vector2[] axis = { this._xUnitVector, this._yUnitVector, inotherOBB._xUnitVector, inotherOBB._yUnitVector };
            for (int i = 0; i < axis.Length; i++)
            {
                // The boxes are separated when the two projected half-lengths do not exceed the
                // projected centre distance, so touching edges count as no hit. Example: two
                // unrotated boxes with x half-length 1 and centres 3 apart on x give 1 + 1 <= 3,
                // which returns false. At 1.5 apart with non-zero y half-lengths, no axis
                // separates them and the result is true.
                if (GetRadiusOnAxis(axis[i]) 
                    + inotherOBB.GetRadiusOnAxis(axis[i]) <= DotProduct(distOfCenter, axis[i]))
                {
                    return false;
                }
            }
            return true;
        }
        private float DotProduct(Vector2 xtemp, Vector2 ytemp)
        {
            return Mathf.Abs(Vector2.Dot(xtemp, ytemp));
        }
        public void SetRotation(float angle)
        {
            // Converts degrees to radians; the two vectors are the box's perpendicular unit edge
            // directions.
            float radian = angle = angle * Mathf.Deg2Rad; 
            _xUnitVector = new Vector2(Mathf.Cos(radian), Mathf.Sin(radian));
            _yUnitVector = new Vector2(0 - Mathf.Sin(radian), Mathf.Cos(radian));
        }
    }
}
