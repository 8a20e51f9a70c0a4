/*
 * Destroys the parent GameObject, taking this object and its siblings with it.
 */
using UnityEngine;

public class DemoSceneDestroyer : MonoBehaviour
{
    public void DestroyScene()
    {
        Destroy(transform.parent.gameObject);
    }
}
