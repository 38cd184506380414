// Small replacement for Curvy's spline (not Curvy itself): the control points are the child transforms,
// in order, joined by straight segments; tf runs from 0 to 1 along the whole length.
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public class CurvySpline : MonoBehaviour
    {
        public Vector3 GetTangent(float tf)
        {
            Locate(tf, out _, out Vector3 tangent);
            return tangent;
        }

        /// <summary>The point at tf, relative to the spline, moved radius away at angle frag x 360 degrees around the tangent.</summary>
        public Vector3 GetExtrusionPointFast(float tf, float radius, float frag)
        {
            Locate(tf, out Vector3 point, out Vector3 tangent);
            Vector3 side = Vector3.Cross(Vector3.up, tangent).normalized;
            Vector3 up = Vector3.Cross(tangent, side);
            float angle = frag * 360 * Mathf.Deg2Rad;
            return point + (up * Mathf.Cos(angle) + side * Mathf.Sin(angle)) * radius;
        }

        void Locate(float tf, out Vector3 point, out Vector3 tangent)
        {
            float length = 0;
            for (int i = 1; i < transform.childCount; i++) length += Segment(i).magnitude;
            float distance = tf * length;
            for (int i = 1; ; i++)
            {
                Vector3 segment = Segment(i);
                if (distance <= segment.magnitude || i == transform.childCount - 1)
                {
                    tangent = segment.normalized;
                    point = transform.GetChild(i - 1).localPosition + tangent * distance;
                    return;
                }
                distance -= segment.magnitude;
            }
        }

        Vector3 Segment(int i) => transform.GetChild(i).localPosition - transform.GetChild(i - 1).localPosition;
    }
}
