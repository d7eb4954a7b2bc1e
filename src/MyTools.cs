/*
 * Wraps Physics.Raycast to hand back the RaycastHit itself and, when debug is set, draws the ray
 * over its full distance; on a miss the hit's collider is null.
 */
using UnityEngine;
/// <summary>
/// 工具
/// </summary>
public static class MyTools
{
    /// <summary>
    /// 射线检测，返回命中；debug 时画出射线
    /// </summary>
    public static RaycastHit CreateOffsetRaycast3D (Vector3 origin, Vector3 direction, float distance, int layerMask, bool debug)
    {
        Physics.Raycast (origin, direction, out RaycastHit hit, distance, layerMask);
        if (debug)
        {
            Debug.DrawRay (origin, direction * distance);
        }
        return hit;
    }
}
