using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pool of reusable objects, emptied before every scene load.
/// </summary>
public class ObjectPool
{
    public static ObjectPool pool = new ObjectPool();

    public List<GameObject> _objects = new List<GameObject>();

    public void Clear()
    {
        _objects.Clear();
    }
}
