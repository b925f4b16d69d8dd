/*
 * Attaches an ingredient name, set in the Inspector, to a GameObject.
 */
using UnityEngine;

public class IngridientName : MonoBehaviour
{
    public string ingridientName;
}
