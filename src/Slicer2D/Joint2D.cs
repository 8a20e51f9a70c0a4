using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Slicer2D part's record of an anchored joint in the scene.
/// </summary>
public class Joint2D
{
    public enum Type
    {
        HingeJoint2D,
        SpringJoint2D,
    }

    public AnchoredJoint2D anchoredJoint2D;
    public Type jointType;

    /// <summary>
    /// Every anchored joint in the scene that has a connected body.
    /// </summary>
    public static List<Joint2D> GetJointsConnected()
    {
        List<Joint2D> joints = new List<Joint2D>();
        foreach (AnchoredJoint2D joint in Object.FindObjectsOfType<AnchoredJoint2D>())
        {
            if (joint.connectedBody != null)
            {
                joints.Add(new Joint2D { anchoredJoint2D = joint, jointType = joint is HingeJoint2D ? Type.HingeJoint2D : Type.SpringJoint2D });
            }
        }
        return joints;
    }
}
