/*
 * Holds a single public method, brush_fun, whose body is empty.
 */
using UnityEngine;

public class AnimationFun : MonoBehaviour
{
    public void brush_fun()
    {
     

    }
}
