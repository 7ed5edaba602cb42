/*
 * Static math helpers for movement and geometry: float and vector easing curves, angle
 * interpolation that wraps at 360 degrees, point-to-line projection, and distances and angles on
 * the XZ plane. It can also sample a smooth path through an array of points. SampleCurve and
 * SampleTangent spread t from 0 to 1 over the points in the same way. Each inner point acts as the
 * control of a quadratic Bezier between the midpoints of its neighbouring edges, so position and
 * derivative come from the same pieces. Vector helpers apply the float curves per component, and
 * one System.Random is shared by callers.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Game.Core
{
    /// <summary>
    ///     常用方法汇总类
    /// </summary>
    public class MathUtil
    {
        /// <summary>
        /// Created once with the default constructor and reused by every caller that reads this
        /// field.
        /// </summary>
        public static System.Random RandomSource = new System.Random();

        /// <summary>
        ///     2个float值的比较方法
        /// </summary>
        public static bool WithinTolerance(float v1, float v2, float v)
        {
            // The comparison is strict, so a difference exactly equal to v counts as outside, and
            // v of zero always gives false.
            return Mathf.Abs(v1 - v2) < v;
        }

        public static bool WithinDistance(Vector3 from, Vector3 to, float distance)
        {
            // Compares squared lengths so no square root is needed. From (0,0,0) to (3,4,0) with
            // distance 5 gives 25 < 25, which is false.
            return (from - to).sqrMagnitude < distance * distance;
        }

        public static float EaseOutElastic(float from, float to, float t)
        {
            t = Mathf.Clamp01(t);
            // At t=0 the sine term and t are both 0, so the result is from. At t=1 the power term
            // and the last factor reduce it to 1, so the result is to. In between it overshoots:
            // t=0.5 gives about (0.721*0.218+0.5)*1.6, roughly 1.05.
            t =
                (Mathf.Sin(t * Mathf.PI * (0.2f + 2.5f * t * t * t)) * Mathf.Pow(1f - t, 2.2f) + t)
                *
                (1f + 1.2f * (1f - t));
            return from + (to - from) * t;
        }

        private static Vector3 QuadraticBezierDerivative(Vector3 start, Vector3 end, Vector3 control, float t)
        {
            // This is the derivative of QuadraticBezier below, expanded from
            // 2(1-t)(control-start)+2t(end-control).
            return (2.0f * start - 4.0f * control + 2.0f * end) * t + 2.0f * control - 2.0f * start;
        }

        /// <summary>
        ///     三维插值的实现
        /// </summary>
        public static Vector3 SampleCurve(Vector3[] p, float t)
        {
            Vector3 amia, amib;
            // With 4 points and t=0.6, f is 2.4, the index is 2 and lt is 0.4. That samples the
            // Bezier from mid(p1,p2) to mid(p2,p3) with p2 as control. At t=1, f is 4, clamped to
            // 3, and lt is 1, which returns p3. At least two points are needed because p[1] is
            // always read.
            var f = t * p.Length;

            var clampedIndex = Mathf.Clamp(Mathf.FloorToInt(f), 0, p.Length - 1);
            var lt = f - clampedIndex;
            if (clampedIndex == 0)
            {
                // The first segment is a straight line from p0 to halfway toward p1, so the curve
                // starts exactly on the first point.
                amia = p[0];
                amib = (p[1] + p[0]) * 0.5f;
                return Vector3.Lerp(amia, amib, lt);
            }

            if (clampedIndex == p.Length - 1)
            {
                var maxIndex = p.Length - 1;
                // The last segment mirrors the first, running from the midpoint of the last edge
                // to the final point.
                amia = (p[maxIndex - 1] + p[maxIndex]) * 0.5f;
                amib = p[maxIndex];
                return Vector3.Lerp(amia, amib, lt);
            }

            amia = (p[clampedIndex - 1] + p[clampedIndex]) * 0.5f;
            amib = (p[clampedIndex + 1] + p[clampedIndex]) * 0.5f;
            Vector3 mid = p[clampedIndex];
            return QuadraticBezier(amia, amib, mid, lt);
        }


        private static Vector3 QuadraticBezier(Vector3 start, Vector3 end, Vector3 control, float t)
        {
            var u = 1 - t;
            // Standard Bernstein form. The control point pulls the curve toward it but is only
            // passed through when it lies on the chord.
            return u * u * start + 2.0f * u * t * control + (t * t) * end;
        }

        /// <summary>
        ///     速度跳动、波动  （速度快慢显示）
        /// </summary>
        public static float Pulse(float t)
        {
            // Frequency grows with (t+1) squared while amplitude falls linearly, so t=1 gives 0.
            // The absolute value keeps the result non-negative.
            return Mathf.Abs(Mathf.Sin(6.28f * (t + 1f) * (t + 1f)) * (1f - t));
        }

        /// <summary>
        ///     两个角度插值
        /// </summary>
        public static float LerpAngle(float fStart, float fEnd, float fTime)
        {
            var aMin = 0f;
            // +-180 大于等于这个差值数就会导致旋转方向的不同
            var aMax = 360f;

            // Half the 360-degree range, 180. A difference beyond it is taken the short way round
            // through the wrap.
            var halfValue = Mathf.Abs((aMax - aMin) / 2f);
            var re = 0f;

            // 表示从正转到负
            if (fEnd - fStart < -halfValue)
            {
                // Start 350, end 10: the difference is -340, so re is 20*fTime. At fTime 0.5 this
                // returns 360, and the result is not wrapped back into 0 to 360.
                re = (aMax - fStart + fEnd) * fTime;
                return fStart + re;
            }
            // 表示从负转到正
            if (fEnd - fStart > halfValue)
            {
                // Start 10, end 350: the difference is 340, so re is -20*fTime. At fTime 0.5 this
                // returns 0, and values below 0 are possible.
                re = -(aMax - fEnd + fStart) * fTime;
                return fStart + re;
            }
            return fStart + (fEnd - fStart) * fTime;
        }

        public static float EaseInSine(float from, float to, float t)
        {
            // 1-cos(t*pi/2) starts slowly and speeds up, so t=0.5 maps to about 0.293. Mathf.Lerp
            // clamps the eased factor to 0 to 1.
            return Mathf.Lerp(from, to, 1f - Mathf.Cos(t * Mathf.PI * 0.5f));
        }

        /// <summary>
        ///     位置插值
        /// </summary>
        public static Vector3 SineEaseVector(Vector3 from, Vector3 to, float t)
        {
            return new Vector3(EaseInSine(from.x, to.x, t), EaseInSine(from.y, to.y, t), EaseInSine(from.z, to.z, t));
        }

        public static float DistanceFromLine(Vector3 start, Vector3 end, Vector3 p)
        {
            // Measures the perpendicular distance to the infinite line through start and end, not
            // to the segment.
            var pointInLine = ProjectOnLine(start, end, p);
            return (p - pointInLine).magnitude;
        }

        public static float SmoothStepLerp(float from, float to, float t)
        {
            // Uses the smoothstep polynomial 3t^2-2t^3. For example, t=0.25 gives 0.15625, and
            // Mathf.Lerp clamps the factor.
            return Mathf.Lerp(from, to, t * t * (3 - 2 * t));
        }

        /// <summary>
        ///     三阶位置插值
        /// </summary>
        public static Vector3 SmoothStepVector(Vector3 start, Vector3 end, float value)
        {
            return new Vector3(SmoothStepLerp(start.x, end.x, value), SmoothStepLerp(start.y, end.y, value), SmoothStepLerp(start.z, end.z, value));
        }

        public static float LinearLerp(float from, float to, float t)
        {
            // Unclamped, so t outside 0 to 1 extrapolates past from or to.
            return (1 - t) * from + t * to;
        }

        /// <param name="p">待求的点点</param>
        public static Vector3 ProjectOnLine(Vector3 start, Vector3 end, Vector3 p)
        {
            var v1 = Vector3.Normalize(end - start);
            // v1 is unit length, so the dot in the divisor is 1 and n is the signed distance of p
            // along the line from start.
            var n = Vector3.Dot(p - start, v1) / Vector3.Dot(v1, v1);
            return start + n * v1;
        }

        /// <param name="p">待求的点点</param>
        public static Vector3 ProjectOnSegment(Vector3 start, Vector3 end, Vector3 p)
        {
            var v1 = end - start;
            var v = Vector3.Normalize(v1);
            var n = Vector3.Dot(p - start, v) / Vector3.Dot(v, v);
            // n is clamped to the segment length so the result stays between start and end. With
            // start (0,0,0), end (10,0,0) and p (12,3,0), n=12 is clamped to 10, giving (10,0,0).
            return start + Mathf.Clamp(n, 0f, Vector3.Magnitude(v1)) * v;
        }

        /// <summary>
        ///     加速插值
        /// </summary>
        public static float SineLerp(float fStart, float fEnd, float fTime)
        {
            // sin(t*pi/2) rises quickly and flattens near t=1, so t=0.5 maps to about 0.707.
            // Mathf.Lerp clamps the factor.
            return Mathf.Lerp(fStart, fEnd, Mathf.Sin(fTime * Mathf.PI * 0.5f));
        }

        public static Vector3 SineLerpVector(Vector3 from, Vector3 to, float t)
        {
            return new Vector3(SineLerp(from.x, to.x, t), SineLerp(from.y, to.y, t), SineLerp(from.z, to.z, t));
        }

        public static Vector3 SampleTangent(Vector3[] points, float t)
        {
            Vector3 amia, amib;
            var f = t * points.Length;

            var clampedIndex = Mathf.Clamp(Mathf.FloorToInt(f), 0, points.Length - 1);
            var lt = f - clampedIndex;
            if (clampedIndex == 0)
            {
                amia = points[0];
                amib = (points[1] + points[0]) * 0.5f;
                // End segments return the constant half-edge chord, independent of lt. Inner
                // segments return the Bezier derivative. None of the results are normalized.
                return amib - amia;
            }

            if (clampedIndex == points.Length - 1)
            {
                var maxIndex = points.Length - 1;
                amia = (points[maxIndex - 1] + points[maxIndex]) * 0.5f;
                amib = points[maxIndex];
                return amib - amia;
            }

            amia = (points[clampedIndex - 1] + points[clampedIndex]) * 0.5f;
            amib = (points[clampedIndex + 1] + points[clampedIndex]) * 0.5f;
            Vector3 mid = points[clampedIndex];
            return QuadraticBezierDerivative(amia, amib, mid, lt);
        }

        /// <summary>
        ///     smooth插值
        /// </summary>
        public static float SmoothStepCubic(float value, float start, float end)
        {
            value = Mathf.Clamp(value, start, end);
            var num = (value - start) / (end - start);
            var num2 = (value - start) / (end - start);
            // value is clamped into the range and normalized to x, then 3x^2-2x^3 is returned.
            // With start 0, end 4 and value 1, x is 0.25 and the result is 0.15625.
            return -2f * num * num * num + 3f * num2 * num2;
        }

        /// <summary>
        ///     根据X正方向获取Z轴的角度
        /// </summary>
        public static float Atan2Safe(float x, float z)
        {
            // Computes atan2(z, x) by quadrant, giving radians in the range -pi to pi. x=-1, z=1
            // gives -pi/4+pi = 3pi/4, and x=-1, z=-1 gives pi/4-pi = -3pi/4. When x is 0, z of 0
            // or more gives pi/2.
            if (x > 0)
            {
                return Mathf.Atan(z / x);
            }
            if (x < 0)
            {
                if (z >= 0)
                {
                    return Mathf.Atan(z / x) + Mathf.PI;
                }
                return Mathf.Atan(z / x) - Mathf.PI;
            }
            if (z >= 0)
            {
                return Mathf.PI / 2;
            }
            return -Mathf.PI / 2;
        }

        public static float AngleXZ(Vector3 from, Vector3 to)
        {
            // The Vector3 parameters are copies, so zeroing y does not affect the caller.
            // Vector3.Angle returns an unsigned angle in degrees from 0 to 180.
            from.y = to.y = 0;
            return Vector3.Angle(from, to);
        }

        public static float DistanceXZ(Vector3 from, Vector3 to)
        {
            from.y = to.y = 0;
            return Vector3.Distance(from, to);
        }

        public static float SqrDistanceXZ(Vector3 from, Vector3 to)
        {
            var m = from - to;
            m.y = 0;
            // Squared XZ distance, suited to comparisons without a square root.
            return m.sqrMagnitude;
        }

        public static bool IsNearXZ(Vector3 from, Vector3 to)
        {
            // A square box test on x and z, each within 0.1001, rather than a circular radius. y
            // is ignored.
            return (Mathf.Abs(from.x - to.x) <= 0.1001f) && (Mathf.Abs(from.z - to.z) <= 0.1001f);
        }

        public static int RoundToInt(float value)
        {
            // The cast truncates toward zero, so the half is added or subtracted by sign to round
            // half away from zero: 2.5 gives 3 and -2.5 gives -3.
            if (value < 0)
            {
                return (int) (value - 0.5f);
            }

            return (int) (value + 0.5f);
        }

        public static Vector3 MoveTowardsPoint(Vector3 from, Vector3 to, float distance)
        {
            // Moves exactly distance along the direction, even past to. If from equals to, the
            // normalized vector is zero and from is returned.
            var expectMove = (to - from).normalized;
            return from + expectMove * distance;
        }

        /// <summary>
        ///     获取安全包围球半径
        /// </summary>
        public static float ComputeFitRadius(float width, float height, Vector3 pos, Vector3 center)
        {
            // Gives the distance from the centre of a width by height rectangle to its edge along
            // a direction at this angle. arc is the angle to the corner, atan(width/height) in
            // degrees.
            var angle = Vector3.Angle(pos, center);
            var rate = width / height;
            var arc = Mathf.Atan(rate);
            arc *= Mathf.Rad2Deg;
            var radius = 0f;
            if ((angle > -arc && angle < arc) || (angle > 180 - arc && angle < 180 + arc))
            {
                var angleCos = Mathf.Cos(angle * Mathf.Deg2Rad);
                angleCos = angleCos >= 0 ? angleCos : -angleCos;
                if (angleCos != 0)
                {
                    // Within arc of the vertical the ray leaves through the top or bottom edge, so
                    // the distance is half the height over |cos|. With width 4 and height 2, arc
                    // is about 63.4 degrees, and an angle of 30 gives 1/0.866, about 1.155.
                    radius = (height / 2) / angleCos;
                }
                else
                {
                    radius = height / 2;
                }
            }
            else
            {
                var angleSin = Mathf.Sin(angle * Mathf.Deg2Rad);
                angleSin = angleSin >= 0 ? angleSin : -angleSin;
                if (angleSin != 0)
                {
                    // Otherwise the ray leaves through a side, so the distance is half the width
                    // over |sin|. With the same box, an angle of 90 gives 2.
                    radius = (width / 2) / angleSin;
                }
                else
                {
                    radius = width / 2;
                }
            }

            return radius;
        }
    }
}
