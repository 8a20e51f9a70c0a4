using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Removes every connected joint whose anchor-to-anchor span is crossed by a cut.
/// </summary>
public class Slicer2DJoints
{
    //Break a slice using pre-stored joints
    public static void LinearSliceJoints(Pair2D slice)
    {
        foreach (Joint2D jCon in Joint2D.GetJointsConnected())
        {
            //Gets joint world point from connected anchor of this anchored joint
            Vector2 connPnt = jCon.anchoredJoint2D.connectedAnchor;
            // Assumes every listed joint has a connected body; a joint anchored to the world would
            // throw here.
            Vector2 jntPnt = jCon.anchoredJoint2D.connectedBody.transform.TransformPoint(connPnt);

            //Gets this anchored joint world point
            Vector2 jnt2 = jCon.anchoredJoint2D.anchor;
            Vector2 jntPnt2 = jCon.anchoredJoint2D.transform.TransformPoint(jnt2);

            //Hinge joints use the connected body position as the joint point
            if (jCon.jointType == Joint2D.Type.HingeJoint2D)
            {
                // Overrides the connected anchor point computed above, so hinge joints are
                // measured from the connected body's origin.
                jntPnt = jCon.anchoredJoint2D.connectedBody.transform.position;
            }

            //Makes a Pair2D with both points
            Pair2D jntPair = new Pair2D(jntPnt, jntPnt2);

            //Checks intersection between slice and the joint Pair2D to Destroy this joint
            if (Math2D.LineIntersectLine(slice, jntPair))
            {
                // Unity destroys at the end of the frame, so iterating the joint list while
                // destroying does not alter this loop.
                Object.Destroy(jCon.anchoredJoint2D);
            }
        }

    }
    
    //Break a slice using pre-stored joints
    public static void ComplexSliceJoints(List<Vector2D> slice)
    {
        foreach (Joint2D jCon in Joint2D.GetJointsConnected())
        {
            //Gets joint world point from connected anchor of this anchored joint
            Vector2 connPnt = jCon.anchoredJoint2D.connectedAnchor;
            Vector2 jntPnt = jCon.anchoredJoint2D.connectedBody.transform.TransformPoint(connPnt);

            //Gets this anchored joint world point
            Vector2 jnt2 = jCon.anchoredJoint2D.anchor;
            Vector2 jntPnt2 = jCon.anchoredJoint2D.transform.TransformPoint(jnt2);

            //Hinge joints use the connected body position as the joint point
            if (jCon.jointType == Joint2D.Type.HingeJoint2D)
            {
                jntPnt = jCon.anchoredJoint2D.connectedBody.transform.position;
            }

            //Makes a Pair2D with both points
            Pair2D jntPair = new Pair2D(jntPnt, jntPnt2);

            //Makes a list of Pairs to check intersection with slice
            foreach (Pair2D ePair in Pair2D.GetList(slice, false))
            {
                //Checks intersection between each Slice another Pair2D to Destroy this joint
                if (Math2D.LineIntersectLine(ePair, jntPair))
                {
                    //Destroy the joint
                    Object.Destroy(jCon.anchoredJoint2D);
                }
            }
        }

    }
    
}
