/*
 * Copies the chosen sorting layer and order onto this object's renderer at start, in edit mode
 * too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetRenderingLayer : MonoBehaviour {
    public string sortingLayer;
    public int sortingOrder;

    void Start () {
        renderer.sortingLayerName = sortingLayer;
        renderer.sortingOrder = sortingOrder;
    }
}
