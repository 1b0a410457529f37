/*
 * Draws an outline with a LineRenderer through this object's child transforms named pointName,
 * also in edit mode. Update keeps the line and marker renderers in step with visible. It rebuilds
 * the line only when the average point position changes. GetPoints returns the same points
 * projected onto x and z.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Oyuncunun bulunması için sıkışması gereken alan çizgilerini çizen script.
/// </summary>
[ExecuteInEditMode]
public class RealTimeZone : MonoBehaviour
{
    public int level;
    public Wings wing;
    public WingSide wingSide;
    public bool updateLine = true;
    public bool visible = true;
    public string pointName = "point";

    private LineRenderer _lr;
    /// <summary>
    /// The last applied visibility. Because it starts as true, the renderers are first switched
    /// only when visible becomes false.
    /// </summary>
    private bool _visible = true;
    private List<Vector3> _points;
    private Vector3 _oldCenter;

    public virtual void Awake()
    {
        _lr = gameObject.GetComponent<LineRenderer>();
        if(_lr == null)
        {
            _lr = gameObject.AddComponent<LineRenderer>();
        }

        _points = new List<Vector3>();
    }

    public List<Vector2> GetPoints()
    {
        List<Vector2> res = new List<Vector2>();

        // GetComponentsInChildren also returns this object's own Transform, so the object itself
        // counts if its name matches pointName.
        Transform[] allChildren = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform child in allChildren)
        {
            if (child.name == pointName)
            {
                res.Add(new Vector2(child.position.x, child.position.z));
            }
        }

        return res;
    }

    public virtual void Update()
    {
        if(visible != _visible)
        {
            _visible = visible;
            _lr.enabled = _visible;

            Transform[] allChildren = gameObject.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if(child.name == pointName)
                {
                    child.GetComponent<Renderer>().enabled = _visible;
                }
            }
        }

        if (updateLine && visible)
        {
            _points.Clear();

            Vector3 total = Vector3.zero;
            Transform[] allChildren = gameObject.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name == pointName)
                {
                    _points.Add(child.position);
                    total.x += child.position.x;
                    total.y += child.position.y;
                    total.z += child.position.z;
                }
            }

            total.x = total.x / _points.Count;
            total.y = total.y / _points.Count;
            total.z = total.z / _points.Count;

            // Only a change of the mean position triggers a rebuild. Moves that keep the mean
            // leave the line as it was drawn.
            if (_oldCenter != total)
            {
                _oldCenter = total;

                _lr.SetVertexCount(_points.Count);
                if (_points.Count > 0)
                {
                    for (int i = 0; i < _points.Count; i++)
                        _lr.SetPosition(i, _points[i]);
                }

                // With three or more points, one extra vertex repeats the first point to close the
                // loop. One or two points stay an open line.
                if (_points.Count > 2)
                {
                    _lr.SetVertexCount(_points.Count + 1);
                    _lr.SetPosition(_points.Count, _points[0]);
                }
            }
        }
    }
}
