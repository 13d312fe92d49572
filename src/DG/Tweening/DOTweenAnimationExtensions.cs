/*
 * Adds a Type check that is true when t is tBase or inherits from it.
 */
using UnityEngine;
using System;

namespace DG.Tweening
{
    public static class DOTweenAnimationExtensions
    {
        public static bool IsSameOrSubclassOf(this Type t, Type tBase) { return t.IsSubclassOf(tBase) || t == tBase; }
    }
}
