/*
 * Serializable data for one menu entry: its object, message and flags menus read.
 */
using UnityEngine;

[System.Serializable]
public class MenuItens {
    public GameObject item;
    public string message;
    public bool enabled;
    public Vector3 localScale;
    public Vector3 sliderInitialPos;
    public bool isLocked;
    
    public bool isCommonButton = true;
}
