/*
 * Perform passes a slice result to every handler subscribed to sliceResultEvent.
 */
using UnityEngine;

[System.Serializable]
public class Slicer2DControllerEventHandling 
{
    public delegate void ResultEvent(Slice2D slice);

    public event ResultEvent sliceResultEvent;


    public void Perform(Slice2D result)
    {
        // With no subscribers the event is null, and invoking it would throw.
        if (sliceResultEvent != null)
        {
            sliceResultEvent(result);
        }
    }
}
