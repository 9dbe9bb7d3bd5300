/*
 * Orders Transform objects by name for non-generic sorts; both arguments must be Transforms.
 */
using System;
using System.Collections;
using UnityEngine;

public class GameObjectNameComparer : IComparer
{
    int IComparer.Compare(System.Object a, System.Object b)
    {
        return ((Transform)a).name.CompareTo(((Transform)b).name);
    }
}
