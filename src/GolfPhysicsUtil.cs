using UnityEngine;
using System.Collections.Generic;

public class GolfPhysicsUtil
{
	public static void calculatePaoWuXian(float initVelocityAngleInDegree, Vector3 golfPosition, Vector3 hitPosition, 
	                                      List<Vector3> points, List<int> bouncePointIndex, int bounceNum)
	{
	}

	public static void hitGolf(GameObject golf, float initVelocityAngleInDegree, Vector3 hitPosition, float zhiZhenAngleInDegree, 
                               float dragGolfAngleInDegree, float dragDistancePercent)
	{
	}

    static int pushEstimationIndex = 0;
    static Vector3 pushEstimationVelocity;
    static int firstTrimIndex = 0;    
    public static bool calculetaePushGolfPath(GameObject ball ,GameObject ball_fake , Vector3 velocity,  ref List<Vector3> points)
    {
        bool hitOnandFly = false;

        // Only a velocity that VectorUtil.isSimilar judges different restarts the estimate;
        // otherwise sampling continues from the current index.
        if (!VectorUtil.isSimilar(pushEstimationVelocity, velocity))
        {
            pushEstimationIndex = 0;
            if (firstTrimIndex > 0)
            {
                // Keeps points 0 through firstTrimIndex and drops the rest. For example,
                // firstTrimIndex 12 leaves 13 points to be reshaped.
                while (points.Count > (firstTrimIndex + 1))
                    points.RemoveAt(points.Count - 1);

                firstTrimIndex = 0;
            }

            // Must run before pushEstimationVelocity is overwritten, because the old velocity is
            // the reference for the rotation and the scale.
            estimateNewPushPointByInitVelocityDiff(ball.transform.position, pushEstimationVelocity, velocity, ref points);
            pushEstimationVelocity = velocity;

            ball_fake.transform.position = ball.transform.position;
            ball_fake.transform.rotation = ball.transform.rotation;
            ball_fake.GetComponent<Rigidbody>().velocity = pushEstimationVelocity;
        }

        // Sampling stops after 100 points; later calls leave the list unchanged until the velocity
        // changes.
        if (pushEstimationIndex < 100)
        {
            // Overwrites reshaped points in place, so estimated points beyond the current index
            // stay in the list until sampling reaches them.
            if (points.Count > pushEstimationIndex)
                points[pushEstimationIndex] = ball_fake.transform.position;
            else
                points.Add(ball_fake.transform.position);

            if (pushEstimationIndex > 0)
            {
                Vector3 dir = (points[pushEstimationIndex] - points[pushEstimationIndex - 1]).normalized;
                // Records the first step whose direction differs from the launch direction by more
                // than about 25.8 degrees (cosine 0.9). Zero-length steps are ignored, and once
                // set the index is not replaced until the velocity changes.
                if (dir != Vector3.zero && firstTrimIndex == 0 && Vector3.Dot(dir, velocity.normalized) < 0.9f)
                {
                    firstTrimIndex = pushEstimationIndex;
                }
            }
            pushEstimationIndex++;
        }

        return hitOnandFly;
    }

    /// <summary>
    /// Estimates the new push point by initial velocity diff.
    /// </summary>
    /// <param name="begin_p">Begin_p.</param>
    /// <param name="old_v">Old_v.</param>
    /// <param name="new_v">New_v.</param>
    /// <param name="points">Points.</param>
    private static void estimateNewPushPointByInitVelocityDiff(Vector3 begin_p, Vector3 old_v, Vector3 new_v
                                                       , ref List<Vector3> points)
    {
        // The rotation is applied only when both vectors are nonzero, so that both directions are
        // defined.
        if (old_v != Vector3.zero && new_v != Vector3.zero)
        {
            Quaternion rotation = Quaternion.FromToRotation(old_v, new_v);
            changePushPointDirection(rotation, begin_p, ref points);
        }

        if (old_v.magnitude > 0)
        {
            // For example, old speed 10 and new speed 15 give scale 1.5, so each point's offset
            // from begin_p grows by half. Ratios outside 0.5 to 2 leave distances unchanged.
            float scale = new_v.magnitude / old_v.magnitude;
            if (scale > 0.5f && scale < 2.0f)
            {
                scalePushPointByVelocity(begin_p, scale, ref points);                
            }
        }
    }

    /// <summary>
    /// Rotates the push point.
    /// </summary>
    /// <param name="r">Rotation.</param>
    /// <param name="begin_p">Begin_p.</param>
    /// <param name="points">Points.</param>
    private static void changePushPointDirection(Quaternion r, Vector3 begin_p, ref List<Vector3> points)
    {
        for (int i = 0; i < points.Count; ++i)
        {
            // Rotates each point about begin_p rather than about the origin, so the path's
            // starting point stays fixed.
            points[i] = begin_p + r * (points[i] - begin_p);
        }
    }

    private static void scalePushPointByVelocity(Vector3 begin_p, float scale, ref List<Vector3> points)
    {
        for (int i = 0; i < points.Count; ++i)
        {
            points[i] = begin_p + (points[i] - begin_p) * scale;
        }
    }
}
