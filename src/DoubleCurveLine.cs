/*
 * Builds a flat two-rail strip mesh between two points in this object's MeshFilter and scrolls its
 * texture. updateLine or updateLine1 rebuilds the whole mesh on each call. It counts points along
 * the span with calculateNumberOfPoints, emits one vertex pair per point with UVs and per-vertex
 * alpha, then stitches consecutive pairs into triangles. Both methods also set V_AnimationRate,
 * which LateUpdate applies each frame as a vertical texture-offset scroll. Vertex colors are
 * recycled: releaseColor moves the last build's colors into cach_colors, and getColor takes them
 * back out in order.
 */
using UnityEngine;
using System.Collections.Generic;

public class DoubleCurveLine : MonoBehaviour
{
    /// <summary>
    /// Index into renderer.materials of the material whose texture offset and shader floats are
    /// driven.
    /// </summary>
    private int materialIndex = 0;
    private List<Vector3> curvePoints = new List<Vector3>();
    private List<Vector2> uvs = new List<Vector2>();
    private List<int> triangles = new List<int>();
    /// <summary>
    /// Colors of the current mesh; releaseColor empties it into cach_colors at the start of every
    /// rebuild.
    /// </summary>
    private List<Color32> colors = new List<Color32>();
    /// <summary>
    /// Pool that getColor drains from the front; it only ever receives colors that getColor
    /// produced.
    /// </summary>
    private List<Color32> cach_colors = new List<Color32>();
    private string textureName = "_MainTex";
    private float U_AnimationRate = 0f;
    /// <summary>
    /// Scroll speed in texture units per second, set by the update methods; it is zero until one of
    /// them runs.
    /// </summary>
    private float V_AnimationRate = 0f;
    /// <summary>
    /// Multiplier on span length that gives updateLine's scroll speed.
    /// </summary>
    public float uvAnimationFactor = 1f;
    /// <summary>
    /// Time.time of the previous LateUpdate; zero means no frame has run yet.
    /// </summary>
    private float lastTime = 0f;
    private Vector3 lastSt;
    private int lastNum;

    /// <summary>
    /// Spacing between points after the first two steps of 0.06 and 0.05.
    /// </summary>
    private float unit_length = 0.04f;

    #region Unity

    void Start()
    {
    }

    void Update()
    {
    }

    void LateUpdate()
    {
        float interval = 0;
        // The first frame has no previous time, so it scrolls by zero instead of by the whole of
        // Time.time.
        if (lastTime != 0)
        {
            interval = Time.time - lastTime;
        }
        if (renderer.enabled)
        {
            Vector2 temp = renderer.materials[materialIndex].GetTextureOffset(textureName);
            // Only V moves: for example, a rate of 0.5 over a 0.02 s frame shifts the offset by
            // 0.01.
            temp.y += interval * V_AnimationRate;
            renderer.materials[materialIndex].SetTextureOffset(textureName, temp);
        }
        // This is updated even while the renderer is disabled, so time spent hidden does not cause
        // a jump once it is shown again.
        lastTime = Time.time;
    }


    #endregion


    /// <summary>
    /// Rebuilds the mesh as a straight strip 2 × 0.03 wide. The endpoints are swapped first, so
    /// vertices run from end toward st; it also sets the shader frame and scroll speed from the
    /// span.
    /// </summary>
    public void updateLine(Vector3 st, Vector3 end, float maxDragDistance)
    {
        Vector3 ttemp = end;
        end = st;
        st = ttemp;

        float radius = 0.03f;

        Vector3 dir = end - st;
        dir.Normalize();
        Vector3 ni_dir = Vector3.Cross(dir, Vector3.up);
        Vector3 ni_normal = ni_dir.normalized;
        ni_dir = ni_normal * radius;

        float distance = Vector3.Distance(st, end);
        float offsetRatio = distance / maxDragDistance * 0.5f;

        Vector3 p1 = st - ni_dir;
        Vector3 p2 = (st + end) / 2f + ni_dir * offsetRatio;
        Vector3 p3 = end - ni_dir;

        Vector3 p11 = st + ni_dir;
        Vector3 p22 = (st + end) / 2f - ni_dir * offsetRatio;
        Vector3 p33 = end + ni_dir;

        Vector3 nodeOrigin = (st + end) / 2f;

        float UnitX = radius;
        float UnitY = distance / 2f;

        renderer.materials[materialIndex].SetFloat("_OriginX", nodeOrigin.x);
        renderer.materials[materialIndex].SetFloat("_OriginY", nodeOrigin.z);
        renderer.materials[materialIndex].SetFloat("_UnitX", UnitX);
        renderer.materials[materialIndex].SetFloat("_UnitY", UnitY);
        renderer.materials[materialIndex].SetFloat("_Ix", (ni_normal).x);
        renderer.materials[materialIndex].SetFloat("_Iy", (ni_normal).z);
        renderer.materials[materialIndex].SetFloat("_Jx", (-dir).x);
        renderer.materials[materialIndex].SetFloat("_Jy", (-dir).z);

        // A zero distance gives zero points and so an empty mesh.
        int numberOfPoints = calculateNumberOfPoints(distance, radius);

        V_AnimationRate = distance * uvAnimationFactor;

        curvePoints.Clear();
        uvs.Clear();

        // This must run before the loop, so that colors starts empty and the previous build's
        // colors are available to getColor.
        releaseColor();

        float t;
        Vector3 position;
        Color c;
        float current_distance = 0;
        for (int i = 0; i < numberOfPoints; i++)
        {
            t = i / (float)(numberOfPoints - 1);

            float current_height = t;
            if (current_height > 0.5f)
            {
                current_height = 1 - current_height;
            }

            current_height = Mathf.Sqrt(current_height);

            current_height = 0;
            // Steps of 0.06, 0.05, then unit_length mirror calculateNumberOfPoints, so the last
            // pair sits at or just short of the far end; a 0.2 span gives offsets 0, 0.06, 0.11,
            // 0.15 and 0.19.
            if (i == 0)
            {
                current_distance = 0f;
            }
            else if (i == 1)
            {
                current_distance += 0.06f;
            }
            else if (i == 2)
            {
                current_distance += 0.05f;
            }
            else
            {
                current_distance += unit_length;
            }
            position = p1 + current_distance * dir + ni_normal * current_height;
            curvePoints.Add(position);
            // V drops by one per pair, so the texture repeats once per step along the strip.
            uvs.Add(new Vector2(1, -i));

            // Alpha ramps over the first half of the points and stays at 1 after that: with 5
            // points it runs 0, 0.4, 0.8, then 1.
            float c_alpha = (2 * i) / (float)numberOfPoints;
            if (c_alpha > 1)
            {
                c_alpha = 1;
            }

            if (numberOfPoints < 2)
            {
                c_alpha /= 2;
            }
            // Only alpha is changed, so recycled colors keep the white RGB from the first
            // getColor.
            c = getColor();
            c.a = c_alpha;
            colors.Add(c);


            position = p11 + current_distance * dir - ni_normal * current_height;
            curvePoints.Add(position);
            uvs.Add(new Vector2(0, -i));
            c = getColor();
            c.a = c_alpha;
            colors.Add(c);
        }

        // Clearing first stops the old triangle list from pointing past a shorter new vertex array
        // when vertices are assigned.
        Mesh mesh = GetComponent<MeshFilter>().mesh;
        mesh.Clear();

        mesh.vertices = curvePoints.ToArray();
        mesh.uv = uvs.ToArray();
        mesh.colors32 = colors.ToArray();

        triangles.Clear();
        // Each step joins pair i to pair i+1 with two triangles, so N points give 2(N-1)
        // triangles; triangles are assigned after vertices so every index is in range.
        for (int i = 0; i < numberOfPoints - 1; i++)
        {
            int pairStart = i * 2;
            triangles.Add(pairStart);
            triangles.Add(pairStart + 1);
            triangles.Add(pairStart + 2);

            triangles.Add(pairStart + 1);
            triangles.Add(pairStart + 3);
            triangles.Add(pairStart + 2);
        }

        mesh.triangles = triangles.ToArray();
    }

    /// <summary>
    /// Builds the strip without swapping endpoints. Each rail bends along a quadratic Bézier whose
    /// control point is pushed to the opposite side, so the strip pinches toward the middle.
    /// </summary>
    public void updateLine1(Vector3 st, Vector3 end, float maxDragDistance)
    {
        float radius = 0.03f;

        Vector3 dir = end - st;
        Vector3 ni_dir = Vector3.Cross(dir, Vector3.up);
        ni_dir.Normalize();
        ni_dir = ni_dir * radius;

        float distance = Vector3.Distance(st, end);
        float offsetRatio = distance / maxDragDistance * 0.5f;

        // At t 0.5 this rail sits at midpoint + ni_dir·(0.5·offsetRatio − 0.5), mirrored for the
        // other rail. With distance equal to maxDragDistance, offsetRatio is 0.5 and the
        // half-width there is 0.0075, against 0.03 at the ends.
        Vector3 p0 = st - ni_dir;
        Vector3 p1 = (st + end) / 2f + ni_dir * offsetRatio;
        Vector3 p2 = end - ni_dir;

        Vector3 p00 = st + ni_dir;
        Vector3 p11 = (st + end) / 2f - ni_dir * offsetRatio;
        Vector3 p22 = end + ni_dir;

        int numberOfPoints = calculateNumberOfPoints(distance, radius);
        Debug.LogError("numberOfPoints=" + numberOfPoints);

        // The rate is negative and grows with span: at distance equal to maxDragDistance it is -8.
        V_AnimationRate = -(2 + distance / maxDragDistance * 6);

        curvePoints.Clear();
        uvs.Clear();
        releaseColor();


        float t;
        Vector3 position;
        Color c;
        for (int i = 0; i < numberOfPoints; i++)
        {
            t = i / (float)(numberOfPoints - 1);


            position = (1 - t) * (1 - t) * p0 + 2 * (1 - t) * t * p1 + t * t * p2;
            curvePoints.Add(position);
            // U is 0 on this rail and 1 on the other, the reverse of updateLine, and V rises with
            // i.
            uvs.Add(new Vector2(0, i));

            // Alpha fades toward the far end: with 5 points, i = 4 gives 1 − 0.8³ = 0.488.
            float tt = i / (float)numberOfPoints;
            float c_alpha = 1 - tt * tt * tt;
            c = getColor();
            c.a = c_alpha;
            colors.Add(c);


            position = (1 - t) * (1 - t) * p00 + 2 * (1 - t) * t * p11 + t * t * p22;
            curvePoints.Add(position);
            uvs.Add(new Vector2(1, i));

            c = getColor();
            c.a = c_alpha;
            colors.Add(c);
        }

        Mesh mesh = GetComponent<MeshFilter>().mesh;
        mesh.Clear();

        mesh.vertices = curvePoints.ToArray();
        mesh.uv = uvs.ToArray();
        mesh.colors32 = colors.ToArray();

        triangles.Clear();
        for (int i = 0; i < numberOfPoints - 1; i++)
        {
            int pairStart = i * 2;
            triangles.Add(pairStart);
            triangles.Add(pairStart + 1);
            triangles.Add(pairStart + 2);

            triangles.Add(pairStart + 1);
            triangles.Add(pairStart + 3);
            triangles.Add(pairStart + 2);
        }

        mesh.triangles = triangles.ToArray();
    }

    /// <summary>
    /// Counts steps of 0.06, then 0.05, then unit_length until distance is used up, including the
    /// step that overshoots; 0.2 gives 5, and zero or less gives 0.
    /// </summary>
    private int calculateNumberOfPoints(float distance, float radiu)
    {
        int result = 0;
        while (distance > 0)
        {
            if (result == 0)
            {
                distance -= 0.06f;
            }
            else if (result == 1)
            {
                distance -= 0.05f;
            }
            else
            {
                distance -= unit_length;
            }
            result++;
        }
        return result;
    }

    /// <summary>
    /// Empties the mesh but keeps the buffers and the color pool.
    /// </summary>
    public void clear()
    {
        Mesh mesh = GetComponent<MeshFilter>().mesh;
        mesh.Clear();
    }

    /// <summary>
    /// Takes the oldest pooled color, or opaque white when the pool is empty.
    /// </summary>
    private Color getColor()
    {
        if (cach_colors.Count > 0)
        {
            Color tt = cach_colors[0];
            cach_colors.RemoveAt(0);
            return tt;
        }
        return new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Appends all current colors to the end of the pool and empties colors.
    /// </summary>
    private void releaseColor()
    {
        for (int i = 0; i < colors.Count; i++)
        {
            cach_colors.Add(colors[i]);
        }
        colors.Clear();
    }
}
