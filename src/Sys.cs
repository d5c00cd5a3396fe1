using UnityEngine;

namespace Obdatec.Extend
{
    public static class Sys
    {
        /// <summary>
        /// The first descendant with that name at any depth, inactive ones included, else null.
        /// </summary>
        public static Transform FindChild(Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; ++i)
            {
                Transform child = parent.GetChild(i);
                if (child.gameObject.name == name)
                {
                    return child;
                }
                Transform found = FindChild(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
