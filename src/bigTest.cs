using FluffyUnderware.Curvy;
using UnityEngine;

/// <summary>
/// Places ff on the road spline at value, offset by p and a, facing along the spline tangent there,
/// every frame.
/// </summary>
public class bigTest : MonoBehaviour
{
    public CurvySpline road;
    public Transform ff;
    public Vector3 point;
    public float value;
    public float p;
    public float a;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The extrusion point is taken relative to the spline, so the road's world position is
        // added.
        point = road.GetExtrusionPointFast(value, p, a) + road.transform.position;
        ff.position = point;
        ff.forward = road.GetTangent(value);
    }
}
