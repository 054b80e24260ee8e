using UnityEngine;

namespace Misfits
{
    public static class GameObjectUtils
    {
        /// <summary>
        /// The first descendant so named, depth first; None when there is none.
        /// </summary>
        public static Maybe<GameObject> FindChildByName(GameObject in_parent, string in_name)
        {
            Transform parent = in_parent.transform;
            for (int i = 0; i < parent.childCount; i++)
            {
                GameObject child = parent.GetChild(i).gameObject;
                Maybe<GameObject> found = child.name == in_name ? Maybe<GameObject>.Some(child) : FindChildByName(child, in_name);
                if (found.HasValue())
                {
                    return found;
                }
            }
            return Maybe<GameObject>.None();
        }
    }
}
