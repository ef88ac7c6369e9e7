/*
 * Enemy vision cone. Each frame it casts five rays fanned at -30, -15, 0, 15 and 30 degrees around
 * the object's local down, and rebuilds a fan mesh from the hit points. It also checks whether the
 * hero is within angleVisible of direction and in line of sight. On the first sighting it sends
 * Attacks up the hierarchy, turns the mesh red, and deactivates itself 0.4 s later. The Look
 * methods rotate the cone and set direction, the vector that Visible measures the hero's angle
 * against.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class LookZoneContr : MonoBehaviour
{
    public LayerMask mask_visible;
    /// <summary>
    /// -1 sets every bit, so by default the cone rays hit colliders on all layers.
    /// </summary>
    public LayerMask mask = -1;
    public float distance = 10f;
    /// <summary>
    /// Used only when a ray misses: the fallback vertex is pushed this far along local down.
    /// Negative values move it further out.
    /// </summary>
    public float distance_off = -10f;
    public float angleVisible = 35f;
    MeshFilter mf;
    bool facingRight;
    private Vector3 direction = new Vector3(0, -10, 0);
    bool attacks;
    public Material red;
    public Material green;
    MeshRenderer render;
    Transform hero;
    public Transform host;
    public LookZoneState currState = LookZoneState.lost;
    public enum LookZoneState
    {
        find,
        lost
    }

    void Start()
    {
        mf = GetComponent<MeshFilter>();
        hero = GameObject.Find("Hero").transform;
        render = GetComponent<MeshRenderer>();
        render.material = green;
    }

    void Update()
    {
        if (!attacks)
        {
            // The vertices are computed before Visible runs. Visible only schedules deactivation
            // through Invoke, so the mesh is still rebuilt this frame.
            Vector3[] p = DoRay();
            Visible();
            // Reading mf.mesh gives a per-object mesh instance, which is not freed when replaced.
            // Destroying it before assigning the new one keeps a new mesh from piling up every
            // frame.
            Destroy(mf.mesh);
            mf.mesh = newMesh(p);
        }
    }

    Vector3[] DoRay()
    {
        // The vertex order matters to newMesh: index 0 is the -30 degree ray, 1 is the zone's own
        // origin (the apex), 2 is +30, 3 is +15, 4 is the centre ray and 5 is -15.
        List<Vector3> v3 = new List<Vector3>();
        RaycastHit2D lookCenter_1, lookCenter_2, lookCenter_3, lookCenter_4, lookCenter_5;
        Vector2 lookPointer_5;
        lookPointer_5 = new Vector2(transform.position.x, transform.position.y);
        // Rotates local down by -30 degrees about the object's forward axis to give the outer edge
        // of one side of the cone.
        Quaternion rotation1 = Quaternion.AngleAxis(-30f, transform.forward);
        Vector3 lookCenterDir_5 = rotation1 * -transform.up;
        lookCenter_5 = Physics2D.Raycast(lookPointer_5, lookCenterDir_5, distance, mask);
        Debug.DrawRay(lookPointer_5, lookCenterDir_5, Color.yellow);
        // A hit point equal to Vector2.zero is taken as a miss, and then the fallback vertex below
        // is used.
        if (lookCenter_5.point != Vector2.zero)
            v3.Add(transform.InverseTransformPoint(lookCenter_5.point));
        else
        {
            Vector2 br;
            // Fallback vertex: local down plus distance_off along local down, then rotated. Trace
            // with unit scale and distance_off -10: -up + (-10 * up) is 11 units down, rotated by
            // 30 degrees. That is one unit longer than the default ray length of 10.
            // InverseTransformVector treats the result as a vector, not a point, so it is measured
            // from the origin.
            br = rotation1 * (-transform.up + transform.TransformDirection(new Vector3(0, distance_off, 0)));
            v3.Add(transform.InverseTransformVector(br));
        }
        //------------------------------------------
        v3.Add(transform.InverseTransformPoint(transform.position));
        //------------------------------------------
        Vector2 lookPointer_4 = new Vector2(transform.position.x, transform.position.y);
        Quaternion rotation2 = Quaternion.AngleAxis(30f, transform.forward);
        Vector3 lookCenterDir_4 = rotation2 * -transform.up;
        lookCenter_4 = Physics2D.Raycast(lookPointer_4, lookCenterDir_4, distance, mask);
        Debug.DrawRay(lookPointer_4, lookCenterDir_4, Color.yellow);
        if (lookCenter_4.point != Vector2.zero)
            v3.Add(transform.InverseTransformPoint(lookCenter_4.point));
        else
        {
            Vector2 br;
            br = rotation2 * (-transform.up + transform.TransformDirection(new Vector3(0, distance_off, 0)));
            v3.Add(transform.InverseTransformVector(br));
        }
        //------------------------------------
        Vector2 lookPointer_2 = new Vector2(transform.position.x, transform.position.y);
        Quaternion rotation3 = Quaternion.AngleAxis(15f, transform.forward);
        Vector3 lookCenterDir_2 = rotation3 * -transform.up;
        lookCenter_2 = Physics2D.Raycast(lookPointer_2, lookCenterDir_2, distance, mask);
        if (lookCenter_2.point != Vector2.zero)
        {
            Debug.DrawLine(lookPointer_2, lookCenter_2.point, Color.green);
            v3.Add(transform.InverseTransformPoint(lookCenter_2.point));

        }
        else
        {
            Vector2 br;
            br = rotation3 * (-transform.up + transform.TransformDirection(new Vector3(0, distance_off, 0)));
            v3.Add(transform.InverseTransformVector(br));
        }
        //---------------------------------------------------------------
        Vector2 lookPointer_1 = new Vector2(transform.position.x, transform.position.y);
        // The centre ray is not rotated and points straight along local down.
        Vector3 lookCenterDir_1 = -transform.up;
        lookCenter_1 = Physics2D.Raycast(lookPointer_1, lookCenterDir_1, distance, mask);
        if (lookCenter_1.point != Vector2.zero)
        {
            v3.Add(transform.InverseTransformPoint(lookCenter_1.point));
        }
        else
        {
            Vector2 br;
            br = (-transform.up + transform.TransformDirection(new Vector3(0, distance_off, 0)));
            v3.Add(transform.InverseTransformVector(br));
        }
        //----------------------------------------
        Vector2 lookPointer_3 = new Vector2(transform.position.x, transform.position.y);
        Quaternion rotation4 = Quaternion.AngleAxis(-15f, transform.forward);
        Vector3 lookCenterDir_3 = rotation4 * -transform.up;
        lookCenter_3 = Physics2D.Raycast(lookPointer_3, lookCenterDir_3, distance, mask);
        if (lookCenter_3.point != Vector2.zero)
        {
            Debug.DrawLine(lookPointer_3, lookCenter_3.point, Color.green);
            v3.Add(transform.InverseTransformPoint(lookCenter_3.point));
        }
        else
        {
            Vector2 br;
            br = rotation4 * (-transform.up + transform.TransformDirection(new Vector3(0, distance_off, 0)));
            v3.Add(transform.InverseTransformVector(br));
        }
        //--------------------------------------------------------
        return v3.ToArray();
    }


    /// <summary>
    /// Builds four triangles fanning around vertex 1: (0,1,5), (5,1,4), (4,1,3) and (3,1,2) sweep
    /// from -30 through -15, 0 and 15 to 30 degrees. The input needs at least six vertices in
    /// DoRay's order. No normals or UVs are set.
    /// </summary>
    public Mesh newMesh(Vector3[] vertices)
    {
        Mesh m = new Mesh();
        m.vertices = vertices;
        m.triangles = new int[] { //порядок тригонометр!
            0, 1, 5,
            5, 1, 4,
            4, 1, 3,
            3, 1, 2   };
        return m;
    }


    //-*-*-*-*-*-*-*-*-*-*-*-*-*-*
    void LookLeft()
    {
        // Each Look method pairs a rotation of the cone with a direction for Visible. Visible
        // normalizes direction, so only its heading matters; the length 5 only sets the length of
        // the red debug ray.
        transform.localRotation = Quaternion.Euler(0, 0, 90);
        transform.localScale = new Vector3(1, 1, 1);
        direction = new Vector3(5f, 0, 0);
    }

    void LookRight()
    {
        transform.localRotation = Quaternion.Euler(0, 0, 270);
        // The x scale of -1 mirrors the cone when it faces right.
        transform.localScale = new Vector3(-1, 1, 1);
        direction = new Vector3(-5f, 0, 0);
    }

    void LookIdle()
    {
        transform.localRotation = Quaternion.Euler(0, 0, 0);
        transform.localScale = new Vector3(1, 1, 1);
        direction = new Vector3(0, -5, 0);
    }

    void LookIdleBack()
    {
        transform.localRotation = Quaternion.Euler(0, 0, 180);
        transform.localScale = new Vector3(1, 1, 1);
        direction = new Vector3(0, 5, 0);
    }
    //-*-*-*-*-*-*-*-*-*-*-*-*-*-*

    void Visible()
    {
        // Acos of the dot product of two unit vectors gives the angle between facing and hero, in
        // radians. Example: with direction (0,-5,0) and the hero straight below host, the angle is
        // 0 and passes the default 35 degrees. A hero 45 degrees off is rejected.
        Vector3 v1 = Vector3.Normalize(direction);
        // Measured from host rather than from this object, so the check follows the enemy body the
        // cone belongs to.
        Vector3 v2 = Vector3.Normalize(hero.position - host.transform.position);
        float angle = Mathf.Acos(Vector3.Dot(v1, v2));
        Debug.DrawRay(host.transform.position, direction, Color.red);
        if (angle * Mathf.Rad2Deg < angleVisible)
        {
            Vector3 dir = hero.position - host.transform.position;
            Debug.DrawRay(host.transform.position, dir, Color.green);
            // Line of sight uses mask_visible and the same distance as the cone rays. The hero
            // counts as seen only if the first collider hit is tagged Hero.
            RaycastHit2D hero_hit = Physics2D.Raycast(host.transform.position, dir, distance, mask_visible);
            // Once currState is find, later sightings are skipped. Nothing in this class sets it
            // back to lost.
            if (hero_hit.collider != null && hero_hit.collider.gameObject.tag == "Hero" && currState != LookZoneState.find)
            {
                // Reaches this object and its ancestors. DontRequireReceiver keeps Unity from
                // reporting an error when none of them has an Attacks method.
                gameObject.SendMessageUpwards("Attacks", SendMessageOptions.DontRequireReceiver);
                render.material = red;
                currState = LookZoneState.find;
                // The cone stays visible and red for 0.4 s before SetObjectOff deactivates the
                // object, which also stops Update.
                Invoke("SetObjectOff", 0.4f);
            }
        }
    }

    /// <summary>
    /// Only stops rendering. While the object is active, rays, mesh rebuilds and the sight check
    /// still run.
    /// </summary>
    public void HideMesh()
    {
        MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
        meshRenderer.enabled = false;
    }

    /// <summary>
    /// Also reactivates the object, since SetObjectOff may have turned it off. currState is left as
    /// it is.
    /// </summary>
    public void SetMaterialGreen()
    {
        gameObject.SetActive(true);
        render.material = green;
    }

    void SetObjectOff()
    {
        gameObject.SetActive(false);
    }
}
